using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// A named show/hide tween on a UI object: the start values are the hidden state, the target values
/// the shown state. It runs on unscaled time, so result screens animate while the game is paused.
/// </summary>
public class UITween : MonoBehaviour
{
	public string tweenName;
	public float showTime = 0.3f;
	public bool useScale = true;
	public Vector3 showStartScale = Vector3.zero;
	public Vector3 showTargetScale = Vector3.one;
	public bool useColor;
	public Graphic targetGraphic;
	public Color showStartColor = new Color(1, 1, 1, 0);
	public Color showTargetColor = Color.white;
	// Shown, or on its way there; set it for an object that starts shown.
	public bool isShow;

	private List<Tween> playing = new List<Tween>();
	private static List<UITween> allTweens = new List<UITween>();

	void Awake()
	{
		allTweens.Add(this);
		Set(isShow);
	}

	void OnDestroy()
	{
		Kill();
		allTweens.Remove(this);
	}

	static void ForEach(string name, Action<UITween> action)
	{
		allTweens.FindAll(t => t.tweenName == name).ForEach(action);
	}

	public static void ShowTween(string name)
	{
		ForEach(name, t => t.Show());
	}

	public static void HideTween(string name)
	{
		ForEach(name, t => t.Hide());
	}

	public static void SetTweenShow(string name)
	{
		ForEach(name, t => t.SetShow());
	}

	public static void SetTweenTarget(string name)
	{
		ForEach(name, t => t.Set(true));
	}

	public static void SetTweenHide(string name)
	{
		ForEach(name, t => t.SetShow());
	}

	/// <summary>Back at the start (hidden), ready to be shown.</summary>
	public void SetShow()
	{
		Set(false);
	}

	public void Show()
	{
		// A hidden tween first takes its start values, which may have changed (MapRipple).
		if (!isShow)
		{
			Set(false);
		}
		Play(true);
	}

	public void Hide()
	{
		Play(false);
	}

	void Set(bool shown)
	{
		Kill();
		isShow = shown;
		if (useScale)
		{
			transform.localScale = shown ? showTargetScale : showStartScale;
		}
		if (useColor)
		{
			targetGraphic.color = shown ? showTargetColor : showStartColor;
		}
	}

	void Play(bool shown)
	{
		Kill();
		isShow = shown;
		if (useScale)
		{
			playing.Add(transform.DOScale(shown ? showTargetScale : showStartScale, showTime).SetUpdate(true));
		}
		if (useColor)
		{
			playing.Add(targetGraphic.DOColor(shown ? showTargetColor : showStartColor, showTime).SetUpdate(true));
		}
	}

	void Kill()
	{
		playing.ForEach(t => t.Kill());
		playing.Clear();
	}
}
