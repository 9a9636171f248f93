// Stand-in for RCCCarControllerV2 (Realistic Car Controller, vehicle physics): fields only, no driving.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    /// <summary>Whether the player's input drives the car.</summary>
    public bool canControl = true;

    /// <summary>Set by PartyBus from the car's handling and speed data.</summary>
    public float steerAngle;
    public float maxspeed;
}
