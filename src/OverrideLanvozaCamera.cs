/*
 * Stores a named SmoothFollowData preset and applies it to a given SmoothFollow camera; the
 * context-menu action fills the preset from the scene's current follow camera.
 */
using UnityEngine;

public class OverrideLanvozaCamera : MonoBehaviour {

    public string cameraName;
    public SmoothFollowData cameraData;
    public void OverrideTargetData(SmoothFollow nowCamera)
    {
        nowCamera.OverrideCamera(cameraData);
    }
    [ContextMenu("获取当前的摄像机信息")]
    public void ReadNowCameraData()
    {
        SmoothFollow nowCamera = GameObject.FindObjectOfType<SmoothFollow>();
        cameraName = nowCamera.nowFollowData.name;
        cameraData = nowCamera.nowFollowData.Copy();
    }
}
