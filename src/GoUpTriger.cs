/*
 * The V and C keys fade out and pass DoRide or DoUnRide by name to the fade helper. Those methods
 * set the car's control flag and post RideCar or UnRideCar, carrying this trigger under "RideCar".
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class GoUpTriger : MonoBehaviour {

	public GameObject car;

	public bool havePeople;

	void Start () {
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.V)) {
			FadeEffect.DoFade (1.0f,gameObject,"DoRide",0);
			MasterAudio.PlaySound ("Ride");
		}
		if (Input.GetKeyDown (KeyCode.C)) {
			FadeEffect.DoFade (1.0f,gameObject,"DoUnRide",0);
			MasterAudio.PlaySound ("Ride");
		}
	}
	
	void DoUnRide(){
		Hashtable message = new Hashtable ();
		message.Add ("RideCar",this);
		car.GetComponent<RCCCarControllerV2> ().canControl = false;
		NotificationCenter.DefaultCenter.PostNotification (this,"UnRideCar",message);
	}
	void DoRide(){
		car.GetComponent<RCCCarControllerV2> ().canControl = true;
		Hashtable message = new Hashtable ();
		message.Add ("RideCar",this);
		NotificationCenter.DefaultCenter.PostNotification (this,"RideCar",message);
	}

	/// <summary>
	/// Any collider entering sets the flag and any collider leaving clears it, even if another is
	/// still inside.
	/// </summary>
	void OnTriggerEnter(Collider other){
		havePeople = true;
	}
	void OnTriggerExit(Collider other){
		havePeople = false;
	}
}
