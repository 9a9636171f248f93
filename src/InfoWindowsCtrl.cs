// Loads the Resources prefab "InfoWindow": a dialog whose root holds this component, with
// infoText (and optionally titleText, priceText) and the button groups wired below.
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A modal dialog that answers the target object by method name (SendMessage). AddInfo asks
/// yes/no (or only OK); AddOil and AddWatchADInfo offer a price to pay, a rewarded ad, or cancel.
/// Each choice closes the dialog.
/// </summary>
public class InfoWindowsCtrl : ZallalinComponent
{
	public const string PrefabPath = "InfoWindow";

	public Text infoText;
	public Text titleText;
	public Text priceText;
	/// <summary>Yes and No buttons of a question.</summary>
	public GameObject yesNoGroup;
	/// <summary>The single OK button of a notice.</summary>
	public GameObject okGroup;
	/// <summary>Buy, watch-ad and cancel buttons of an offer.</summary>
	public GameObject buyGroup;

	public GameObject target;
	public string okMethod;
	public string cancelMethod;
	public string adMethod;
	public bool onlyOk;
	/// <summary>True for the dialogs of AddWatchADInfo, which WatchAdToUnlockItem.CloseInfo closes.</summary>
	public bool isWatchAdInfo;

	private bool isClosed;

	private static List<InfoWindowsCtrl> openWindows = new List<InfoWindowsCtrl>();

	/// <summary>The dialogs open now.</summary>
	public static List<InfoWindowsCtrl> OpenWindows
	{
		get
		{
			openWindows.RemoveAll(w => w == null);
			return new List<InfoWindowsCtrl>(openWindows);
		}
	}

	/// <summary>
	/// A question: yes calls okMethod on target, no calls cancelMethod (when not empty). With
	/// onlyOk it is a notice with one OK button that calls okMethod when not empty. A non-empty
	/// title is shown above the text.
	/// </summary>
	public static InfoWindowsCtrl AddInfo(GameObject target, string text, string okMethod, bool onlyOk = false, string cancelMethod = "", string title = "")
	{
		InfoWindowsCtrl w = Create(target, text, title);
		w.okMethod = okMethod;
		w.cancelMethod = cancelMethod;
		w.onlyOk = onlyOk;
		w.SetGroups(!onlyOk, onlyOk, false);
		return w;
	}

	/// <summary>
	/// Offers fuel for price: buy calls buyMethod, a watched ad calls adMethod, cancel calls
	/// cancelMethod (when not empty).
	/// </summary>
	public static InfoWindowsCtrl AddOil(GameObject target, string text, string price, string buyMethod, string adMethod, string cancelMethod)
	{
		return CreateOffer(target, text, price, buyMethod, adMethod, cancelMethod);
	}

	/// <summary>
	/// Offers an item for price or a rewarded ad, as AddOil does.
	/// </summary>
	public static InfoWindowsCtrl AddWatchADInfo(GameObject target, string text, string price, string buyMethod, string adMethod, string cancelMethod)
	{
		InfoWindowsCtrl w = CreateOffer(target, text, price, buyMethod, adMethod, cancelMethod);
		w.isWatchAdInfo = true;
		return w;
	}

	static InfoWindowsCtrl CreateOffer(GameObject target, string text, string price, string buyMethod, string adMethod, string cancelMethod)
	{
		InfoWindowsCtrl w = Create(target, text, string.Empty);
		w.okMethod = buyMethod;
		w.adMethod = adMethod;
		w.cancelMethod = cancelMethod;
		if (w.priceText != null)
		{
			w.priceText.text = price;
		}
		w.SetGroups(false, false, true);
		return w;
	}

	static InfoWindowsCtrl Create(GameObject target, string text, string title)
	{
		GameObject g = (GameObject)Instantiate(Resources.Load(PrefabPath));
		g.name = PrefabPath;
		InfoWindowsCtrl w = g.GetComponent<InfoWindowsCtrl>();
		w.target = target;
		w.infoText.text = text;
		if (w.titleText != null)
		{
			w.titleText.text = title;
			w.titleText.gameObject.SetActive(!string.IsNullOrEmpty(title));
		}
		openWindows.Add(w);
		return w;
	}

	void SetGroups(bool yesNo, bool ok, bool buy)
	{
		if (yesNoGroup != null)
		{
			yesNoGroup.SetActive(yesNo);
		}
		if (okGroup != null)
		{
			okGroup.SetActive(ok);
		}
		if (buyGroup != null)
		{
			buyGroup.SetActive(buy);
		}
	}

	/// <summary>
	/// Yes, OK or Buy.
	/// </summary>
	public void OnYes()
	{
		if (isClosed)
		{
			return;
		}
		MasterAudio.PlaySound("Menu_Click01");
		Close();
		Call(okMethod);
	}

	/// <summary>
	/// No or Cancel.
	/// </summary>
	public void OnNo()
	{
		if (isClosed)
		{
			return;
		}
		MasterAudio.PlaySound("Menu_Click01");
		Close();
		Call(cancelMethod);
	}

	/// <summary>
	/// Plays a rewarded ad when one is ready; adMethod is called when it has been watched. With no
	/// ad ready the player is told so and the offer stays open.
	/// </summary>
	public void OnWatchAd()
	{
		if (isClosed)
		{
			return;
		}
		MasterAudio.PlaySound("Menu_Click01");
		if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
		{
			ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
		}
		else
		{
			AddInfo(null, "No video is available now.\nPlease check your internet connection.", string.Empty, true);
		}
	}

	public override void OnUnityVideoAdCompleted()
	{
		if (isClosed)
		{
			return;
		}
		Close();
		Call(adMethod);
	}

	/// <summary>
	/// Closes without calling anything back.
	/// </summary>
	public void Close()
	{
		if (isClosed)
		{
			return;
		}
		isClosed = true;
		openWindows.Remove(this);
		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	void Call(string method)
	{
		if (target != null && !string.IsNullOrEmpty(method))
		{
			target.SendMessage(method);
		}
	}
}
