using UnityEngine;

/// <summary>
/// The garage top bar: the daily bonus button and the first-purchase gift button, which is shown
/// only while the offer is open.
/// </summary>
public class TopBarW : MonoBehaviour
{
	public GameObject firstPurchaseButton;

	void Update()
	{
		if (firstPurchaseButton != null)
		{
			bool open = FirstPurchaseSingleton.instance.CheckButtonState();
			if (firstPurchaseButton.activeSelf != open)
			{
				firstPurchaseButton.SetActive(open);
			}
		}
	}

	public void OnDailyClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		GameWindowInterface.OpenWindow(GameWindow.DailyBonus);
	}

	/// <summary>
	/// Starts the first-purchase payment while the offer is open; the gift cars come with it.
	/// </summary>
	public void OnFirstPuechaseClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		if (FirstPurchaseSingleton.instance.CheckButtonState())
		{
			FirstPurchaseSingleton.instance.Purchase();
		}
		else
		{
			InfoWindowsCtrl.AddInfo(gameObject, "You already have the gift cars.", string.Empty, true);
		}
	}
}
