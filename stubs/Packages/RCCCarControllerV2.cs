// Stand-in for RCCCarControllerV2 (Realistic Car Controller, vehicle physics): fields only, no driving.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public float steerAngle;
    public float maxspeed;
}
