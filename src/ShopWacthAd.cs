using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Shop button that grants coinCount coins per rewarded ad. After every third ad it blocks watching
/// until a stored deadline about 600 seconds later.
/// </summary>
public class ShopWacthAd :ZallalinComponent
{

    public int coinCount = 1000;
    public bool nowAdState = false;
    public Text text;
    public bool wait = false;
    public double lastTime;
    void Start()
    {
        nowAdState = ZallalinSDK.Instance().IsRewardUnityVideoAdReady();
       
        if (PlayerPrefs.GetInt("CanWatch",1)==1)
        {
            if (nowAdState)
            {
                UITween.SetTweenTarget("WatchAd");
                UITween.SetTweenHide("NoAdToWatch");
                UITween.SetTweenHide("Wait");
            }
            else
            {
                UITween.SetTweenHide("WatchAd");
                UITween.SetTweenTarget("NoAdToWatch");
                UITween.SetTweenHide("Wait");
            }
        }else
        {
            // The stored time is counted in seconds since year 1 (DateTime ticks). A
            // missing "LastReTime" key makes double.Parse throw.
            lastTime = double.Parse(PlayerPrefs.GetString("LastReTime"));
            wait = true;
            UITween.SetTweenHide("WatchAd");
            UITween.SetTweenHide("NoAdToWatch");
            UITween.SetTweenTarget("Wait");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (nowAdState==false)
        {
            if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
            {
                nowAdState = true;
                if (!wait)
                {
                    UITween.SetTweenTarget("WatchAd");
                    UITween.SetTweenHide("NoAdToWatch");
                    UITween.SetTweenHide("Wait");
                }
            }
        }
        if (wait==true)
        {
            // Seconds left until the deadline.
            float secondsLeft = (float)(lastTime- new TimeSpan(DateTime.Now.Ticks).TotalSeconds);
            // Shown rounded up to whole minutes, so 61 seconds displays as 2.
            int minutesLeft = (int)Mathf.Ceil(secondsLeft / 60);
            text.text = "" + minutesLeft;
            if (secondsLeft <= 0)
            {
                wait = false;
                PlayerPrefs.SetInt("CanWatch", 1);
                if (nowAdState)
                {
                    UITween.SetTweenTarget("WatchAd");
                    UITween.SetTweenHide("NoAdToWatch");
                    UITween.SetTweenHide("Wait");
                }
                else
                {
                    UITween.SetTweenHide("WatchAd");
                    UITween.SetTweenTarget("NoAdToWatch");
                    UITween.SetTweenHide("Wait");
                }
            }
        }
    }
    public void OnWatchVideo()
    {
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
    }

    public override void OnUnityVideoAdCompleted()
    {
        GoogleAnalyticsV4.instance.LogEvent("Watch Free Coin Ad", "Coin Count :" + coinCount +
         " --> Time : " + Time.time, "money", 0);
        Debug.Log(gameObject.name + "OnUnityVideoAdCompleted -> Add Coin Count :" + coinCount);
        ChangeCoin(coinCount);
       
        // Deadline is now plus 600 seconds on the same scale as the countdown.
        PlayerPrefs.SetString("LastReTime", (new TimeSpan(DateTime.Now.Ticks).TotalSeconds+600).ToString());

        // The counter resets only when it reaches 3. A run of fewer than 3 ads keeps counting
        // across sessions.
        PlayerPrefs.SetInt("CanWatchTimes", PlayerPrefs.GetInt("CanWatchTimes", 0) + 1);
        if (PlayerPrefs.GetInt("CanWatchTimes", 0) >= 3)
        { 
            PlayerPrefs.SetInt("CanWatch", 0);
            PlayerPrefs.SetInt("CanWatchTimes", 0);
            wait = true;
        }
        else
        {
            wait = false;
        }
        nowAdState = false;
        lastTime = double.Parse(PlayerPrefs.GetString("LastReTime"));
        UITween.SetTweenHide("WatchAd");
        if (wait)
        {
            UITween.SetTweenHide("NoAdToWatch");
            UITween.SetTweenTarget("Wait");
        }
        else
        {
            UITween.SetTweenTarget("NoAdToWatch");
            UITween.SetTweenHide("Wait");
        }
    }
    public void ChangeCoin( int count)
    {
        Main.Sington().GetUserData().money += count;
    }
}
