using UnityEngine;
using System;

/// <summary>
/// Plays a random start or end camera animation and can follow target while isTrackTarget is set.
/// </summary>
public class CarCameraControl : MonoBehaviour {

    public LPCameraTween[] StartAnim;
    public LPCameraTween[] EndAnim;
    public Action animEvent;
    public Transform target;
    public bool isTrackTarget;
    public int RandomCameraIndex;
    public void StartTrack()
    {
        if (target)
        {
            isTrackTarget = true;
        }
    }
    public void MoveToCar()
    {
        transform.position = target.position;
    }
    /// <summary>
    /// Moves the user car to the "CarParkPos" child of the first Map whose name contains "End". If
    /// no such Map exists, nothing moves.
    /// </summary>
    public void MoveCarToCenter()
    {
        var maps = CarParkGameRule.single.levelInstance.GetComponentsInChildren<Map>();
        for (int i = 0; i < maps.Length; i++)
        {
            if (maps[i].gameObject.name.Contains("End"))
            {
                var endpos = maps[i].transform.FindChild("CarParkPos");
                CarParkGameRule.single.userCar.transform.position = endpos.position;
                break;
            }
        }
    }
    /// <summary>
    /// The chosen index is stored so AnimEnd can disable the same camera. Starting another
    /// animation before this one ends would redirect it.
    /// </summary>
    public void StartAnimation(Action action, Transform t = null,Action onStart=null)
    {
        animEvent = action;

        if (t != null)
        {
            transform.position = t.position;
            transform.rotation = t.rotation;
            target = t;
        }
        // An empty StartAnim makes Random.Range return 0, and indexing then throws.
        RandomCameraIndex = UnityEngine.Random.Range(0, StartAnim.Length);
        StartAnim[RandomCameraIndex].Play(AnimEnd, onStart);
        StartAnim[RandomCameraIndex].GetComponent<Camera>().enabled = true;
    }
    public void EndAnimation(Action action, Transform t=null )
    {
        animEvent = action;
        if (t != null)
        {
            transform.position = t.position;
            transform.rotation = t.rotation;
            target = t;
        }
        // Overwrites RandomCameraIndex. Unlike AnimEnd, EndOver does not disable the end camera.
        RandomCameraIndex = UnityEngine.Random.Range(0, EndAnim.Length);
        EndAnim[RandomCameraIndex].Play(EndOver, null);
        EndAnim[RandomCameraIndex].GetComponent<Camera>().enabled = true;
    }

    void EndOver()
    {
        if(animEvent!=null)
        {
            animEvent();
        }
        isTrackTarget = false;
    }
    void AnimEnd()
    {
        if (animEvent != null)
        {
            animEvent();
        }
        StartAnim[RandomCameraIndex].GetComponent<Camera>().enabled = false;
        isTrackTarget = false;

    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Requires target to be non-null while tracking. StartTrack only sets the flag when target
        // exists.
        if (isTrackTarget == true)
        {
            transform.position = target.position;
            transform.rotation = target.rotation;
        }
    }
}
