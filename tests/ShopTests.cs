/*
 * Covers the garage shop, window switching, rewarded ads and the yes/no info dialog. Garage
 * reloads Cover, marks firstEnter and clicks play, so each shop test ends that helper with
 * ShopWindow open. Ads are simulated by setting TestAdReady, and the 0.1 second waits after it
 * give the ad buttons a moment to show the change. Money starts at 5000 after Host.Start, as the
 * coins label shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static FrontTests;

public class ShopTests
{
    static int Money => Main.Sington().GetUserData().money;
    static GameObject Dialog => GameObject.Find("InfoWindow(Clone)");

    /// <summary>A second visit: the Garage, where the coins open the shop.</summary>
    static void Garage()
    {
        SceneManager.LoadScene("Cover");
        Host.Do("wait 0.1");
        PlayerPrefs.SetInt("firstEnter", 1);
        Host.Do("click Cover OnPlayer");
        Host.Do("wait 1");
        Host.Do("click Coins OnShop");
    }

    [Fact]
    public void CoinsCountToTheMoneyWhilePausedAndOpenTheShop()
    {
        Host.Start();
        Garage();
        Assert.True(GameObject.Find("ShopWindow(Clone)").activeSelf);
        Text coins = GameObject.Find("ShopWindow(Clone)").GetComponentInChildren<Coins>().text;
        Assert.Equal("5000", coins.text);
        // The label counts from 5000 down to the new 3000 over about a second even with time
        // stopped. It is part way at 0.75 seconds and settled by 1.25.
        Main.Sington().GetUserData().money = 3000;
        Time.timeScale = 0;
        Host.Do("wait 0.75");
        Assert.InRange(int.Parse(coins.text), 3001, 4999);
        Host.Do("wait 0.5");
        Assert.Equal("3000", coins.text);
    }

    [Fact]
    public void AWindowIsBuiltOnceAndClosesTheOneBefore()
    {
        Host.Start();
        // With no window open, CloseLastWindow reports false.
        Assert.False(GameWindowInterface.CloseLastWindow());
        Garage();
        GameObject shop = GameObject.Find("ShopWindow(Clone)");
        // Opening the daily bonus hides the shop rather than destroying it, so the same shop
        // object comes back on the next OnShop.
        Host.Do("click TopBarW OnDailyClick");
        Assert.False(shop.activeSelf);
        Assert.Equal(GameWindow.DailyBonus, GameWindowInterface.nowWindow);
        // Closing destroys the daily window and sets nowWindow back to None.
        Assert.True(GameWindowInterface.CloseLastWindow());
        Assert.Null(GameObject.Find("DailyBonusWindow(Clone)"));
        Assert.Equal(GameWindow.None, GameWindowInterface.nowWindow);
        Host.Do("click Coins OnShop");
        Assert.True(shop.activeSelf);
        // The shop left open as its scene went is not among the windows that closing others closes.
        Garage();
        Assert.True(GameWindowInterface.OpenWindow(GameWindow.DailyBonus, true).isActivate);
    }

    [Fact]
    public void ShopAdGivesCoinsAndWaitsTenMinutesAfterTheThird()
    {
        Host.Start();
        Garage();
        Assert.True(Shown("NoAdToWatch"));
        int money = Money;
        for (int i = 1; i <= 3; i++)
        {
            ZallalinSDK.Instance().TestAdReady = true;
            Host.Do("wait 0.1");
            Assert.True(Shown("WatchAd"));
            Host.Do("click ShopWacthAd OnWatchVideo");
            Assert.Equal(money + 1000 * i, Money);
            Assert.Equal(i < 3, Shown("NoAdToWatch"));
            Assert.Equal(i == 3, Shown("Wait"));
        }
        ZallalinSDK.Instance().TestAdReady = true;
        Host.Do("wait 0.1");
        Assert.False(Shown("WatchAd"));
        Assert.True(Shown("Wait"));
        Assert.Equal("10", Text("Wait"));
        // Setting LastReTime to 0 makes the wait long over, so the next Garage visit offers the ad
        // again.
        PlayerPrefs.SetString("LastReTime", "0");
        Garage();
        Host.Do("wait 0.1");
        Assert.True(Shown("WatchAd"));
        Assert.False(Shown("Wait"));
    }

    [Fact]
    public void FailPanelAdSkipsTheLevelOrAsksForTheConnection()
    {
        Host.Start();
        Host.Do("click Cover OnPlayer");
        // 125 seconds covers the 4.5 second start, the 116 second timer and the one-second fail
        // delay, so the fail panel is open.
        Host.Do("wait 125");
        // With no ad ready, the button only asks for the connection, in a dialog without the
        // yes/no group.
        Host.Do("click RewardWatchAdButton OnClickWatchVideo");
        Assert.Equal("Please check your internet connection", Dialog.GetComponent<InfoWindowsCtrl>().infoText.text);
        Assert.Null(GameObject.Find("yesNoGroup"));
        Host.Do("click InfoWindow(Clone) OnYes");
        Assert.Null(Dialog);
        // With an ad ready, the same button skips to level 2 and unlocks it. From level 13 it goes
        // to Cover instead.
        ZallalinSDK.Instance().TestAdReady = true;
        Host.Do("wait 0.1");
        Host.Do("click RewardWatchAdButton OnClickWatchVideo");
        Host.Do("wait 1");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
        Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
        Main.Sington().GetUserData().nowlevel = 13;
        Object.FindObjectOfType<CarParkUICtrl>().OpenFail();
        ZallalinSDK.Instance().TestAdReady = true;
        Host.Do("wait 0.1");
        Host.Do("click RewardWatchAdButton OnClickWatchVideo");
        Host.Do("wait 1");
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void AGarageTabClosesTheItemOfferButNotANotice()
    {
        Host.Start();
        PlayerPrefs.SetInt("firstEnter", 1);
        Main.Sington().GetUserData().money = 0;
        Host.Do("click Cover OnPlayer");
        Host.Do("wait 0.6");
        Host.Do("click Garage OnClickUpdate");
        Host.Do("click wheelButton OnPointerClick");
        Host.Do("click car1_wheel2 OnClick");
        // Both the item offer and a second dialog are open before the tab change. After it, a
        // single dialog remains, and it is a not-enough-cash notice.
        Host.Do("click InfoWindow(Clone) OnWatchAd");
        Assert.Equal(2, Object.FindObjectsOfType<InfoWindowsCtrl>().Length);
        Host.Do("click upgredeButton OnPointerClick");
        Assert.StartsWith("Not enough cash!", Assert.Single(Object.FindObjectsOfType<InfoWindowsCtrl>()).infoText.text);
    }

    /// <summary>
    /// The dialog calls these methods on this object by the names given to AddInfo, so Yes and No
    /// may stay private.
    /// </summary>
    class Answer : MonoBehaviour
    {
        public string got = "";
        void Yes() => got += "yes ";
        void No() => got += "no ";
    }

    [Fact]
    public void NoCallsTheCancelMethodOfAQuestion()
    {
        Host.Start();
        Answer a = new GameObject("Answer").AddComponent<Answer>();
        // The arguments are the target, the question, the yes method, a flag left false, and the
        // no method. OnNo closes the dialog and calls No exactly once.
        InfoWindowsCtrl.AddInfo(a.gameObject, "Sure?", "Yes", false, "No");
        Host.Do("click InfoWindow(Clone) OnNo");
        Assert.Null(Dialog);
        Assert.Equal("no ", a.got);
    }
}
