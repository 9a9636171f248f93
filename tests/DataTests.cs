/*
 * Checks the game data that a fresh Engine.Reset gives through the Main singleton, and that values
 * written into the returned records read back unchanged.
 */
using GameDataEditor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataTests
{
    [Fact]
    public void NewGameReadsTheDataFileAndKeepsWhatIsSet()
    {
        Engine.Reset();
        Main main = Main.Sington();
        Assert.Equal("car1", main.GetUserData().nowcar);
        Assert.Equal(1, main.GetUserData().nowlevel);
        Assert.Equal("car1", main.GetNowCarData().Key);
        Assert.True(main.GetNowCarData().isunlcok);
        Assert.True(main.GetNowLevelData(1).isunlcok);
        Assert.False(main.GetNowLevelData(2).isunlcok);
        // Level 14 is past the last level, so the lookup gives null; the data holds eight car
        // keys.
        Assert.Null(main.GetNowLevelData(14));
        Assert.Equal(8, main.GetKeysBySchema("Car").Count);

        int money = main.GetUserData().money;
        main.GetUserData().money = money + 250;
        main.GetNowLevelData(2).isunlcok = true;
        Assert.Equal(money + 250, main.GetUserData().money);
        Assert.True(main.GetNowLevelData(2).isunlcok);
    }
}
