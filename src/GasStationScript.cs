/*
 * Refuelling station that works only in treasure-hunt mode. If the player stays inside the trigger
 * for more than 0.3 s, Update stops the car, blocks control and opens a refuel dialog, and DOTween
 * gives control back after one second. The dialog is given the method names BuyOil, AddOil and
 * ResetGame. BuyOil charges addOilMoney and refuels when the player can afford it, and otherwise
 * offers the shop. ResetCarPosition pins the car to CheckPosition for about 0.1 s through Update.
 */
using UnityEngine;
using DG.Tweening;

public class GasStationScript : MonoBehaviour {

	public Transform CheckPosition;

	Transform targetCar;
	float resetTime;
	bool isResetPosition;

	float nowTime;

	bool isLive;

	void Start () {
		if (GameConfiguration.GetGameMode () != GameMode.Treasure_hunt) {
			// In other modes the station is disabled and shrunk to zero rather than removed.
			GetComponent<BoxCollider>().enabled =false;
			gameObject.transform.localScale = Vector3.zero;
		} else {
			TreasureManage.single.AddallGas (this);
		}
	}

	void OnTriggerEnter(Collider coll) {
		if (coll.tag == "Player") {
			isLive = true;
			// The entry time starts the 0.3 s dwell check in Update.
			nowTime = Time.time;
		}
	}

	void OnTriggerExit(Collider coll) {
		if (coll.tag == "Player")
			isLive = false;
	}

	void Enter() {

        UITween.SetTweenShow("UIShow");
        CarParkGameRule.single.userCar.canControl = false;
		ResetCarPosition (CarParkGameRule.single.userCar.transform);

	}

	public void ResetCarPosition (Transform target) {
		targetCar = target;
		resetTime = Time.time;
		isResetPosition = true;
	}

	void FixedPosition () {
		targetCar.rotation = CheckPosition.rotation;
		targetCar.position = CheckPosition.position;
		targetCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

    void ResetGame() {
        UITween.ShowTween("UIShow");
        CarParkGameRule.single.userCar.canControl = true;
        
    }

    void BuyOil() {
        // Money is compared before it is subtracted, so a purchase here never leaves the balance
        // negative.
        if (Main.Sington().GetUserData().money >= TreasureManage.single.addOilMoney)
        {
            MasterAudio.PlaySound("Buy");
            Main.Sington().GetUserData().money -= TreasureManage.single.addOilMoney;
            TreasureManage.single.ShowHint(Color.red, HintType.Coins, "-", TreasureManage.single.addOilMoney, true);
            AddOil();
        }
        else {
            // "GoShop" and the names passed to AddOil below match method names on this class.
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop", false, string.Empty, string.Empty);
        }
    }

    void GoShop()
    {
            GameWindowInterface.OpenWindow(GameWindow.Shop, false);
    }

	void AddOil(){
		MasterAudio.PlaySound ("WheelUpdate");
		TreasureManage.single.FullOil ();
        // After refuelling, ResetGame brings back the UI and car control.
        ResetGame();
	}

	void Update () {
		if (isLive && ( nowTime + 0.3f < Time.time)) {
			// Cleared at once so each entry opens the dialog only once.
			isLive = false;
			CarParkGameRule.single.userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
			CarParkGameRule.single.userCar.canControl = false;
            // ADD INFO
            InfoWindowsCtrl.AddOil(gameObject, "Do you want to refuel the vehicle? ", TreasureManage.single.addOilMoney.ToString(), "BuyOil", "AddOil", "ResetGame");
			// Control returns after one second whatever is chosen in the dialog.
			DOVirtual.DelayedCall(1, ()=>{
				CarParkGameRule.single.userCar.canControl = true;
			});
		}

		if(isResetPosition){
				// Pose and zero velocity are applied again every frame until 0.1 s after
				// ResetCarPosition.
				FixedPosition();
				if(isResetPosition && (resetTime+0.1f < Time.time)){
						isResetPosition = false;
				}
		}
	}
}
