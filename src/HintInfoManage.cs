// Loads the Resources prefab "HintInfoManage" when the scene has none (root: this component, with
// hintText and blackImage children); without that prefab a bare one is built in code.
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

namespace LPHintInfo
{
	/// <summary>
	/// The hint layer over every scene: EffectHints live under it, ShowHint writes a short message
	/// and PlayBlackEffect fades the screen to black and back. Kept across scene loads, since the
	/// pooled hints under it are kept in a static list. Everything runs on unscaled time.
	/// </summary>
	public class HintInfoManage : MonoBehaviour
	{
		public const string PrefabPath = "HintInfoManage";

		public Text hintText;
		public Image blackImage;

		private float hintHideTime;
		private bool isHintShowing;
		private int blackCount;

		private static HintInfoManage instance;

		public static HintInfoManage Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<HintInfoManage>();
				}
				if (instance == null)
				{
					UnityEngine.Object prefab = Resources.Load(PrefabPath);
					GameObject g = prefab != null ? (GameObject)Instantiate(prefab) : CreateDefault();
					g.name = PrefabPath;
					instance = g.GetComponent<HintInfoManage>();
				}
				return instance;
			}
		}

		static GameObject CreateDefault()
		{
			GameObject root = new GameObject(PrefabPath);
			GameObject text = new GameObject("HintText");
			text.transform.SetParent(root.transform, false);
			text.AddComponent<Text>();
			GameObject black = new GameObject("Black");
			black.transform.SetParent(root.transform, false);
			black.AddComponent<Image>().color = new Color(0, 0, 0, 0);
			root.AddComponent<HintInfoManage>();
			return root;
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
			if (hintText == null)
			{
				hintText = GetComponentInChildren<Text>();
			}
			if (blackImage == null)
			{
				blackImage = GetComponentInChildren<Image>();
			}
			if (hintText != null)
			{
				hintText.gameObject.SetActive(false);
			}
			if (blackImage != null)
			{
				SetBlack(0);
				blackImage.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Shows text in color for the given seconds; a newer hint replaces the one showing.
		/// </summary>
		public static void ShowHint(string text, Color color, float seconds)
		{
			HintInfoManage m = Instance;
			m.hintText.text = text;
			m.hintText.color = color;
			m.hintText.gameObject.SetActive(true);
			m.hintHideTime = Time.unscaledTime + seconds;
			m.isHintShowing = true;
		}

		/// <summary>
		/// Fades to black over fadeSeconds, calls onBlack, stays black for holdSeconds, fades back
		/// over fadeSeconds and calls onEnd. Either action may be null.
		/// </summary>
		public static void PlayBlackEffect(Action onBlack, Action onEnd, float fadeSeconds, float holdSeconds)
		{
			HintInfoManage m = Instance;
			m.StartCoroutine(m.BlackEffect(onBlack, onEnd, fadeSeconds, holdSeconds));
		}

		IEnumerator BlackEffect(Action onBlack, Action onEnd, float fadeSeconds, float holdSeconds)
		{
			blackCount++;
			blackImage.gameObject.SetActive(true);
			float t = 0;
			while (t < fadeSeconds)
			{
				SetBlack(t / fadeSeconds);
				yield return null;
				t += Time.unscaledDeltaTime;
			}
			SetBlack(1);
			Call(onBlack);
			t = 0;
			while (t < holdSeconds)
			{
				yield return null;
				t += Time.unscaledDeltaTime;
			}
			t = 0;
			while (t < fadeSeconds)
			{
				// Another effect still running keeps the screen black.
				if (blackCount == 1)
				{
					SetBlack(1 - t / fadeSeconds);
				}
				yield return null;
				t += Time.unscaledDeltaTime;
			}
			blackCount--;
			if (blackCount == 0)
			{
				SetBlack(0);
				blackImage.gameObject.SetActive(false);
			}
			Call(onEnd);
		}

		void SetBlack(float alpha)
		{
			blackImage.color = new Color(0, 0, 0, alpha);
		}

		void Call(Action action)
		{
			if (action == null)
			{
				return;
			}
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
			}
		}

		void Update()
		{
			if (isHintShowing && Time.unscaledTime >= hintHideTime)
			{
				isHintShowing = false;
				hintText.gameObject.SetActive(false);
			}
		}
	}
}
