/*
 * Holds references to a truck's dashboard controls, gauges and light effects; it has no behaviour,
 * so other code reads these fields to drive the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public class TruckUi : MonoBehaviour
{
    public TwoStateButton twoFlashButton;       //双闪灯
    public TwoStateButton leftFlashButton;     //左转向灯
    public TwoStateButton rightFlashButton;     //右转向灯
    public TwoStateButton wiperButton;          //雨刷器
    public TwoStateButton carLightButton;       //车灯
    /// <summary>
    /// Unlike the other controls, the horn is a plain Button and has no selected icon state.
    /// </summary>
    public Button trumpetButton;               //喇叭
    public TwoStateButton engineButton;       //引擎

    /// <summary>
    /// Steering input comes from the CnControls DpadAxis.
    /// </summary>
    public DpadAxis carRunDir;      //方向盘

    /// <summary>
    /// Gauge needles are plain Transforms; nothing in this class moves them.
    /// </summary>
    public Transform speedArrow;                    //速度表指针
    public Transform rpmArrow;                      //r/min指针
    public Transform waterArrow;                    //水箱指示指针

    public Text speedText;                          //角速度
    public Text dirText;

    public GameObject rightLightshow;            //摄像机右侧流水灯（通知被引擎启动时做出反应
    public GameObject leftLightshow;            //摄像机左侧流水灯（通知被引擎启动时做出反应
}
