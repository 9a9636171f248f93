/*
 * Registers this object with the scene's MiniMap singleton whenever it starts or is enabled, and
 * removes its mini-map image object when disabled. Each call first checks that a MiniMap exists,
 * so the component does nothing without one.
 */
using UnityEngine;


using UnityEngine.UI;

public class MiniMapKuai : MonoBehaviour 
{
    /* 摄像机的输出kuai(不是用来限定摄像机视野的，而是用来表示摄像机画面在地图上的位置的) 应该等于吊车铲子宽度*2，等于铲车的宽度+一点点。其余地图物体应当是它的整数倍 */

    public Image inMiniMapUI;						//这个物体在小地图上的UI表示（如果有），显示的时候
    public Sprite mapSprite;                        //这个物体在小地图上的UI图样（如果有）
    public float size = 130;                        //缩小为1层是是130*130个像素,所以图片大小应当 130*n*2^L;

    public Color uiColor = Color.white;

    void Start()
    {
        if (MiniMap.single != null)
            MiniMap.single.AddMapKuai(this);
    }

    void OnEnable()
    {
        if (MiniMap.single != null)
            MiniMap.single.AddMapKuai(this);
    }

    /// <summary>
    /// The UI object is destroyed outright rather than hidden.
    /// </summary>
    void OnDisable()
    {
        if (MiniMap.single != null)
            GameObject.Destroy(inMiniMapUI.gameObject);
    }
}
