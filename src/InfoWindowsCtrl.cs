// Loads the Resources prefab "InfoWindow": a dialog whose root holds this component, wired to its
// infoText, priceText and the three button groups.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog that closes on the player's choice and answers the target by method name: AddInfo asks
/// yes/no (or only OK); AddOil and AddWatchADInfo offer to pay the price or watch a rewarded ad.
/// </summary>
public class InfoWindowsCtrl : ZallalinComponent
{
	public Text infoText;
	public Text priceText;
	// Yes and No of a question, OK of a notice, Buy, Watch-ad and Cancel of an offer.
	public GameObject yesNoGroup;
	public GameObject okGroup;
	public GameObject buyGroup;

	public GameObject target;
	public string okMethod;
	public string cancelMethod;
	public string adMethod;
	public bool isWatchAdInfo;

	/// <summary>Yes calls okMethod, no cancelMethod; onlyOk makes a notice whose OK calls okMethod. No title is shown.</summary>
	public static InfoWindowsCtrl AddInfo(GameObject target, string text, string okMethod, bool onlyOk = false, string cancelMethod = "", string title = "")
	{
		InfoWindowsCtrl w = Create(target, text, okMethod, cancelMethod);
		w.yesNoGroup.SetActive(!onlyOk);
		w.okGroup.SetActive(onlyOk);
		w.buyGroup.SetActive(false);
		return w;
	}

	/// <summary>Buy calls buyMethod, a watched ad adMethod, cancel cancelMethod.</summary>
	public static InfoWindowsCtrl AddOil(GameObject target, string text, string price, string buyMethod, string adMethod, string cancelMethod)
	{
		InfoWindowsCtrl w = Create(target, text, buyMethod, cancelMethod);
		w.adMethod = adMethod;
		w.priceText.text = price;
		w.yesNoGroup.SetActive(false);
		w.okGroup.SetActive(false);
		w.buyGroup.SetActive(true);
		return w;
	}

	/// <summary>As AddOil, for an item; WatchAdToUnlockItem.CloseInfo closes it.</summary>
	public static InfoWindowsCtrl AddWatchADInfo(GameObject target, string text, string price, string buyMethod, string adMethod, string cancelMethod)
	{
		InfoWindowsCtrl w = AddOil(target, text, price, buyMethod, adMethod, cancelMethod);
		w.isWatchAdInfo = true;
		return w;
	}

	static InfoWindowsCtrl Create(GameObject target, string text, string okMethod, string cancelMethod)
	{
		InfoWindowsCtrl w = ((GameObject)Instantiate(Resources.Load("InfoWindow"))).GetComponent<InfoWindowsCtrl>();
		w.target = target;
		w.infoText.text = text;
		w.okMethod = okMethod;
		w.cancelMethod = cancelMethod;
		return w;
	}

	/// <summary>Yes, OK or Buy.</summary>
	public void OnYes()
	{
		MasterAudio.PlaySound("Menu_Click01");
		Close();
		Call(okMethod);
	}

	/// <summary>No or Cancel.</summary>
	public void OnNo()
	{
		MasterAudio.PlaySound("Menu_Click01");
		Close();
		Call(cancelMethod);
	}

	/// <summary>Plays a rewarded ad; with none ready the offer stays open.</summary>
	public void OnWatchAd()
	{
		MasterAudio.PlaySound("Menu_Click01");
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
	}

	public override void OnUnityVideoAdCompleted()
	{
		Close();
		Call(adMethod);
	}

	/// <summary>Closes without calling anything back.</summary>
	public void Close()
	{
		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	void Call(string method)
	{
		if (method != "")
		{
			target.SendMessage(method);
		}
	}
}
