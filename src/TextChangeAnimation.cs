using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Counts the number in a Text from the value it shows now to a new value. Runs on unscaled time
/// unless told otherwise, so counters keep moving while the game is paused.
/// </summary>
public class TextChangeAnimation : MonoBehaviour
{
	public Text text;

	private string prefix = string.Empty;
	private int fromNum;
	private int toNum;
	private float duration;
	private float elapsed;
	private bool useTimeScale;
	private bool isChanging;
	private Action endAction;

	void Awake()
	{
		if (text == null)
		{
			text = GetComponent<Text>();
		}
	}

	/// <summary>
	/// Counts to num over time seconds, then calls onEnd. With useTimeScale the count follows the
	/// game's time scale and stops while it is paused.
	/// </summary>
	public void ChangeNum(int num, Action onEnd = null, bool useTimeScale = false, float time = 1f)
	{
		if (text == null)
		{
			text = GetComponent<Text>();
		}
		fromNum = GetShownNum();
		toNum = num;
		duration = time;
		elapsed = 0;
		this.useTimeScale = useTimeScale;
		endAction = onEnd;
		isChanging = true;
		if (duration <= 0)
		{
			Finish();
		}
	}

	/// <summary>
	/// As ChangeNum(num, onEnd), with the prefix written before the number, e.g. "+" gives "+250".
	/// </summary>
	public void ChangeNum(string prefix, int num, Action onEnd)
	{
		this.prefix = prefix ?? string.Empty;
		ChangeNum(num, onEnd);
	}

	/// <summary>
	/// The number the text shows after the prefix; 0 when it shows none.
	/// </summary>
	int GetShownNum()
	{
		string s = text.text ?? string.Empty;
		if (prefix.Length > 0 && s.StartsWith(prefix))
		{
			s = s.Substring(prefix.Length);
		}
		int n;
		if (int.TryParse(s.Trim(), out n))
		{
			return n;
		}
		return 0;
	}

	void Update()
	{
		if (!isChanging)
		{
			return;
		}
		elapsed += useTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
		if (elapsed >= duration)
		{
			Finish();
			return;
		}
		float t = elapsed / duration;
		int now = fromNum + Mathf.RoundToInt((toNum - fromNum) * t);
		text.text = prefix + now;
	}

	void Finish()
	{
		isChanging = false;
		text.text = prefix + toNum;
		Action onEnd = endAction;
		endAction = null;
		if (onEnd != null)
		{
			onEnd();
		}
	}
}
