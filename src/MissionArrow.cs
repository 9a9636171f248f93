using UnityEngine;

/// <summary>An arrow that turns towards NowTarget, or else the level's current checkpoint.</summary>
public class MissionArrow : MonoBehaviour
{
    public static Transform NowTarget;

    void LateUpdate()
    {
        Transform target = NowTarget;
        // checkpoints is filled a moment after the level starts.
        if (target == null && CheckPointManage.single != null && CheckPointManage.single.checkpoints != null)
        {
            GameObject node = CheckPointManage.single.GetNowNode();
            target = node != null ? node.transform : null;
        }
        if (target != null)
        {
            // Only the heading counts: the arrow stays level.
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
        }
    }
}
