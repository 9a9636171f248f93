/*
 * Shows one wheel, paint or side rail item as a cell in an enhanced scroller list, and lets the
 * player preview or unlock it. LoadData stores the item record and draws the cell locked or
 * unlocked from its isunlcok flag, so it must run before OnClick. A click always posts a change
 * notification for the item's type. For a locked item it also opens a prompt that names BuyYes,
 * WatchBuyOk, GoShop and OnClick as strings, which is the only way this file refers to those
 * methods. Both unlock paths set the flag on the shared record, redraw the cell and post the
 * change again.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class ItemBuyButton : EnhancedScrollerCellView {

	public Image paintColor;
	public Image button;
	public Image carlock;
	public Text needmoney;
	/// <summary>
	/// Record shared with the game data; unlocking writes isunlcok straight into it rather than
	/// into a copy held by this cell.
	/// </summary>
	public GameDataEditor.GDEItemData data;
	/// <summary>
	/// Picks which notification ChangeData posts and how SetLock and SetUnLock draw the icon.
	/// </summary>
	public ItemType type;
	public int nowLevel;


	public enum ItemType{
		wheel,
		paint,
		board
	}
	
	// Use this for initialization
	void Start () {
	
	}


	public void LoadData(GameDataEditor.GDEItemData ndata)
	{
		data = ndata;
		if(data.isunlcok)
		{
			SetUnLock();
		}else
		{
			SetLock();
		}
	}

	public void OnClick()
	{

		MasterAudio.PlaySound("Menu_Click01");
		//解锁则生效 否则购买
		if(data.isunlcok)
		{
			ChangeData();
		}else
		{
			// A locked item is shown on the bus too; Garage puts back the last unlocked one before play.
			ChangeData();
			if(type == ItemType.paint)
			{
				InfoWindowsCtrl.AddWatchADInfo(gameObject
				                               , "Do you wanna unlock this paint?",data.money.ToString()
				                               , "BuyYes","WatchBuyOk",string.Empty);


			}
			if(type == ItemType.wheel)
			{

				
				InfoWindowsCtrl.AddWatchADInfo(gameObject
				                               , "Do you wanna unlock this tyre?",data.money.ToString()
				                               , "BuyYes","WatchBuyOk",string.Empty);
			}
			if(type == ItemType.board)
			{
				
				
				InfoWindowsCtrl.AddWatchADInfo(gameObject
				                               , "Do you wanna unlock this side rail?",data.money.ToString()
				                               , "BuyYes","WatchBuyOk",string.Empty);
			}

		}
	}


	//view ad to unlock
	void WatchBuyOk()
	{

		data.isunlcok = true;
		SetUnLock();
		ChangeData();
		MasterAudio.PlaySound("Buy");
	}

	void ChangeData()
	{
		if(type == ItemType.paint)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
		}
		if(type == ItemType.wheel)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
		}
		if(type == ItemType.board)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeBoard");
		}
	}

	//确认购买 同时扣钱
	void BuyYes()
	{
		// With 300 coins and a price of 200, the player keeps 100 and the item unlocks; with 150
		// coins the shortfall prompt opens and nothing is deducted.
		if(Main.Sington().GetUserData().money >= data.money)
		{
			Main.Sington().GetUserData().money -= data.money;
			data.isunlcok = true;
			SetUnLock();
			ChangeData();
			MasterAudio.PlaySound("Buy");

		}else
		{

			InfoWindowsCtrl.AddInfo(gameObject,"Not enough cash!\nDo you wanna buy some?", "GoShop",false
			                        , "OnClick", string.Empty);
		}
	}

	void GoShop()
	{
		GameWindowInterface.OpenWindow(GameWindow.Shop);
	}

	void SetLock()
	{
		// Locked look: paint swatches show half their colour at full alpha, so they stay opaque
		// but dim, and the button gets the same grey.
		Color colors = data.paintcolor*0.5F;
		if(type == ItemType.paint)
		{
			colors.a = 1;
			paintColor.color = colors;
		}

		if(type == ItemType.wheel)
		{
			colors = Color.white*0.5F;
			colors.a = 1;
			paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
			paintColor.SetNativeSize();
		}
		if(type == ItemType.board)
		{
			colors = Color.white*0.5F;
			colors.a = 1;
			paintColor.SetNativeSize();
		}
		colors = Color.white * 0.5f;
		colors.a = 1;
		button.color = colors;
		carlock.gameObject.SetActive(true);
		needmoney.text = string.Empty + data.money;
	}

	void SetUnLock()
	{
		paintColor.color = data.paintcolor;
		if(type == ItemType.wheel)
		{
			paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
			paintColor.SetNativeSize();
			paintColor.color = Color.white;
		}
		if(type == ItemType.board)
		{
			paintColor.sprite = Resources.Load<Sprite>("Icon/Installed");
			paintColor.SetNativeSize();
			paintColor.color = Color.white;
		}

		button.color = Color.white;
		carlock.gameObject.SetActive(false);
	}
}
