/*
 * Drives normal-mode levels end to end through the shared front helpers. Each test starts the
 * host, sets the saved level and clicks Cover's play button, then steps the game with scripted
 * click, touch, key and wait lines. It reads results from scene objects and saved user data. Enter
 * and Win fold the usual start and end timing into one call, so a change in the opening shot or in
 * the win panel's count-up is felt by every test here. Tests that enter more than once get a fresh
 * Host.Start on each Enter.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static FrontTests;

// A level in normal mode, entered from Cover (level n as the saved level).
public class LevelTests
{
    static CarParkGameRule Rule => CarParkGameRule.single;
    /// <summary>
    /// GameObject.Find returns only active objects, so this is false both for an object that does
    /// not exist and for one that is switched off.
    /// </summary>
    static bool Active(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// The saved level must be set before the Cover click, because that click loads whichever level
    /// is saved. The 1 and 3.5 second waits cover the load and the opening shot, after which the
    /// bus stands at its start. The log of these lines is returned for tests that check sounds.
    /// </summary>
    static string Enter(int level = 1)
    {
        Host.Start();
        Main.Sington().GetUserData().nowlevel = level;
        return Logged("click Cover OnPlayer", "wait 1", "wait 3.5");
    }

    // Runs the lines, then waits until the win panel has counted up and its buttons show.
    static void Win(params string[] lines)
    {
        Logged(lines);
        // Ten seconds lets the bonus count-up finish, and the checks on totalBonus and win_Button
        // depend on it.
        Logged("wait 10");
    }

    /// <summary>
    /// It is registered below under the names RideCar and UnRideCar, which match these methods.
    /// notes keeps the calls in the order they arrive.
    /// </summary>
    class Rider : MonoBehaviour
    {
        public List<string> notes = new List<string>();
        void RideCar() { notes.Add("RideCar"); }
        void UnRideCar() { notes.Add("UnRideCar"); }
    }

    [Fact]
    public void StartSpawnsLevelAndBusThenCountsDownThroughTheStars()
    {
        Host.Start();
        // The bus spawns only after the opening shot: at one second the level exists but car1 does
        // not.
        Assert.Contains("PlaySound Slime_Flow_Loop", Logged("click Cover OnPlayer", "wait 1"));
        Assert.False(Active("car1(Clone)"));
        Assert.True(Active("Level1(Clone)"));
        Logged("wait 3.5");
        Assert.Equal(new Vector3(0, 0, -20), GameObject.Find("car1(Clone)").transform.position);
        Assert.Equal("01:56", Text("gameTimeText"));
        Assert.Equal("01:06", Text("bestTime"));
        Assert.True(Active("sea"));
        // The clock starts at 01:56 and the first mark, 01:06, comes 50 seconds in. Waits of 49
        // and then 2 seconds therefore straddle it, after which bestTime shows the next mark,
        // 00:42.
        Logged("wait 49");
        Assert.False(Shown("BestStar1"));
        Logged("wait 2");
        Assert.True(Shown("BestStar1"));
        Assert.False(Shown("BestStar2"));
        Assert.Equal("00:42", Text("bestTime"));
        // With 48 more seconds, 99 seconds have gone and 00:17 is left on the clock.
        Logged("wait 48");
        Assert.True(Shown("BestStar3"));
        Assert.Equal("00:18", Text("bestTime"));

        // Level 11 has no sea and a longer timer, so sea and time are set per level.
        Enter(11);
        Assert.False(Active("sea"));
        Assert.Equal("02:46", Text("gameTimeText"));
    }

    [Fact]
    public void TimeOutStopsTheTimeThenFails()
    {
        Enter();
        // The 01:56 timer runs out at 116 seconds, and the extra tenth makes sure it has. The fail
        // panel follows one second after the Time Out message.
        Logged("wait 116.1");
        Assert.Equal("Time Out!", Rule.uiCtrl.infoText.text);
        Assert.Equal("00:00", Text("gameTimeText"));
        Assert.False(Active("fail"));
        Logged("wait 1");
        Assert.True(Active("fail"));
        Assert.Equal("Time Out!", Text("OverInfo"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LeavingTheRoadCrashesThenFails()
    {
        Enter();
        // Touching the outside trigger switches the camera to its Dead view and takes control at
        // once. The crash message waits a second, and the fail panel waits two more.
        Logged("touch OutSideTrigger car1(Clone)");
        Assert.Equal("Dead", Rule.followCamera.nowFollowData.name);
        Assert.False(Rule.userCar.canControl);
        Logged("wait 1");
        Assert.Equal("Your vehicle crashed!", Rule.uiCtrl.infoText.text);
        Assert.False(Active("fail"));
        Logged("wait 2");
        Assert.True(Active("fail"));
    }

    [Fact]
    public void CheckpointsLeadToTheWinThatPaysWhatItShows()
    {
        // On level 3, the second checkpoint and the finish flag appear only after the first
        // checkpoint is touched. Each checkpoint shows +500, which adds up to the 1000 checked
        // below.
        Enter(3);
        int money = Main.Sington().GetUserData().money;
        Assert.False(Active("CheckPointNode2"));
        Logged("touch CheckPointNode car1(Clone)", "wait 1.1");
        Assert.Equal("+500", Object.FindObjectOfType<EffectHint>().infoText.text);
        Assert.True(Active("CheckPointNode2"));
        Assert.True(Active("FinishFlag2"));
        Win("touch CheckPointNode2 car1(Clone)");
        Assert.True(Active("win"));
        Assert.True(Shown("Star3"));
        Assert.Equal("720", Text("starBonue"));
        Assert.Equal("1000", Text("checkPointBonus"));
        // The total must equal the three shown parts and also be exactly what was added to the
        // saved money, so the display and the payout cannot drift apart.
        int total = int.Parse(Text("totalBonus"));
        Assert.Equal(720 + int.Parse(Text("timeBonus")) + 1000, total);
        Assert.Equal(money + total, Main.Sington().GetUserData().money);
        Assert.Equal(3, Main.Sington().GetNowLevelData(3).nowStars);
        Assert.True(Main.Sington().GetNowLevelData(4).isunlcok);
        Assert.True(Shown("win_Button"));
        Assert.False(Active("UnLockModehintText"));
    }

    [Fact]
    public void StarsCountTheThresholdsBeatenAndPayOnlyAboveTheBest()
    {
        Enter(3);
        // Stars pay only above the stored best. With a best of 1, a two-star run pays (2 − 1) ×
        // 240 = 240. The test above, starting from no stars, paid 3 × 240 = 720.
        Main.Sington().GetNowLevelData(3).nowStars = 1;
        Logged("touch CheckPointNode car1(Clone)");
        // Setting the remaining time just before the finish decides the star count. A time of 50
        // gives two stars and a time bonus of 250.
        Rule.time = 50;
        Win("touch CheckPointNode2 car1(Clone)");
        Assert.True(Shown("Star2"));
        Assert.False(Shown("Star3"));
        Assert.Equal("240", Text("starBonue"));
        Assert.Equal("250", Text("timeBonus"));

        Enter(3);
        Main.Sington().GetNowLevelData(3).nowStars = 3;
        // Three stars on all twelve levels makes 36, and that is when the win panel shows the
        // unlock-mode hint.
        for (int i = 1; i <= 12; i++)
        {
            Main.Sington().GetNowLevelData(i).isunlcok = true;
            Main.Sington().GetNowLevelData(i).nowStars = 3;
        }
        Win("touch CheckPointNode car1(Clone)", "touch CheckPointNode2 car1(Clone)");
        Assert.Equal("0", Text("starBonue"));
        Assert.True(Active("UnLockModehintText"));

        // Level 13 has three checkpoints, and Next from it goes to Cover rather than to the Garage
        // that it opens from level 1.
        Enter(13);
        Win("touch CheckPointNode car1(Clone)", "touch CheckPointNode2 car1(Clone)", "touch CheckPointNode3 car1(Clone)");
        Assert.True(Shown("win_Button"));
        Logged("click CarParkGameRule OnNextLevel", "wait 1");
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void PassengersBoardThenTheFinalPointEndsTheLevel()
    {
        Enter();
        Assert.False(Active("FinishScript"));
        // The mission node halts the bus while passengers board. Eight seconds later they are
        // gone, control is back, the mission count is zero, and the final point with its tip has
        // appeared.
        Logged("touch MissionNode car1(Clone)");
        Assert.False(Rule.userCar.canControl);
        Logged("wait 8");
        Assert.False(Active("DancePeople"));
        Assert.True(Rule.userCar.canControl);
        Assert.Equal(0, Rule.missionCount);
        Assert.True(Active("FinishScript"));
        Assert.True(Active("Tip2(Clone)"));
        Logged("click Tip2(Clone) OnPointerUp");
        // Reaching the final point hands the view to Camera2 and takes control. Win then waits out
        // the panel, which pays 500 for the single point.
        Logged("touch FinishScript car1(Clone)");
        Assert.Equal("Camera2", Rule.followCamera.nowFollowData.name);
        Assert.False(Rule.userCar.canControl);
        Win();
        Assert.True(Active("win"));
        Assert.Equal("500", Text("checkPointBonus"));
        Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);

        // On level 7, boarding alone is not enough: the final point shows only once the animation
        // node has been touched as well.
        Enter(7);
        Logged("touch MissionNode car1(Clone)", "wait 8");
        Assert.False(Active("FinishScript"));
        Logged("touch PlayAnimationNode car1(Clone)", "wait 8");
        Assert.True(Active("FinishScript"));
    }

    [Fact]
    public void PauseAndCamerasCycleAndStore()
    {
        Enter();
        // Pausing stops time. The one-second wait after HidePause lets the panel close before it
        // is checked inactive.
        Logged("click CarParkGameRule ShowPause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pause"));
        Logged("click CarParkGameRule HidePause", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("pause"));
        // Each CameraNextChange moves one step and stores the index in NowCamera. Step 1 is
        // Camera1; step 2 is the first-person camera, with the inside of the bus shown; step 3 is
        // Camera3, with the outside shown again.
        Logged("click CarParkGameRule CameraNextChange");
        Assert.Equal("Camera1", Rule.followCamera.nowFollowData.name);
        Assert.Equal(1, PlayerPrefs.GetInt("NowCamera"));
        Logged("click CarParkGameRule CameraNextChange");
        Assert.True(Rule.busObjects.firstcamer.enabled);
        Assert.True(Active("insideBusObject"));
        Assert.False(Active("outsideBusObject"));
        Logged("click CarParkGameRule CameraNextChange");
        Assert.Equal("Camera3", Rule.followCamera.nowFollowData.name);
        Assert.True(Active("outsideBusObject"));
        // Once the mission node has taken control, a camera change resets the index to 0 and pause
        // does not open.
        Logged("touch MissionNode car1(Clone)", "click CarParkGameRule CameraNextChange", "click CarParkGameRule ShowPause");
        Assert.Equal(0, Rule.nowCameraIndex);
        Assert.False(Active("pause"));
    }

    [Fact]
    public void ButtonsLeaveForCoverGarageTheLevelOrTheNext()
    {
        // Each pair names a button and the scene it should load, and time must run again after
        // leaving the paused game. OnNextLevel comes last, so the saved level, set to 1 by each
        // Enter, ends at 2.
        foreach (string[] go in new[] { new[] { "OnMenu", "Cover" }, new[] { "OnLevelSelect", "Garage" }, new[] { "OnReset", "ingame" }, new[] { "OnNextLevel", "Garage" } })
        {
            Enter();
            Logged("click CarParkGameRule ShowPause", "click CarParkGameRule " + go[0], "wait 1");
            Assert.Equal(go[1], Application.loadedLevelName);
            Assert.Equal(1, Time.timeScale);
        }
        Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
    }

    [Fact]
    public void ResetReturnsToTheLastCheckpointReached()
    {
        // With no checkpoint reached, a reset puts the bus back at its start after 1.1 seconds and
        // returns control 1.5 seconds later.
        Enter(3);
        Transform bus = Rule.userCar.transform;
        bus.position = new Vector3(40, 0, 40);
        Logged("click TreasureManage OnClickResetButton", "wait 1.1");
        Assert.Equal(new Vector3(0, 0, -20), bus.position);
        Assert.False(Rule.userCar.canControl);
        Logged("wait 1.5");
        Assert.True(Rule.userCar.canControl);
        // The bus is first moved onto the checkpoint, so the position recorded on touching it is
        // where a later reset must land.
        bus.position = GameObject.Find("CheckPointNode").transform.position;
        Logged("touch CheckPointNode car1(Clone)");
        Vector3 reached = bus.position;
        bus.position = new Vector3(40, 0, 40);
        Logged("click TreasureManage OnClickResetButton", "wait 2.6");
        Assert.Equal(reached, bus.position);
    }

    [Fact]
    public void ChosenControlsShowInTheLevel()
    {
        Enter();
        Assert.True(Active("layouts"));
        // Choose3 stores CtrlType 2, so the stored value counts from zero. The level's layout
        // follows once the pause closes, and a choice made during play shows after a reload.
        Logged("click CarParkGameRule ShowPause", "click CtrlChoose Choose3");
        Assert.Equal(2, PlayerPrefs.GetInt("CtrlType"));
        Assert.True(Active("yess3"));
        Assert.False(Active("yess"));
        Logged("click CarParkGameRule HidePause");
        Assert.True(Active("layouts3"));
        Assert.False(Active("layouts"));
        Logged("click CtrlChoose Choose2", "click CarParkGameRule OnReset", "wait 3");
        Assert.True(Active("layouts2"));
        Assert.False(Active("layouts3"));
    }

    [Fact]
    public void ParkCubeTiltsTheBackCamera()
    {
        Enter();
        // Only contact with the ParkCube tilts the back camera, by 45. Other objects leave it
        // unchanged, and leaving the cube sets it back to 0.
        Logged("touch UseCarBackCameraTrigger CheckPointNode");
        Assert.Equal(0, Rule.followCamera.pitchOffset);
        Logged("touch UseCarBackCameraTrigger ParkCube");
        Assert.Equal(45, Rule.followCamera.pitchOffset);
        Logged("leave UseCarBackCameraTrigger ParkCube");
        Assert.Equal(0, Rule.followCamera.pitchOffset);
    }

    [Fact]
    public void RideKeysFadeAndGiveOrTakeControl()
    {
        Enter();
        Rider rider = new GameObject("Rider").AddComponent<Rider>();
        NotificationCenter.DefaultCenter.AddObserver(rider, "RideCar");
        NotificationCenter.DefaultCenter.AddObserver(rider, "UnRideCar");
        // C fades control out: control is still on at 0.4 seconds and off at 0.6. V gives it back
        // within 0.6 seconds, and the notifications arrive as UnRideCar then RideCar.
        Logged("key C", "wait 0.4");
        Assert.True(Rule.userCar.canControl);
        Logged("wait 0.2");
        Assert.False(Rule.userCar.canControl);
        Logged("key V", "wait 0.6");
        Assert.True(Rule.userCar.canControl);
        Assert.Equal(new[] { "UnRideCar", "RideCar" }, rider.notes);
    }
}
