using UnityEngine;
using System;

/// <summary>
/// A start or end camera shot: Play calls onStart, moves this camera from startPoint to endPoint
/// (eased in and out) over duration seconds and calls onEnd; without points it holds its place.
/// </summary>
public class LPCameraTween : MonoBehaviour
{
    public Transform startPoint;
    public Transform endPoint;
    public float duration = 3;

    Action endAction;
    float elapsed = -1;

    public void Play(Action onEnd, Action onStart)
    {
        endAction = onEnd;
        elapsed = 0;
        Place(0);
        if (onStart != null)
        {
            onStart();
        }
    }

    void Update()
    {
        if (elapsed < 0)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        Place(Mathf.SmoothStep(0, 1, t));
        if (t >= 1)
        {
            elapsed = -1;
            endAction();
        }
    }

    void Place(float t)
    {
        if (startPoint != null && endPoint != null)
        {
            transform.position = Vector3.Lerp(startPoint.position, endPoint.position, t);
            transform.rotation = Quaternion.Slerp(startPoint.rotation, endPoint.rotation, t);
        }
    }
}
