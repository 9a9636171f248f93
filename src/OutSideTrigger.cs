using UnityEngine;

/// <summary>
/// Off the road: the player's bus entering it posts "OutSide" (CarParkGameRule crashes the bus),
/// unless the level is over.
/// </summary>
public class OutSideTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player" && CarParkGameRule.single.gameState != GameState.GameOver)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "OutSide");
        }
    }
}
