using UnityEngine;
using GameDataEditor;

/// <summary>
/// Opens the level list (the LevelSelect window, prefab "Window/LevelWindow") and sets each of
/// its LevelIcons, in hierarchy order, to level 1, 2, 3 ... from the LevelData: the stars won and
/// whether the level is open. Icons beyond the last level are hidden.
/// </summary>
public class LevelAndScenePanelControl : MonoBehaviour
{
	private static LevelAndScenePanelControl _instance;

	/// <summary>
	/// The one in the scene; made when there is none, since it needs no wiring.
	/// </summary>
	public static LevelAndScenePanelControl instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LevelAndScenePanelControl>();
			}
			if (_instance == null)
			{
				_instance = new GameObject("LevelAndScenePanelControl").AddComponent<LevelAndScenePanelControl>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void Show()
	{
		GameWindowInterface window = GameWindowInterface.OpenWindow(GameWindow.LevelSelect);
		LevelIcon[] icons = window.GetComponentsInChildren<LevelIcon>(true);
		for (int i = 0; i < icons.Length; i++)
		{
			GDELevelDataData data = Main.Sington().GetNowLevelData(i + 1);
			if (data == null)
			{
				icons[i].gameObject.SetActive(false);
				continue;
			}
			icons[i].gameObject.SetActive(true);
			icons[i].level = i + 1;
			icons[i].starCount = data.nowStars;
			if (data.isunlcok)
			{
				icons[i].SetUnLock();
			}
			else
			{
				icons[i].SetLock();
			}
		}
	}
}
