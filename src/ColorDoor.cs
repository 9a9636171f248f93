/*
 * Loops the material colour through red, green and yellow at half brightness, 0.3 s each, without
 * end. OnDestroy kills the sequence and destroys the material instance that Renderer.material
 * created.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {
	Material mat;
	Sequence seq;
	void Start ()
	{
		mat = GetComponent<Renderer>().material;
		seq = DOTween.Sequence();
		seq.Append(mat.DOColor(Color.red * 0.5f,0.3f));
		seq.Append(mat.DOColor(Color.green * 0.5f,0.3f));
		seq.Append(mat.DOColor(Color.yellow * 0.5f,0.3f));
		seq.SetLoops(-1).SetEase(Ease.Linear);
	}
	void OnDestroy ()
	{
		seq.Kill();
		Destroy(mat);
	}
}
