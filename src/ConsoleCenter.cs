using UnityEngine;

namespace LPHintInfo
{
	/// <summary>The console that ConsoleStart shows and hides; made on first use.</summary>
	public class ConsoleCenter : MonoBehaviour
	{
		public bool isShow;

		private static ConsoleCenter instance;

		// Kept, so it is still found while ConsoleStart holds it inactive.
		public static ConsoleCenter Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject("ConsoleCenter").AddComponent<ConsoleCenter>();
				}
				return instance;
			}
		}

		public void ShowConsole()
		{
			isShow = true;
		}

		public void HideConsole()
		{
			isShow = false;
		}
	}
}
