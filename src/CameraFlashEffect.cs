using UnityEngine;
using DG.Tweening;

/// <summary>
/// Every min to max seconds it flashes one random effect toward the main camera. An empty effects
/// array throws in ChooseShow.
/// </summary>
public class CameraFlashEffect : MonoBehaviour
{
    public Transform[] effects;
    public float min = 1f;
    public float max = 5f;

    void Start()
    {
        for (int i = 0; i < effects.Length; i++)
        {
            effects[i].localScale = Vector3.zero;
        }
        Invoke("ChooseShow", Random.Range(min, max));
    }

    void ChooseShow()
    {
        ShowEffect(effects[Random.Range(0, effects.Length)]);
        Invoke("ChooseShow", Random.Range(min, max));
    }

    [ContextMenu("Test")]
    void ShowEffect(Transform target)
    {
        // An effect that is still tweening is skipped rather than restarted.
        if (!DOTween.IsTweening(target))
        {
            target.localScale = Vector3.zero;
            target.LookAt(Camera.main.transform);
            // Scales to 9 over 0.1 s, then yoyos back to zero, for 0.2 s in total.
            target.DOScale(Vector3.one * 9f, 0.1f).SetEase(Ease.InOutSine).SetLoops(2, LoopType.Yoyo);
        }
    }
}
