using UnityEngine;

/// <summary>
/// A bus stop (tagged "MissionPoint", which CarParkGameRule counts). When the player's bus enters
/// it, the bus stops taking input and the people under the stop walk along walkPoints to its door;
/// once all are past the last point they have boarded, and the stop posts "BusPeopleGoInOver",
/// which gives control back.
/// </summary>
public class MissionNode : MonoBehaviour
{
    public Transform[] walkPoints;
    public bool isStarted;
    public bool isComplete;

    DancePeople[] people;

    void Start()
    {
        MissionInit();
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player" && !isStarted && !isComplete)
        {
            MissionStart();
        }
    }

    public virtual void MissionInit()
    {
        people = GetComponentsInChildren<DancePeople>();
    }

    public virtual void MissionStart()
    {
        isStarted = true;
        CarParkGameRule.single.userCar.canControl = false;
        GetExData();
        foreach (DancePeople p in people)
        {
            p.isWait = false;
            p.WalkToTarget(walkPoints);
        }
    }

    /// <summary>For a stop with data of its own; a plain stop has none.</summary>
    public virtual void GetExData()
    {
    }

    public virtual void MissionComplete()
    {
        isStarted = false;
        isComplete = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "BusPeopleGoInOver");
    }

    void Update()
    {
        if (!isStarted)
        {
            return;
        }
        bool allIn = true;
        foreach (DancePeople p in people)
        {
            if (p.nowPoint >= walkPoints.Length)
            {
                p.gameObject.SetActive(false);
            }
            else
            {
                allIn = false;
            }
        }
        if (allIn)
        {
            MissionComplete();
        }
    }
}
