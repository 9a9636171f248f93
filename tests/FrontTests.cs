/*
 * Plays the front screens through Host command lines ("click <object> <method> [argument]", "wait
 * <seconds>", "key <name>") and checks the loaded scene, the texts and tween states, the saved
 * settings and what the commands print. Each test begins with Host.Start and then expects to be on
 * Cover. Game state lives in statics such as Main.Sington() and GameConfiguration, which is why
 * parallel test runs are turned off for the assembly.
 */
using System;
using System.IO;
using LPHintInfo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FrontTests
{
    /// <summary>
    /// Both helpers throw when no object has that name, so tests that expect an object to be gone
    /// call GameObject.Find and Assert.Null instead.
    /// </summary>
    internal static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    internal static bool Shown(string name) => GameObject.Find(name).GetComponent<UITween>().isShow;

    /// <summary>What the commands print.</summary>
    internal static string Logged(params string[] lines)
    {
        TextWriter was = Console.Out;
        StringWriter log = new StringWriter();
        // The finally puts the old writer back even when a command throws, so later tests print to
        // the console again.
        Console.SetOut(log);
        try
        {
            Array.ForEach(lines, Host.Do);
        }
        finally
        {
            Console.SetOut(was);
        }
        return log.ToString();
    }

    static void Cover()
    {
        // LoadScene only queues the scene for the end of a frame, so the short wait lets Cover
        // load before the caller's asserts.
        SceneManager.LoadScene("Cover");
        Host.Do("wait 0.1");
    }

    [Fact]
    public void NewGameShowsTheStarsPlaysLevelOneThenTheGarage()
    {
        Host.Start();
        Host.Do("wait 0.1");
        // A new game has no stars; 36 is the count that unlocks the Treasure Hunt, as a later test
        // shows.
        Assert.Equal("0", Text("nowStars"));
        Assert.Equal("36", Text("needStars"));
        Host.Do("click Cover OnPlayer");
        Assert.Equal("Loading", Application.loadedLevelName);
        // Escape while Loading or in the game opens no exit dialog, unlike Escape on Cover.
        Host.Do("key Escape");
        Assert.Null(GameObject.Find("ExitGame"));
        Host.Do("wait 1");
        Assert.Equal("ingame", Application.loadedLevelName);
        // The first Play of a new game goes straight into level 1 in Normal mode.
        Assert.Equal(GameMode.Normal, GameConfiguration.GetGameMode());
        Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
        Host.Do("key Escape");
        Assert.Null(GameObject.Find("ExitGame"));
        // Once a level has been played, Play from Cover leads to the Garage instead.
        Cover();
        Host.Do("click Cover OnPlayer");
        Host.Do("wait 1");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void SoundAndMusicAreSavedAndShownAgain()
    {
        Host.Start();
        // The last word is passed on as the toggle's new value; false puts the volume at 0.
        Host.Do("click Cover OnSound false");
        Host.Do("click Cover OnMusic false");
        Assert.Equal(0, PersistentAudioSettings.MixerVolume);
        Assert.Equal(0, PersistentAudioSettings.MusicVolume);
        Cover();
        Assert.False(GameObject.Find("sound").GetComponent<Toggle>().isOn);
        Assert.False(GameObject.Find("music").GetComponent<Toggle>().isOn);
        Assert.True(GameObject.Find("soundOff").GetComponent<Image>().enabled);
        // EasySetting's buttons take no value and flip the current state, so one click turns sound
        // back to 1 and the next to 0.
        Host.Do("click EasySetting OnSound");
        Host.Do("click EasySetting OnMusic");
        Assert.Equal(1, PersistentAudioSettings.MixerVolume);
        Assert.Equal(1, PersistentAudioSettings.MusicVolume);
        Assert.False(GameObject.Find("soundOff").GetComponent<Image>().enabled);
        Assert.False(GameObject.Find("musicOff").GetComponent<Image>().enabled);
        Host.Do("click EasySetting OnSound");
        Assert.Equal(0, PersistentAudioSettings.MixerVolume);
        Host.Do("click Cover OnSound true");
        Assert.Equal(1, PersistentAudioSettings.MixerVolume);
    }

    [Fact]
    public void SettingOpensAndClosesAndOpensAgainAfterClose()
    {
        Host.Start();
        Host.Do("click Cover OnSetting");
        Assert.True(Shown("Setting"));
        Host.Do("click Cover OnSetting");
        Assert.False(Shown("Setting"));
        Host.Do("click Cover OnSetting");
        Host.Do("click Cover OnCloseSetting");
        Assert.False(Shown("Setting"));
        Host.Do("click Cover OnSetting");
        Assert.True(Shown("Setting"));
    }

    [Fact]
    public void HelpComesAfterTwoSecondsAndLeadsBackOrOn()
    {
        Host.Start();
        Host.Do("click Cover OnHelp");
        // The scene changes between 1.8 and 2.1 seconds after the click, so each later step waits
        // 2.1.
        Host.Do("wait 1.8");
        Assert.Equal("Cover", Application.loadedLevelName);
        Host.Do("wait 0.3");
        Assert.Equal("Help", Application.loadedLevelName);
        Assert.True(Shown("HelpCtrl"));
        Host.Do("click HelpCtrl OnBack");
        Host.Do("wait 2.1");
        Assert.Equal("Cover", Application.loadedLevelName);
        Host.Do("click Cover OnHelp");
        Host.Do("wait 2.1");
        Host.Do("click HelpCtrl OnPlay");
        Host.Do("wait 2.1");
        Assert.Equal("SceneSelect", Application.loadedLevelName);
    }

    [Fact]
    public void TreasureHuntStaysLockedUntilPaid()
    {
        Host.Start();
        Host.Do("click Cover OnTreasue");
        Assert.True(Shown("UnlockWindow"));
        // CloseWindow removes the window object, not only its tween, so Find gives null.
        Host.Do("click Cover CloseWindow");
        Assert.Null(GameObject.Find("UnlockWindow"));
        Host.Do("click Cover OnTreasue");
        // Without TestBillingPays the purchase only logs that it was not paid, and the mode stays
        // locked.
        Assert.Contains("BillItem unlock_treasure_hunt: not paid", Logged("click Cover OnRealMoneyBuy"));
        Assert.False(GameConfiguration.GetModeUnlockState());
        ZallalinSDK.Instance().TestBillingPays = true;
        Host.Do("click Cover OnRealMoneyBuy");
        Assert.True(GameConfiguration.GetModeUnlockState());
        Assert.Null(GameObject.Find("UnlockWindow"));
        Host.Do("click Cover OnTreasue");
        Host.Do("wait 1");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(GameMode.Treasure_hunt, GameConfiguration.GetGameMode());
    }

    [Fact]
    public void StarsOfUnlockedLevelsUnlockTheTreasureHuntAtThirtySix()
    {
        Host.Start();
        for (int i = 1; i <= 13; i++)
        {
            // Every level gets 3 stars, but only the 6 unlocked ones count: 6 × 3 = 18.
            Main.Sington().GetNowLevelData(i).nowStars = 3;
            Main.Sington().GetNowLevelData(i).isunlcok = i <= 6;
        }
        Cover();
        Assert.Equal("18", Text("nowStars"));
        Assert.Equal("18/", Text("nowNum"));
        Assert.Equal(-150, GameObject.Find("scheduleImage").GetComponent<RectTransform>().anchoredPosition.x);
        Assert.StartsWith("Treasure Hunts won't be unlocked until you get 36", Text("ShowHintInfo"));
        for (int i = 7; i <= 12; i++)
        {
            // Unlocking levels 7 to 12 makes 12 × 3 = 36; level 13 stays locked and its stars
            // still do not count.
            Main.Sington().GetNowLevelData(i).isunlcok = true;
        }
        Cover();
        Assert.Equal("36/", Text("nowNum"));
        Assert.Equal("New mode has been unlocked.", Text("ShowHintInfo"));
        Host.Do("click UnlockStarShow ShowHint");
        Host.Do("wait 0.2");
        Assert.Equal("New mode has been unlocked.", Text("showtext"));
        // With 36 stars the click unlocks the mode itself and starts loading, with no unlock
        // window.
        Host.Do("click Cover OnTreasue");
        Assert.True(GameConfiguration.GetModeUnlockState());
        Assert.Equal("Loading", Application.loadedLevelName);
        Cover();
        // Once the mode is unlocked, the star notice no longer exists on Cover.
        Assert.Null(GameObject.Find("UnlockStarShow"));
    }

    [Fact]
    public void EscapeOnCoverOpensOneExitDialog()
    {
        Host.Start();
        Host.Do("key Escape");
        Host.Do("key Escape");
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ExitGame>());
        Host.Do("click ExitGame No");
        Assert.Null(GameObject.Find("ExitGame"));
        Host.Do("key Escape");
        Assert.Contains("[MoreGamesManager] Show", Logged("click ExitGame ShowMoreGame"));
        Assert.Null(GameObject.Find("ExitGame"));
        Host.Do("key Escape");
        Host.Do("click ExitGame Yes");
        // Yes calls Application.Quit, which in the stub only sets this flag.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MoreGamesAndFacebookAreLogged()
    {
        Host.Start();
        string log = Logged("click MoreGameButton OnPointerUp", "click FaceBookButton OnPointerUp");
        Assert.Contains("[GoogleAnalyticsV4] LogEvent OpenMoreGames  False / Cover", log);
        Assert.Contains("[MoreGamesManager] Show", log);
        Assert.Contains("[Application] OpenURL https://www.facebook.com/ExampleStudioGames", log);
        // The second more-games button sends True in the analytics event and opens the publisher
        // page instead of Show.
        log = Logged("click MoreGameButton2 OnPointerUp");
        Assert.Contains("OpenMoreGames  True", log);
        Assert.Contains("[MoreGamesManager] GoToPublisherPage", log);
    }

    [Fact]
    public void ThreeQuickEscapesOpenTheCheatsThenEscapeTogglesTheConsole()
    {
        Host.Start();
        // Logged only hides the output here. The two-second wait splits the presses: three quick
        // presses after it leave the cheats off, and the next one turns them on.
        Logged("key Escape", "key Escape", "wait 2", "key Escape", "key Escape", "key Escape");
        Assert.False(ConsoleStart.OpenCheat);
        Host.Do("key Escape");
        Assert.True(ConsoleStart.OpenCheat);
        Assert.Equal("开启作弊!", Text("hintText"));
        // With cheats on, Escape shows and hides the console, and hiding also deactivates its
        // object.
        Host.Do("key Escape");
        Assert.True(ConsoleCenter.Instance.isShow);
        Host.Do("key Escape");
        Assert.False(ConsoleCenter.Instance.isShow);
        Assert.False(ConsoleCenter.Instance.gameObject.activeSelf);
    }
}
