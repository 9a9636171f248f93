using UnityEngine;

/// <summary>
/// An off-road zone of a level: the player's bus entering it has left the road, which posts
/// "OutSide" (CarParkGameRule crashes the bus and fails the level). Nothing is posted once the
/// level is over.
/// </summary>
public class OutSideTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag != "Player")
        {
            return;
        }
        if (CarParkGameRule.single != null && CarParkGameRule.single.gameState == GameState.GameOver)
        {
            return;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "OutSide");
    }
}
