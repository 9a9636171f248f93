using UnityEngine;

/// <summary>Marks a drivable bus; PartyBus removes it to leave a display-only model.</summary>
public class CarMachineCtrl : MonoBehaviour
{
}
