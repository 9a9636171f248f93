/*
 * One tutorial panel: enabling it sets TimeManager.scale to 0, and after deleyTime seconds of
 * unscaled time it accepts a pointer release. The release runs BackCall and sets scale back to 1.
 * The panel then destroys itself; if lastTeach is set, it first waits waitTime and shows that
 * prefab through TeachingSystem.CreateTeach.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;
public class TeachCompment : MonoBehaviour,IPointerUpHandler {
    float nowTime;

    public bool isActivate;

    public float deleyTime = 1;

    public float waitTime = 2;

    public Action BackCall;

    public GameObject lastTeach;

    float nowScale;

	// Use this for initialization
	void Start () {
	
	}

    public void OnPointerUp(PointerEventData eventData)
    {
        if (isActivate) {
            if (BackCall != null) {
                BackCall();
            }
            isActivate = false;
            TimeManager.scale = 1;
            if (!lastTeach)
            {
                Destroy(gameObject);
            }
            else {
                // isActivate is already false, so further releases during this delay do nothing;
                // the panel is destroyed only when the follow-up appears.
                DOVirtual.DelayedCall(waitTime, () => {
                    TeachCompment comp = TeachingSystem.CreateTeach(lastTeach);
                    comp.gameObject.SetActive(true);
                    Destroy(gameObject);
                });
            }
        }
    }

    void OnEnable() {
        nowScale = TimeManager.scale;
        TimeManager.scale = 0;
        isActivate = false;
        // Unscaled time is used because the scale was just set to 0; releases before the delay
        // ends are ignored.
        nowTime = Time.unscaledTime;
    }

	// Update is called once per frame
	void Update () {
	    
        // With deleyTime 1, input is accepted one second after the panel is enabled.
        if(!isActivate && (nowTime + deleyTime < Time.unscaledTime)){
            isActivate = true;
        }

	}
}
