using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Follow camera: sits behind and above target as the current preset (nowFollowData) says and
/// looks at it. Presets are switched by name, smoothly or at once.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public SmoothFollowData nowFollowData;
    public List<SmoothFollowData> followDatas = new List<SmoothFollowData>();
    // How fast distance, height, angle and pitchOffset blend to their new values.
    public float changeSpeed = 3;
    // Extra downward tilt in degrees on top of the preset: the camera rises over the target
    // and looks down more steeply (e.g. 45 over the ParkCube, 0 to go back).
    public float pitchOffset = 0;

    float nowDistance;
    float nowHeight;
    float nowAngle;
    float nowLookHeight;
    float nowPitch;
    float nowYaw;
    float nowTargetY;
    bool jump = true;

    public void ChangeCameraByName(string name, bool smooth = true)
    {
        for (int i = 0; i < followDatas.Count; i++)
        {
            if (followDatas[i] != null && followDatas[i].name == name)
            {
                nowFollowData = followDatas[i];
                if (!smooth)
                {
                    jump = true;
                    Follow();
                }
                return;
            }
        }
        Debug.LogWarning("SmoothFollow: no camera named " + name);
    }

    /// <summary>
    /// Replaces the preset of data.name with a copy of data (added when there is none).
    /// </summary>
    public void OverrideCamera(SmoothFollowData data)
    {
        if (data == null)
        {
            return;
        }
        SmoothFollowData copy = data.Copy();
        for (int i = 0; i < followDatas.Count; i++)
        {
            if (followDatas[i] != null && followDatas[i].name == data.name)
            {
                if (nowFollowData == followDatas[i])
                {
                    nowFollowData = copy;
                }
                followDatas[i] = copy;
                return;
            }
        }
        followDatas.Add(copy);
    }

    void LateUpdate()
    {
        Follow();
    }

    void Follow()
    {
        if (target == null || nowFollowData == null)
        {
            return;
        }
        float dt = Time.deltaTime;
        float wantedYaw = target.eulerAngles.y + nowFollowData.angle;

        if (jump)
        {
            jump = false;
            nowDistance = nowFollowData.distance;
            nowHeight = nowFollowData.height;
            nowAngle = nowFollowData.angle;
            nowLookHeight = nowFollowData.lookHeight;
            nowPitch = pitchOffset;
            nowYaw = wantedYaw;
            nowTargetY = target.position.y;
        }
        else
        {
            float t = changeSpeed * dt;
            nowDistance = Mathf.Lerp(nowDistance, nowFollowData.distance, t);
            nowHeight = Mathf.Lerp(nowHeight, nowFollowData.height, t);
            nowAngle = Mathf.LerpAngle(nowAngle, nowFollowData.angle, t);
            nowLookHeight = Mathf.Lerp(nowLookHeight, nowFollowData.lookHeight, t);
            nowPitch = Mathf.Lerp(nowPitch, pitchOffset, t);
            wantedYaw = target.eulerAngles.y + nowAngle;
            nowYaw = Damp(nowYaw, wantedYaw, nowFollowData.rotationDamping, dt, true);
            nowTargetY = Damp(nowTargetY, target.position.y, nowFollowData.heightDamping, dt, false);
        }

        Vector3 basePoint = new Vector3(target.position.x, nowTargetY, target.position.z);
        // Same length as the preset's offset, raised by the pitch offset.
        float radius = Mathf.Sqrt(nowDistance * nowDistance + nowHeight * nowHeight);
        float elevation = Mathf.Atan2(nowHeight, nowDistance) * Mathf.Rad2Deg + nowPitch;
        elevation = Mathf.Clamp(elevation, -89, 89);
        Vector3 offset = Quaternion.Euler(0, nowYaw, 0) * (Quaternion.Euler(elevation, 0, 0) * (Vector3.back * radius));

        transform.position = basePoint + offset;
        transform.LookAt(basePoint + Vector3.up * nowLookHeight);
    }

    static float Damp(float from, float to, float damping, float dt, bool isAngle)
    {
        if (damping <= 0)
        {
            return to;
        }
        return isAngle ? Mathf.LerpAngle(from, to, damping * dt) : Mathf.Lerp(from, to, damping * dt);
    }
}
