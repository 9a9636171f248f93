/*
 * Runs the treasure-hunt mode around the player's car. It scatters chest prefabs over the terrain,
 * tracks chests inside its detector sphere, drains and refills fuel, and moves the car back to a
 * checkpoint or gas station. SetOwner binds the manager to the car and sets isActivate; until then
 * Update does nothing and GetNearTreasure returns null. While active, the object copies the car's
 * pose, so its trigger collider sweeps chests into areaTreasure. StartDetect passes
 * StartLineEffect to the scan effect, and StartLineEffect sums per-direction strengths and points
 * the mission arrow. TreasureNode reports opened chests through RecoverTreasure, AddOil and
 * AddDistance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class TreasureManage : ZallalinComponent
{
    #region 单例模式
    private static TreasureManage _single;
    /// <summary>
    /// Resolves lazily: it uses the cached instance, else the first TreasureManage in the scene,
    /// else one instantiated from a Resources prefab.
    /// </summary>
    public static TreasureManage single
    {
        get
        {
            if (_single == null)
            {
                _single = FindObjectOfType<TreasureManage>();
                if (_single == null)
                {
                    GameObject obj = Instantiate(Resources.Load("")) as GameObject;
                    _single = obj.GetComponent<TreasureManage>();
                }
            }
            return _single;
        }
    }
    #endregion

	/// <summary>
	/// 所有加油站
	/// </summary>
	public List<GasStationScript> allGas = new List<GasStationScript>();
	
	/// <summary>
	/// 添加所有加油站
	/// </summary>
	/// <param name="gas">Gas.</param>
	public void AddallGas(GasStationScript gas)
	{
		// Duplicates are skipped, so GetAllGas and stations that register themselves cannot list a
		// station twice.
		if(!allGas.Contains(gas))
		{
			allGas.Add (gas);
		}
	}

	/// <summary>
	/// 加油站重置钱 
	/// </summary>
	[Header("每次加油需要的钱")]
	public int addOilMoney = 2000;
	[Header("每次重置位置需要的钱")]
	public int ResetMoney = 500;
	/// <summary>
	/// BuyReset multiplies ResetMoney by this factor after each purchase.
	/// </summary>
	public float ResetMultiple = 2;
	public void OnClickResetButton ()
	{
        // The interstitial is requested and the reset runs right away in the same call, without
        // waiting for the ad.
        ZallalinSDK.Instance().change_priority(1);
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        ResetPosition();
    }


    void NormalResetPosition()
    {



    }

    //视频广告观看完成
    public override void OnUnityVideoAdCompleted()
    {
        // Finishing a rewarded video grants the same reset as the button.
        ResetPosition();
    }

    void GoShop()
    {
        GameWindowInterface.OpenWindow(GameWindow.Shop, false);
    }

    void BuyReset()
    {
        // The check and the deduction both read single.ResetMoney, which is this instance once the
        // singleton has resolved to it.
        if (Main.Sington().GetUserData().money >= single.ResetMoney)
        {
            MasterAudio.PlaySound("Buy");
            Main.Sington().GetUserData().money -= single.ResetMoney;
            ResetPosition();
            single.ShowHint(Color.red, HintType.Coins, "-", ResetMoney, true, 4);
            // The hint shows the price that was paid, and only afterwards does the price grow.
            // With factor 2, successive prices are 500, 1000, then 2000.
            ResetMoney = (int)(ResetMoney * ResetMultiple);
        }
        else
        {
            // The dialog receives the method name GoShop as a string, so that name must stay in
            // step with the method above.
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
        }
    }
    public void MoveToRandomPosition(Transform car)
    {
        // This picks a random station, not the nearest one, and leaves canControl untouched,
        // unlike ResetPosition.
        LPHintInfo.HintInfoManage.PlayBlackEffect(()=> { GetRandomGasStation().ResetCarPosition(car); },null,0.1f,0.5f);
    }
    public void ResetPosition()
    {
        // Control is locked first; the black effect's second callback unlocks it after the move
        // done in the first callback.
        CarParkGameRule.single.userCar.canControl = false;
        if (GameConfiguration.isNormalMode())
        {
            // Normal mode returns the car to its last checkpoint.
            LPHintInfo.HintInfoManage.PlayBlackEffect(() => { CheckPointManage.single.ResetToLastPosition(CarParkGameRule.single.userCar.transform); }
                                                    ,()=> { CarParkGameRule.single.userCar.canControl = true; }, 1, 0.5f);        
        }
        else
        {
            // Every other mode moves the car to the nearest gas station.
            LPHintInfo.HintInfoManage.PlayBlackEffect(() => { CheckGas(CarParkGameRule.single.userCar.transform); }
                                                    , () => { CarParkGameRule.single.userCar.canControl = true; }, 1, 0.5f);
        }
    }
	/// <summary>
	/// 获取一个随机加油站
	/// </summary>
	/// <returns>The random gas station.</returns>
	public GasStationScript GetRandomGasStation()
	{
		// The integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can be
		// drawn. allGas must not be empty.
		return allGas[UnityEngine.Random.Range (0, allGas.Count)];
	}

	/// <summary>
	/// 检测所有加油站，哪一个最近
	/// </summary>
	void CheckGas (Transform target)
	{
		GetNearGas(target).ResetCarPosition(target);
	}
	
	/// <summary>
	/// 获取最近的加油站
	/// </summary>
	/// <returns>The near gas.</returns>
	/// <param name="target">Target.</param>
	public GasStationScript GetNearGas(Transform target)
	{
		// The scan starts from index 0, so allGas needs at least one station. On equal distances
		// the earlier station is kept.
		GasStationScript nearGas = allGas[0];
		float nearValue = Vector3.Distance (nearGas.transform.position, target.position);
		for(int i=1;i<allGas.Count;i++)
		{
            float newValue = Vector3.Distance(allGas[i].transform.position, target.position);
            if (newValue < nearValue)
			{
                nearValue = newValue;
                nearGas = allGas [i];
			}
		}
		return nearGas;
	}

    /// <summary>
    /// 获取场景中所有加油站
    /// </summary>
    [ContextMenu("获取所有加油站")]
    void GetAllGas()
    {
        // This is the editor context-menu path: it rebuilds the list from every GasStationScript
        // in the scene.
        allGas.Clear();
        GasStationScript[] allgastation = FindObjectsOfType<GasStationScript>();
        for(int i=0;i<allgastation.Length;i++)
        {
            AddallGas(allgastation[i]);
        }
    }



    [HeaderAttribute("---------------------------------------------------")]
    public List<Transform> areaTreasure = new List<Transform>();
    /// <summary>
    /// The car the detector follows, set by SetOwner.
    /// </summary>
    public Transform DetecorOwner;
    public TextChangeAnimation RewardShowText;
    /// <summary>
    /// Full tank size; NowOilValue stays between 0 and this value when changed through AddOil.
    /// </summary>
    public float OilValueMax;
    float NowOilValue;
    /// <summary>
    /// This gates Update and GetNearTreasure. SetOwner sets it, and running out of fuel clears it.
    /// </summary>
    bool isActivate = false;
	/// <summary>
	/// Only money chests are counted here; RecoverTreasure multiplies this count for the displayed
	/// reward.
	/// </summary>
	public int NowGetTreasureCount=0;
    public int GetMoney = 0;

    public Color detectorColor;
    public DetectEffect detect;
    public DetectLineEffect detecteffect2;
    MiniMapPoint owerMinMap;

    /// <summary>
    /// Fuel drained per second while throttle input is held.
    /// </summary>
    public float OilConsumeSpeed = 1;
    /// <summary>
    /// Half-width in degrees of each direction cone used by GetDirection.
    /// </summary>
    public float angle = 60;
	public float DetectorMaxDistance = 150;
    /// <summary>
    /// The current detector radius grows through AddDistance and is capped at DetectorMaxDistance.
    /// </summary>
    public float nowDetectorDistance = 70;
    /// <summary>
    /// -1 marks the baseline as unset; the first SetDetecorRange call stores the starting radius
    /// here.
    /// </summary>
    float initDistance = -1;

    public float minRippleSize;
    public float maxRippleSize;

    Tween nowTween;

    /// <summary>
    /// Direction strengths rebuilt by GetAroundTreasure on each scan.
    /// </summary>
    DetectStrength dir;

#region 生成宝藏
    [HeaderAttribute("-------------------生成宝藏配置---------------")]
    public Vector2 mapLimit;
    public LayerMask layer;
    public GameObject[] treasureOBJ;
    GameObject treasureParent;
    public int generateCount = 10;
    public Terrain nowTerrain;
    /// <summary>
    /// Spawned chests still in play; RecoverTreasure respawns more when this drops below 20.
    /// </summary>
    List<TreasureNode> allTreasure = new List<TreasureNode>();
    public Vector2 BasePos = Vector2.zero;
#endregion


    /// <summary>
    /// SetOwner starts the tank full and caches the owner's MiniMapPoint, which SetDetecorRange
    /// later styles.
    /// </summary>
    public void SetOwner(Transform t,float oilvalue)
    {
        isActivate = true;
        DetecorOwner = t;
        OilValueMax = oilvalue;
        NowOilValue = OilValueMax;
        owerMinMap = DetecorOwner.GetComponent<MiniMapPoint>();
    }

    public void RecoverTreasure(TreasureNode tr)
    {

		// Only money rewards raise the counter and the payout total.
		if (tr.rewardType == TreasureNode.RewardType.money)
		{
			NowGetTreasureCount = NowGetTreasureCount + 1;
            GetMoney = GetMoney + GameConfiguration.TreasureRewardMoney;
		}
        // The display uses count × reward, so three money chests at 2000 each show 6000.
        RewardShowText.ChangeNum(NowGetTreasureCount * GameConfiguration.TreasureRewardMoney);

		// The add-oil tutorial appears once, on the first collected chest of any type.
		if( TeachingSystem.FirstAddOil())
		{
			TeachingSystem.CreateTeach(TeachingSystem.single.AddOilTeach.gameObject).gameObject.SetActive(true);
			TeachingSystem.SetTeachAddOil();	
		}

        // Removing the chest from areaTreasure keeps later scans and the arrow from pointing at a
        // collected chest.
        if (areaTreasure.Contains(tr.transform))
        {
            areaTreasure.Remove(tr.transform);
        }
        allTreasure.Remove(tr);
        // LoadTreasure appends another generateCount chests without clearing, under the parent
        // made by CreateRandomTreasure.
        if(allTreasure.Count<20)
        {
            Debug.Log("宝箱快被捡完了，重置宝箱数量");
            StartCoroutine(LoadTreasure());
        }
  
    }

    public void StartDetect()
    {
        MasterAudio.PlaySound("Tsaomiao");
        // StartLineEffect is handed to the scan effect as its callback, so the direction lines and
        // arrow come from that effect.
        detect.StartEffect(StartLineEffect);
        MiniMap.single.PlayRippleEffect(owerMinMap);
    }

    public void SetDetecorRange(float range)
    {
        // The baseline is taken once, so percent measures growth from the starting radius.
        if(initDistance==-1)
        {
            initDistance = nowDetectorDistance;
        }
        // Percent comes from nowDetectorDistance, not from range. With a baseline of 70 and a
        // maximum of 150, a radius of 110 gives 0.5.
        float percent = (nowDetectorDistance - initDistance) / (DetectorMaxDistance - initDistance);
        // The sphere trigger radius sets which chests OnTriggerEnter and OnTriggerExit add to
        // areaTreasure.
        GetComponent<SphereCollider>().radius = range;
        detect.Size = new Vector3(range,range,range);
        Color getcolor = detect.ChangeColor(percent, detectorColor);
        if(DetecorOwner)
        {
            // The minimap ripple grows from minRippleSize to maxRippleSize as percent goes from 0
            // to 1, and its color is forced opaque.
            owerMinMap.EffectSize = Mathf.Lerp(minRippleSize, maxRippleSize, percent);
            getcolor.a = 1;
            owerMinMap.EffectColor = getcolor;
        }
    }



    void FixedUpdate()
    {
    }
    
    public void AddDistance(float dis)
    {
        // The radius is clamped to the maximum. At 148 with a maximum of 150, adding 5 gives 150.
        nowDetectorDistance += dis;
        if (nowDetectorDistance > DetectorMaxDistance)
        {
            nowDetectorDistance = DetectorMaxDistance;
        }
        SetDetecorRange(nowDetectorDistance);
    }

    /// <summary>
    /// Only Treasure-tagged colliders are tracked, and each one at most once.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Treasure")
        {
            if (!areaTreasure.Contains(coll.transform))
            {
                areaTreasure.Add(coll.transform);
            }
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "Treasure")
        {
            if (areaTreasure.Contains(coll.transform))
            {
                areaTreasure.Remove(coll.transform);
            }
        }
    }

    public void StartLineEffect()
    {
        // GetAroundTreasure also starts the glow hint on every chest in range before the strengths
        // go to the line effect.
        detecteffect2.StartEffect(GetAroundTreasure());
        ShowTreasureMissionArrow(); 
    }

    /// <summary>
    /// 显示出地图上任务宝藏的位置2秒
    /// </summary>
    void ShowTreasureMissionArrow()
    {
        // GetNearTreasure may return null, which clears the arrow target at once.
        Transform t = GetNearTreasure(CarParkGameRule.single.userCar.transform.position);
        MissionArrow.NowTarget = t;

        if (t != null)
        {
            // Restarting the existing tween pushes the 2 s hide back, instead of stacking a second
            // delayed call.
            if (nowTween != null)
            {
                nowTween.Restart();
            }
            else
            {
                nowTween = DOVirtual.DelayedCall(2, () => { ResetMissionArrow(); });
            }
        }
    }
    /// <summary>
    /// Clearing nowTween lets the next arrow show create a fresh delayed call.
    /// </summary>
    void ResetMissionArrow()
    {
        MissionArrow.NowTarget = null;
        nowTween = null;
    }

    DetectStrength GetDirection(Transform target)
    {
        // A null target leaves the current strengths unchanged.
        if(target == null)
        {
            
            return dir;
        }
        target.GetComponent<TreasureNode>().StartGlowHint();
        MasterAudio.PlaySound("TBackS");
        Vector3 tdis = target.position - transform.position;
        // Strength falls off linearly with distance. At radius 70, a chest 35 away gives 0.5; one
        // at 70 or beyond gives 0 and is raised to 0.3.
        float rate = 1 - tdis.magnitude / nowDetectorDistance;
        rate = Mathf.Clamp(rate, 0.3f, 1);

        // Cones are tested in the order front, back, right, left, and the first match wins. With
        // 60° cones they overlap, so a chest 50° off forward counts as front.
        if (Vector3.Angle(tdis, transform.forward) < angle)
        {
            print(target.name + "最近的单位在前边:" + rate);
            // Each direction keeps the strongest, nearest chest, not a sum.
            if(rate>dir.up)
            {
                dir.up = rate;
            }
        }
        else if (Vector3.Angle(tdis, -transform.forward) < angle)
        {
            print(target.name + "最近的单位在后边:" + rate);
            if (rate > dir.down)
            {
                dir.down = rate;
            }
        }
        else if (Vector3.Angle(tdis, transform.right) < angle)
        {
            print(target.name + "最近的单位在右边:" + rate);
            if (rate > dir.right)
            {
                dir.right = rate;
            }
        }
        else if (Vector3.Angle(tdis, -transform.right) < angle)
        {
            print(target.name + "最近的单位在左边:" + rate);
            if (rate > dir.left)
            {
                dir.left = rate;
            }
        }
        return dir;
    }

    DetectStrength GetAroundTreasure()
    {
        // Strengths start at zero on every scan, so chests that have left the range stop counting.
        dir = new DetectStrength(0);
        for (int i=0;i<areaTreasure.Count;i++)
        {
            GetDirection(areaTreasure[i]);
            areaTreasure[i].GetComponent<TreasureNode>().StartGlowHint();
        }
        return dir;
    }
    /// <summary>
    /// 获取pos附近最近的宝箱
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Transform GetNearTreasure(Vector3 pos)
    {
        if(areaTreasure.Count==0)
        {
            return null;
        }
        // Before SetOwner there is no detector owner, so no chest is offered.
        if(!isActivate)
        {
            return null;
        }
        // This is a linear scan for the smallest distance; on ties the earlier chest in the list
        // is kept.
        Transform nearone = areaTreasure[0];
        float neardis = Vector3.Distance(pos, nearone.position);

        for (int i = 1; i < areaTreasure.Count; i++)
        {
            float newdis = Vector3.Distance(pos, areaTreasure[i].position);
            if(newdis<neardis)
            {
                neardis = newdis;
                nearone = areaTreasure[i];
            }
        }
        return nearone;
    }
    #region 生成宝藏
    [ContextMenu("随机生成宝藏")]
    public void CreateRandomTreasure()
    {
        allTreasure.Clear();
        // The integer Random.Range excludes its upper bound, so 10 becomes 10 to 14. The result is
        // stored back, so repeated calls can keep raising it.
        generateCount = UnityEngine.Random.Range(generateCount, generateCount + 5);

        if (treasureParent == null)
        {
            treasureParent = new GameObject("所有宝藏");
        }
        // Coroutines only run in play mode, so the editor context menu spawns everything at once
        // through LoadTreasure2.
        if (Application.isPlaying)
        {
            StartCoroutine(LoadTreasure());
        }
        else
        {
            LoadTreasure2();
        }

    }

    void LoadTreasure2()
    {
        for (int i = 0; i < generateCount; i++)
        {
            GameObject treasure = Instantiate(treasureOBJ[UnityEngine.Random.Range(0, treasureOBJ.Length)]);

            // The point is drawn uniformly in the rectangle BasePos ± mapLimit, with BasePos.y
            // used as z. BasePos (0,0) and mapLimit (200,100) give x from -200 to 200 and z from
            // -100 to 100.
            Vector3 pos = new Vector3(UnityEngine.Random.Range(BasePos.x - mapLimit.x, BasePos.x + mapLimit.x), 0, UnityEngine.Random.Range(BasePos.y - mapLimit.y, BasePos.y + mapLimit.y));
            pos = GetGroundPosition(pos);

            treasure.transform.position = pos;
            ChangeRotation(treasure.transform);

            allTreasure.Add(treasure.GetComponent<TreasureNode>());
            treasure.transform.parent = treasureParent.transform;
        }
    }

    IEnumerator LoadTreasure()
    {
        int index = 0;
        while (index < generateCount)
        {
            Vector3 pos = new Vector3(UnityEngine.Random.Range(BasePos.x - mapLimit.x, BasePos.x + mapLimit.x), 0, UnityEngine.Random.Range(BasePos.y - mapLimit.y, BasePos.y + mapLimit.y));
            // Each chest waits for its own coroutine, which yields one frame, so spawning spreads
            // over about one chest per frame.
            yield return StartCoroutine(CreateOneTreasure(index, pos));
            index++;
        }
        Debug.Log("宝藏生成完毕.");

    }

    /// <summary>
    /// treasureParent must already exist; CreateRandomTreasure creates it before any spawn.
    /// </summary>
    public IEnumerator CreateOneTreasure(int index, Vector3 pos)
    {

        GameObject treasure = Instantiate(treasureOBJ[UnityEngine.Random.Range(0, treasureOBJ.Length)]);
        treasure.name = treasure.name + "宝藏[" + index + "]";

        pos = GetGroundPosition(pos);
        treasure.transform.position = pos;
        ChangeRotation(treasure.transform);

        allTreasure.Add(treasure.GetComponent<TreasureNode>());
        treasure.transform.parent = treasureParent.transform;
        yield return 0;
    }

    /// <summary>
    /// Delegates to SetGroundPosition with the layer mask, so chests land on surfaces in that mask.
    /// </summary>
    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return SetGroundPosition.GetGroundPosition(sourcePosition, 100, layer);
    }
    void ChangeRotation(Transform unit)
    {
        Vector3 normal = GetNormal(unit.position.x, unit.position.z);
        Vector3 angle = Vector3.zero;
        // Tilts the chest to the terrain, e.g. normal (0,1,0) gives (0,0,360), which is upright.
        angle.x = Mathf.Rad2Deg * Mathf.Atan2(normal.z, normal.y);
        angle.z = 360 - Mathf.Rad2Deg * Mathf.Atan2(normal.x, normal.y);
        unit.transform.localRotation = Quaternion.Euler(angle);
    }
    public Vector3 GetNormal(float x, float z)
    {
        // World x and z become 0 to 1 terrain coordinates. A terrain at x 0 with width 500 maps x
        // 250 to 0.5.
        return nowTerrain.terrainData.GetInterpolatedNormal((x - nowTerrain.transform.position.x) / nowTerrain.terrainData.size.x, (z - nowTerrain.transform.position.z) / nowTerrain.terrainData.size.z);
    }
    #endregion

    public Image oilProgressBar;
    /// <summary>
    /// Running total of fuel burned; it is never reset here.
    /// </summary>
    public float ConsumeOil = 0;
    // Use this for initialization
    void Start ()
	{
        
		// Chests and the detector range are set up only in Treasure_hunt mode.
		if (GameConfiguration.GetGameMode () == GameMode.Treasure_hunt) 
        {
            CreateRandomTreasure();
            // This first range call also records initDistance as the baseline.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                SetDetecorRange(nowDetectorDistance);
            });
        }
    }

    /// <summary>
    /// 加满油
    /// </summary>
    public void FullOil()
    {
        NowOilValue = OilValueMax;
        // The tank refills at once, and the confirmation hint appears 1 s later.
        DOVirtual.DelayedCall(1,()=> { ShowHint(Color.white, HintType.Oil, "", "Full of oil！", false,6); });
    }

    public void AddOil(float oil)
    {
        // Oil changes are clamped, so adding 80 to 60 out of 100 gives 100.
        NowOilValue = Mathf.Clamp(NowOilValue + oil, 0, OilValueMax);
    }

    public GameObject hintCopy;

    // Update is called once per frame
    void Update ()
    {
        // Once fuel runs out, isActivate is false, so NoOil is raised only once until SetOwner
        // runs again.
        if (!isActivate)
            return;
        if (DetecorOwner )
        {
            this.transform.position = DetecorOwner.position;
            this.transform.rotation = DetecorOwner.rotation;
        }
        //检测汽车的油够不够
        if (CarParkGameRule.single.userCar.canControl)
        {
            // Throttle inside ±0.1 counts as idle and burns no fuel.
            if (CnControls.CnInputManager.GetAxis("Vertical") > 0.1f || CnControls.CnInputManager.GetAxis("Vertical") < -0.1f)
            {
                // Consumption is per second. At speed 1 and a 0.02 s frame, 0.02 is drained.
                float getoil = OilConsumeSpeed * Time.deltaTime;

                NowOilValue -= getoil;
                ConsumeOil += getoil;
            }
        }

        // The low-fuel tutorial shows once, the first time the tank is at 50 or below.
        if (NowOilValue <=50 && TeachingSystem.FirstOil())
        {
            TeachingSystem.CreateTeach(TeachingSystem.single.OilTeach.gameObject).gameObject.SetActive(true);
            TeachingSystem.SetTeachOil();
        }

        if (NowOilValue <= 0)
        {
            isActivate = false;
            CarParkGameRule.single.NoOil("Your vehicle just ran out of fuel…");
            oilProgressBar.fillAmount = 0;
  
        }
        else
        {
            // The bar shows the tank fraction, so 30 of 120 fills a quarter.
            oilProgressBar.fillAmount = NowOilValue / OilValueMax;
        }
    }
    public Color detectColor = Color.white;
    /// <summary>
    /// 显示一个带动画的提示信息
    /// </summary>
    /// <param name="color"></param>
    /// <param name="prefix"></param>
    /// <param name="info"></param>
    /// <param name="effectIndex"></param>
    public EffectHint ShowHint(Color color,HintType type, string prefix, string info,bool countUp=false,int effectIndex=0,float speed=-1)
    {
        // Every ShowHint overload ends here. The effect at effectIndex of hint.PrefabEffect
        // supplies the sprite path, frame count and default speed.
        EffectHint hint = EffectHint.GetEffectHint();
        hint.GetComponent<UITween>().Show();
        hint.infoText.color = color;
        hint.nowEffectSprite = GetPathSprite(hint.PrefabEffect[effectIndex].path, hint.PrefabEffect[effectIndex].num);
        // A speed of -1 means use the prefab's own speed.
        if(speed!=-1)
        {
            hint.playSpeed = speed;
        }
        else
        {
            hint.playSpeed = hint.PrefabEffect[effectIndex].speed;
        }
        hint.prefix = prefix;
        hint.ShowHint(type, countUp, info);
        return hint;
    }

    public EffectHint ShowHint (Color color, HintType type, string prefix, int info, bool countUp = false, int effectIndex = 0, float speed = -1)
    {
        // The number is shown as its string form, so -500 with prefix "-" is passed as "500" plus
        // the prefix.
        return ShowHint(color, type, prefix, info.ToString(), countUp, effectIndex, speed);
    }
    public EffectHint ShowHint (HintType type, string prefix, int info, bool countUp = false, int effectIndex = 0, float speed = -1)
    {

        return ShowHint(Color.white, type, prefix, info.ToString(), countUp, effectIndex, speed);
    }

    /// <summary>
    /// 显示一个带动画的提示信息
    /// </summary>
    /// <param name="color"></param>
    /// <param name="prefix"></param>
    /// <param name="info"></param>
    /// <param name="effectIndex"></param>
    /// <returns></returns>
    public EffectHint ShowHint(HintType type,string prefix, string info, bool countUp = false, int effectIndex = 0, float speed = -1)
    {
        return ShowHint(Color.white, type, prefix, info, countUp, effectIndex,speed);
    }

    public Sprite[] GetPathSprite(string path,int num)
    {
        try
        {
            List<Sprite> allsp = new List<Sprite>();
            for (int i = 0; i < num; i++)
            {
                // Frames are loaded as path followed by 0, 1, … up to num-1.
                allsp.Add(Resources.Load<Sprite>(path + i));
            }
            return allsp.ToArray();
        }
        catch
        {
            // An exception while loading gives null for the whole sequence, not a partial array.
            return null;
        }
    }
}
