/*
 * Holds game-wide static settings: the current game mode, reward and cost constants, the star
 * total of unlocked levels, and a mode-unlock flag kept in PlayerPrefs.
 */
using UnityEngine;

public class GameConfiguration : MonoBehaviour
{
	/// <summary>
	/// The mode is static and unpersisted, so each launch starts in Treasure_hunt until
	/// ChangeGameMode is called.
	/// </summary>
	static GameMode gameMode = GameMode.Treasure_hunt;
	public static int TreasureRewardMoney=2000;
    public static int CheckPointRewardMoney = 500;
    public static int OilConsume = 10;
    public static int NeedUnlockStar = 36;

    static string ModeUnlock = "modeunlock";
    public static GameMode GetGameMode()
    {
        return gameMode;
    }

    public static void ChangeGameMode(GameMode mode)
    {
        gameMode = mode;
    }

	public static bool isNormalMode()
	{
        return gameMode == GameMode.Normal;
    }

    /// <summary>
    /// 获取当前已经解锁的星星数
    /// </summary>
    public static int GetNowUnLockStar()
    {
        // Only unlocked levels count. Levels unlocked with 3 and 2 stars, plus a locked one with
        // 3, give 5.
        int count = 0;
        var allConfig = Main.Sington().GetAnyData<GameDataEditor.GDELevelDataData>("LevelData");
        for(int i=0;i<allConfig.Count;i++)
        {
            if(allConfig[i].isunlcok)
            {
                count = count + allConfig[i].nowStars;
            }
        }
        return count;
    }


    /// <summary>
    /// 获取模式是否已经解锁
    /// </summary>
    /// <returns></returns>
    public static bool GetModeUnlockState()
    {
        // A missing key reads as 0, so the mode stays locked until SetUnlockMode stores 1.
        return PlayerPrefs.GetInt(ModeUnlock, 0) == 1;
    }
    /// <summary>
    /// 设置模式解锁
    /// </summary>
    public static void SetUnlockMode()
    {
        PlayerPrefs.SetInt(ModeUnlock, 1);
    }

}
