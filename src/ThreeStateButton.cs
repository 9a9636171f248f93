using UnityEngine;
using UnityEngine.UI;

/// <summary>A garage tab button whose image shows, besides Unity's own looks, the chosen state of the open tab.</summary>
public class ThreeStateButton : MonoBehaviour
{
	public Sprite normalSprite;
	public Sprite choosedSprite;
	public Button _button;

	void Awake()
	{
		_button = GetComponent<Button>();
	}

	public void SetChoosed(bool choosed)
	{
		GetComponent<Image>().sprite = choosed ? choosedSprite : normalSprite;
	}
}
