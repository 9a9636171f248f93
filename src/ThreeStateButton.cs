using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A garage tab button (paint, wheel, upgrade, buy car). Besides Unity's own normal and pressed
/// looks it has a third, chosen state for the open tab, shown by the chosen sprite or colour.
/// </summary>
public class ThreeStateButton : MonoBehaviour
{
	public Button _button;
	public Image image;
	public Sprite normalSprite;
	public Sprite choosedSprite;
	public Color normalColor = Color.white;
	public Color choosedColor = Color.white;
	public bool isChoosed;

	void Awake()
	{
		if (_button == null)
		{
			_button = GetComponent<Button>();
		}
		if (image == null)
		{
			image = GetComponent<Image>();
		}
	}

	public void SetChoosed(bool choosed)
	{
		isChoosed = choosed;
		if (image == null)
		{
			return;
		}
		Sprite sprite = choosed ? choosedSprite : normalSprite;
		if (sprite != null)
		{
			image.sprite = sprite;
		}
		image.color = choosed ? choosedColor : normalColor;
	}
}
