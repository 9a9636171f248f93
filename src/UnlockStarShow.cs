using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows star progress toward unlocking the Treasure Hunts mode. The progress bar position is
/// interpolated between minMaskPos and maskPos.
/// </summary>
public class UnlockStarShow : MonoBehaviour
{

    public Image scheduleImage;
    public RectTransform mask;
    public Text nowNum;
    public Text needNum;
    public Vector2 minMaskPos;
    public Vector2 maskPos;
    public Text ShowHintInfo;
    private void Start()
    {
        if (GameConfiguration.GetModeUnlockState())
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            // Exactly NeedUnlockStar stars unlock, as in Cover and ShowWinButton.
            if (GameConfiguration.GetNowUnLockStar() >= GameConfiguration.NeedUnlockStar)
            {
                this.gameObject.GetComponentInChildren<UITween>().Show();
                ShowHintInfo.text = "New mode has been unlocked.";
            }
            else
            {
                ShowHintInfo.text = "Treasure Hunts won't be unlocked until you get " + GameConfiguration.NeedUnlockStar + " stars";
            }
        }
        CalculateStar();
    }
    public void ShowHint()
    {
        if (GameConfiguration.GetNowUnLockStar() >= GameConfiguration.NeedUnlockStar)
        {
            FreeModHit.ShowHit("New mode has been unlocked.", 2);
        }
        else
        {
            FreeModHit.ShowHit("Treasure Hunts won't be unlocked until you get " + GameConfiguration.NeedUnlockStar + " stars",2);
        }
    }
    /// <summary>
    /// The ratio is clamped to 0..1, so extra stars stop at maskPos. For example, 15 stars with 20
    /// needed gives progress 0.75, which places x three quarters of the way from min to max. If
    /// NeedUnlockStar were 0, the ratio would be Infinity or NaN.
    /// </summary>
    void CalculateStar()
    {
        int starNum = GameConfiguration.GetNowUnLockStar();
        float progress = Mathf.Clamp((float)starNum / GameConfiguration.NeedUnlockStar, 0, 1);

        Vector2 pos = mask.anchoredPosition;
        // Only the x from the mask is used. The mask itself is never moved; the computed x goes to
        // scheduleImage.
        pos.x = GetRealValue(minMaskPos.x, maskPos.x, progress);

        Vector2 pos2 = scheduleImage.GetComponent<RectTransform>().anchoredPosition;
        pos2.x = pos.x;
        scheduleImage.GetComponent<RectTransform>().anchoredPosition = pos2;

        nowNum.text = starNum + "/";
        needNum.text = GameConfiguration.NeedUnlockStar.ToString();

    }
    float GetRealValue(float p1, float p2, float progress)
    {
        return p1 + (p2 - p1) * progress;
    }
    void Update()
    {

    }
}
