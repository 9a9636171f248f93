// Resources: "MapRipple" (a UI prefab with MapRipple, its rect and its two UITweens).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The minimap: map pieces, points and ripples are UI under mapContent at their world x/z times
/// scale, and mapContent moves to keep the player's bus in the middle.
/// </summary>
public class MiniMap : MonoBehaviour
{
    public static MiniMap single;

    public RectTransform mapContent;
    // Map pixels per world unit.
    public float scale = 1;

    void Awake()
    {
        single = this;
    }

    void LateUpdate()
    {
        if (CarParkGameRule.single != null && CarParkGameRule.single.userCar != null)
        {
            mapContent.anchoredPosition = -WorldToMap(CarParkGameRule.single.userCar.transform.position);
        }
    }

    public Vector2 WorldToMap(Vector3 position)
    {
        return new Vector2(position.x, position.z) * scale;
    }

    /// <summary>Places a map piece's image on the map, making it when the piece has none.</summary>
    public void AddMapKuai(MiniMapKuai kuai)
    {
        if (kuai.inMiniMapUI == null)
        {
            kuai.inMiniMapUI = new GameObject(kuai.name + "_MiniMap").AddComponent<Image>();
            kuai.inMiniMapUI.sprite = kuai.mapSprite;
            kuai.inMiniMapUI.color = kuai.uiColor;
        }
        RectTransform rect = kuai.inMiniMapUI.rectTransform;
        rect.SetParent(mapContent, false);
        rect.anchoredPosition = WorldToMap(kuai.transform.position);
        rect.sizeDelta = new Vector2(kuai.size, kuai.size);
        rect.localRotation = Quaternion.Euler(0, 0, -kuai.transform.eulerAngles.y);
    }

    /// <summary>A ripple where the point is, as big and in the colour it asks for; gone after 2 s.</summary>
    public void PlayRippleEffect(MiniMapPoint point)
    {
        MapRipple ripple = ((GameObject)Instantiate(Resources.Load("MapRipple"))).GetComponent<MapRipple>();
        ripple.rect.SetParent(mapContent, false);
        ripple.rect.anchoredPosition = WorldToMap(point.transform.position);
        ripple.Play(point.EffectSize, point.EffectColor);
        ripple.Invoke("AutoDestroy", 2);
    }
}
