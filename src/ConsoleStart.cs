/*
 * Unlocks a cheat console once Escape is pressed three times within two seconds, and after that
 * Escape toggles the console. OpenCheat picks the mode each frame, and isShowConsole picks show or
 * hide.
 */
using UnityEngine;

public class ConsoleStart : MonoBehaviour {

	private bool isShowConsole;
	public static bool OpenCheat =false;
	
	public void ShowConsole(){

		isShowConsole =true;
		LPHintInfo.ConsoleCenter.Instance.gameObject.SetActive (true);
		LPHintInfo.ConsoleCenter.Instance.ShowConsole ();
			
	}

	public void HideConsole()
	{
		isShowConsole =false;
		LPHintInfo.ConsoleCenter.Instance.HideConsole ();
		LPHintInfo.ConsoleCenter.Instance.gameObject.SetActive (false);
	}

	void Start () {
	
	}

	private float time1;
	private float time2;
	private int Count;
	void Update () {
		if (!OpenCheat) {
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(Count==0)
				{
					time1=Time.time;
				}
				// A press two or more seconds after the first resets Count and is not counted, so
				// presses at 0s, 1s and 1.5s unlock, but a press at 2.5s starts over.
				if(time1+2<=Time.time)
				{
					Count=0;
					return;
				}
				Count++;
				if(Count>=3)
				{
					LPHintInfo.HintInfoManage.ShowHint("开启作弊!", Color.red,5);
					OpenCheat=true;
				}
			}
		}else{
			// Every later Escape press flips the console.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(isShowConsole)
				{
					HideConsole();
				}else{
					ShowConsole();
				}
				
			}

		}
	}

}
