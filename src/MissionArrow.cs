using UnityEngine;

/// <summary>
/// An arrow that turns each frame towards NowTarget, or, when that is not set, towards the level's
/// current checkpoint (CheckPointManage.GetNowNode). With nothing to point at, model is hidden.
/// </summary>
public class MissionArrow : MonoBehaviour
{
    public static Transform NowTarget;

    // The part that turns (none: this object).
    public Transform arrow;
    // Shown only while there is something to point at.
    public GameObject model;
    // How fast the arrow turns to a new direction.
    public float turnSpeed = 8;

    void Awake()
    {
        if (arrow == null)
        {
            arrow = transform;
        }
    }

    void LateUpdate()
    {
        Transform target = GetTarget();
        if (model != null && model.activeSelf != (target != null))
        {
            model.SetActive(target != null);
        }
        if (target == null)
        {
            return;
        }
        // Only the heading counts: the arrow stays level.
        Vector3 dir = target.position - arrow.position;
        dir.y = 0;
        if (dir.sqrMagnitude < 0.0001f)
        {
            return;
        }
        Quaternion wanted = Quaternion.LookRotation(dir);
        arrow.rotation = Quaternion.Slerp(arrow.rotation, wanted, turnSpeed * Time.deltaTime);
    }

    Transform GetTarget()
    {
        if (NowTarget != null)
        {
            return NowTarget;
        }
        // checkpoints is filled a moment after the level starts.
        if (CheckPointManage.single != null && CheckPointManage.single.checkpoints != null)
        {
            GameObject node = CheckPointManage.single.GetNowNode();
            if (node != null)
            {
                return node.transform;
            }
        }
        return null;
    }
}
