using UnityEngine;
using System;

/// <summary>
/// The daily bonus, taken in the DailyBonus window: once a day a free cash reward and once a day a
/// larger one for a rewarded ad, each recorded in PlayerPrefs with the date it was taken.
/// </summary>
public class DailyBonusCtrl : ZallalinComponent
{
	public int rewardMoney = 500;
	public int adRewardMoney = 1000;

	static string Today()
	{
		return DateTime.Now.ToString("yyyy-MM-dd");
	}

	/// <summary>Whether today's free reward has been taken.</summary>
	public static bool isGetRewardBool()
	{
		return PlayerPrefs.GetString("DailyRewardDate", "") == Today();
	}

	/// <summary>Whether today's ad bonus is still to be had.</summary>
	public static bool isCanWatchADBool()
	{
		return PlayerPrefs.GetString("DailyADDate", "") != Today();
	}

	/// <summary>True on the first call of each day.</summary>
	public static bool TodayIsFirstEnterGame()
	{
		bool first = PlayerPrefs.GetString("DailyEnterDate", "") != Today();
		PlayerPrefs.SetString("DailyEnterDate", Today());
		return first;
	}

	public void OnGetReward()
	{
		if (!isGetRewardBool())
		{
			PlayerPrefs.SetString("DailyRewardDate", Today());
			Main.Sington().GetUserData().money += rewardMoney;
			MasterAudio.PlaySound("Buy");
		}
	}

	public void OnWatchAD()
	{
		if (isCanWatchADBool())
		{
			ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
		}
	}

	public override void OnUnityVideoAdCompleted()
	{
		PlayerPrefs.SetString("DailyADDate", Today());
		Main.Sington().GetUserData().money += adRewardMoney;
		MasterAudio.PlaySound("Buy");
	}
}
