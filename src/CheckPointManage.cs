/*
 * Tracks a course of checkpoint nodes found among this object's children, showing only the current
 * one, and holds a respawn pose for the player. Shortly after Start it gathers the nodes and the
 * finish, hides every node but the first and swaps the last node's flag for the finish flag. Each
 * node the player reaches calls BreakPoint, which hides it and either shows the next node or, at
 * the last one, locks car control and completes the mission. SetRecordPosition and
 * ResetToLastPosition share lastPos and lastRot.
 */
using UnityEngine;

public class CheckPointManage : MonoBehaviour {
    public static CheckPointManage single;

    public int nowCheckPointIndex = 0;

    public CheckPointNode[] checkpoints;

    public FinishScript finish;

    private Vector3 lastPos;
    private Quaternion lastRot;


	void Awake () {
        single = this;
	}
	
	// Use this for initialization
	void Start () {
        // Children are gathered 0.1 s after Start, so checkpoints and finish keep their inspector
        // values until then.
        Invoke("CheckCheckPoint", 0.1f);
	}

    void CheckCheckPoint()
    {
        finish = GetComponentInChildren<FinishScript>();
        checkpoints = GetComponentsInChildren<CheckPointNode>();
        // Starting at 1 leaves node 0 as the only visible checkpoint.
        for (int i = 1; i < checkpoints.Length; i++)
        {
            checkpoints[i].gameObject.SetActive(false);
        }
        // At least one CheckPointNode child is required here, since an empty array makes the index
        // -1.
        checkpoints[checkpoints.Length - 1].Flag.SetActive(false);
        checkpoints[checkpoints.Length - 1].FinishFlag.SetActive(true);
    }

    public void SetRecordPosition(Transform recordinfo)
    {
        SetRecordPosition(recordinfo.position, recordinfo.rotation);
    }

    public void SetRecordPosition(Vector3 pos,Quaternion rot)
    {
        lastPos = pos;
        lastRot = rot;
    }

    public void ResetToLastPosition(Transform target)
    {
        target.rotation = lastRot;
        target.position = lastPos;
    }

    public void BreakPoint(CheckPointNode p)
    {
        checkpoints[nowCheckPointIndex].gameObject.SetActive(false);
        if (nowCheckPointIndex == checkpoints.Length-1)
        {
            CarParkGameRule.single.userCar.canControl = false;
            // Detaching the finish flag keeps it visible after its node was deactivated just
            // above.
            checkpoints[nowCheckPointIndex].FinishFlag.transform.parent = null;
            p.PlayFinishEffect();
            UITween.HideTween("UIShow");
            CarParkGameRule.single.MissionComplete();
        }
        else
        {
            nowCheckPointIndex++;
            checkpoints[nowCheckPointIndex].gameObject.SetActive(true);
        }
    }

    public GameObject GetNowNode()
    {
        // The finish fallback is used only when the index is at or past Length, for example with
        // an empty array.
        if (nowCheckPointIndex < checkpoints.Length)
        {
            return checkpoints[nowCheckPointIndex].gameObject;
        }
        else if(finish){
            return finish.gameObject;
        }
        return null;
    }

	// Update is called once per frame
	void Update () {

	}
}
