/// <summary>A named follow-camera preset: where the camera sits around its target.</summary>
[System.Serializable]
public class SmoothFollowData
{
    public string name = "Camera";
    // Behind and above the target.
    public float distance = 10;
    public float height = 5;
    // Yaw around the target in degrees: 0 is behind it, 180 in front of it.
    public float angle;
    // The camera looks at this point above the target's pivot.
    public float lookHeight = 1;

    public SmoothFollowData Copy()
    {
        return (SmoothFollowData)MemberwiseClone();
    }
}
