using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene after a wait, counted on unscaled time. While one change is waiting, further
/// requests are ignored, so a double tap loads once.
/// </summary>
public class ChangeScene : MonoBehaviour
{
	public string sceneName;
	public float waitTime;

	private float startTime;
	private static ChangeScene pending;

	public static void StartChange(string scene, float seconds)
	{
		if (pending != null)
		{
			return;
		}
		GameObject g = new GameObject("ChangeScene");
		ChangeScene change = g.AddComponent<ChangeScene>();
		change.sceneName = scene;
		change.waitTime = seconds;
		pending = change;
	}

	void Awake()
	{
		startTime = Time.unscaledTime;
	}

	void Update()
	{
		if (Time.unscaledTime - startTime >= waitTime)
		{
			enabled = false;
			SceneManager.LoadScene(sceneName);
		}
	}
}
