using UnityEngine;
using UnityEngine.UI;

public class CheckDailyHint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The indicator is hidden only when today's reward is taken and no ad bonus remains.
		if(DailyBonusCtrl.isGetRewardBool() && !DailyBonusCtrl.isCanWatchADBool()){
		    GetComponent<Image> ().enabled = false;
		}
		else{
			GetComponent<Image> ().enabled = true;
		}
	}
}
