/*
 * A trigger checkpoint: when an object tagged Player enters, its pose is saved as the respawn
 * point, a sound and particles play, a coin reward hint is shown and CheckPointManage is told,
 * which hides this node and shows the next.
 */
using UnityEngine;

public class CheckPointNode : MonoBehaviour {
    public ParticleSystem[] effects;
    public ParticleSystem[] Finisheffects;
    public GameObject FinishFlag;
    public GameObject Flag;
    string PlaySound = "checkpoint";//soundpath to call Methon to performance.

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider coll) {
        if (coll.tag == "Player") {
            // The pose is recorded before ArrivePoint because BreakPoint deactivates this node.
            CheckPointManage.single.SetRecordPosition(coll.transform.position, coll.transform.rotation);
            ArrivePoint ();
        }
    }

    public void PlayFinishEffect () {
        for (int i = 0; i < Finisheffects.Length; i++) {
            // Finish effects are detached so they keep playing once the node is hidden; unlike
            // arrival effects they are not destroyed.
            Finisheffects [i].transform.parent = null;
            Finisheffects [i].Play();
        }
  }
    
    public void ArrivePoint () {
        if (PlaySound != string.Empty) {
            MasterAudio.PlaySound(PlaySound);
        }
        for (int i = 0; i < effects.Length; i++) {
            effects [i].Play ();
            // Detached before BreakPoint deactivates the node, then removed 3 seconds later.
            effects [i].transform.parent = null;
            Destroy (effects [i].gameObject, 3);
        }
        TreasureManage.single.ShowHint (Color.green,HintType.Coins,"+", GameConfiguration.CheckPointRewardMoney, true);
        CheckPointManage.single.BreakPoint (this);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
