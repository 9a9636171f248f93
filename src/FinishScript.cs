using UnityEngine;

/// <summary>
/// The final parking point, opened after the last bus stop. The player's bus reaching it posts
/// "ParkComplete" (parked), then 1.5 s later "MissionComplete"; once only.
/// </summary>
public class FinishScript : MonoBehaviour
{
    bool isArrived;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player" && !isArrived)
        {
            isArrived = true;
            NotificationCenter.DefaultCenter.PostNotification(this, "ParkComplete");
            Invoke("PostMissionComplete", 1.5f);
        }
    }

    void PostMissionComplete()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
    }
}
