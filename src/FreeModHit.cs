/*
 * Shows queued hint texts one at a time through a tweened Text child. The queue is static and
 * shared by every instance: two parallel lists hold text and duration at matching indexes.
 * FixedUpdate starts the head entry when idle. StartShowHit, HideHit and RecoverHit then run as a
 * chain of delayed calls that ends by popping the head.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class FreeModHit : MonoBehaviour
{

    /// <summary>
    /// showinfos and showtime must stay the same length, because entries are read and removed
    /// together at index 0.
    /// </summary>
    static List<string> showinfos = new List<string>();
    static List<float> showtime = new List<float>();

    float nowtime;
    public string info;

    UITween showanim;
    bool isShowing = false;

    Text showtext;

    public static void ShowHit(string info,float duration=2)
    {
        // A text already waiting is ignored even if a different duration is passed. For example,
        // queuing "A" for 2 s and then "A" for 5 s keeps only the 2 s entry.
        if(!showinfos.Contains(info))
        {
            showinfos.Add(info);
            showtime.Add(duration);
        }
    }

    public static void ClearHit()
    {
        showtime.Clear();
        showinfos.Clear();
    }

    // Use this for initialization
    void Start()
    {
        // Start clears the static queue, so hints queued before this object starts are dropped.
        ClearHit();

        showtext = GetComponentInChildren<Text>();
        showanim = showtext.GetComponent<UITween>();
        showanim.SetShow();

    }
    // Update is called once per frame
    void FixedUpdate()
    {
        // This polls on every fifth rendered frame, counted by Time.frameCount, not on every
        // physics step.
        if(Time.frameCount % 5 ==0)
        {
            if (!isShowing)
            {
                if (showinfos.Count > 0)
                {
                    StartShowHit();
                }
            }
        }
    }
    void StartShowHit()
    {
        isShowing = true;
        info = showinfos[0];
        nowtime = showtime[0];
        showtext.text = info;
        showanim.Show();

        DOVirtual.DelayedCall(nowtime, () =>
        {
            HideHit();
        });
  
    }

    void HideHit()
    {
        showanim.Hide();
        // The 0.5 s wait lets the hide tween play before the slot is freed for the next hint.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            RecoverHit();
        });
    }

    void RecoverHit()
    {
        // Remove deletes the first equal element, which here is the head entry itself.
        showinfos.Remove(showinfos[0]);
        showtime.Remove(showtime[0]);
        isShowing = false;
    }
}
