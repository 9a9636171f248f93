/*
 * Runs the garage screen for choosing, buying, painting, fitting and upgrading cars. Awake loads
 * every Car record into cars and creates a showcase model per car, and nowCar, the index all other
 * methods read, starts at the user's current car. FreashPage redraws everything from cars[nowCar];
 * tab clicks, scroller drag ends and the ChangeColor and ChangeWheel notifications change the
 * selection and then refresh the page. Paid purchases come back through BuySucceeded and a
 * finished reward ad through OnUnityVideoAdCompleted. Play reverts any unowned preview before
 * saving the car and leaving.
 */
using UnityEngine;
using System.Collections;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using Hashtable = System.Collections.Hashtable;
using System.Collections.Generic;
using GameDataEditor;
using DG.Tweening;
public class Garage : ZallalinComponent {
	public int nowCar;
	public List<GDECarData> cars = new List<GDECarData>(); 
	public List<GameObject> carShows = new List<GameObject>(); 
	public Transform  busSpace;
	public Transform ccamera;

	public Text carNeedMoney;
	public Slider speedLevel;
	public Slider speedMaxLevel;
	public Slider handlLevel;
	public Slider handlMaxLevel;
	public Slider speedLevel2;
	public Slider speedMaxLevel2;
	public Slider handlLevel2;
	public Slider handlMaxLevel2;

	public Text upDateNeedMoney;
	public Text fullDateNeedMoney;
	private bool isnowPageLock = false;

	public EnhancedScroller buyCarScroller;
	public EnhancedScroller paintScroller;
	public EnhancedScroller wheelScroller;
	public ThreeStateButton paintButton;
	public ThreeStateButton wheelButton;
	public ThreeStateButton upgredeButton;
	public ThreeStateButton buyCarButton;
	public BuyCarControl CarControl;
	public PaintItemControl paintItemControl;
	public WheelItemControl wheelControl;
	public Button cashBuyCarButton;
	public Button realMoneyBuyCarButton;
	public Button claimCarButton;
	public Text CarNeedRealMoneyText;

	
	public void Awake(){
		List<string> allcars = Main.Sington ().GetKeysBySchema ("Car");
		for (int i = 0; i < allcars.Count; i++) {
			GDECarData cardata;
			GDEDataManager.DataDictionary.TryGetCustom (allcars[i],out cardata);
			cars.Add (cardata);
		}
		for (int i = 0; i < cars.Count; i++) {
			// Parenting with worldPositionStays false keeps the prefab's local placement relative
			// to busSpace.
			GameObject g = (GameObject) Instantiate(Resources.Load("ShowBus/"+cars[i].toshow) );
			g.transform.SetParent(busSpace,false);
			carShows.Add(g);
			// When several keys match, the last one wins; with no match, nowCar keeps its previous
			// value.
			if (cars[i].Key == Main.Sington().GetUserData().nowcar) {
				nowCar = i;
			}
		}
	}

	void Start () {
		// Awake has already filled cars, so the page can draw; BuyCarClick then opens the buy tab
		// and redraws again.
		FreashPage ();
		BuyCarClick ();
		// Three of these names match methods of this class: ChangeColor, ChangeWheel and
		// FreashPage.
		NotificationCenter.DefaultCenter.AddObserver (this, "ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver (this, "ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver (this, "ChangeBoard");
		NotificationCenter.DefaultCenter.AddObserver (this, "FreashPage");
		buyCarScroller.DragEndEvent += BuyCarDragEnd;
		paintScroller.DragEndEvent += PaintDragEnd;
		wheelScroller.DragEndEvent += WheelDragEnd;

		
		paintButton._button.onClick.AddListener (PaintClick);
		wheelButton._button.onClick.AddListener (WheelClick);
		upgredeButton._button.onClick.AddListener (UpgradeClick);
		buyCarButton._button.onClick.AddListener (BuyCarClick);

		DOVirtual.DelayedCall (2.0f, delegate() {
			if (DailyBonusCtrl.TodayIsFirstEnterGame ()) {
				FindObjectOfType<TopBarW> ().OnDailyClick ();
			}
		});

		// The tip is scheduled only while it has been shown fewer than once and the first-purchase
		// check passes.
		if (PlayerPrefs.GetInt("ShowGarageTip1",0)<1 && FirstPurchaseSingleton.instance.CheckButtonState ()) {
			Invoke("ShowGarageTip1",1f);
		}
	}

	[ContextMenu("ShowGarageTip1")]
	public void ShowGarageTip1(){
		// The count rises only when the tip is really created, so a visit with another window open
		// doesn't use it up.
		if (FindObjectOfType<GameWindowInterface> () == null) {
			Instantiate(Resources.Load("Garege_Tip1") );
			PlayerPrefs.SetInt("ShowGarageTip1" , PlayerPrefs.GetInt("ShowGarageTip1",0 ) + 1);
		}
	}

	public void BuyCarDragEnd(int i){
		nowCar = i;
		FreashPage ();
		// After the page redraws for the new car, both item views are refreshed again with true,
		// unlike the false that FreashPage passes.
		paintItemControl.FreshView (true);
		wheelControl.FreshView (true);
	}

	public void PaintDragEnd(int i){
		// i indexes paint_list, and only the active cells at positions 3 and 2 are checked for
		// that item's key; the matching cell's OnClick applies it. With no match nothing is
		// clicked, but the page still redraws.
		GDEItemData paintData = cars [nowCar].paint_list [i];
		ItemBuyButton item = paintScroller.activeCellViews [3] as ItemBuyButton;
		if (item.data.Key == paintData.Key) {
			item.type = ItemBuyButton.ItemType.paint;
			item.OnClick ();
		} else {
			ItemBuyButton item2 = paintScroller.activeCellViews [2] as ItemBuyButton;
			if(item2.data.Key == paintData.Key){
				item2.type = ItemBuyButton.ItemType.paint;
				item2.OnClick ();
			}
		}
		FreashPage ();
	}

	public void WheelDragEnd(int i){
		GDEItemData wheelData = cars [nowCar].wheel_list [i];
		ItemBuyButton item = wheelScroller.activeCellViews [3] as ItemBuyButton;
		if (item.data.Key == wheelData.Key) {
			item.type = ItemBuyButton.ItemType.wheel;
			item.OnClick ();
		} else {
			ItemBuyButton item2 = wheelScroller.activeCellViews [2] as ItemBuyButton;
			if(item2.data.Key == wheelData.Key){
				item2.type = ItemBuyButton.ItemType.wheel;
				item2.OnClick ();
			}
		}
		FreashPage ();
	}

	/// <summary>
	/// Finds the current paint by key in a linear scan and falls back to 0 when it isn't in the
	/// list.
	/// </summary>
	public int GetNowPaintNumber(){
		for (int i = 0; i < cars[nowCar].paint_list.Count; i++) {
			if (cars[nowCar].paint_list[i].Key == cars[nowCar].nowpaint.Key) {
				return i;
			}
		}
		return 0;
	}

	public int GetNowWheelNumber(){
		Debug.Log("cars[nowCar].nowwheel.Key:" + cars[nowCar].nowwheel.Key);

		for (int i = 0; i < cars[nowCar].wheel_list.Count; i++) {
			Debug.Log("cars[nowCar].nowwheel.Key:" + cars[nowCar].nowwheel.Key);
			if (cars[nowCar].wheel_list[i].Key == cars[nowCar].nowwheel.Key) {
				return i;
			}
		}
		return 0;
	}
	
	public void OnRealMoneyBuy ()
	{
		ZallalinSDK.Instance().BillItem(this , GetNowCar().buycarkeykey);
	}
	
	/// <summary>
	/// One callback serves two purchases: a locked car means the car was bought, and an unlocked
	/// one means the full upgrade to the level 5 cap.
	/// </summary>
	public override void BuySucceeded ()
	{
		if (!GetNowCar ().isunlcok) {
			GetNowCar().isunlcok = true;
			FreashPage();
			MasterAudio.PlaySound("Buy");
		} else {
			cars[nowCar].nowLevel = 5;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}
	}

	public void Play(){
		// Reverting first keeps an unowned preview from being saved as the car's look when its key
		// is stored.
		CheckCarSurface ();
		Main.Sington ().GetUserData ().nowcar = GetNowCar().Key;
		if (GameConfiguration.GetGameMode() == GameMode.Normal) {
			LevelAndScenePanelControl.instance.Show();
		} else {
			Main.Sington().GetUserData().nowlevel = 1;
			Loading.LoadScene("ingame","Loading");
		}
	}

	public void CheckCarSurface(){
		// If either part is not owned, both revert to their last owned values; the refresh notice
		// is sent in every case.
		if (!cars [nowCar].nowpaint.isunlcok || !cars [nowCar].nowwheel.isunlcok) {
			cars[nowCar].nowpaint = cars[nowCar].temppaint;
			cars[nowCar].nowwheel = cars[nowCar].tempwheel;
		}
		NotificationCenter.DefaultCenter.PostNotification (this,"FreashPartyBusSurface");
	}

	private void ChangeColor(NotificationCenter.Notification note){
		// Only unlocked items become the fallback, so a preview never becomes the saved
		// choice; a bought preview becomes it too.
		if(((ItemBuyButton)note.sender).data.isunlcok){
			GetNowCar().temppaint = ((ItemBuyButton)note.sender).data;
		}
		// Only a real change plays the sound and repaints, so picking the current paint again is
		// silent.
		if (GetNowCar ().nowpaint != ((ItemBuyButton)note.sender).data) {
			MasterAudio.PlaySound("Paint");
			GetNowCar ().nowpaint = ((ItemBuyButton)note.sender).data;
			NotificationCenter.DefaultCenter.PostNotification (this,"FreashPartyBusSurface");
		}
	}

	private void ChangeWheel(NotificationCenter.Notification note){
		if(((ItemBuyButton)note.sender).data.isunlcok){
			GetNowCar().tempwheel = ((ItemBuyButton)note.sender).data;
		}
		if (GetNowCar ().nowwheel != ((ItemBuyButton)note.sender).data) {
			MasterAudio.PlaySound("WheelUpdate");
			GetNowCar ().nowwheel = ((ItemBuyButton)note.sender).data;
			NotificationCenter.DefaultCenter.PostNotification (this,"FreashPartyBusSurface");
		}
	}

	public GDECarData GetNowCar(){
		return cars [nowCar];
	}

	public void OnGiftCarClaim(){
		FindObjectOfType<TopBarW> ().OnFirstPuechaseClick ();
	}



	public void FreashPage(){
		CarControl.freshData ();
		paintItemControl.FreshView (false);
		wheelControl.FreshView (false);
		for (int i = 0; i < carShows.Count; i++) {
			carShows[i].SetActive(false);
		}
		carShows [nowCar].SetActive (true);
		// isnowPageLock records whether the lock panel is shown, so each tween plays only when the
		// page moves between a locked and an unlocked car.
		if (cars [nowCar].isunlcok) {
			if(isnowPageLock){
				UITween.HideTween ("CarLock");
				isnowPageLock = false;
			}
		} else {
			// A car whose real-money price is the string "gift" gets the claim button instead of
			// the cash and real-money buttons.
			if(cars[nowCar].buycarneedrealmoney == "gift"){
				this.claimCarButton.gameObject.SetActive(true);
				this.cashBuyCarButton.gameObject.SetActive(false);
				this.realMoneyBuyCarButton.gameObject.SetActive(false);
			}else{
				this.claimCarButton.gameObject.SetActive(false);
				this.cashBuyCarButton.gameObject.SetActive(true);
				this.realMoneyBuyCarButton.gameObject.SetActive(true);
			}
			if (!isnowPageLock) {
				UITween.ShowTween ("CarLock");
				isnowPageLock = true;
			}
			NotificationCenter.DefaultCenter.PostNotification (this, "ResetCamera");
		}
		
		upDateNeedMoney.text = "" + cars [nowCar].upDateMoney;
		if (cars [nowCar].nowLevel >= 5) {
			UITween.HideTween ("UpgradeButton");
		} else {
			UITween.ShowTween ("UpgradeButton");
		}
		float speed , maxSpeed , handling, maxHandling;
		// Stats grow linearly per level, and the maxima use level 5. Speed 40 with speedAdd 6 at
		// level 2 gives 52, a slider value of 0.52, with a maximum of 70, or 0.70. Handling is
		// scaled by 60 instead: 30 plus 2×3 is 36, shown as 0.6.
		speed = cars [nowCar].speed + (cars [nowCar].nowLevel * cars [nowCar].speedAdd);
		maxSpeed = cars [nowCar].speed + (5 * cars [nowCar].speedAdd );
		handling = cars [nowCar].handl + (cars [nowCar].nowLevel * cars [nowCar].handlAdd);
		maxHandling = cars [nowCar].handl + (5 * cars [nowCar].handlAdd );
		speedLevel.value = speed / 100;
		speedMaxLevel.value = maxSpeed / 100;
		handlLevel.value = handling / 60;
		handlMaxLevel.value = maxHandling / 60;
		speedLevel2.value = speed / 100;
		speedMaxLevel2.value = maxSpeed / 100;
		handlLevel2.value = handling / 60;
		handlMaxLevel2.value = maxHandling / 60;
		carNeedMoney.text = ""+ cars[nowCar].money;


		this.CarNeedRealMoneyText.text = "$"+GetNowCar().buycarneedrealmoney;

		if (cars [nowCar].money == 0) {
			UITween.ShowTween ("OnlyMoney");
		} else {
			UITween.HideTween ("OnlyMoney");
		}
	}


	public void OnFullUpdate(){
		Debug.Log(GetNowCar().fullUpdatekey);
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
	}

	public override void OnUnityVideoAdCompleted ()
	{
		// This uses nowCar at completion time, so the car shown then gets level 5.
		cars [nowCar].nowLevel = 5;
		FreashPage ();
		MasterAudio.PlaySound("upgrade");
	}

	public void OnClickUpdate(){
		// With cash 500 and an upgrade cost of 200, the cash drops to 300 and the level rises by
		// one. When cash is short, the dialog is given the name "GoShop", which matches the
		// private method below.
		if (Main.Sington ().GetUserData ().money >= cars [nowCar].upDateMoney) {
			Main.Sington ().GetUserData ().money -= cars [nowCar].upDateMoney;
			cars [nowCar].nowLevel ++;
			FreashPage ();
			MasterAudio.PlaySound("upgrade");
		} else {
			InfoWindowsCtrl.AddInfo(gameObject , "Not enough cash!\nDo you want to buy some?" , "GoShop",false,string.Empty,string.Empty);
		}
	}

	public void BuyCar(){
		// This is the same check as upgrading, but against the car's price, and success unlocks
		// the car.
		if (Main.Sington ().GetUserData ().money >= cars [nowCar].money) {
			Main.Sington ().GetUserData ().money -= cars [nowCar].money;
			cars [nowCar].isunlcok = true;
			FreashPage ();
			MasterAudio.PlaySound("Buy");
		} else {
			InfoWindowsCtrl.AddInfo(gameObject , "Not enough cash!\nDo you want to buy some?" , "GoShop",false,string.Empty,string.Empty);
		}
	}

	private void GoShop(){
		GameWindowInterface.OpenWindow(GameWindow.Shop);
	}

	public void PaintClick(){
		UITween.ShowTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		paintButton.SetChoosed (true);
		wheelButton.SetChoosed (false);
		upgredeButton.SetChoosed (false);
		buyCarButton.SetChoosed (false);
		// The jump and RefreshActive must come before PaintDragEnd, which reads activeCellViews
		// and needs the cells at the current paint's position.
		int n = GetNowPaintNumber ();
		paintItemControl.JumpTo (n);
		paintScroller.RefreshActive ();
		PaintDragEnd (n);
	}

	public void WheelClick(){
		UITween.HideTween ("PaintBanner");
		UITween.ShowTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		paintButton.SetChoosed (false);
		wheelButton.SetChoosed (true);
		upgredeButton.SetChoosed (false);
		buyCarButton.SetChoosed (false);
		// This follows the same order as paint, using the current wheel's index.
		int n = GetNowWheelNumber ();
		wheelControl.JumpTo (n);
		wheelScroller.RefreshActive ();
		WheelDragEnd (n);
	}

	public void UpgradeClick(){
		UITween.HideTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.ShowTween ("UpgardeBanner");
		paintButton.SetChoosed (false);
		wheelButton.SetChoosed (false);
		upgredeButton.SetChoosed (true);
		buyCarButton.SetChoosed (false);
		WatchAdToUnlockItem.CloseInfo ();
	}

	public void BuyCarClick(){
		UITween.HideTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.ShowTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		paintButton.SetChoosed (false);
		wheelButton.SetChoosed (false);
		upgredeButton.SetChoosed (false);
		buyCarButton.SetChoosed (true);
		FreashPage ();
		WatchAdToUnlockItem.CloseInfo ();
	}

	public void firstPurchaseReward(){
		// This unlocks the cars at indexes 6 and 7 of the schema order, so at least eight cars
		// must be loaded.
		cars [6].isunlcok = true;
		cars [7].isunlcok = true;
	}

}
