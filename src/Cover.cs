/*
 * Drives the title screen: Start tweens it in, unchecks the sound and music toggles whose stored
 * volume is zero and fills the star labels, and the buttons change the volumes, toggle the
 * settings panel, open help or load a scene. Treasure-hunt entry needs the stored unlock flag or
 * enough stars; otherwise an unlock window offers a real-money purchase of BuyKey, whose success
 * callback sets the flag.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Cover : ZallalinComponent {
	public Toggle music;
	public Toggle sound;
	private bool isSettingOpen = false;
	public string EnterScene;

	public GameObject UnlockWindow;
	public Text[] nowStars;
	public Text[] needStars;
	public string BuyKey;

	void Start () {
		UITween.ShowTween("Cover");
		// A nonzero volume leaves the toggle as it was set in the scene.
		if (PersistentAudioSettings.MixerVolume == 0) {
			sound.isOn = false;
		}
		if (PersistentAudioSettings.MusicVolume == 0) {
			music.isOn = false;
		}
		Main.Sington ();
		InitModeData();
	}

	public void OnSound(bool ison){
		if (ison) {
			PersistentAudioSettings.MixerVolume = 1;
		} else {
			PersistentAudioSettings.MixerVolume = 0;
		}
	}

	public void OnMusic(bool ison){
		if (ison) {
			PersistentAudioSettings.MusicVolume = 1;
		} else {
			PersistentAudioSettings.MusicVolume = 0;
		}
	}

	public void OnSetting(){
		if (!isSettingOpen) {
			isSettingOpen = true;
			UITween.ShowTween ("Setting");
		} else {
			isSettingOpen = false;
			UITween.HideTween ("Setting");
		}
	}

	public void OnCloseSetting(){
		isSettingOpen = false;
		UITween.HideTween ("Setting");
	}

	public void OnHelp(){
		ChangeScene.StartChange ("Help", 2.0f);
	}

	public void OnPlayer(){
		GameConfiguration.ChangeGameMode (GameMode.Normal);
		// The flag is written only after the load call, so the first press ever goes to the
		// in-game scene and every later press goes to the garage.
		if (PlayerPrefs.GetInt ("firstEnter", 0) == 0) {
			Loading.LoadScene("ingame","Loading");
			PlayerPrefs.SetInt ("firstEnter", 1);
		} else {
			Loading.LoadScene("Garage","Loading");
		}
	}

	public void OnTreasue(){
		if (GameConfiguration.GetModeUnlockState () || GameConfiguration.GetNowUnLockStar () >= GameConfiguration.NeedUnlockStar) {
			GameConfiguration.ChangeGameMode (GameMode.Treasure_hunt);
			Loading.LoadScene (EnterScene, "Loading");
			// Entry through the star count stores the unlock on first use, so later entries pass
			// even if the star count falls below the need.
			if (!GameConfiguration.GetModeUnlockState ()) {
				GameConfiguration.SetUnlockMode ();
			}
		} else {
			OpenWBuyindow ();
		}
	}

	private void InitModeData(){
		for (int i = 0; i < nowStars.Length; i++) {
			nowStars[i].text = GameConfiguration.GetNowUnLockStar() + string.Empty;
		}
		for (int i = 0; i < needStars.Length; i++) {
			needStars[i].text = GameConfiguration.NeedUnlockStar + string.Empty;
		}
	}

	private void OpenWBuyindow(){
		// The window is activated first, because GetComponentInChildren without includeInactive
		// skips inactive objects and would find no tween.
		UnlockWindow.SetActive (true);
		UnlockWindow.GetComponentInChildren<UITween>().SetShow ();
		UnlockWindow.GetComponentInChildren<UITween>().Show ();
	}

	public void CloseWindow(){
		UnlockWindow.SetActive (false);
	}

	public void OnRealMoneyBuy ()
	{
		ZallalinSDK.Instance().BillItem(this,BuyKey);
	}

	/// <summary>
	/// This unlocks the mode but does not load it, so the player presses the entry again.
	/// </summary>
	public override void BuySucceeded ()
	{
		MasterAudio.PlaySound ("Buy");
		GameConfiguration.SetUnlockMode ();
		CloseWindow ();
	}
}
