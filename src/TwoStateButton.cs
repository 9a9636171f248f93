using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 只有两个状态（和当前需求）的按钮，例如引擎按钮，双闪按钮
/// </summary>
public class TwoStateButton : MonoBehaviour 
{
    public string buttonName;        //      button的名字
    public Sprite[] icons;          //          此按钮的两个状态的图片数组，unselect=>select
    public Image image;         //              状态改变的这个组件      若是两个状态显示一个状态，那么就可能是缺少了这个组件

    /// <summary>
    /// When false, the state also sets visibility: state 0 hides this object and any other state
    /// shows it. When true, only the sprite changes.
    /// </summary>
    public bool isHide=true;

    [ContextMenu("ChangeToNormal")]
    public void ChangeToNormal()
    {
        if (!isHide)
            this.gameObject.SetActive(false);

        // Without an assigned image, the Image on this object gets the sprite but keeps its size.
        if (image)
        {
            image.sprite = icons[0];
            image.SetNativeSize();      //use the original size of the sprite
        }
        else
            GetComponent<Image>().sprite = icons[0];
    }

    [ContextMenu("ChangeToSelect")]
    public void ChangeToSelect()
    {
        if (!isHide)
            this.gameObject.SetActive(true);

        if (image)
        {
            image.sprite = icons[1];
            image.SetNativeSize();      //use the original size of the sprite
        }
        else
            GetComponent<Image>().sprite = icons[1];
    }
	/// <summary>
	/// 状态改成 id.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void ChangeTo(int id)	
	{
        // id indexes icons, so it must be below icons.Length.
        if (image)
        {
            image.sprite = icons[id];
            image.SetNativeSize();      //use the original size of the sprite
        }
        else
            GetComponent<Image>().sprite = icons[id];
     
        if(!isHide)
        {
            if (id == 0)
                this.gameObject.SetActive(false);
            else
                this.gameObject.SetActive(true);
        }
	}
}
