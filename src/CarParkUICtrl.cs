/*
 * Drives the level's HUD and end panels for CarParkGameRule. Update refreshes the clock text from
 * gameRule.time each frame until isGameEnd is set. The game rule calls OpenPause, ClosePause,
 * OpenFail, OpenWin, ShowInfo and SetWinInfo as the run changes state. SetWinInfo fills the bonus
 * rows and, two seconds later, animates the total to their sum.
 */
using UnityEngine;
using UnityEngine.UI;
using NorsanixGames;
using DG.Tweening;

public class CarParkUICtrl : MonoBehaviour
{
    public GameObject UnLockModehintText;
    public CarParkGameRule gameRule;
    public Text gameTimeText;
    public Text goodText;
    public Text infoText;
    public GameObject pause;
    public GameObject win;
    public GameObject fail;

    // Win
    public Text starBonue;
    public Text timeBonus;
    public Text totalBonus;
    public Text starInfo;
    public Text timeInfo;
    public Text checkPointBonus;
    public Text checkPointInfo;
    public Text bestTime;
    public GameObject blackmask;

    /// <summary>
    /// Makes OpenFail one-shot: once the panel has opened, later calls do nothing.
    /// </summary>
    public bool isShowFail = false;
    public GameObject[] ctrls;
    public void ShowOverInfo(string info)
    {
        OverInfo.text = info;
    }
    public Text OverInfo;
    public int nowGameGetMoney;
    public int nowGameGetMoney2;


    public Image ChangeImage;
    public Image ChangeImage2;
    public Image ChangeImage3;

    public Sprite Csprite1;
    public Sprite Csprite2;
    public Sprite Csprite3;

    public GameObject[] HideUI;

    public bool isGameEnd = false;

    void Start()
    {
        // The black mask goes after half a second, and the saved control type is applied two
        // seconds in.
        Destroy(blackmask, 0.5f);
        Invoke("FreashCtrl", 2);
    }

    public void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }

    public void ClosePause()
    {
        // HidePause sets the state back to 运行 0.1 s later, so by the time this one-second check
        // runs the panel normally turns off.
        FreashCtrl();
        UITween.HideTween("Pause");
        // Deactivation waits one second so the hide tween can finish before the panel turns off,
        // unless the game was paused again meanwhile.
        DOVirtual.DelayedCall(1, () => { if (gameRule.gameState != GameState.暂停) pause.SetActive(false);
        });
    
   
    }

    public void OpenFail()
    {
        if(!isShowFail)
        {
        fail.SetActive(true);
        UITween.ShowTween("Fail");
	    isShowFail = true;
        }
    }

    public void FreashCtrl()
    {
        // Applies the saved CtrlType (0 when none is stored) to every CarControlUI, releasing the
        // dpad at each index used.
        CarControlUI[] cs = FindObjectsOfType<CarControlUI>();

        for (int i = 0; i < cs.Length; i++)
        {
            cs[i].ChangeCtrl(PlayerPrefs.GetInt("CtrlType", 0));
            FindObjectOfType<CnControls.DpadAxis>().TryRelease(i);
        }
    }

    public void OpenWin()
    {
        win.SetActive(true);
        UITween.ShowTween("win");
    }

    /// <summary>
    /// Whole minutes and seconds with the fraction dropped; for example, 125.8 gives "02:05".
    /// </summary>
    public string GetTimeString(float mtime)
    {
        int min = (int)(mtime / 60);
        int sec = ((int)mtime - min * 60);
        return min.ToString("00") + ":" + sec.ToString("00");
    }

    public void SetWinInfo(int starMoney, int timeMoney, string starText, string timeText, int checkPointMoney = 0, string checkPointText = "")
    {
        // Treasure mode swaps in its three icons and hides every object in HideUI before the same
        // values are filled in.
        if(GameConfiguration.GetGameMode() == GameMode.Treasure_hunt)
        {
            ChangeImageSprite(ChangeImage, Csprite1);
            ChangeImageSprite(ChangeImage2, Csprite2);
            ChangeImageSprite(ChangeImage3, Csprite3);

            for (int i = 0; i < HideUI.Length; i++)
            {
                HideUI[i].SetActive(false);
            }
        }

        starBonue.text = "" + starMoney;
        timeBonus.text = "" + timeMoney;
        nowGameGetMoney = timeMoney;
        nowGameGetMoney2 = checkPointMoney;
        totalBonus.text = "0";
        // With a checkpoint bonus of 0, the checkpoint row is hidden through its parent and the
        // animated total leaves it out; otherwise the total includes it.
        if (checkPointMoney == 0)
        {
            checkPointBonus.transform.parent.gameObject.SetActive(false);
            DOVirtual.DelayedCall(2, () =>
            {
                totalBonus.GetComponent<TextChangeAnimation>().ChangeNum(starMoney + timeMoney);
            });
        }
        else
        {
            checkPointBonus.text = "" + checkPointMoney;
            checkPointInfo.text = checkPointText;
            DOVirtual.DelayedCall(2, () =>
            {
                totalBonus.GetComponent<TextChangeAnimation>().ChangeNum(starMoney + timeMoney + checkPointMoney);
            });
        }
        starInfo.text = starText;
        timeInfo.text = timeText;
    }

    void ChangeImageSprite(Image image,Sprite sp)
    {
        image.sprite = sp;
        // Resizes the image to the new sprite's own pixel size.
        image.SetNativeSize();
    }

    void Update()
    {
        if(!isGameEnd)
        {
        FreashTime();
        }
    }

    public void ShowInfo(string info)
    {
        infoText.text = info;
        ShowOverInfo(info);
        UITween.ShowTween("ShowInfo");
    }

    public void FreashGoodData(string info)
    {
        goodText.text = info + " $";
    }

    void FreashTime()
    {
        int min = (int)(gameRule.time / 60);
        // Seconds are cut to whole ones, so 59.6 shows as "59".
        float sec = gameRule.time - min * 60;
        // Seconds are cut to whole ones, so 59.6 shows as "59".
        gameTimeText.text = min.ToString("00") + ":" + ((int)sec).ToString("00");
    }

}
