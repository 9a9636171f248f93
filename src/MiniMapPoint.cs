using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A thing with a marker on the minimap (the bus, a treasure once found) that follows it while
/// shown; EffectSize and EffectColor are the size and colour of its ripples.
/// </summary>
public class MiniMapPoint : MonoBehaviour
{
    public float EffectSize = 1;
    public Color EffectColor = Color.white;
    // The marker; a plain one is made when not set.
    public Image pointUI;
    public bool showOnStart = true;

    bool isShow;

    void Start()
    {
        if (showOnStart)
        {
            ShowUI();
        }
    }

    public void ShowUI()
    {
        if (MiniMap.single == null)
        {
            return;
        }
        if (pointUI == null)
        {
            pointUI = new GameObject(name + "_MiniMapPoint").AddComponent<Image>();
            pointUI.rectTransform.SetParent(MiniMap.single.mapContent, false);
        }
        isShow = true;
        LateUpdate();
    }

    public void HideUI()
    {
        isShow = false;
        OnDisable();
    }

    void LateUpdate()
    {
        if (isShow)
        {
            pointUI.gameObject.SetActive(true);
            pointUI.rectTransform.anchoredPosition = MiniMap.single.WorldToMap(transform.position);
            pointUI.rectTransform.localRotation = Quaternion.Euler(0, 0, -transform.eulerAngles.y);
        }
    }

    void OnDisable()
    {
        if (pointUI != null)
        {
            pointUI.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        if (pointUI != null)
        {
            Destroy(pointUI.gameObject);
        }
    }
}
