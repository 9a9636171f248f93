using UnityEngine;

public static class SetGroundPosition
{
    /// <summary>Where a ray down from offset above pos hits the ground of those layers; with no hit, pos.</summary>
    public static Vector3 GetGroundPosition(Vector3 pos, float offset, int layer)
    {
        RaycastHit hit;
        return Physics.Raycast(pos + Vector3.up * offset, -Vector3.up, out hit, Mathf.Infinity, layer) ? hit.point : pos;
    }
}
