using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The one-time first-purchase offer: a real-money buy that unlocks the two gift cars
/// (Garage.firstPurchaseReward). Whether the offer is still open is kept in PlayerPrefs.
/// </summary>
public class FirstPurchaseSingleton : ZallalinComponent
{
	public const string BoughtKey = "FirstPurchaseBought";

	/// <summary>The store key of the offer.</summary>
	public string purchaseKey = "first_purchase";

	private static FirstPurchaseSingleton _instance;

	/// <summary>
	/// The one in the scene; made when there is none.
	/// </summary>
	public static FirstPurchaseSingleton instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<FirstPurchaseSingleton>();
			}
			if (_instance == null)
			{
				_instance = new GameObject("FirstPurchaseSingleton").AddComponent<FirstPurchaseSingleton>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// True while the offer is open, i.e. its button should be shown.
	/// </summary>
	public bool CheckButtonState()
	{
		return PlayerPrefs.GetInt(BoughtKey, 0) == 0;
	}

	public void Purchase()
	{
		ZallalinSDK.Instance().BillItem(this, purchaseKey);
	}

	/// <summary>
	/// Paid: closes the offer and unlocks the gift cars in the garage.
	/// </summary>
	public override void BuySucceeded()
	{
		PlayerPrefs.SetInt(BoughtKey, 1);
		MasterAudio.PlaySound("Buy");
		Garage garage = FindObjectOfType<Garage>();
		if (garage != null)
		{
			garage.firstPurchaseReward();
			garage.FreashPage();
		}
		else
		{
			// Outside the garage the same two cars (the 7th and 8th "Car" entries) are unlocked
			// in the data.
			List<GDECarData> cars = Main.Sington().GetAnyData<GDECarData>("Car");
			cars[6].isunlcok = true;
			cars[7].isunlcok = true;
		}
	}
}
