/*
 * Tilts the car's back camera to 45 degrees through CarParkGameRule while this trigger overlaps an
 * object named ParkCube, and resets it to 0 on exit.
 */
using UnityEngine;

public class UseCarBackCameraTrigger : MonoBehaviour 
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.ChangeBackCameraAngle45();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.ChangeBackCameraAngle0();
        }
    }

    /// <summary>
    /// Resets on disable too, since no exit event follows once the trigger is off.
    /// </summary>
    void OnDisable()
    {
        CarParkGameRule.single.ChangeBackCameraAngle0();
    }
}
