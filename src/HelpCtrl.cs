/*
 * Help screen that tweens in when enabled and switches to the cover or scene-select scene.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour {
	void OnEnable(){
		UITween.ShowTween ("Help");
	}

	public void OnBack(){
		ChangeScene.StartChange ("Cover", 2.0f);
	}

	public void OnPlay(){
		ChangeScene.StartChange ("SceneSelect", 2.0f);
	}
}
