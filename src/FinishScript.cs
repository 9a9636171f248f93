using UnityEngine;

/// <summary>
/// The final parking point, opened after the last bus stop. When the player's bus reaches it,
/// it posts "ParkComplete" (the bus is parked) and completeDelay seconds later "MissionComplete";
/// once only.
/// </summary>
public class FinishScript : MonoBehaviour
{
    public float completeDelay = 1.5f;

    bool isArrived;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player" && !isArrived)
        {
            isArrived = true;
            NotificationCenter.DefaultCenter.PostNotification(this, "ParkComplete");
            Invoke("PostMissionComplete", completeDelay);
        }
    }

    void PostMissionComplete()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
    }
}
