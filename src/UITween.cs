using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// A named show/hide tween on a UI object. The start values are the hidden state and the target
/// values the shown state; scale, colour and local position are each animated only when their use
/// flag is on. Tweens run on unscaled time, so result screens animate while the game is paused.
/// The static calls reach every live tween with the given tweenName.
/// </summary>
public class UITween : MonoBehaviour
{
	public string tweenName;
	public float showTime = 0.3f;

	public bool useScale = true;
	public Vector3 showStartScale = Vector3.zero;
	public Vector3 showTargetScale = Vector3.one;

	public bool useColor = false;
	public Graphic targetGraphic;
	public Color showStartColor = new Color(1, 1, 1, 0);
	public Color showTargetColor = Color.white;

	public bool usePosition = false;
	public Vector3 showStartPosition;
	public Vector3 showTargetPosition;

	/// <summary>
	/// Whether the tween is shown (or on its way there). Set it in the inspector for an object that
	/// starts shown; Awake puts the object in that state.
	/// </summary>
	public bool isShow = false;

	private List<Tween> playing = new List<Tween>();

	// Every live tween; the statics pick them by their tweenName at the time of the call.
	private static List<UITween> allTweens = new List<UITween>();

	void Awake()
	{
		Register();
		if (isShow)
		{
			ApplyTarget();
		}
		else
		{
			ApplyStart();
		}
	}

	void OnDestroy()
	{
		KillPlaying();
		allTweens.Remove(this);
	}

	void Register()
	{
		if (!allTweens.Contains(this))
		{
			allTweens.Add(this);
		}
	}

	/// <summary>
	/// The live tweens of that name; destroyed ones are dropped on the way.
	/// </summary>
	static List<UITween> GetTweens(string name)
	{
		allTweens.RemoveAll(t => t == null);
		return allTweens.FindAll(t => t.tweenName == name);
	}

	public static void ShowTween(string name)
	{
		foreach (UITween t in GetTweens(name))
		{
			t.Show();
		}
	}

	public static void HideTween(string name)
	{
		foreach (UITween t in GetTweens(name))
		{
			t.Hide();
		}
	}

	/// <summary>
	/// Puts every tween of that name back at its start, ready to be shown.
	/// </summary>
	public static void SetTweenShow(string name)
	{
		foreach (UITween t in GetTweens(name))
		{
			t.SetShow();
		}
	}

	/// <summary>
	/// Jumps every tween of that name to its shown state without animating.
	/// </summary>
	public static void SetTweenTarget(string name)
	{
		foreach (UITween t in GetTweens(name))
		{
			t.SetTarget();
		}
	}

	/// <summary>
	/// Jumps every tween of that name to its hidden state without animating.
	/// </summary>
	public static void SetTweenHide(string name)
	{
		foreach (UITween t in GetTweens(name))
		{
			t.SetHide();
		}
	}

	/// <summary>
	/// Resets to the start values so the next Show plays from the beginning.
	/// </summary>
	public void SetShow()
	{
		KillPlaying();
		ApplyStart();
		isShow = false;
	}

	public void SetTarget()
	{
		KillPlaying();
		ApplyTarget();
		isShow = true;
	}

	/// <summary>
	/// The hidden state is the start state, so this lands where SetShow does.
	/// </summary>
	public void SetHide()
	{
		KillPlaying();
		ApplyStart();
		isShow = false;
	}

	/// <summary>
	/// Animates to the target values over showTime. A hidden tween first takes its start values,
	/// so changes made to them since (MapRipple sets showStartColor) are played from.
	/// </summary>
	public void Show()
	{
		KillPlaying();
		if (!isShow)
		{
			ApplyStart();
		}
		isShow = true;
		PlayTo(showTargetScale, showTargetColor, showTargetPosition);
	}

	/// <summary>
	/// Animates back to the start values over showTime.
	/// </summary>
	public void Hide()
	{
		KillPlaying();
		isShow = false;
		PlayTo(showStartScale, showStartColor, showStartPosition);
	}

	void PlayTo(Vector3 scale, Color color, Vector3 position)
	{
		if (useScale)
		{
			playing.Add(transform.DOScale(scale, showTime).SetUpdate(true));
		}
		if (useColor && GetGraphic() != null)
		{
			playing.Add(targetGraphic.DOColor(color, showTime).SetUpdate(true));
		}
		if (usePosition)
		{
			playing.Add(transform.DOLocalMove(position, showTime).SetUpdate(true));
		}
	}

	void ApplyStart()
	{
		if (useScale)
		{
			transform.localScale = showStartScale;
		}
		if (useColor && GetGraphic() != null)
		{
			targetGraphic.color = showStartColor;
		}
		if (usePosition)
		{
			transform.localPosition = showStartPosition;
		}
	}

	void ApplyTarget()
	{
		if (useScale)
		{
			transform.localScale = showTargetScale;
		}
		if (useColor && GetGraphic() != null)
		{
			targetGraphic.color = showTargetColor;
		}
		if (usePosition)
		{
			transform.localPosition = showTargetPosition;
		}
	}

	/// <summary>
	/// The graphic to colour: targetGraphic, else the Graphic on this object.
	/// </summary>
	Graphic GetGraphic()
	{
		if (targetGraphic == null)
		{
			targetGraphic = GetComponent<Graphic>();
		}
		return targetGraphic;
	}

	void KillPlaying()
	{
		for (int i = 0; i < playing.Count; i++)
		{
			if (playing[i] != null)
			{
				playing[i].Kill();
			}
		}
		playing.Clear();
	}
}
