using UnityEngine;

/// <summary>
/// Marks a map piece of a level. The end piece is named "End..." and has a "CarParkPos" child
/// where the bus is put for the closing shot (CarCameraControl.MoveCarToCenter).
/// </summary>
public class Map : MonoBehaviour
{
}
