using UnityEngine;

/// <summary>The garage top bar: the daily bonus button and the first-purchase gift button.</summary>
public class TopBarW : MonoBehaviour
{
	public void OnDailyClick()
	{
		GameWindowInterface.OpenWindow(GameWindow.DailyBonus);
	}

	/// <summary>Pays for the gift cars while the offer is open.</summary>
	public void OnFirstPuechaseClick()
	{
		if (FirstPurchaseSingleton.instance.CheckButtonState())
		{
			FirstPurchaseSingleton.instance.Purchase();
		}
	}
}
