using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A thing shown as a marker on the minimap (the bus, a treasure). The marker follows the thing
/// while shown; EffectSize and EffectColor are the size and colour of the ripples it makes.
/// </summary>
public class MiniMapPoint : MonoBehaviour
{
    public float EffectSize = 1;
    public Color EffectColor = Color.white;

    // The marker; made when not set.
    public Image pointUI;
    public Sprite pointSprite;
    public float pointSize = 20;
    public Color pointColor = Color.white;
    // The bus shows its marker from the start; a treasure only once it is found.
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
        isShow = true;
        Place();
    }

    public void HideUI()
    {
        isShow = false;
        if (pointUI != null)
        {
            pointUI.gameObject.SetActive(false);
        }
    }

    void LateUpdate()
    {
        if (isShow)
        {
            Place();
        }
    }

    /// <summary>
    /// Puts the marker where this is on the map, making it first when there is none yet.
    /// </summary>
    void Place()
    {
        if (MiniMap.single == null)
        {
            return;
        }
        if (pointUI == null)
        {
            GameObject ui = new GameObject(name + "_MiniMapPoint");
            pointUI = ui.AddComponent<Image>();
            pointUI.sprite = pointSprite;
            pointUI.color = pointColor;
            pointUI.rectTransform.SetParent(MiniMap.single.Content, false);
            pointUI.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            pointUI.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            pointUI.rectTransform.sizeDelta = new Vector2(pointSize, pointSize);
        }
        if (!pointUI.gameObject.activeSelf)
        {
            pointUI.gameObject.SetActive(true);
        }
        pointUI.rectTransform.anchoredPosition = MiniMap.single.WorldToMap(transform.position);
        pointUI.rectTransform.localRotation = Quaternion.Euler(0, 0, -transform.eulerAngles.y);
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
