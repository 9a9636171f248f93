using UnityEngine;
using System;

/// <summary>
/// A start or end camera animation: Play moves this camera from startPoint to endPoint over
/// duration seconds (eased in and out), calling onStart at once and onEnd when it arrives. Without
/// points the camera keeps its place and the animation is a timed shot.
/// </summary>
public class LPCameraTween : MonoBehaviour
{
    public Transform startPoint;
    public Transform endPoint;
    public float duration = 3;

    Action endAction;
    float elapsed;
    bool isPlaying;

    public void Play(Action onEnd, Action onStart)
    {
        endAction = onEnd;
        elapsed = 0;
        isPlaying = true;
        Place(0);
        if (onStart != null)
        {
            onStart();
        }
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
        Place(Mathf.SmoothStep(0, 1, t));
        if (t >= 1)
        {
            isPlaying = false;
            Action action = endAction;
            endAction = null;
            if (action != null)
            {
                action();
            }
        }
    }

    void Place(float t)
    {
        if (startPoint == null || endPoint == null)
        {
            return;
        }
        transform.position = Vector3.Lerp(startPoint.position, endPoint.position, t);
        transform.rotation = Quaternion.Slerp(startPoint.rotation, endPoint.rotation, t);
    }
}
