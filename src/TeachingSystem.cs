/*
 * Runs a tutorial sequence once. After StartTeach, Update waits appearTime[nowIndex] seconds, then
 * creates teachs[nowIndex] under the object named FWindow, shows it and pauses until the panel's
 * BackCall starts the next delay. When the index passes the last prefab, the sequence stores the
 * Teach1 PlayerPrefs flag and removes this component. Static helpers read and set separate
 * PlayerPrefs flags for the two fuel tutorials.
 */
using UnityEngine;
public class TeachingSystem : MonoBehaviour {

    public static TeachingSystem single;

    //教导内容;
    public GameObject[] teachs;
    /// <summary>
    /// Parallel to teachs: appearTime[i] is the delay before teachs[i], so it needs at least as
    /// many entries.
    /// </summary>
    public float[] appearTime;

    public TeachCompment OilTeach;
    public TeachCompment AddOilTeach;

    public int nowIndex = 0;

    TeachCompment nowTeach;

    float nowTime;

    private bool isActivate;

    /// <summary>
    /// Starting true keeps Update idle until StartTeach clears it.
    /// </summary>
    bool isTeaching = true;

    public static string TeachRecord = "Teach1";
    public static string TeachOil = "TeachOil";
    public static string TeachAddOil = "TeachOi2";




    public static bool FirstTeach()
    {
        // PlayerPrefs returns the default 0 until the flag is written, so this is true on a first
        // run.
        return PlayerPrefs.GetInt(TeachRecord, 0) == 0;
    }

    public static bool FirstOil()
    {
        return PlayerPrefs.GetInt(TeachOil, 0) == 0;
    }

    public static void SetTeachOil () {
        PlayerPrefs.SetInt(TeachOil, 1);
    }

    public static bool FirstAddOil()
    {
        return PlayerPrefs.GetInt(TeachAddOil, 0) == 0;
    }

    public static void SetTeachAddOil()
    {
        PlayerPrefs.SetInt(TeachAddOil, 1);
    }

    void Awake()
    {
        single = this;
    }

    public void StartTeach()
    {
        isActivate = true;
        isTeaching = false;
        nowTime = Time.time;
        nowIndex = 0;
    }

    void NextTeach()
    {
        // TeachBackEnd becomes the panel's callback, so the next delay starts only when this panel
        // is released.
        GetNowTeach().BackCall = TeachBackEnd;
        GetNowTeach().gameObject.SetActive(true);
        isTeaching = true;
        nowIndex++;
        // TeachEnd runs as soon as the last panel is shown, not when it is released.
        if (nowIndex >= teachs.Length) {
            TeachEnd();
        }
    }

    TeachCompment GetNowTeach()
    {
        // The same panel is returned until TeachBackEnd clears nowTeach.
        if (nowTeach)
        {
            return nowTeach;
        }
        nowTeach = CreateTeach(teachs[nowIndex]);
        return nowTeach;
    }

    public static TeachCompment CreateTeach(GameObject prefab) {
        GameObject newTeach = GameObject.Instantiate(prefab);
        // An active object named FWindow must exist, because GameObject.Find returns null
        // otherwise; position and scale are then reset to centre the panel.
        newTeach.transform.parent = GameObject.Find("FWindow").transform;
        newTeach.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        newTeach.transform.localScale = Vector3.one;
        // Returned inactive; callers activate it when it should appear.
        newTeach.SetActive(false);
        return newTeach.GetComponent<TeachCompment>();
    }

    void TeachBackEnd()
    {
        nowTeach = null;
        isTeaching = false;
        nowTime = Time.time;
    }

    void Update()
    {
        if (isActivate && !isTeaching)
        {
            // For example appearTime {2, 5} shows the first panel 2 s after StartTeach and the
            // second 5 s after the first is released.
            if (nowTime + appearTime[nowIndex] < Time.time)
            {
                NextTeach();    
            }
        }
    }


    //结束教学;
    void TeachEnd()
    {
        isActivate = false;
        PlayerPrefs.SetInt(TeachRecord, 1);
        // Only this component is removed; its GameObject stays.
        Destroy(this);
    }
}
