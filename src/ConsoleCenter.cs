using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;

namespace LPHintInfo
{
	/// <summary>
	/// The cheat console opened by ConsoleStart: a column of buttons drawn while it is shown. Made on
	/// first use when the scene has none, and kept across scene loads.
	/// </summary>
	public class ConsoleCenter : MonoBehaviour
	{
		public int addMoney = 10000;
		public bool isShow;

		private static ConsoleCenter instance;

		/// <summary>
		/// Cached, so it is still found while ConsoleStart keeps it inactive.
		/// </summary>
		public static ConsoleCenter Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<ConsoleCenter>();
				}
				if (instance == null)
				{
					GameObject g = new GameObject("ConsoleCenter");
					instance = g.AddComponent<ConsoleCenter>();
				}
				return instance;
			}
		}

		void Awake()
		{
			if (instance != null && instance != this)
			{
				Destroy(gameObject);
				return;
			}
			instance = this;
			DontDestroyOnLoad(gameObject);
		}

		public void ShowConsole()
		{
			isShow = true;
		}

		public void HideConsole()
		{
			isShow = false;
		}

		void OnGUI()
		{
			if (!isShow)
			{
				return;
			}
			if (GUILayout.Button("Add Money"))
			{
				Main.Sington().GetUserData().money += addMoney;
				HintInfoManage.ShowHint("+" + addMoney, Color.yellow, 2);
			}
			if (GUILayout.Button("Unlock All Levels"))
			{
				List<GDELevelDataData> levels = Main.Sington().GetAnyData<GDELevelDataData>("LevelData");
				for (int i = 0; i < levels.Count; i++)
				{
					levels[i].isunlcok = true;
				}
				HintInfoManage.ShowHint("All levels unlocked", Color.yellow, 2);
			}
			if (GUILayout.Button("Unlock Treasure Hunt"))
			{
				GameConfiguration.SetUnlockMode();
				HintInfoManage.ShowHint("Treasure Hunt unlocked", Color.yellow, 2);
			}
			// Only inside a normal level that is still being played.
			if (GUILayout.Button("Win Level"))
			{
				if (CarParkGameRule.single != null && GameConfiguration.isNormalMode()
				    && CarParkGameRule.single.gameState != GameState.GameOver)
				{
					CarParkGameRule.single.MissionComplete();
				}
			}
		}
	}
}
