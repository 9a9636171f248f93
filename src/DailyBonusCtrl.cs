using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The daily bonus: once a day a free cash reward, and once a day a larger one for watching a
/// rewarded ad. Each is recorded in PlayerPrefs with the date it was taken. This component sits
/// in the DailyBonus window ("Window/DailyBonusWindow") beside its GameWindowInterface.
/// </summary>
public class DailyBonusCtrl : ZallalinComponent
{
	public const string RewardDateKey = "DailyRewardDate";
	public const string ADDateKey = "DailyADDate";
	public const string EnterDateKey = "DailyEnterDate";

	public int rewardMoney = 500;
	public int adRewardMoney = 1000;
	/// <summary>Optional buttons, shown only while their bonus can still be taken today.</summary>
	public GameObject getRewardButton;
	public GameObject watchADButton;

	/// <summary>
	/// Today's date as stored, e.g. "2024-05-31".
	/// </summary>
	public static string Today()
	{
		return DateTime.Now.Date.ToString("yyyy-MM-dd");
	}

	/// <summary>
	/// Whether today's free reward has been taken.
	/// </summary>
	public static bool isGetRewardBool()
	{
		return PlayerPrefs.GetString(RewardDateKey, string.Empty) == Today();
	}

	/// <summary>
	/// Whether today's ad bonus is still to be had.
	/// </summary>
	public static bool isCanWatchADBool()
	{
		return PlayerPrefs.GetString(ADDateKey, string.Empty) != Today();
	}

	/// <summary>
	/// True on the first call of each day, which records the visit.
	/// </summary>
	public static bool TodayIsFirstEnterGame()
	{
		if (PlayerPrefs.GetString(EnterDateKey, string.Empty) == Today())
		{
			return false;
		}
		PlayerPrefs.SetString(EnterDateKey, Today());
		return true;
	}

	void OnEnable()
	{
		FreshButtons();
	}

	void FreshButtons()
	{
		if (getRewardButton != null)
		{
			getRewardButton.SetActive(!isGetRewardBool());
		}
		if (watchADButton != null)
		{
			watchADButton.SetActive(isCanWatchADBool());
		}
	}

	/// <summary>
	/// Takes today's free reward, once a day.
	/// </summary>
	public void OnGetReward()
	{
		if (isGetRewardBool())
		{
			return;
		}
		PlayerPrefs.SetString(RewardDateKey, Today());
		Main.Sington().GetUserData().money += rewardMoney;
		MasterAudio.PlaySound("Buy");
		FreshButtons();
	}

	/// <summary>
	/// Plays a rewarded ad for today's ad bonus when one is ready.
	/// </summary>
	public void OnWatchAD()
	{
		if (!isCanWatchADBool())
		{
			return;
		}
		if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
		{
			ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
		}
		else
		{
			InfoWindowsCtrl.AddInfo(gameObject, "No video is available now.\nPlease check your internet connection.", string.Empty, true);
		}
	}

	public override void OnUnityVideoAdCompleted()
	{
		if (!isCanWatchADBool())
		{
			return;
		}
		PlayerPrefs.SetString(ADDateKey, Today());
		Main.Sington().GetUserData().money += adRewardMoney;
		MasterAudio.PlaySound("Buy");
		FreshButtons();
	}

	public void OnClose()
	{
		GameWindowInterface.CloseWindow(GameWindow.DailyBonus);
	}
}
