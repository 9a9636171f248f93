using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MapRipple : MonoBehaviour
{

    public Image image;
    public RectTransform rect;

    /// <summary>
    /// Expects at least two UITween components on this object. The first scales to size and the
    /// second fades from color. Fewer than two throws IndexOutOfRange.
    /// </summary>
    public void Play(float size, Color color)
    {
        UITween[] uis = GetComponents<UITween>();
        uis[0].showTargetScale = new Vector3(size, size, size);
        uis[0].SetShow();
        uis[0].Show();

        uis[1].showStartColor = color;
        uis[1].Show();
    }
    public void AutoDestroy()
    {
        Destroy(this.gameObject);
    }
}
