using UnityEngine;

/// <summary>
/// Holds references to a camera and the inside and outside bus objects, for other scripts to use.
/// </summary>
public class BusObjects : MonoBehaviour
{
    public Camera firstcamer;
    public GameObject insideBusObject;
    public GameObject outsideBusObject;
}
