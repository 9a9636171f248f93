using UnityEngine;

/// <summary>The offer to unlock an item by cash or a rewarded ad (InfoWindowsCtrl.AddWatchADInfo).</summary>
public static class WatchAdToUnlockItem
{
	/// <summary>Closes every open unlock offer without calling anything back.</summary>
	public static void CloseInfo()
	{
		foreach (InfoWindowsCtrl w in Object.FindObjectsOfType<InfoWindowsCtrl>())
		{
			if (w.isWatchAdInfo)
			{
				w.Close();
			}
		}
	}
}
