using UnityEngine;

public class CheckModeButtonState : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Hides this button outside normal mode.
		if (!GameConfiguration.isNormalMode()) {
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
