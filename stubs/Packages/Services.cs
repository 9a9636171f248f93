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

    /// <summary>Test switch: BillItem pays (calls the buyer's BuySucceeded). Off again after Engine.Reset.</summary>
    public bool TestBillingPays;

    /// <summary>Test switch: a rewarded ad is ready (until one is watched). Off again after Engine.Reset.</summary>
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

    /// <summary>Asks to buy the item; only with TestBillingPays does it pay and call buyer.BuySucceeded.</summary>
    public void BillItem(ZallalinComponent buyer, string itemKey)
    {
        Debug.Log("[ZallalinSDK] BillItem " + itemKey + (TestBillingPays ? ": paid" : ": not paid"));
        if (TestBillingPays && buyer != null)
        {
            buyer.BuySucceeded();
        }
    }

    /// <summary>Answers TestAdReady (polled every frame by the ad buttons, so not logged).</summary>
    public bool IsRewardUnityVideoAdReady()
    {
        return TestAdReady;
    }

    /// <summary>A ready ad is watched at once: it is used up and the watcher's OnUnityVideoAdCompleted is called.</summary>
    public void WatchRewardUnityVideoAd(ZallalinComponent watcher)
    {
        if (!TestAdReady)
        {
            Debug.Log("[ZallalinSDK] WatchRewardUnityVideoAd: no ad ready");
            return;
        }
        TestAdReady = false;
        Debug.Log("[ZallalinSDK] WatchRewardUnityVideoAd: watched");
        if (watcher != null)
        {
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
    /// <summary>The rate-me prompt after a level: none is shown here; the callback goes on at once.</summary>
    public class RatemeLevelHandler
    {
        private static readonly RatemeLevelHandler instance = new RatemeLevelHandler();

        public static RatemeLevelHandler Instance
        {
            get { return instance; }
        }

        public void CompleteLevel(string level, Action callback)
        {
            Debug.Log("[RatemeLevelHandler] CompleteLevel " + level);
            if (callback != null)
            {
                callback();
            }
        }
    }
}

namespace WelbeVel.Common
{
    /// <summary>One shared instance of T per type.</summary>
    public class Singleton<T> where T : new()
    {
        private static T instance;

        public static T GetInstance()
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }

    /// <summary>The publisher's more-games list and store page.</summary>
    public class MoreGamesManager
    {
        /// <summary>A placeholder: the real page's address is not known here.</summary>
        private const string PublisherPage = "publisher-page-placeholder";

        public void Show()
        {
            Debug.Log("[MoreGamesManager] Show");
        }

        public void GoToPublisherPage()
        {
            Debug.Log("[MoreGamesManager] GoToPublisherPage " + PublisherPage);
        }
    }
}
