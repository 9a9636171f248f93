using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Follow camera: moves to where the current preset puts it around target, smoothly or at once,
/// and looks at the target. pitchOffset raises it by that many degrees to look down more steeply.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public SmoothFollowData nowFollowData;
    public List<SmoothFollowData> followDatas = new List<SmoothFollowData>();
    public float changeSpeed = 3;
    public float pitchOffset;

    public void ChangeCameraByName(string name, bool smooth = true)
    {
        SmoothFollowData data = followDatas.Find(d => d.name == name);
        if (data != null)
        {
            nowFollowData = data;
            if (!smooth)
            {
                Follow(1);
            }
        }
    }

    /// <summary>Replaces the preset of data.name with a copy of data.</summary>
    public void OverrideCamera(SmoothFollowData data)
    {
        int i = followDatas.FindIndex(d => d.name == data.name);
        bool isNow = nowFollowData == followDatas[i];
        followDatas[i] = data.Copy();
        if (isNow)
        {
            nowFollowData = followDatas[i];
        }
    }

    void LateUpdate()
    {
        Follow(changeSpeed * Time.deltaTime);
    }

    // Moves the camera the fraction t of the way to its place.
    void Follow(float t)
    {
        if (target == null || nowFollowData == null)
        {
            return;
        }
        SmoothFollowData d = nowFollowData;
        float elevation = Mathf.Clamp(Mathf.Atan2(d.height, d.distance) * Mathf.Rad2Deg + pitchOffset, -89, 89);
        Vector3 offset = Quaternion.Euler(elevation, target.eulerAngles.y + d.angle, 0) * Vector3.back * Mathf.Sqrt(d.distance * d.distance + d.height * d.height);
        transform.position = Vector3.Lerp(transform.position, target.position + offset, t);
        transform.LookAt(target.position + Vector3.up * d.lookHeight);
    }
}
