/*
 * Enters the Garage as a returning player and drives its buttons through Host commands, reading
 * prices and labels from the "name: value" lines of Host.Screen, window states from UITween.isShow
 * and results from the player's data. Paid purchases and ads depend on the SDK flags
 * TestBillingPays and TestAdReady; the tests expect both off after Host.Start and switch them on
 * to take the paid path. "EndDragAt n" on a scroller picks its item n, counted from 0.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of the Garage, played from Cover.
public class GarageTests
{
    // A returning player (the first Play enters level 1) with that money and saved car.
    static Garage Enter(int money = 5000, string car = "car1")
    {
        Host.Start();
        // Without this saved flag the first Play of a new game goes into level 1 instead of the
        // Garage.
        PlayerPrefs.SetInt("firstEnter", 1);
        Main.Sington().GetUserData().money = money;
        Main.Sington().GetUserData().nowcar = car;
        Host.Do("click Cover OnPlayer");
        // The wait lets the Loading scene pass on to the Garage before its component is looked up.
        Host.Do("wait 0.6");
        return Object.FindObjectOfType<Garage>();
    }

    static int Money => Main.Sington().GetUserData().money;

    static bool Shown(string tween) => GameObject.Find(tween).GetComponent<UITween>().isShow;

    /// <summary>
    /// Relies on GameObject.Find finding active objects only, so a deactivated button counts as
    /// absent.
    /// </summary>
    static bool Active(string name) => GameObject.Find(name) != null;

    static string Tex(Garage g, bool wheel = false)
    {
        // nowCar indexes the model shown in carShows; the texture name tells which paint or wheel
        // is on it.
        PartyBus bus = g.carShows[g.nowCar].GetComponent<PartyBus>();
        return (wheel ? bus.wheel : bus.body).GetTexture("_MainTex").name;
    }

    [Fact]
    public void TheGarageOpensOnTheSavedCarAndShowsEachCarsPrices()
    {
        Garage g = Enter(5000, "car2");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(1, g.nowCar);
        Assert.True(g.carShows[1].activeSelf && !g.carShows[0].activeSelf);
        string screen = Host.Screen();
        Assert.Contains("carNeedMoney: 5000\n", screen);
        Assert.Contains("CarNeedRealMoneyText: $1.99\n", screen);
        Assert.Equal("800", g.upDateNeedMoney.text);
        Assert.True(Shown("CarLock") && Active("cashBuyCarButton") && !Active("claimCarButton"));
        Assert.Equal(new[] { 0.45f, 0.75f, 22 / 60f, 42 / 60f }, new[] { g.speedLevel.value, g.speedMaxLevel.value, g.handlLevel.value, g.handlMaxLevel2.value });

        // Car index 0 is unlocked in a new game, so its lock banner hides.
        Host.Do("click buyCarScroller EndDragAt 0");
        Assert.True(g.carShows[0].activeSelf && !Shown("CarLock"));
        // Car 6 comes only with the paid first purchase, so only the claim button is offered.
        Host.Do("click buyCarScroller EndDragAt 6");
        Assert.True(Shown("CarLock") && Shown("OnlyMoney") && Active("claimCarButton"));
        Assert.False(Active("cashBuyCarButton") || Active("realMoneyBuyCarButton"));
    }

    [Fact]
    public void BuyingACarTakesItsPriceOrOffersTheShop()
    {
        Garage g = Enter(6000);
        Host.Do("click buyCarScroller EndDragAt 1");
        // car2 costs 5000, leaving 6000 - 5000 = 1000.
        Host.Do("click cashBuyCarButton OnPointerClick");
        Assert.Equal(1000, Money);
        Main.Sington().GetGameDate().TryGetCustom("car2", out GDECarData car2);
        Assert.True(car2.isunlcok && !Shown("CarLock"));

        Host.Do("click buyCarScroller EndDragAt 2");
        Host.Do("click cashBuyCarButton OnPointerClick");
        // Car 2 costs more than the 1000 left, so a not-enough-cash window opens; its OnYes leads
        // to the Shop and takes no money.
        Assert.Contains("Not enough cash!", Host.Screen());
        Host.Do("click InfoWindow(Clone) OnYes");
        Assert.Equal(1000, Money);
        Assert.False(g.cars[2].isunlcok);
        Assert.Equal(GameWindow.Shop, GameWindowInterface.nowWindow);
    }

    [Fact]
    public void ARealMoneyBuyUnlocksOrMaxesTheCarOnlyWhenPaid()
    {
        Garage g = Enter();
        Host.Do("click buyCarScroller EndDragAt 1");
        Host.Do("click realMoneyBuyCarButton OnPointerClick");
        // Without billing the click leaves the car locked; once paid, the car unlocks at level 0.
        Assert.False(g.cars[1].isunlcok);
        ZallalinSDK.Instance().TestBillingPays = true;
        Host.Do("click realMoneyBuyCarButton OnPointerClick");
        Assert.True(g.cars[1].isunlcok && g.cars[1].nowLevel == 0);
        // The Garage's own real-money buy raises the shown car straight to level 5 and spends none
        // of the 5000.
        Host.Do("click Garage OnRealMoneyBuy");
        Assert.Equal(5, g.cars[1].nowLevel);
        Assert.Equal(5000, Money);
    }

    [Fact]
    public void UpgradingRaisesTheLevelUpToFive()
    {
        Garage g = Enter(2100);
        Host.Do("click upgredeButton OnPointerClick");
        Assert.True(Shown("UpgardeBanner") && Shown("UpgradeButton") && !Shown("BuyCarBanner"));
        for (int i = 0; i < 5; i++)
        {
            Host.Do("click UpgradeButton OnPointerClick");
        }
        // The five clicks raise car1 to level 4 and leave 100 of the 2100; the last click finds
        // too little cash.
        Assert.Equal(4, g.cars[0].nowLevel);
        Assert.Equal(100, Money);
        Assert.Equal(0.64f, g.speedLevel.value, 4);
        Assert.Contains("Not enough cash!", Host.Screen());

        // The full upgrade needs an ad: with none ready the level stays 4; with one ready it
        // becomes 5, the upgrade button hides and the money stays 100.
        Host.Do("click FullUpdateButton OnPointerClick");
        Assert.Equal(4, g.cars[0].nowLevel);
        ZallalinSDK.Instance().TestAdReady = true;
        Host.Do("click FullUpdateButton OnPointerClick");
        Assert.Equal(5, g.cars[0].nowLevel);
        Assert.False(Shown("UpgradeButton"));
        Assert.Equal(100, Money);
    }

    [Fact]
    public void PaintsAndWheelsApplyAndALockedPreviewIsPutBackForPlay()
    {
        Garage g = Enter();
        Host.Do("click buyCarScroller EndDragAt 1");
        Host.Do("click paintButton OnPointerClick");
        Assert.True(Shown("PaintBanner") && !Shown("WheelBanner"));
        Assert.Equal("car2_paint1", g.paintScroller.activeCellViews[3].name);
        // A locked paint is still put on the model as a preview, and an unlock question opens.
        Host.Do("click car2_paint3 OnClick");
        Assert.Equal("green", Tex(g));
        Assert.Contains("Do you wanna unlock this paint?", Host.Screen());
        Host.Do("click InfoWindow(Clone) OnNo");
        // After declining, dragging back to item 0 previews its blue.
        Host.Do("click paintScroller EndDragAt 0");
        Assert.Equal("blue", Tex(g));

        Host.Do("click wheelButton OnPointerClick");
        Host.Do("click car2_wheel4 OnClick");
        Assert.Equal("wheel4", Tex(g, true));
        // Play puts back the last chosen wheel in place of a locked preview, and nowwheel stays
        // car2_wheel1.
        Host.Do("click PlayButton OnPointerClick");
        Assert.Equal("wheel1", Tex(g, true));
        Assert.Equal("car2_wheel1", g.cars[1].nowwheel.Key);
    }

    [Fact]
    public void ALockedItemIsBoughtWithCashOrAnAd()
    {
        Garage g = Enter(900);
        Host.Do("click wheelButton OnPointerClick");
        Host.Do("click car1_wheel2 OnClick");
        Assert.Contains("infoText: Do you wanna unlock this tyre?", Host.Screen());
        Assert.Contains("priceText: 800", Host.Screen());
        // The tyre costs 800, so 900 - 800 = 100 remains, and the bought wheel becomes the
        // temporary choice.
        Host.Do("click InfoWindow(Clone) OnYes");
        Assert.Equal(100, Money);
        Assert.True(g.cars[0].wheel_list[1].isunlcok);
        Assert.Equal("car1_wheel2", g.cars[0].tempwheel.Key);

        Host.Do("click wheelScroller EndDragAt 2");
        // Item 2 is car1_wheel3; with 100 left its cash buy fails.
        Host.Do("click InfoWindow(Clone) OnYes");
        Assert.Contains("Not enough cash!", Host.Screen());
        Assert.False(g.cars[0].wheel_list[2].isunlcok);
        Host.Do("click InfoWindow(Clone) OnNo");
        ZallalinSDK.Instance().TestAdReady = true;
        // With an ad ready, watching it unlocks and selects the wheel without touching the 100.
        Host.Do("click InfoWindow(Clone) OnWatchAd");
        Assert.True(g.cars[0].wheel_list[2].isunlcok);
        Assert.Equal("car1_wheel3", g.cars[0].tempwheel.Key);
        Assert.Equal(100, Money);

        // No garage list holds side rails: a cell of that kind asks for its own.
        GameObject.Find("car1_wheel4").GetComponent<ItemBuyButton>().type = ItemBuyButton.ItemType.board;
        // The question names the item by its type: a board cell asks about a side rail.
        Host.Do("click car1_wheel4 OnClick");
        Assert.Contains("infoText: Do you wanna unlock this side rail?", Host.Screen());
    }

    [Fact]
    public void PlayOpensTheLevelListWhoseOpenLevelsEnterTheGame()
    {
        Enter();
        Main.Sington().GetNowLevelData(1).nowStars = 2;
        Host.Do("click PlayButton OnPointerClick");
        LevelIcon[] icons = Object.FindObjectsOfType<LevelIcon>();
        Assert.Equal(13, icons.Length);
        Assert.Contains("levelText: 1\n", Host.Screen());
        Assert.True(icons[1].islock && icons[1].lockimage.enabled);
        // Level 1 was given 2 stars, so its first two star images are opaque and the third has
        // alpha 0.
        Assert.Equal(new[] { 1f, 1f, 0f }, System.Array.ConvertAll(icons[0].stars, s => s.color.a));
        // Level 2 is locked: its click keeps the Garage loaded.
        Host.Do("click LevelIcon2 OnClick");
        Assert.Equal("Garage", Application.loadedLevelName);
        Host.Do("click LevelIcon OnClick");
        Host.Do("wait 1");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(1, Main.Sington().GetUserData().nowlevel);

        Host.Start("Garage");
        // In Treasure Hunt mode Play enters the game at once and sets the level back to 1,
        // whatever nowlevel held.
        GameConfiguration.ChangeGameMode(GameMode.Treasure_hunt);
        Main.Sington().GetUserData().nowlevel = 4;
        Host.Do("click PlayButton OnPointerClick");
        Host.Do("wait 1");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
    }

    [Fact]
    public void TheDailyBonusOpensOnTheDaysFirstVisitAndPaysOnce()
    {
        Enter(0);
        Image hint = GameObject.Find("CheckDailyHint").GetComponent<Image>();
        Host.Do("wait 2");
        Assert.Equal(GameWindow.DailyBonus, GameWindowInterface.nowWindow);
        Host.Do("click DailyBonusCtrl OnGetReward");
        // A second OnGetReward pays nothing: 0 + 500 = 500.
        Host.Do("click DailyBonusCtrl OnGetReward");
        Assert.Equal(500, Money);
        Assert.True(hint.enabled);
        ZallalinSDK.Instance().TestAdReady = true;
        // The ad pays 1000 more, 1500 in all, and only then does the hint image turn off.
        Host.Do("click DailyBonusCtrl OnWatchAD");
        Assert.Equal(1500, Money);
        Assert.False(hint.enabled);

        // Coming back the same day opens no bonus window.
        Loading.LoadScene("Garage", "Loading");
        Host.Do("wait 3");
        Assert.False(Active("DailyBonusCtrl"));
    }

    [Fact]
    public void TheGiftCarsComeWithThePaidFirstPurchaseWhoseTipShowsOnce()
    {
        Enter();
        Host.Do("wait 1");
        Assert.True(Active("Garege_Tip1(Clone)"));
        Host.Do("wait 1");
        GameWindowInterface.CloseLastWindow(); // the day's bonus
        Loading.LoadScene("Garage", "Loading");
        Host.Do("wait 2");
        // The tip shows once: it does not come back on the next visit.
        Assert.False(Active("Garege_Tip1(Clone)"));

        // A window left open on a visit holds the tip back only while it is open.
        Enter();
        Host.Do("click PlayButton OnPointerClick");
        Host.Do("wait 0.5");
        Assert.False(Active("Garege_Tip1(Clone)"));
        Host.Do("click LevelIcon OnClick");
        Host.Do("wait 1");
        Host.Do("click CarParkGameRule OnLevelSelect");
        Host.Do("wait 3");
        // Back from level select to the Garage with no window open, the tip comes.
        Assert.True(Active("Garege_Tip1(Clone)"));

        // An open window holds the tip back; once the offer is bought it never shows.
        Garage g = Enter();
        Host.Do("click TopBarW OnDailyClick");
        Host.Do("click buyCarScroller EndDragAt 6");
        // Claiming does nothing unpaid; once paid, it unlocks cars 6 and 7 together and the
        // first-purchase offer ends.
        Host.Do("click claimCarButton OnPointerClick");
        Assert.False(g.cars[6].isunlcok);
        ZallalinSDK.Instance().TestBillingPays = true;
        Host.Do("click claimCarButton OnPointerClick");
        Assert.True(g.cars[6].isunlcok && g.cars[7].isunlcok && !Shown("CarLock"));
        Assert.False(FirstPurchaseSingleton.instance.CheckButtonState());
        Host.Do("wait 2");
        Assert.False(Active("Garege_Tip1(Clone)"));
        GameWindowInterface.CloseLastWindow();
        Loading.LoadScene("Garage", "Loading");
        Host.Do("wait 2");
        // With the offer bought, the tip stays away on the next visit as well.
        Assert.False(Active("Garege_Tip1(Clone)"));
    }
}
