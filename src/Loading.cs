using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>LoadScene opens the loading scene, whose Loading component then loads the target after waitTime of unscaled time.</summary>
public class Loading : MonoBehaviour
{
	public float waitTime = 0.5f;

	private static string targetScene;
	private float loadTime;

	public static void LoadScene(string target, string loadingScene)
	{
		targetScene = target;
		SceneManager.LoadScene(loadingScene);
	}

	void Start()
	{
		loadTime = Time.unscaledTime + waitTime;
	}

	void Update()
	{
		if (Time.unscaledTime >= loadTime)
		{
			enabled = false;
			// The target starts at normal speed: a level's result screen keeps the time scale at 0.
			TimeManager.scale = 1;
			SceneManager.LoadScene(targetScene);
		}
	}
}
