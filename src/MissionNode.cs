using UnityEngine;

/// <summary>
/// A bus stop (its GameObject is tagged "MissionPoint", which CarParkGameRule counts). When the
/// player's bus enters its trigger, the bus stops taking input, the waiting people hail it and walk
/// along walkPoints to its door; each one who gets past the last point has boarded. When all have
/// boarded (or boardingTime has run out) the stop posts "BusPeopleGoInOver", which gives control
/// back to the bus.
/// </summary>
public class MissionNode : MonoBehaviour
{
    // The people waiting here (none set: those under this object).
    public DancePeople[] people;
    // The path to the bus door, the last point at the door.
    public Transform[] walkPoints;
    // Longest wait for the people to board; those still walking then board at once.
    public float boardingTime = 15;

    [HideInInspector]
    public bool isStarted;
    [HideInInspector]
    public bool isComplete;

    float startTime;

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
        if (people == null || people.Length == 0)
        {
            people = GetComponentsInChildren<DancePeople>();
        }
        isStarted = false;
        isComplete = false;
    }

    public virtual void MissionStart()
    {
        isStarted = true;
        startTime = Time.time;
        CarParkGameRule.single.userCar.canControl = false;
        GetExData();
        for (int i = 0; i < people.Length; i++)
        {
            DancePeople p = people[i];
            if (p == null || !p.gameObject.activeSelf)
            {
                continue;
            }
            p.isWait = false;
            if (CanSay(p, p.TaxiAudio_boy, p.TaxiAudio_girl))
            {
                p.PlayTaxiAudio();
            }
            // Without a path they are at the door already.
            if (walkPoints != null && walkPoints.Length > 0)
            {
                p.WalkToTarget(walkPoints);
            }
        }
    }

    /// <summary>
    /// Hook for a stop that needs data of its own when it starts; a plain stop has none.
    /// </summary>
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
        bool timeUp = Time.time - startTime >= boardingTime;
        bool allIn = true;
        for (int i = 0; i < people.Length; i++)
        {
            DancePeople p = people[i];
            if (p == null || !p.gameObject.activeSelf)
            {
                continue;
            }
            // Past the last point means at the door: the person gets on.
            if (timeUp || walkPoints == null || p.nowPoint >= walkPoints.Length)
            {
                if (CanSay(p, p.helloAudio_boy, p.helloAudio_girl))
                {
                    p.PlayHelloAudio();
                }
                p.walkToTarget = false;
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

    static bool CanSay(DancePeople p, AudioClip[] boy, AudioClip[] girl)
    {
        AudioClip[] clips = p.isBoy ? boy : girl;
        return p.audiosource != null && clips != null && clips.Length > 0;
    }
}
