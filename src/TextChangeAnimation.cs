using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Counts the number in a Text (after its prefix) from the one it shows to a new one, on unscaled
/// time unless told otherwise, then calls back.
/// </summary>
public class TextChangeAnimation : MonoBehaviour
{
	public Text text;

	private string prefix = "";
	private int fromNum;
	private int toNum;
	private float duration;
	private float elapsed;
	private bool useTimeScale;
	private bool isChanging;
	private Action endAction;

	public void ChangeNum(int num, Action onEnd = null, bool useTimeScale = false, float time = 1f)
	{
		if (text == null)
		{
			text = GetComponent<Text>();
		}
		string shown = text.text;
		int.TryParse(shown.StartsWith(prefix) ? shown.Substring(prefix.Length) : shown, out fromNum);
		toNum = num;
		duration = time;
		elapsed = 0;
		this.useTimeScale = useTimeScale;
		endAction = onEnd;
		isChanging = true;
	}

	/// <summary>As ChangeNum(num, onEnd), the number written after prefix, e.g. "+250".</summary>
	public void ChangeNum(string prefix, int num, Action onEnd)
	{
		this.prefix = prefix;
		ChangeNum(num, onEnd);
	}

	void Update()
	{
		if (!isChanging)
		{
			return;
		}
		elapsed += useTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
		float t = Mathf.Clamp01(elapsed / duration);
		text.text = prefix + (fromNum + Mathf.RoundToInt((toNum - fromNum) * t));
		if (t >= 1)
		{
			isChanging = false;
			if (endAction != null)
			{
				endAction();
			}
		}
	}
}
