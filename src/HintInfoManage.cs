// Loads the Resources prefab "HintInfoManage": root with this component, wired to its hintText and
// blackImage children.
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

namespace LPHintInfo
{
	/// <summary>
	/// The hint layer over every scene (kept across loads; EffectHints live under it): ShowHint writes
	/// a short message, PlayBlackEffect fades the screen to black and back, on unscaled time.
	/// </summary>
	public class HintInfoManage : MonoBehaviour
	{
		public Text hintText;
		public Image blackImage;

		private float hintHideTime;

		private static HintInfoManage instance;

		public static HintInfoManage Instance
		{
			get
			{
				if (instance == null)
				{
					instance = ((GameObject)Instantiate(Resources.Load("HintInfoManage"))).GetComponent<HintInfoManage>();
				}
				return instance;
			}
		}

		void Awake()
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			hintText.gameObject.SetActive(false);
			blackImage.gameObject.SetActive(false);
		}

		/// <summary>Shows text in color for the given seconds, in place of any hint showing.</summary>
		public static void ShowHint(string text, Color color, float seconds)
		{
			Instance.hintText.text = text;
			Instance.hintText.color = color;
			Instance.hintText.gameObject.SetActive(true);
			Instance.hintHideTime = Time.unscaledTime + seconds;
		}

		/// <summary>Fades to black over fadeSeconds, calls onBlack, holds, fades back and calls onEnd (either may be null).</summary>
		public static void PlayBlackEffect(Action onBlack, Action onEnd, float fadeSeconds, float holdSeconds)
		{
			Instance.StartCoroutine(Instance.BlackEffect(onBlack, onEnd, fadeSeconds, holdSeconds));
		}

		IEnumerator BlackEffect(Action onBlack, Action onEnd, float fadeSeconds, float holdSeconds)
		{
			blackImage.gameObject.SetActive(true);
			for (float t = 0; t < fadeSeconds; t += Time.unscaledDeltaTime)
			{
				blackImage.color = new Color(0, 0, 0, t / fadeSeconds);
				yield return null;
			}
			blackImage.color = Color.black;
			if (onBlack != null)
			{
				onBlack();
			}
			for (float t = 0; t < holdSeconds + fadeSeconds; t += Time.unscaledDeltaTime)
			{
				blackImage.color = new Color(0, 0, 0, Mathf.Clamp01((holdSeconds + fadeSeconds - t) / fadeSeconds));
				yield return null;
			}
			blackImage.gameObject.SetActive(false);
			if (onEnd != null)
			{
				onEnd();
			}
		}

		void Update()
		{
			if (Time.unscaledTime >= hintHideTime)
			{
				hintText.gameObject.SetActive(false);
			}
		}
	}
}
