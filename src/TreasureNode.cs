/*
 * Runs one treasure chest's pickup. Touching it with the player opens its lid animation, and
 * entering its trigger grants a reward once. ArrivePoint rolls a random reward type, applies it
 * through TreasureManage.single, reports the chest through RecoverTreasure, and lets its effects
 * outlive the chest before it is deactivated. StartGlowHint is called by the manager's scan to
 * highlight the chest and its minimap point.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class TreasureNode : MonoBehaviour
{
    public enum RewardType
    {
        money, oil, distance
    }

    public RewardType rewardType;

    public ParticleSystem[] StartEffects;
    public ParticleSystem[] effects;
    public DetectEffect deffect;
    public ParticleSystem[] backeffects;
    public bool isRandomReward=false;
    public UITween bxAnimation;
    bool isOpen=false;
    bool isArrive=false;

    public int RewardMoney = 1000;

    public MiniMapPoint minmap;

    string PlaySound = "GetTreasure";

    void OnTriggerEnter(Collider coll)
    {
        // isArrive grants the reward once, and never after game over.
        if (coll.tag == "Player" && !isArrive && CarParkGameRule.single.gameState != GameState.GameOver)
        {
            isArrive = true;
            ArrivePoint();
        }
    }

    void OnCollisionEnter(Collision coll)
    {
        // isOpen makes the lid animation play once, separately from the reward guarded by
        // isArrive.
        if (!isOpen)
        {
            if (coll.transform.tag == "Player" && CarParkGameRule.single.gameState != GameState.GameOver)
            {
                isOpen = true;
                PlayOpenAnim();
            }
        }
    }
    void PlayOpenAnim()
    {
        bxAnimation.Show();

        for (int i = 0; i < StartEffects.Length; i++)
        {
            StartEffects[i].Play();
        }
    }
    public void StartGlowHint()
    {
        if (deffect)
        {
            deffect.StartEffect(null,true);
        }
        for (int i = 0; i < backeffects.Length; i++)
        {
            backeffects[i].Play();
        }
        GetComponent<MiniMapPoint>().ShowUI();
        MiniMap.single.PlayRippleEffect(minmap);
    }


    void HideUI()
    {
        GetComponent<MiniMapPoint>().HideUI();
    }


    public void ArrivePoint()
    {

        // An empty sound name skips audio.
        if (PlaySound != string.Empty)
        {
            MasterAudio.PlaySound(PlaySound);
        }

        bxAnimation.transform.parent.parent.gameObject.SetActive(false);
        // The integer Random.Range excludes 3, so money, oil and distance are equally likely, and
        // this overrides any rewardType set in the inspector.
        rewardType = (RewardType)UnityEngine.Random.Range(0, 3);
        DOVirtual.DelayedCall(1.5f, () => {
            for (int i = 0; i < effects.Length; i++)
            {
                effects[i].Play();
                // Effects are detached so they keep playing after the chest is deactivated, then
                // they are destroyed 1 s later.
                effects[i].transform.parent = null;
                Destroy(effects[i].gameObject, 1);
            }
            gameObject.SetActive(false);
        });
        // The reward is applied before RecoverTreasure so that RecoverTreasure sees the rolled
        // type; only money raises the manager's count.
        Reward();

        TreasureManage.single.RecoverTreasure(this);


    }

    void Reward()
    {
        switch (rewardType)
        {
            case RewardType.money:
                {
                    if (isRandomReward)
                    {
                        RewardMoney = UnityEngine.Random.Range(500, 2000);
                    }
                    // The popup shows the fixed GameConfiguration.TreasureRewardMoney, the same
                    // amount RecoverTreasure adds to the total.
                    TreasureManage.single.ShowHint(Color.yellow, HintType.Treasure, "+", GameConfiguration.TreasureRewardMoney,true,4);
                }
                break;
            case RewardType.oil:
                {
                    float getoil = UnityEngine.Random.Range(5f, 80f);
                    // The display truncates, so 37.8 shows as 37 Oil while the full 37.8 is added,
                    // clamped to the tank size.
                    TreasureManage.single.ShowHint(Color.cyan, HintType.Oil, "+", (int)getoil + " Oil",false,6,0.05f);
                    TreasureManage.single.AddOil(getoil);
                }
                break;
            case RewardType.distance:
                {
                    float addmeter = UnityEngine.Random.Range(1f,10f);
                    // AddDistance grows the detector radius by 1 to 10, capped at
                    // DetectorMaxDistance.
                    TreasureManage.single.AddDistance(addmeter);
                    TreasureManage.single.ShowHint(HintType.Detector, "+", (int)addmeter + " detected area",false,5,0.05f);
                }
                break;
        }
    }
}
