using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wires a rewarded ad button so that finishing the ad skips the current level.
/// </summary>
public class WatchADsToSkipLevel : MonoBehaviour
{
    public RewardWatchAdButton watchADToSkipLevel;
    // Use this for initialization
    void Start()
    {
        if (watchADToSkipLevel != null)
        {

            watchADToSkipLevel.finishWatchAdAction = SuccessSkipLevel;
            watchADToSkipLevel.availableActionButton = OnClickWatchVideo;
        }
    }
    private void OnClickWatchVideo(RewardWatchAdButton target)
    {
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(target);
    }
    /// <summary>
    /// If there is no next level, it returns to the Cover scene. Otherwise it unlocks the next
    /// level, advances nowlevel, resets time scale and reloads the current scene.
    /// </summary>
    public void SuccessSkipLevel()
    {
        //当前关卡跳过关卡
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1)==null)
        {
            Loading.LoadScene("Cover", "Loading");
        }else
        {
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok = true;
            Main.Sington().GetUserData().nowlevel++;
            TimeManager.scale = 1;
            Loading.LoadScene(Application.loadedLevelName, "Loading");
        }
     
    }
}
