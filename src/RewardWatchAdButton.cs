using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps text and sprite to match whether a rewarded video is ready, and routes clicks and
/// completion to the assigned callbacks.
/// </summary>
public class RewardWatchAdButton : ZallalinComponent
{
    public bool adStateFlag = false;
    public Text adStateAvailableText;
    public Text adStateNoAvailableText;
    public Image adStateImage;
    public Sprite availableSprite;
    public Sprite noAvailableSprite;
    public Sprite realmoneySprite;
    public Action availableAction;
    public Action noAvailableAction;
    public Action finishWatchAdAction;

    public Action<RewardWatchAdButton> availableActionButton;
    public Action<RewardWatchAdButton> noAvailableActionButton;
    public Action<RewardWatchAdButton> finishWatchAdActionButton;

    /// <summary>
    /// Starts as true, so if no ad is ready on the first Update the state differs and the UI is
    /// refreshed once.
    /// </summary>
    public bool preAdStateFalg = true;
    public bool showNoVailableAdDialog = true;

    private void Awake()
    {
        SetAdState();
    }

    /// <summary>
    /// The SDK is polled every frame, but the UI is rebuilt only when readiness changes.
    /// </summary>
    private void Update()
    {
        adStateFlag = ZallalinSDK.Instance().IsRewardUnityVideoAdReady();
        if(preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if(adStateNoAvailableText!=null)
        {
            adStateNoAvailableText.gameObject.SetActive(!adStateFlag);
        }

        if(adStateAvailableText!=null )
        {
            adStateAvailableText.gameObject.SetActive(adStateFlag);
        }
        
        if(adStateImage!=null)
        {
            if(adStateFlag == true)
            {
                adStateImage.sprite = availableSprite;
            }
            else
            {
                adStateImage.sprite = noAvailableSprite;
            }
            adStateImage.SetNativeSize();
        }
        preAdStateFalg = adStateFlag;
    }

    /// <summary>
    /// Both callback styles can be assigned. The parameterless one always runs before the one that
    /// receives the button.
    /// </summary>
    public void OnClickWatchVideo()
    {
        Debug.Log("点击按钮");
        if(adStateFlag == true)
        {
            if(availableAction != null)
            {
                availableAction();
            }
            if(availableActionButton!=null)
            {
                availableActionButton(this);
            }
        }
        else
        {
            // 没有视频可看
            if(noAvailableAction != null)
            {
                noAvailableAction();
            }
            if(noAvailableActionButton!=null)
            {
                noAvailableActionButton(this);
            }
            // If no ad is ready, the connection dialog appears after the callbacks unless
            // showNoVailableAdDialog is turned off.
            if(showNoVailableAdDialog == true)
            {
                OnClickNoAvailableVideo();
            }
        }
    }

    public void OnClickNoAvailableVideo()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, "Please check your internet connection",
            string.Empty, true, string.Empty, string.Empty);
    }
    
    public override void OnUnityVideoAdCompleted()
    {
        if(finishWatchAdAction!=null)
        {
            finishWatchAdAction();
        }

        if (finishWatchAdActionButton != null)
        {
            finishWatchAdActionButton(this);
        }
    }
    
}
