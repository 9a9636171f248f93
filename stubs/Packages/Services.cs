// Stand-ins for the game's online services (publisher SDK ZallalinSDK, AdmobAd, GoogleAnalyticsV4,
// ZenmerexGames.Rateme, WelbeVel.Common's more-games page): plain, no network; each logs what it is
// asked as "[Name] ...". Billing never pays and no rewarded ad is ready unless a test says so.
using System;
using UnityEngine;

/// <summary>A component the SDK calls back when a purchase or a rewarded video ends.</summary>
public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }

    public virtual void OnUnityVideoAdCompleted()
    {
    }
}

public class ZallalinSDK
{
    private static ZallalinSDK instance;

    /// <summary>Test switches (off again after Engine.Reset): BillItem pays; a rewarded ad is ready until one is watched.</summary>
    public bool TestBillingPays;
    public bool TestAdReady;

    static ZallalinSDK()
    {
        Engine.Resetting += () => instance = null;
    }

    public static ZallalinSDK Instance()
    {
        if (instance == null)
        {
            instance = new ZallalinSDK();
        }
        return instance;
    }

    public void change_priority(int priority)
    {
        Debug.Log("[ZallalinSDK] change_priority " + priority);
    }

    public void ShowInterstisialAdmob(string placement)
    {
        Debug.Log("[ZallalinSDK] ShowInterstisialAdmob " + placement);
    }

    public void BillItem(ZallalinComponent buyer, string itemKey)
    {
        Debug.Log("[ZallalinSDK] BillItem " + itemKey + (TestBillingPays ? ": paid" : ": not paid"));
        if (TestBillingPays)
        {
            buyer.BuySucceeded();
        }
    }

    /// <summary>Polled every frame by the ad buttons, so not logged.</summary>
    public bool IsRewardUnityVideoAdReady()
    {
        return TestAdReady;
    }

    public void WatchRewardUnityVideoAd(ZallalinComponent watcher)
    {
        Debug.Log("[ZallalinSDK] WatchRewardUnityVideoAd: " + (TestAdReady ? "watched" : "no ad ready"));
        if (TestAdReady)
        {
            TestAdReady = false;
            watcher.OnUnityVideoAdCompleted();
        }
    }
}

public class AdmobAd
{
    private static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance()
    {
        return instance;
    }

    public void HideBannerAd()
    {
        Debug.Log("[AdmobAd] HideBannerAd");
    }
}

public class GoogleAnalyticsV4
{
    public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public static GoogleAnalyticsV4 getInstance()
    {
        return instance;
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("[GoogleAnalyticsV4] LogEvent " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }
}

namespace ZenmerexGames.Rateme
{
    /// <summary>The rate-me prompt after a level: none is shown; the callback goes on at once.</summary>
    public class RatemeLevelHandler
    {
        public static readonly RatemeLevelHandler Instance = new RatemeLevelHandler();

        public void CompleteLevel(string level, Action callback)
        {
            Debug.Log("[RatemeLevelHandler] CompleteLevel " + level);
            callback();
        }
    }
}

namespace WelbeVel.Common
{
    public class Singleton<T> where T : new()
    {
        private static readonly T instance = new T();

        public static T GetInstance()
        {
            return instance;
        }
    }

    public class MoreGamesManager
    {
        public void Show()
        {
            Debug.Log("[MoreGamesManager] Show");
        }

        public void GoToPublisherPage()
        {
            Debug.Log("[MoreGamesManager] GoToPublisherPage");
        }
    }
}
