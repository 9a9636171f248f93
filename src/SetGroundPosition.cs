using UnityEngine;

/// <summary>
/// Drops a point onto the ground below it.
/// </summary>
public static class SetGroundPosition
{
    /// <summary>
    /// Casts a ray down from offset above pos against the given layers and returns where it hits
    /// the ground; with no hit, pos as it was.
    /// </summary>
    public static Vector3 GetGroundPosition(Vector3 pos, float offset, int layer)
    {
        RaycastHit hit;
        if (Physics.Raycast(pos + Vector3.up * offset, -Vector3.up, out hit, Mathf.Infinity, layer))
        {
            return hit.point;
        }
        return pos;
    }

    public static Vector3 GetGroundPosition(Vector3 pos, float offset, LayerMask layer)
    {
        return GetGroundPosition(pos, offset, layer.value);
    }
}
