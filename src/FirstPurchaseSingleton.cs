using UnityEngine;

/// <summary>
/// The one-time first-purchase offer: a real-money buy that unlocks the garage's two gift cars.
/// Whether it is still open is kept in PlayerPrefs.
/// </summary>
public class FirstPurchaseSingleton : ZallalinComponent
{
	private static FirstPurchaseSingleton _instance;

	public static FirstPurchaseSingleton instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("FirstPurchaseSingleton").AddComponent<FirstPurchaseSingleton>();
			}
			return _instance;
		}
	}

	/// <summary>True while the offer is open.</summary>
	public bool CheckButtonState()
	{
		return PlayerPrefs.GetInt("FirstPurchaseBought", 0) == 0;
	}

	public void Purchase()
	{
		ZallalinSDK.Instance().BillItem(this, "first_purchase");
	}

	public override void BuySucceeded()
	{
		PlayerPrefs.SetInt("FirstPurchaseBought", 1);
		MasterAudio.PlaySound("Buy");
		Garage garage = FindObjectOfType<Garage>();
		garage.firstPurchaseReward();
		garage.FreashPage();
	}
}
