/*
 * Drives the treasure-hunt mode, which is entered from Cover only after unlocking. The tests cover
 * fuel burn, chest scanning and rewards, gas stations, paid resets, the exit payout and the
 * first-time tips. Hunt unlocks the mode and sets Teach1 to skip or show the tutorial before
 * entering; Reach drives the bus into the first listed chest. Money starts at 5000 after
 * Host.Start, which the price checks build on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static FrontTests;

// The treasure hunt, entered from Cover once unlocked.
public class TreasureTests
{
    static TreasureManage Manage => TreasureManage.single;
    static RCCCarControllerV2 Bus => CarParkGameRule.single.userCar;
    /// <summary>
    /// The bar's fill is the fuel level, 1 full and 0 empty.
    /// </summary>
    static float Fuel => Manage.oilProgressBar.fillAmount;
    static bool Active(string name) => GameObject.Find(name) != null;
    static T[] All<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();
    static int Money { get => Main.Sington().GetUserData().money; set => Main.Sington().GetUserData().money = value; }
    static string Asked => GameObject.Find("InfoWindow(Clone)").GetComponent<InfoWindowsCtrl>().infoText.text;

    static void Hunt(bool tutorial = false)
    {
        Host.Start();
        GameConfiguration.SetUnlockMode();
        // Teach1 at 1 marks the tutorial as done, and 0 makes the first tips show.
        PlayerPrefs.SetInt("Teach1", tutorial ? 0 : 1);
        // Three seconds covers the 0.6 second load and the 2 second fade from black.
        Logged("click Cover OnTreasue", "wait 3");
    }

    /// <summary>
    /// Holds full throttle for the given seconds, burning about a tenth of the tank every ten
    /// seconds, as the oil test shows.
    /// </summary>
    static void Burn(float seconds) => Logged("axis Vertical 1", "wait " + seconds, "axis Vertical 0");

    static TreasureNode Reach()
    {
        // The chest is whichever one FindObjectsOfType lists first, so repeated calls may reach
        // newly generated chests.
        TreasureNode chest = All<TreasureNode>()[0];
        Engine.Touch(chest.gameObject, Bus.gameObject);
        // A second touch before the chest goes gives nothing more.
        Engine.Touch(chest.gameObject, Bus.gameObject);
        // 1.6 seconds lets the chest open and its reward land.
        Logged("wait 1.6");
        return chest;
    }

    [Fact]
    public void HuntStartsOnceUnlockedOnTheMapWithChestsScannerAndFullTank()
    {
        Host.Start();
        // Before SetUnlockMode, the button leaves the game on Cover.
        Logged("click Cover OnTreasue", "wait 1");
        Assert.Equal("Cover", Application.loadedLevelName);
        GameConfiguration.SetUnlockMode();
        PlayerPrefs.SetInt("Teach1", 1);
        Logged("click Cover OnTreasue", "wait 0.6");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.True(Active("LevelMode(Clone)"));
        Assert.True(Shown("HideTime"));
        Assert.True(Active("blackImage"));
        Logged("wait 2");
        Assert.False(Active("blackImage"));
        // The bus starts on one of the gas stations' check positions.
        Assert.Contains(Manage.allGas, g => Vector3.Distance(g.CheckPosition.position, Bus.transform.position) < 0.01f);
        Assert.InRange(All<TreasureNode>().Length, 10, 14);
        Assert.Equal(70, Manage.GetComponent<SphereCollider>().radius);
        Assert.Equal(70, Manage.detect.Size.x);
        Assert.Equal(100, Manage.OilValueMax);
        Assert.Equal(1, Fuel);
    }

    [Fact]
    public void OilBurnsWithThrottleUnderControlTipsOnceThenRunsOut()
    {
        Hunt();
        // A 0.1 throttle burns nothing, full reverse burns a tenth in ten seconds, and nothing
        // burns while control is off.
        Logged("axis Vertical 0.1", "wait 1");
        Assert.Equal(1, Fuel);
        Logged("axis Vertical -1", "wait 10");
        Assert.InRange(Fuel, 0.89f, 0.91f);
        Bus.canControl = false;
        Logged("wait 5");
        Assert.InRange(Fuel, 0.89f, 0.91f);
        Bus.canControl = true;
        // The low-oil tip appears once, marked by TeachOil 1, and after it is dismissed no tip
        // remains.
        Logged("wait 41");
        Assert.True(Active("OilTeach(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("TeachOil"));
        Logged("wait 1", "click OilTeach(Clone) OnPointerUp", "wait 49");
        Assert.Empty(All<TeachCompment>());
        Assert.False(Active("win"));
        // At empty, the out-of-fuel message shows and the win panel follows 2.5 seconds later.
        // Chests touched after that give no treasure.
        Logged("wait 2.5");
        Assert.Equal(0, Fuel);
        Assert.Equal("Your vehicle just ran out of fuel…", CarParkGameRule.single.uiCtrl.infoText.text);
        Logged("wait 2.5");
        Assert.True(Active("win"));
        Assert.DoesNotContain("GetTreasure", Logged("touch Chest(Clone)宝藏[0] car1(Clone)"));
    }

    [Fact]
    public void ScanLightsEachSideByTheNearestChestsAndPointsTheArrowForTwoSeconds()
    {
        Hunt();
        TreasureNode[] chests = All<TreasureNode>();
        Vector3 at = Bus.transform.position;
        // The chests are placed 35 and 20 ahead, 63 behind and 14 to the right. Each is touched
        // into the detector sphere so the scan sees it.
        chests[0].transform.position = at + new Vector3(0, 0, 35);
        chests[1].transform.position = at + new Vector3(0, 0, -63);
        chests[2].transform.position = at + new Vector3(14, 0, 0);
        chests[3].transform.position = at + new Vector3(0, 0, 20);
        for (int i = 0; i < 4; i++)
        {
            Engine.Touch(Manage.gameObject, chests[i].gameObject);
        }
        Logged("click TreasureManage StartDetect", "wait 0.5");
        // A side's line is brighter the nearer its chest: right at 14 reads 0.8, ahead at 20 reads
        // 0.71, behind at 63 reads 0.3, and left stays dark. The arrow points at the nearest
        // chest, the right one, and both the arrow and the lines clear after two seconds.
        Assert.Equal(new[] { 0.71, 0.3, 0, 0.8 }, new[] { "upLine", "downLine", "leftLine", "rightLine" }.Select(n => Math.Round(GameObject.Find(n).GetComponent<Image>().color.a, 2)));
        Assert.Equal(chests[2].transform, MissionArrow.NowTarget);
        Assert.NotEmpty(All<MapRipple>());
        Logged("wait 2");
        Assert.Null(MissionArrow.NowTarget);
        Assert.Equal(0, GameObject.Find("upLine").GetComponent<Image>().color.a);
        // The chest pointed at glows out to its full size, then back in, and hides.
        Logged("wait 39");
        Assert.False(chests[2].deffect.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(Vector3.zero, chests[2].deffect.transform.localScale);
        // The ripple grows with the range gained: a quarter of the way from 70 to the maximum 150.
        Manage.AddDistance(20);
        Assert.Equal(1.25f, Bus.GetComponent<MiniMapPoint>().EffectSize);
        // With the pointed chest collected, the next scan picks the next nearest, 20 ahead.
        Engine.Touch(chests[2].gameObject, Bus.gameObject);
        Logged("wait 1.6", "click TreasureManage StartDetect", "wait 0.5");
        Assert.Equal(chests[3].transform, MissionArrow.NowTarget);
    }

    [Fact]
    public void ChestsOpenAndGiveMoneyOilOrRangeUpToTheirLimitsAndRefill()
    {
        Hunt();
        // Burning 30 seconds first leaves room in the tank for oil rewards to show.
        Burn(30);
        // Capping the range at 73, three above the starting 70, lets range rewards be checked
        // against the cap.
        Manage.DetectorMaxDistance = 73;
        int count = All<TreasureNode>().Length, money = 0;
        bool[] seen = new bool[3];
        for (int i = 0; i < 40 && seen.Contains(false); i++)
        {
            float fuel = Fuel, range = Manage.nowDetectorDistance;
            TreasureNode chest = Reach();
            // Reward type 0 pays 2000. Type 1 adds 0.049 to 0.8 of the tank, up to full. Type 2
            // adds 1 to 10 of range, up to the cap. The loop ends once all three have turned up,
            // or after 40 chests.
            int got = (int)chest.rewardType;
            seen[got] = true;
            money += got == 0 ? 2000 : 0;
            Assert.Equal(money.ToString(), Text("RewardShowText"));
            Assert.InRange(Fuel, got == 1 ? Math.Min(1, fuel + 0.049f) : fuel, got == 1 ? Math.Min(1, fuel + 0.8f) : fuel);
            Assert.InRange(Manage.nowDetectorDistance, got == 2 ? Math.Min(73, range + 1) : range, got == 2 ? Math.Min(73, range + 10) : range);
            Assert.Equal(Manage.nowDetectorDistance, Manage.GetComponent<SphereCollider>().radius);
            Assert.Contains(All<EffectHint>(), h => h.infoText.text.EndsWith(new[] { "+2000", " Oil", " detected area" }[got]));
            if (i == 0)
            {
                Assert.True(chest.bxAnimation.isShow);
                Assert.False(chest.gameObject.activeSelf);
                // An opened chest is hidden and generateCount new ones appear, so the total
                // changes by generateCount − 1.
                Assert.Equal(count - 1 + Manage.generateCount, All<TreasureNode>().Length);
                // The first reward also shows the add-oil tip, which is dismissed here so that
                // none remain at the end.
                Assert.True(Active("AddOilTeach(Clone)"));
                Logged("click AddOilTeach(Clone) OnPointerUp");
            }
        }
        Assert.DoesNotContain(false, seen);
        Assert.Empty(All<TeachCompment>());
    }

    [Fact]
    public void GasStationStopsTheBusAndSellsATankOrSendsToTheShop()
    {
        Hunt();
        Burn(20);
        // The bus arrives moving. Within 0.4 seconds of touching the station it is stopped and
        // loses control, and the dialog has not appeared at 0.2.
        Bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 9);
        Logged("touch GasStationScript2 car1(Clone)", "wait 0.2");
        Assert.False(Active("InfoWindow(Clone)"));
        Logged("wait 0.2");
        Assert.Equal(Vector3.zero, Bus.GetComponent<Rigidbody>().velocity);
        Assert.False(Bus.canControl);
        Assert.Equal("2000", Text("priceText"));
        Logged("click InfoWindow(Clone) OnYes");
        // Buying costs 2000 of the starting 5000 and fills the tank.
        Assert.Equal(3000, Money);
        Assert.Equal(1, Fuel);
        Assert.True(Bus.canControl);

        // With 1999, one short, the purchase is refused. OK on the notice opens the shop, and
        // nothing is charged.
        Money = 1999;
        Logged("touch GasStationScript2 car1(Clone)", "wait 0.4", "click InfoWindow(Clone) OnYes");
        Assert.StartsWith("Not enough cash!", Asked);
        Logged("click InfoWindow(Clone) OnYes");
        Assert.True(Active("ShopWindow(Clone)"));
        Assert.Equal(1999, Money);

        Logged("wait 1", "touch GasStationScript2 car1(Clone)", "wait 0.4");
        Assert.False(Bus.canControl);
        // Answering No also gives control back.
        Logged("click InfoWindow(Clone) OnNo");
        Assert.True(Bus.canControl);
    }

    [Fact]
    public void ResetReturnsToTheNearestStationAndItsPriceDoubles()
    {
        Hunt();
        // From here the nearest station is allGas[2], and the free reset takes 2.6 seconds.
        Bus.transform.position = new Vector3(-100, 0, -140);
        Logged("click TreasureManage OnClickResetButton");
        Assert.False(Bus.canControl);
        Logged("wait 2.6");
        Assert.Equal(0, Vector3.Distance(Manage.allGas[2].CheckPosition.position, Bus.transform.position), 2);
        Assert.True(Bus.canControl);
        // Paid resets cost 500 and then 1000, leaving 5000 − 1500 = 3500, and the next price is
        // 2000. With 1999 the purchase is refused and the price stays.
        Logged("click BuyReset OnPointerClick", "click BuyReset OnPointerClick", "wait 2.6");
        Assert.Equal(3500, Money);
        Assert.Equal(2000, Manage.ResetMoney);
        Money = 1999;
        Logged("click BuyReset OnPointerClick");
        Assert.StartsWith("Not enough cash!", Asked);
        Assert.Equal(2000, Manage.ResetMoney);
    }

    [Fact]
    public void ExitAsksThenPaysTreasuresAndWholeOilUsed()
    {
        Hunt();
        PlayerPrefs.SetInt("TeachOi2", 1);
        Burn(12.5f);
        // Chests are collected until at least one treasure counts, for up to 40 tries. Each
        // treasure pays 2000.
        for (int i = 0; i < 40 && Manage.NowGetTreasureCount == 0; i++)
        {
            Reach();
        }
        int money = Money, treasures = Manage.NowGetTreasureCount * 2000;
        Logged("click CarParkGameRule HandleExitGame");
        Assert.Equal("Are you sure you want to exit this mode?", Asked);
        // The exit pays the treasures plus a time bonus of 120 for the 12.5 seconds of burning.
        // totalBonus finishes counting 3.5 seconds later.
        Logged("click InfoWindow(Clone) OnYes", "wait 2.5");
        Assert.True(Shown("WinMode"));
        Assert.Equal(treasures.ToString(), Text("starBonue"));
        Assert.Equal("120", Text("timeBonus"));
        Assert.Equal(money + treasures + 120, Money);
        Logged("wait 3.5");
        Assert.Equal((treasures + 120).ToString(), Text("totalBonus"));
    }

    [Fact]
    public void FirstHuntShowsTheTipsInTurnFreezingTheGameThenStoresTheTutorial()
    {
        Hunt(true);
        // The first tip sits under FWindow and stops time. Once it is dismissed, time runs again,
        // and the second tip appears only after about two seconds.
        Assert.Equal("FWindow", GameObject.Find("Teach1(Clone)").transform.parent.name);
        Assert.Equal(0, Time.timeScale);
        Logged("click Teach1(Clone) OnPointerUp", "wait 1.9");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("Teach2(Clone)"));
        Logged("wait 0.2", "click Teach2(Clone) OnPointerUp");
        Assert.True(Active("Teach2(Clone)"));
        // Teach1 stays 0 through the second tip and becomes 1 once the third shows. Leaving before
        // then would show the tips again on the next hunt.
        Assert.Equal(0, PlayerPrefs.GetInt("Teach1"));
        Logged("wait 1", "click Teach2(Clone) OnPointerUp", "wait 2.1");
        Assert.True(Active("Teach3(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("Teach1"));

        // Re-entering through level select and the play button lands in the hunt with no tips.
        Logged("wait 1", "click Teach3(Clone) OnPointerUp", "click CarParkGameRule OnLevelSelect", "wait 1", "click PlayButton OnPointerClick", "wait 3");
        Assert.True(Active("LevelMode(Clone)"));
        Assert.Empty(All<TeachCompment>());
    }
}
