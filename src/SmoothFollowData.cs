using UnityEngine;

/// <summary>
/// One named follow-camera preset: where the camera sits around its target and how fast it catches
/// up. A bus model can override a preset of the same name (OverrideLanvozaCamera).
/// </summary>
[System.Serializable]
public class SmoothFollowData
{
    public string name = "Camera";
    // Horizontal distance behind the target.
    public float distance = 10;
    // Height above the target.
    public float height = 5;
    // Yaw around the target in degrees: 0 is behind it, 180 in front of it.
    public float angle = 0;
    // The camera looks at this point above the target's pivot.
    public float lookHeight = 1;
    // How fast the camera turns after the target's heading (0 = at once).
    public float rotationDamping = 3;
    // How fast the camera follows the target's height (0 = at once).
    public float heightDamping = 2;

    public SmoothFollowData Copy()
    {
        return (SmoothFollowData)MemberwiseClone();
    }
}
