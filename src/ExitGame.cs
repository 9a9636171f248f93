/*
 * Exit dialog: Yes quits, No closes it, ShowMoreGame opens the more-games panel, then closes it.
 */
using UnityEngine;
using WelbeVel.Common;

public class ExitGame : MonoBehaviour {

	void Start () {
	
	}

	public void Yes(){
		Application.Quit ();
		Debug.Log ("Application.Quit ();");
	}

	public void No(){
		Destroy (gameObject);
	}

	public void ShowMoreGame(){
		Singleton<MoreGamesManager> .GetInstance ().Show ();
		Destroy (gameObject);
	}
}
