/*
 * Runs one bus-parking or treasure-hunt level from start to result screen. Start loads the level
 * prefab and the chosen bus from Resources, places the bus, attaches it to the follow camera and
 * registers for the ParkComplete, BusPeopleGoInOver, MissionComplete and OutSide notifications.
 * Outside treasure mode, Update counts the level clock down, or up in an editor level, and a zero
 * clock leads to ShowFail; meanwhile the DetactTime coroutine fires the best-time star tweens as
 * the clock passes each threshold. Each finished mission point lowers missionCount until the final
 * point appears, and MissionComplete then leads through an ad to ShowWinUI, which scores stars
 * from the remaining time, credits money and unlocks the next level. Crashes and running out of
 * fuel go through OutSide and NoOil, which share isFail, so a later failure does not schedule a
 * second end screen.
 */
using UnityEngine;
using System.Collections;
using Vectrosity;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using AudioManager;
using ZenmerexGames.Rateme;
using UnityEngine.EventSystems;

public class CarParkGameRule : MonoBehaviour
{
    /// <summary>
    /// Update skips all clock work in 初始 and GameOver; ShowPause sets 暂停 and ResetPause sets it
    /// back to 运行.
    /// </summary>
    public GameState gameState = GameState.运行;
    public SmoothFollow followCamera;
    /// <summary>
    /// Seconds left on the level clock, set in Start from the level data, or 1 in an editor level.
    /// ShowWinUI also uses it to score stars and time money.
    /// </summary>
    public float time = 100;
    public float hp = 3;
    public GameObject player;
    public RCCCarControllerV2 userCar;
    /// <summary>
    /// Camera names cycled by CameraNextChange; ResetInitCamera overwrites slot 0 with "Camera3".
    /// </summary>
    public string[] cameraList;
    public CarParkUICtrl uiCtrl;
    public int nowCameraIndex = 0;
    [HideInInspector]
    public bool isFail = false;
    [HideInInspector]
    public int missionCount = 0;
    [HideInInspector]
    public GameObject finalPoint;
    /// <summary>
    /// When true, no level prefab is loaded and the clock starts at 1 and counts up instead of
    /// down.
    /// </summary>
    public bool EditorLevel = false;
    [HideInInspector]
    float s1Time = 0;
    float s2Time = 0;
    float s3Time = 0;
    public int level = 1;
    public int nowLevelIndex = 0;
    public BusObjects busObjects;
    /// <summary>
    /// Set in Awake, so other scripts can reach this instance from their own Start.
    /// </summary>
    public static CarParkGameRule single;
    public CarCameraControl cameraCol;
    public Text musicText;
    public string carIndex = string.Empty;
    public Transform nowNodeTarget;
    public GameObject blackobj;
    [HideInInspector]
    public GameObject levelInstance;
    [Header("指定关卡")]
    public int EditorLevelIndex = -1;
    public GameObject Terr;
    public GameObject blackbg;
    public UITween blackanim;
    public GameObject scoreanim;
    public Button resetPlayButton;
    bool isResetPosition;

    [Header("海面")]
    public GameObject sea;

    /// <summary>
    /// Assigning single here, before any Start runs, lets objects created in Start, such as the
    /// level and the bus, use CarParkGameRule.single.
    /// </summary>
    void Awake()
    {

        single = this;

        ZallalinSDK.Instance().change_priority(1);

        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
    }

    void CloseTerrain()
    {
        Terr.SetActive(false);
    }

    /// <summary>
    /// Start reads nowlevel to choose the level prefab, so storing it and reloading the current
    /// scene opens that level. The scale goes back to 1 because pause and end screens leave it at
    /// 0.
    /// </summary>
    void JumpToLevel(int num)
    {
        Main.Sington().GetUserData().nowlevel = num;
        TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
    }

    void OnDestroy()
    {
        // Stops the loop that PlayMusic started shortly after Start.
        MasterAudio.StopAllOfSound("Slime_Flow_Loop");
        AdmobAd.Instance().HideBannerAd();
    }


    /// <summary>
    /// Shows the black overlay and its tween for the given number of seconds; ResetInterlude hides
    /// it again after the same delay.
    /// </summary>
    public void PlayInterlude(float time = 2)
    {
        blackbg.SetActive(true);
        Debug.Log("播放过场");
        blackanim.showTime = time;
        blackanim.Show();
        Invoke("ResetInterlude",time);
    }

    void ResetInterlude()
    {
        blackbg.SetActive(false);
    }

    public void RecoverControl()
    {
        userCar.canControl = true;
    }

    void Start()
    {
        blackobj.SetActive(true);
        // Passing false makes this one-second delay follow the time scale, unlike the calls in
        // this class that use the default argument.
        DOVirtual.DelayedCall(1, ()=> { blackobj.SetActive(false); }, false);

        // Each notification name matches a method below with the same name.
        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoInOver");
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");

        Invoke("PlayMusic",0.1f);

        // level copies the same index. ShowWinUI later uses it to look up the money rates, and
        // nowlevel to look up the stars.
        nowLevelIndex = Main.Sington().GetUserData().nowlevel;
        level = nowLevelIndex;
        CheckShowSea();
        if (!EditorLevel)
        {
            if(GameConfiguration.GetGameMode() == GameMode.Treasure_hunt)
            {
                levelInstance = Instantiate(Resources.Load("Level/LevelMode")) as GameObject;
            }
            else
            {
                // For example, index 5 loads "Level/Level5"; treasure mode always uses the single
                // "Level/LevelMode" prefab.
                levelInstance = Instantiate(Resources.Load("Level/Level" + nowLevelIndex)) as GameObject;
            }
            time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).Time;
        }
        else
        {
            // Starting at 1 and counting up keeps an editor level away from the zero-time failure
            // in Update.
            time = 1;
        }


        // The start point has to be in the scene or in the level that was just instantiated,
        // because its transform positions the bus outside treasure mode.
        GameObject carStartPoint = GameObject.Find("CarStartPoint");

        // The bus prefab is chosen by the user data's nowcar, under "Bus/".
        GameObject car = (GameObject)Instantiate(Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar));
        userCar = car.GetComponent<RCCCarControllerV2>();

        busObjects = car.GetComponent<BusObjects>();

        if(GameConfiguration.GetGameMode() == GameMode.Treasure_hunt)
        {
            UITween.SetTweenTarget("HideTime");
            // In treasure mode the bus is handed to TreasureManage with the car's oil value and
            // placed at a random position instead of the start point.
            TreasureManage.single.SetOwner(userCar.transform,Main.Sington().GetNowCarData().oil);
            car.SetActive(true);
            TreasureManage.single.MoveToRandomPosition(userCar.transform);
            // On the first teaching run, one treasure is spawned 15 units in front of the bus a
            // second later.
            if(TeachingSystem.FirstTeach())
            {
                TeachingSystem.single.StartTeach();
                DOVirtual.DelayedCall(1, () => { 
                    Vector3 pos = CarParkGameRule.single.userCar.transform.position + CarParkGameRule.single.userCar.transform.forward * 15;
                    StartCoroutine(TreasureManage.single.CreateOneTreasure(TreasureManage.single.generateCount,pos));
                }, false);
            }

            GetComponent<BGMStayCtrl>().condition = GameConfiguration.isNormalMode;
        }
        else
        {
            // Outside treasure mode the bus waits on the start point, inactive, until the start
            // camera animation ends.
            userCar.gameObject.SetActive(false);
            UITween.SetTweenShow("HideTime");
            car.transform.position = carStartPoint.transform.position;
            car.transform.rotation = carStartPoint.transform.rotation;
            CheckPointManage.single.SetRecordPosition(carStartPoint.transform);
            cameraCol.StartAnimation(() => { car.SetActive(true); }, car.transform);
        }

        followCamera.target = car.transform;

        Destroy(carStartPoint);

        // FindGameObjectsWithTag returns only active objects, so mission points that are inactive
        // at this moment are not counted.
        missionCount = GameObject.FindGameObjectsWithTag("MissionPoint").Length;
        // Passing true includes inactive children, so the finish point can start hidden until
        // BusPeopleGoInOver activates it.
        if (levelInstance && levelInstance.GetComponentInChildren<FinishScript>(true))
        {
            finalPoint = levelInstance.GetComponentInChildren<FinishScript>(true).gameObject;
        }
        // Every OverrideLanvozaCamera component on the bus applies its data to the follow camera.
        OverrideLanvozaCamera[] cameras = car.GetComponents<OverrideLanvozaCamera>();
        for(int i = 0; i < cameras.Length; i++)
        {
            cameras[i].OverrideTargetData(followCamera);
        }

        // Started after time is set, so the coroutine compares against the real starting clock.
        StartCoroutine(DetactTime());
        NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        ResetInitCamera();
    }

    void CheckShowSea()
    {
        // The sea shows for levels up to 10 and for 21 to 30; for example, 15 and 31 hide it and
        // 25 shows it.
        if(nowLevelIndex <= 10||(nowLevelIndex > 20 && nowLevelIndex < 31))
        {
            sea.SetActive(true);
        }
        else
        {
            sea.SetActive(false);
        }
    }

    /// <summary>
    /// Waits frame by frame until time falls to s3Time, fires BestStar1 and shows the s2Time label,
    /// then does the same for s2Time and s1Time. For example, with thresholds 60, 40 and 20, the
    /// tweens fire at 60, 40 and 20 seconds left. A loop ends at once if time is already at or
    /// below its threshold, as when an editor level counts up from 1.
    /// </summary>
    IEnumerator DetactTime()
    {
        s1Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st;
        s2Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st;
        s3Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st;
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s3Time);
        while (time > s3Time)
        {
            yield return null;
        }
        UITween.ShowTween("BestStar1");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s2Time);
        while (time > s2Time)
        {
            yield return null;
        }
        UITween.ShowTween("BestStar2");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s1Time);
        while (time > s1Time)
        {
            yield return null;
        }
        UITween.ShowTween("BestStar3");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s1Time);
    }

    void ShowTip1()
    {
        Instantiate(Resources.Load("Tip1"));
    }

    void ShowTip2()
    {
        Instantiate(Resources.Load("Tip2"));
    }

    // Update is called once per frame
    void Update()
    {
        // Once isGameOver is set, this pins the scale at 0 every frame and overrides any later
        // change.
        if (isGameOver)
        {
            TimeManager.scale = 0;
        }
        if (single.gameState == GameState.初始 || single.gameState == GameState.GameOver)
        { 
            return;
        }

        if(GameConfiguration.GetGameMode() == GameMode.Treasure_hunt)
        {
            // Treasure mode has no level clock; its run ends through NoOil or OilExit.
            return;   
        }

        if (!EditorLevel)
        {
            // The clock stops decreasing after it crosses zero and can end a single frame's
            // deltaTime below it, for example 0.01 - 0.02 = -0.01.
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
        }
        else
        {
            time += Time.deltaTime;
        }

        // isFail makes the timeout fire once; the fail screen follows a second later.
        if (time <= 0 && !isFail)
        {
            isFail = true;
            uiCtrl.ShowInfo("Time Out!");
            DOVirtual.DelayedCall(1, ShowFail);
            MasterAudio.PlaySound("TimeOut");
        }
    }

    /// <summary>
    /// Normal mode picks the ad through ShowAD; other modes always use priority 1. Then the clock
    /// is frozen and the fail panel opens, and OpenFail ignores repeated calls.
    /// </summary>
    void ShowFail()
    {
        if(GameConfiguration.isNormalMode())
        { 
        ShowAD();
        }
        else
        {
            ZallalinSDK.Instance().change_priority(1);

            ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        }

        MasterAudio.PlaySound("Fail");
        GameOverTrigger();
        TimeManager.scale = 0;
        isGameOver = true;
        uiCtrl.OpenFail();
    }

    void ParkComplete(NotificationCenter.Notification note)
    {
        // Any name other than "FristCamera" restores the outside bus body before the view changes
        // to Camera2.
        ControlFirstCamera("Camera2");
        followCamera.ChangeCameraByName("Camera2");
        userCar.canControl = false;
    }

    /// <summary>
    /// Switches to the Dead view, halves the time scale and lifts the centre of mass five units,
    /// which makes the body roll over more easily.
    /// </summary>
    void OutSide(NotificationCenter.Notification note)
    {
        followCamera.ChangeCameraByName("Dead");
        userCar.canControl = false;

        if (!isFail)
        {
            DOVirtual.DelayedCall(1, () => { ShowOutSideOver("Your vehicle crashed!"); });
        }
        TimeManager.scale = 0.5f;
        userCar.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5, 0);
        isFail = true;
    }
    
    /// <summary>
    /// Same crash handling as OutSide, but it leads to OilOver and the fuel result screen, with
    /// endInfo shown as the message.
    /// </summary>
    public void NoOil(string endInfo = "Your vehicle just ran out of fuel…")
    {
        followCamera.ChangeCameraByName("Dead");
        userCar.canControl = false;
        if (!isFail)
        {
            // The one-second delay runs on unscaled time, so the 0.5 scale set just below does
            // not stretch it.
            DOVirtual.DelayedCall(1, () => { OilOver(endInfo); });
        }
        TimeManager.scale = 0.5f;
        userCar.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5, 0);
        isFail = true;
    }

    void ShowAD()
    {
        // Level 1 uses priority 3 and every other level priority 1 before the interstitial is
        // shown; the clock is then frozen.
        if(Main.Sington().GetUserData().nowlevel == 1)
        {
            ZallalinSDK.Instance().change_priority(3);
            Debug.Log("显示housead");
        }
        else
        {
            ZallalinSDK.Instance().change_priority(1);
            Debug.Log("显示插播");
        }
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        TimeManager.scale = 0;
    }

    void OilOver(string info = "")
    {
        // An empty info skips the message; either way the ad and ShowOilUI follow two seconds
        // later.
        if(info != string.Empty)
        {
            uiCtrl.ShowInfo(info);
        }

        userCar.canControl = false;
        TimeManager.scale = 0.5f;

        MasterAudio.StopAllPlaylists();

        DOVirtual.DelayedCall(2, PlayInterstisialAdmob2);
    }

    /// <summary>
    /// The exit-confirmation path: it reaches the same ad and ShowOilUI as OilOver, without a
    /// message.
    /// </summary>
    void OilExit()
    {
        userCar.canControl = false;
        TimeManager.scale = 0.5f;

        MasterAudio.StopAllPlaylists();

        DOVirtual.DelayedCall(2, PlayInterstisialAdmob2);

    }

    void PlayInterstisialAdmob2()
    {
        ZallalinSDK.Instance().change_priority(1);

        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
       
        // The result screen opens 0.1 s after the ad call.
        DOVirtual.DelayedCall(0.1f, ShowOilUI);
    }

    void ShowOutSideOver(string info)
    {
        TimeManager.scale = 0.5f;
        uiCtrl.ShowInfo(info);
        DOVirtual.DelayedCall(2, ShowFail);
        MasterAudio.PlaySound("TimeOut");
        UITween.HideTween("UIShow");
        // GameOver stops the clock work in Update while the two-second delay to ShowFail runs.
        gameState = GameState.GameOver;
    }

    void BusPeopleGoInOver(NotificationCenter.Notification note)
    {
        // Returns control and the current camera from cameraList once a mission point is done; the
        // last one, when missionCount reaches 0, reveals the final point.
        userCar.canControl = true;
        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
        missionCount--;
        if (missionCount == 0)
        {
            finalPoint.SetActive(true);
        }

        if(Main.Sington().GetUserData().nowlevel == 1)
        {
            // Level 1 shows a second tip a second after each mission point.
            Invoke("ShowTip2", 1);
        }
        
    }

    /// <summary>
    /// Ends the run as a win: Camera4 at half speed with the music stopped, then after two seconds
    /// the ad, followed 0.1 s later by ShowWinUI.
    /// </summary>
    public void MissionComplete()
    {
        gameState = GameState.GameOver;
        followCamera.ChangeCameraByName("Camera4");
        Debug.Log("改变镜头");
        TimeManager.scale = 0.5f;

        MasterAudio.StopAllPlaylists();
        DOVirtual.DelayedCall(2, PlayInterstisialAdmob);

        GameOverTrigger();
    }

    void PlayMusic()
    {
        MasterAudio.PlaySound("Slime_Flow_Loop");
    }

    void PlayInterstisialAdmob()
    {
        ShowAD();
        DOVirtual.DelayedCall(0.1f, ShowWinUI);
    }

    private bool isGameOver = false;
    void GameOverTrigger()
    {
    }

    /// <summary>
    /// Hides the star and button tweens, then shows one star for each threshold the time exceeds,
    /// adding 0.3 s to the winOver delay per star. For example, time 50 with s1Time 20, s2Time 40
    /// and s3Time 60 gives 2 stars and a delay of 1.6 s.
    /// </summary>
    void ShowWinUI()
    {
        isGameOver = true;

        MasterAudio.PlaySound("LevelComplete");

        TimeManager.scale = 0;
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("win_Button");

        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");

        int starNum = 0;
        float delayStart = 1;

        if (time > s1Time)
        {
            delayStart += 0.3f;
            starNum += 1;
            Debug.LogError("win:"+time+"->"+s1Time);
        }
        else
        {
            Debug.LogError("fail:" + time + "->" + s1Time);
        }
        if (time > s2Time)
        {
            delayStart += 0.3f;
            starNum += 1;
        }
        if (time > s3Time)
        {
            delayStart += 0.3f;
            starNum += 1;
        }

        for (int i = 1; i <= starNum; i++)
        {
            UITween.ShowTween("Star" + i);
            MasterAudio.PlaySound("level_star" + i, 1, 1, 1.5f + i * 0.5f);
        }
        
        int starMoney = 0;
        int newStars = 0;
        // Only stars above the level's stored best earn money: with 1 star stored and 2 earned,
        // newStars is 1, starMoney is 1 × money and the stored best becomes 2.
        if (starNum > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)
        {
            newStars = starNum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
            starMoney = (starNum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = starNum;
        }
        
        // Unlocks the next level on any win, when there is one.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) != null)
        {
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok = true;
        }
        // The checkpoint bonus is (nowCheckPointIndex + 1) × CheckPointRewardMoney; for example,
        // index 1 gives twice the reward. The time bonus truncates, so time 50.7 with exmoney 2
        // gives 101.
        uiCtrl.SetWinInfo(starMoney, (int)(time * Main.Sington().GetNowLevelData(level).exmoney), "x" + newStars + "    x" + Main.Sington().GetNowLevelData(level).money, "x" + (int)time + "    x" + Main.Sington().GetNowLevelData(level).exmoney,(CheckPointManage.single.nowCheckPointIndex+1)*GameConfiguration.CheckPointRewardMoney,"x"+(CheckPointManage.single.nowCheckPointIndex+1)+"    x"+GameConfiguration.CheckPointRewardMoney);

        // Money credited is the total shown: the star bonus, time multiplied by exmoney and the
        // checkpoint bonus.
        Main.Sington().GetUserData().money += starMoney + (int)(time * Main.Sington().GetNowLevelData(level).exmoney) + (CheckPointManage.single.nowCheckPointIndex+1)*GameConfiguration.CheckPointRewardMoney;
        DOVirtual.DelayedCall(delayStart, () =>
        {
            UITween.ShowTween("winOver");
        });
        // After four seconds the rating handler gets "level_N" and calls ShowWinButton back.
        DOVirtual.DelayedCall(4, () =>
        {
            RatemeLevelHandler.Instance.CompleteLevel("level_" + Main.Sington().GetUserData().nowlevel.ToString(), ShowWinButton);
        });
    }

    /// <summary>
    /// The treasure-mode result: treasure count × TreasureRewardMoney plus whole units of consumed
    /// oil × OilConsume, all credited at once. No checkpoint values are passed, so SetWinInfo hides
    /// that row.
    /// </summary>
    void ShowOilUI()
    {
        MasterAudio.PlaySound("LevelComplete");
        TimeManager.scale = 0;
        isGameOver = true;
        gameState = GameState.GameOver;
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("win_Button");
        UITween.SetTweenTarget("WinMode");

        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");

        int treasureMoney = TreasureManage.single.NowGetTreasureCount * GameConfiguration.TreasureRewardMoney;
        int oilMoney = (int)TreasureManage.single.ConsumeOil * GameConfiguration.OilConsume;


        uiCtrl.SetWinInfo(treasureMoney, oilMoney, TreasureManage.single.NowGetTreasureCount + "    x" + GameConfiguration.TreasureRewardMoney, (int)TreasureManage.single.ConsumeOil + "    x" + GameConfiguration.OilConsume);

        Main.Sington().GetUserData().money += treasureMoney + oilMoney;
        DOVirtual.DelayedCall(0.5f, () =>
        {
            UITween.ShowTween("winOver");
        });
        DOVirtual.DelayedCall(1.5f, ()=>
        {
            ShowWinButton();
        });
    }

    void ShowWinButton()
    {
        UITween.ShowTween("win_Button");

        // The hint shows only while the mode is still locked and the unlocked stars have reached
        // NeedUnlockStar.
        if(!GameConfiguration.GetModeUnlockState()&& GameConfiguration.GetNowUnLockStar() >= GameConfiguration.NeedUnlockStar)
        {
            uiCtrl.UnLockModehintText.SetActive(true);
        }
    }

    void HitSomeThing(NotificationCenter.Notification note)
    {
    }

    /// <summary>
    /// Making slot 0 "Camera3" means CameraNextChange cycles on from Camera3 after this reset.
    /// </summary>
    public void ResetInitCamera()
    {
        Debug.LogError("重置镜头");
        cameraList[0] = "Camera3";
        nowCameraIndex = 0;
            followCamera.ChangeCameraByName("Camera3",false);
    }

    /// <summary>
    /// Ignored while the bus is not controllable. The index wraps to 0 past the last name and is
    /// saved under "NowCamera"; the interior or exterior is set before the view changes.
    /// </summary>
    public void CameraNextChange()
    {
        if (!userCar.canControl)
        {
            return;
        }
        nowCameraIndex++;
        if (nowCameraIndex == cameraList.Length)
        {
            nowCameraIndex = 0;
        }
        ControlFirstCamera(cameraList[nowCameraIndex]);
        PlayerPrefs.SetInt("NowCamera", nowCameraIndex);
        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
    }



    /// <summary>
    /// "FristCamera", matched as spelled, enables the first-person camera, shows the interior and
    /// hides the bus info; any other name reverses all three.
    /// </summary>
    public void ControlFirstCamera(string order)
    {
        if (order == "FristCamera")
        {
            Debug.Log("FristCamera");
            // Buses with no outsideBusObject skip the interior swap entirely. That check reads
            // BusObjects from the car again, while the toggles go through busObjects.
            if (userCar.gameObject.GetComponent<BusObjects>().outsideBusObject != null)
            {
                busObjects.firstcamer.enabled = true;
                busObjects.outsideBusObject.SetActive(false);
                busObjects.insideBusObject.SetActive(true);

                UITween.SetTweenHide("BusInfoShow");
            }
        }
        else
        {
            if (userCar.gameObject.GetComponent<BusObjects>().outsideBusObject != null)
            {
                busObjects.firstcamer.enabled = false;
                busObjects.outsideBusObject.SetActive(true);
                busObjects.insideBusObject.SetActive(false);

                UITween.SetTweenTarget("BusInfoShow");
            }
        }
    }

    public void ChangeBackCameraFar()
    {
    }

    public void ChangeBackCameraNear()
    {
    }

    /// <summary>
    /// Sets the follow camera's pitch offset to 45 degrees; ChangeBackCameraAngle0 sets it back to
    /// 0.
    /// </summary>
    public void ChangeBackCameraAngle45()
    {
        followCamera.pitchOffset = 45;
    }

    public void ChangeBackCameraAngle0()
    {
        followCamera.pitchOffset = 0;
    }

    /// <summary>
    /// Ignored while the bus is not controllable. Pausing freezes the clock and sets 暂停, which
    /// HidePause clears 0.1 s later through ResetPause.
    /// </summary>
    public void ShowPause()
    {
        if (!userCar.canControl)
        {
            return;
        }

        TimeManager.scale = 0;
        uiCtrl.OpenPause();
        gameState = GameState.暂停;
    }

    public void HidePause()
    {
        
        TimeManager.scale = 1;
        uiCtrl.ClosePause();
        Invoke("ResetPause",0.1f);

    }
    
    void ResetPause()
    {
        gameState = GameState.运行;
    }

    public void HandleExitGame()
    {
        // OilExit is named as the handler when the player confirms the exit.
        InfoWindowsCtrl.AddInfo(gameObject, "Are you sure you want to exit this mode?", "OilExit");
    }

    /// <summary>
    /// Each scene change resets the scale to 1, since pause and end screens leave it at 0.
    /// </summary>
    public void OnMenu()
    {
        TimeManager.scale = 1;
        Loading.LoadScene("Cover", "Loading");
    }
    public void OnLevelSelect()
    {
        TimeManager.scale = 1;
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnReset()
    {
        TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
    }

    public void OnNextLevel()
    {
        // Without a next level the game goes back to Cover.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover", "Loading");
            return;
        }
        // The next level is stored before going to Garage, so the next load of this scene starts
        // that level.
        Main.Sington().GetUserData().nowlevel++;
        Loading.LoadScene("Garage", "Loading");
    }
}
