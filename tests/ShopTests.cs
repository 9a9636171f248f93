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
        GameWindowInterface.ChangeLastWindow(GameWindow.None);
        Garage();
        Assert.True(GameObject.Find("ShopWindow(Clone)").activeSelf);
        Text coins = GameObject.Find("ShopWindow(Clone)").GetComponentInChildren<Coins>().text;
        Assert.Equal("5000", coins.text);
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
        GameWindowInterface.ChangeLastWindow(GameWindow.None);
        Assert.False(GameWindowInterface.CloseLastWindow());
        GameWindowInterface shop = GameWindowInterface.OpenWindow(GameWindow.Shop);
        GameWindowInterface daily = GameWindowInterface.OpenWindow(GameWindow.DailyBonus);
        Assert.False(shop.gameObject.activeSelf);
        Assert.True(daily.gameObject.activeSelf);
        Assert.Equal(GameWindow.DailyBonus, GameWindowInterface.nowWindow);
        Assert.True(GameWindowInterface.CloseLastWindow());
        Assert.False(daily.gameObject.activeSelf);
        Assert.Equal(GameWindow.None, GameWindowInterface.nowWindow);
        Assert.Same(shop, GameWindowInterface.OpenWindow(GameWindow.Shop));
        Assert.True(shop.gameObject.activeSelf);
        Assert.Single(Object.FindObjectsOfType<ShopWacthAd>());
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
        }
        ZallalinSDK.Instance().TestAdReady = true;
        Host.Do("wait 0.1");
        Assert.False(Shown("WatchAd"));
        Assert.True(Shown("Wait"));
        Assert.Equal("10", Text("Wait"));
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
        Host.Do("wait 125");
        Host.Do("click RewardWatchAdButton OnClickWatchVideo");
        Assert.Equal("Please check your internet connection", Dialog.GetComponent<InfoWindowsCtrl>().infoText.text);
        Assert.Null(GameObject.Find("yesNoGroup"));
        Host.Do("click InfoWindow(Clone) OnYes");
        Assert.Null(Dialog);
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

    class Answer : MonoBehaviour
    {
        public string got = "";
        void Yes() => got += "yes ";
        void No() => got += "no ";
        void Ad() => got += "ad ";
    }

    [Fact]
    public void EachDialogChoiceCallsItsMethod()
    {
        Host.Start();
        Answer a = new GameObject("Answer").AddComponent<Answer>();
        foreach (string choice in new[] { "OnYes", "OnNo" })
        {
            InfoWindowsCtrl.AddInfo(a.gameObject, "Sure?", "Yes", false, "No");
            Host.Do("click InfoWindow(Clone) " + choice);
            InfoWindowsCtrl.AddOil(a.gameObject, "Fuel?", "100", "Yes", "Ad", "No");
            Host.Do("click InfoWindow(Clone) " + choice);
        }
        Assert.Null(Dialog);
        InfoWindowsCtrl.AddOil(a.gameObject, "Fuel?", "100", "Yes", "Ad", "No");
        Host.Do("click InfoWindow(Clone) OnWatchAd");
        Assert.Equal("100", Text("priceText"));
        ZallalinSDK.Instance().TestAdReady = true;
        Host.Do("click InfoWindow(Clone) OnWatchAd");
        Assert.Null(Dialog);
        Assert.Equal("yes yes no no ad ", a.got);
        InfoWindowsCtrl.AddInfo(a.gameObject, "Sure?", "Yes");
        InfoWindowsCtrl.AddWatchADInfo(a.gameObject, "Unlock?", "100", "Yes", "Ad", "No");
        WatchAdToUnlockItem.CloseInfo();
        Host.Do("wait 0.1");
        Assert.Single(Object.FindObjectsOfType<InfoWindowsCtrl>());
    }
}
