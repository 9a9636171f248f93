/*
 * Stores the chosen control scheme (0, 1 or 2) under "CtrlType" and shows only the marker at that
 * index, so the stored value must index into yess.
 */
using UnityEngine;

public class CtrlChoose : MonoBehaviour {
	public GameObject[] yess;
	public int nowChoose;

	void Start () {
		nowChoose = PlayerPrefs.GetInt ("CtrlType", 0);
		Freash ();
	}
	
	private void Freash(){
		for (int i = 0; i < yess.Length; i++) {
			yess[i].SetActive(false);
		}
		yess [nowChoose].SetActive (true);
	}

	public void Choose1(){
		nowChoose = 0;
		PlayerPrefs.SetInt ("CtrlType", nowChoose);
		Freash ();
	}

	public void Choose2(){
		nowChoose = 1;
		PlayerPrefs.SetInt ("CtrlType", nowChoose);
		Freash ();
	}

	public void Choose3(){
		nowChoose = 2;
		PlayerPrefs.SetInt ("CtrlType", nowChoose);
		Freash ();
	}
}
