// Resources: "MapRipple" (a UI prefab with MapRipple and its two UITweens), loaded when rippleTemplate is not set.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The minimap: map pieces (MiniMapKuai), points (MiniMapPoint) and ripples are UI under
/// mapContent, placed at their world x/z times scale; mapContent moves so that center stays in
/// the middle of the map.
/// </summary>
public class MiniMap : MonoBehaviour
{
    public static MiniMap single;

    // The layer the map's UI lives in, moved to scroll the map (none: the map's own rect, which
    // does not scroll).
    public RectTransform mapContent;
    // Map pixels per world unit.
    public float scale = 1;
    // What the map keeps in its middle (none: the player's bus when there is one).
    public Transform center;
    // A ripple to copy; when not set, the "MapRipple" prefab from Resources.
    public MapRipple rippleTemplate;
    // A ripple is removed after this many seconds.
    public float rippleLifeTime = 2;

    void Awake()
    {
        single = this;
    }

    void OnDestroy()
    {
        if (single == this)
        {
            single = null;
        }
    }

    void LateUpdate()
    {
        Transform c = center;
        if (c == null && CarParkGameRule.single != null && CarParkGameRule.single.userCar != null)
        {
            c = CarParkGameRule.single.userCar.transform;
        }
        if (mapContent != null && c != null)
        {
            mapContent.anchoredPosition = -WorldToMap(c.position);
        }
    }

    /// <summary>
    /// The layer the map's UI is placed in.
    /// </summary>
    public RectTransform Content
    {
        get { return mapContent != null ? mapContent : GetComponent<RectTransform>(); }
    }

    /// <summary>
    /// Where a world position lies on mapContent.
    /// </summary>
    public Vector2 WorldToMap(Vector3 position)
    {
        return new Vector2(position.x, position.z) * scale;
    }

    /// <summary>
    /// Places a map piece's image on the map, making it when the piece has none.
    /// </summary>
    public void AddMapKuai(MiniMapKuai kuai)
    {
        if (kuai.inMiniMapUI == null)
        {
            GameObject ui = new GameObject(kuai.name + "_MiniMap");
            kuai.inMiniMapUI = ui.AddComponent<Image>();
        }
        Image image = kuai.inMiniMapUI;
        RectTransform rect = image.rectTransform;
        rect.SetParent(Content, false);
        rect.anchorMin = new Vector2(0.5f, 0.5f);
        rect.anchorMax = new Vector2(0.5f, 0.5f);
        rect.anchoredPosition = WorldToMap(kuai.transform.position);
        rect.sizeDelta = new Vector2(kuai.size, kuai.size);
        rect.localRotation = Quaternion.Euler(0, 0, -kuai.transform.eulerAngles.y);
        if (kuai.mapSprite != null)
        {
            image.sprite = kuai.mapSprite;
        }
        image.color = kuai.uiColor;
        image.gameObject.SetActive(true);
    }

    /// <summary>
    /// A ripple on the map where the point is, as big and in the colour the point asks for.
    /// </summary>
    public void PlayRippleEffect(MiniMapPoint point)
    {
        if (point == null)
        {
            return;
        }
        GameObject obj;
        if (rippleTemplate != null)
        {
            obj = Instantiate(rippleTemplate.gameObject) as GameObject;
        }
        else
        {
            Object prefab = Resources.Load("MapRipple");
            if (prefab == null)
            {
                Debug.LogWarning("MiniMap: no MapRipple prefab");
                return;
            }
            obj = Instantiate(prefab) as GameObject;
        }
        MapRipple ripple = obj.GetComponent<MapRipple>();
        RectTransform rect = ripple.rect != null ? ripple.rect : obj.GetComponent<RectTransform>();
        rect.SetParent(Content, false);
        rect.anchorMin = new Vector2(0.5f, 0.5f);
        rect.anchorMax = new Vector2(0.5f, 0.5f);
        rect.anchoredPosition = WorldToMap(point.transform.position);
        obj.SetActive(true);
        ripple.Play(point.EffectSize, point.EffectColor);
        ripple.Invoke("AutoDestroy", rippleLifeTime);
    }
}
