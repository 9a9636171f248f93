using UnityEngine;
using GameDataEditor;

/// <summary>
/// Opens the level list (the LevelSelect window) and sets its LevelIcons, in hierarchy order, to
/// level 1, 2, 3 ... from the LevelData: the stars won and whether the level is open. Icons past
/// the last level are hidden.
/// </summary>
public class LevelAndScenePanelControl : MonoBehaviour
{
	private static LevelAndScenePanelControl _instance;

	public static LevelAndScenePanelControl instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("LevelAndScenePanelControl").AddComponent<LevelAndScenePanelControl>();
			}
			return _instance;
		}
	}

	public void Show()
	{
		LevelIcon[] icons = GameWindowInterface.OpenWindow(GameWindow.LevelSelect).GetComponentsInChildren<LevelIcon>(true);
		for (int i = 0; i < icons.Length; i++)
		{
			GDELevelDataData data = Main.Sington().GetNowLevelData(i + 1);
			icons[i].gameObject.SetActive(data != null);
			if (data != null)
			{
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
}
