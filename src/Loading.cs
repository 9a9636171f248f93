using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// LoadScene remembers the scene to go to and opens the loading scene; the Loading component in
/// that scene then loads the remembered scene after waitTime seconds of unscaled time.
/// </summary>
public class Loading : MonoBehaviour
{
	public float waitTime = 0.5f;

	private static string targetScene;
	private float startTime;
	private bool isLoading;

	public static void LoadScene(string target, string loadingScene)
	{
		targetScene = target;
		SceneManager.LoadScene(loadingScene);
	}

	void Start()
	{
		startTime = Time.unscaledTime;
		isLoading = !string.IsNullOrEmpty(targetScene);
	}

	void Update()
	{
		if (isLoading && Time.unscaledTime - startTime >= waitTime)
		{
			isLoading = false;
			string scene = targetScene;
			targetScene = null;
			SceneManager.LoadScene(scene);
		}
	}
}
