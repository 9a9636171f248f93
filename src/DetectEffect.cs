/*
 * Animates an expanding mesh pulse on a private copy of a material, changing the alpha of its
 * _TintColor. StartEffect resets scale to zero, alpha to InitTRANSPARENCY and the phase; Update
 * then grows the uniform scale by speed per second. In the normal mode alpha rises until size
 * passes a quarter of Size.x, then falls, and the mesh hides once alpha reaches zero. With goBack
 * the alpha is left alone, the pulse grows to Size.x, then shrinks until nearly zero before
 * hiding. An optional callback fires once the first time size is at most half of Size.x.
 */
using UnityEngine;
using System;

//检测按钮的粒子效果;
public class DetectEffect : MonoBehaviour {

	bool isActivate;

    bool isInit;

	public float durationTime = 1;

	public float speed = 5;

	public float ColorSpeed = 5;
	public float ColorSpeed2 = 0.5f;

	public Vector3 Size = new Vector3(100,100,100);//等比

	public float InitTRANSPARENCY = 0.35f;

	private float nowTime;

	private Color color;


    public Material mate;
    Material copymate;

	MeshRenderer meshr;

	Action EndEvent;

	bool isBack;

	int ColorState;

	float nowSize;


	bool isFoward = true;

	// Use this for initialization
	void Start () {
        InitData();
		
	}

    void InitData()
    {
        // Guard so repeated StartEffect calls reuse the first material copy instead of making a
        // new one each time.
        if (isInit) return;
        isInit = true;
        meshr = GetComponent<MeshRenderer>();
        // Tint changes go to this copy, so the shared asset is untouched; mate is cleared
        // afterwards and is not needed again.
        copymate = new Material(mate);
        meshr.sharedMaterial = copymate;
        mate = null;
        ColorState = 0;
    }

    public Color ChangeColor(float value,Color color) {
        // value works as a Lerp weight: 0 keeps the current tint, 1 replaces it with color, 0.5
        // takes the midpoint.
        Color color1 = copymate.GetColor("_TintColor");
        color1 = Color.Lerp(color1, color, value);
        copymate.SetColor("_TintColor", color1);
        return color1;
    }

	//开始显示检测器的效果
	public void StartEffect(Action endEvent =null,bool goBack = false){
        transform.localScale = Vector3.zero;
        isFoward = true;
        isActivate = true;
        InitData();
		meshr.enabled = true;
		nowTime = Time.time;
		color = copymate.GetColor("_TintColor");
        color.a = InitTRANSPARENCY;
        nowTransparency = InitTRANSPARENCY;
		copymate.SetColor("_TintColor",color);
		color.a = 0;
		ColorState = 0;
		EndEvent = endEvent;
		isBack = goBack;
		nowSize = 0;
	}

	float GetRealValue(float a,float b){
		return a / b;
	}

	Vector3 GetScale(float value){
		return new Vector3 (value, value, value);
	}

	float nowTransparency;

	void Update () {
		if(isActivate){
			if (isFoward) {
				// Only Size.x sets the thresholds; Size.y and Size.z are not read.
				nowSize += speed * Time.deltaTime;
				transform.localScale = GetScale (nowSize);

				Color color = copymate.GetColor ("_TintColor");

				if (!isBack) {
                    if (ColorState == 0)
                    {
                        color.a += ColorSpeed * Time.deltaTime;
                        // ColorState steps 0 to 1 once size passes a quarter of Size.x; e.g.
                        // Size.x 100 gives 25.
                        if (nowSize > Size.x * 0.25f)
                        {
                            ColorState++;
                        }
                    }
                    else if (ColorState == 1)
                    {
                        // State 1 moves on to fading on its next frame while size is still under
                        // three quarters of Size.x.
                        if (nowSize < Size.x * 0.75f)
                        {
                            ColorState++;
                        }
                    }
                    else {
                        color.a -= ColorSpeed2 * Time.deltaTime;
					}
					copymate.SetColor ("_TintColor",color);
				}
				if (EndEvent != null ) {
					// Size starts at zero, so this usually fires on the first frame: speed 5 and a
					// 0.02 s frame give 0.1, well under 50 for Size.x 100.
					if (nowSize <= Size.x*0.5f) {
                        EndEvent();
						EndEvent = null;
					}
				}
				// Once fully transparent the effect hides; with isBack, whose alpha stays put, it
				// switches to the return phase at full size.
				if (color.a <= 0 || (isBack && nowSize >= Size.x)) {
					BackCall ();
				}
				
			} else {
                // End animation
				nowSize = Mathf.Max(nowSize - speed * Time.deltaTime, 0);
				transform.localScale = GetScale (nowSize);

				// A uniform scale s has magnitude s times √3, so this ends once s falls below
				// about 0.029.
				if (transform.localScale.magnitude < 0.05f) {
					isBack = false;
					BackCall ();
				}
			}
		}
	}

	void BackCall(){
		if (!isBack) {			
			meshr.enabled = false;
			isActivate = false;
			transform.localScale = Vector3.zero;
		} else {
			isFoward = false;
		}
	}
}
