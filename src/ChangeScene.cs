using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Loads a scene after a wait of unscaled time; while one change waits, others are ignored, so a double tap loads once.</summary>
public class ChangeScene : MonoBehaviour
{
	private string sceneName;
	private float loadTime;
	private static ChangeScene pending;

	public static void StartChange(string scene, float seconds)
	{
		if (pending == null)
		{
			pending = new GameObject("ChangeScene").AddComponent<ChangeScene>();
			pending.sceneName = scene;
			pending.loadTime = Time.unscaledTime + seconds;
		}
	}

	void Update()
	{
		if (Time.unscaledTime >= loadTime)
		{
			enabled = false;
			SceneManager.LoadScene(sceneName);
		}
	}
}
