using UnityEngine;

/// <summary>A map piece of a level; the end piece is named "End..." and has a "CarParkPos" child.</summary>
public class Map : MonoBehaviour
{
}
