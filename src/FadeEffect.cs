using UnityEngine;
using DG.Tweening;

/// <summary>
/// Runs an action in the dark middle of a fade: after seconds/2 the target gets the method by name
/// (SendMessage), then the screen clears over the other half.
/// </summary>
public static class FadeEffect
{
	/// <summary>
	/// style 0 fades through the black overlay of LPHintInfo.HintInfoManage; any other style only
	/// waits the half fade, with no overlay.
	/// </summary>
	public static void DoFade(float seconds, GameObject target, string method, int style)
	{
		float half = seconds / 2;
		if (style == 0)
		{
			LPHintInfo.HintInfoManage.PlayBlackEffect(() => { Call(target, method); }, null, half, 0);
		}
		else
		{
			DOVirtual.DelayedCall(half, () => { Call(target, method); });
		}
	}

	static void Call(GameObject target, string method)
	{
		if (target != null)
		{
			target.SendMessage(method);
		}
	}
}
