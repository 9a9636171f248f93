/// <summary>A flipbook of an EffectHint: frames path + 0 .. num-1 from Resources, speed seconds each.</summary>
[System.Serializable]
public class EffectInfo
{
	public string path;
	public int num;
	public float speed = 0.1f;
}
