using UnityEngine;

/// <summary>
/// The offer to unlock a paint, tyre or side rail by cash or a rewarded ad (see
/// InfoWindowsCtrl.AddWatchADInfo). Leaving the paint or wheel page closes it.
/// </summary>
public static class WatchAdToUnlockItem
{
	/// <summary>
	/// Closes every open unlock offer without calling anything back.
	/// </summary>
	public static void CloseInfo()
	{
		foreach (InfoWindowsCtrl w in InfoWindowsCtrl.OpenWindows)
		{
			if (w.isWatchAdInfo)
			{
				w.Close();
			}
		}
	}
}
