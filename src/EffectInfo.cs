using UnityEngine;

/// <summary>
/// One flipbook effect of an EffectHint: the frames load from Resources as path + 0 .. num-1 and
/// each frame stays speed seconds.
/// </summary>
[System.Serializable]
public class EffectInfo
{
	public string path;
	public int num;
	public float speed = 0.1f;
}
