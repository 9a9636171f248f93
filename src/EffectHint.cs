/*
 * Pooled floating hint that shows a text value and an optional icon, can play a sprite-frame
 * animation first, then fades out. GetEffectHint takes a cached instance or instantiates the
 * EffectHintSystem resource under the hint manager. ShowHint fills the text and icon and starts
 * the frames. Update then moves HintState through the frames, a wait and a fade, and finally
 * offers the hint back to the cache, which keeps at most four and destroys the rest. Scaled or
 * unscaled time is used depending on isgnoreTimeScale.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EffectHint : MonoBehaviour {

	public EffectInfo[] PrefabEffect;

	public int HintState = 0; // 0 :初始化 ,1 :等待时间.2: 结束动画  , 3: 一个完整的周期. 

	public Text infoText;

	public Image effectImage;

    public Image hintIcon;

    public Sprite TreasureSprite;
    public Sprite CoinSprite;
    public Sprite DetectorSprite;
    public Sprite OilSpirte;

    public RectTransform hintT;
	
	public Sprite[] nowEffectSprite;

	public string prefix;

	bool isPlaying;
	int nowIndex;
	public float playSpeed = 0.1f;

	float nowTime;

	public float waitTime = 1;

    public UITween Textanim;

    public bool isgnoreTimeScale;

	/// <summary>
	/// Shared by every instance; holds finished hints, shrunk to zero scale, ready for reuse.
	/// </summary>
	public static List<EffectHint> CacheEffect = new List<EffectHint>();

	public static EffectHint GetEffectHint(){
		if (CacheEffect.Count > 0) {
            EffectHint nowEffect = CacheEffect[0];
            // Finished hints were shrunk to zero, so reuse restores full scale.
            nowEffect.transform.localScale = Vector3.one;
			CacheEffect.Remove (nowEffect);
			return nowEffect;
		}
		return CreateEffect ();
	}

	public static void AddEffectCache(EffectHint eff){
		// A hint that is already cached, or that arrives when four are held, is destroyed instead.
		if (!CacheEffect.Contains (eff) && CacheEffect.Count < 4) {
			CacheEffect.Add (eff);
            eff.transform.parent = LPHintInfo.HintInfoManage.Instance.transform;
            eff.hintT.anchoredPosition = Vector2.zero;
		} else {
			Destroy (eff.gameObject);
		}
	}

    public static EffectHint CreateEffect()
    {
        // The prefab is loaded by name on each call, then centred under the hint manager.
        EffectHint e = GameObject.Instantiate((GameObject)Resources.Load("EffectHintSystem")).GetComponent<EffectHint>();
        e.transform.parent = LPHintInfo.HintInfoManage.Instance.transform;
        e.hintT.anchoredPosition = Vector2.zero;
        e.transform.localScale = Vector3.one;
        return e;
    }


    public void ShowHint(HintType type, bool countUp,string info)
    {
        HintState = 0;
        if (countUp)
        {
            // Count-up mode needs info to parse as an integer, or int.Parse throws; the text
            // starts at 0 and TextChangeAnimation is given the prefix and the number.
            infoText.text = "0";
            infoText.GetComponent<TextChangeAnimation>().ChangeNum(prefix, int.Parse(info), null);
        }
        else
        {
            // For example prefix "+" and info "50" shows "+50".
            infoText.text = prefix + info;
        }
        // Full alpha is restored because the fade in state 2 left the icon nearly transparent.
        hintIcon.color = Color.white;
        hintIcon.enabled = true;
        switch (type)
        {
            case HintType.Coins:
                hintIcon.sprite = CoinSprite;
                hintIcon.SetNativeSize();
                break;
            case HintType.Treasure:
                hintIcon.sprite = TreasureSprite;
                hintIcon.SetNativeSize();
                break;
            case HintType.Oil:
                hintIcon.sprite = OilSpirte;
                hintIcon.SetNativeSize();
                break;
            case HintType.Detector:
                hintIcon.sprite = DetectorSprite;
                hintIcon.SetNativeSize();
                break;
            case HintType.Null:
                // Null type hides the icon; it is turned back on above for the hint's next use.
                hintIcon.enabled = false;
                break;

        }
		if (nowEffectSprite == null) {
			effectImage.gameObject.SetActive (false);
			// With no frames the hint skips straight to the waiting state.
			HintState = 1;
		} else {
			effectImage.gameObject.SetActive (true);
			effectImage.enabled = true;
			effectImage.sprite = nowEffectSprite [0];
            effectImage.SetNativeSize();
			PlayEffect ();
		}
        Textanim.SetShow();
        Textanim.Show();
	}

	public void PlayEffect(){
		isPlaying = true;
		nowIndex = 0;
		nowTime = GetTime ();
	}

   float GetTime() {
        if (isgnoreTimeScale)
        {
            return Time.unscaledTime;
        }
        else {
            return Time.time;
        }
    }

    float GetTimeDelta()
    {
        if (isgnoreTimeScale)
        {
            return Time.unscaledDeltaTime;
        }
        else
        {
            return Time.deltaTime;
        }
    }

    // Update is called once per frame
    void Update () {

		if (isPlaying) {
			// Each frame stays up for playSpeed seconds: 0.1 with 8 sprites ends the sequence
			// after about 0.8 s, then the image hides and waiting begins.
			if (nowTime + playSpeed < GetTime ()) {
				effectImage.sprite = nowEffectSprite[nowIndex];
                effectImage.SetNativeSize();
				nowTime = GetTime ();
				nowIndex++;
				if (nowIndex >= nowEffectSprite.Length) {
                    effectImage.enabled = false;
					isPlaying = false;
					HintState = 1;
				}
			}
		}


		if(HintState == 1){
			// The wait counts from the last frame change, so waitTime 1 holds the finished hint on
			// screen for one second.
			if (nowTime + waitTime < GetTime ()) {
				HintState = 2;
			}
		}


		//结束动画;
		if (HintState == 2) {
            // We should fade
			float a = infoText.color.a;

			// Lerp with 3 times the frame time removes that share of the remaining alpha each
			// frame; at 60 fps from 1.0 it falls below 0.05 after about 59 frames, roughly one
			// second.
			a = Mathf.Lerp (a, 0, GetTimeDelta() * 3 );
			infoText.color = new Color (infoText.color.r,infoText.color.g,infoText.color.b,a);
            hintIcon.color = new Color(hintIcon.color.r, hintIcon.color.g, hintIcon.color.b, a);
            // The test uses 0.05 because this Lerp approaches zero without ever reaching it.
            if (a <= 0.05)
            {
                HintState = 3;
                // Zero scale keeps the hint hidden while it waits in the cache.
                transform.localScale = Vector3.zero;
                AddEffectCache(this);
            }
		}
	
	}
}
