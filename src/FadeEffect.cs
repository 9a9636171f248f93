using UnityEngine;

/// <summary>Runs a method in the dark middle of a fade to black (LPHintInfo.HintInfoManage).</summary>
public static class FadeEffect
{
	/// <summary>After seconds/2 the target gets the method by name; the screen clears over the other half. The game only uses style 0.</summary>
	public static void DoFade(float seconds, GameObject target, string method, int style)
	{
		LPHintInfo.HintInfoManage.PlayBlackEffect(() => target.SendMessage(method), null, seconds / 2, 0);
	}
}
