/*
 * Decides whether a highlight effect is shown. Awake requests the compensation list, OnEnable
 * hides the effect, and Start requests daily-award data, sets up the login-reward icon and
 * subscribes to game events that OnDestroy removes. Each handler scans its own state: activity
 * rewards in state 1, non-empty compensation, SNS or energy lists, VIP levels without a set award
 * bit, and battle-copy rewards with is_reward 1. Any hit turns the effect on. Only OnEnable and
 * Click_paixu with preaward 0 turn it off.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using socket_struct;
public class GBEffect : MonoBehaviour
{
    public GameObject Gbeffect;
    public UISprite DailyAwardSprite;
    List<StructKeyValue> AwardCount;
    OpenNewPanel_bw openPanel;
    void Awake()
    {
        GameSendMsg.GetCompenSateList();
    }
    void OnEnable()
    {
        Gbeffect.SetActive(false);
    }
    void Start()
    {
        GameSendMsg.DailyAward_bw(0);
        LoginAwards();
        Game.Instance.GetDailyAwardEvt += Click_paixu;
        Game.Instance.GetNEwAwardtoSuccs += ActivityEffevt;
        Game.Instance.GetNEwAwtoEff += NewEffect;
        Game.Instance.NewOnlineDzx += NewActivityEffect;
        Game.Instance.CompenSateList += GetCompenStateOrSnsReward;
        Game.Instance.SnsReward += GetCompenStateOrSnsReward;
        Game.Instance.GainVIPAwardEvt += GetReward;
        Game.Instance.TiMingRewardList += GetCompenStateOrSnsReward;
    }
    void Update()
    {
    }
    void OnDestroy()
    {
        Game.Instance.GetDailyAwardEvt -= Click_paixu;
        Game.Instance.GetNEwAwardtoSuccs -= ActivityEffevt;
        Game.Instance.GetNEwAwtoEff -= NewEffect;
        Game.Instance.NewOnlineDzx -= NewActivityEffect;
        Game.Instance.CompenSateList -= GetCompenStateOrSnsReward;
        Game.Instance.SnsReward -= GetCompenStateOrSnsReward;
        Game.Instance.GainVIPAwardEvt -= GetReward;
        Game.Instance.TiMingRewardList -= GetCompenStateOrSnsReward;
    }
    /// <summary>
    /// Passes preaward 0 and an empty list, so a VIP-award event runs Click_paixu's full reset and
    /// re-check.
    /// </summary>
    void GetReward(int index = 0)
    {
        AwardCount = new List<StructKeyValue>();
        Click_paixu(0, AwardCount, null, 0);
    }
    /// <summary>
    /// Each loop returns on its first element, so this only tests whether the compensation, SNS or
    /// energy list has any entry.
    /// </summary>
    void GetCompenStateOrSnsReward()
    {
        foreach (var data in Game.Instance.CompenSatelist)
        {
            Gbeffect.SetActive(true);
            return;
        }

        foreach (var SnsReward in Game.Instance.SnsRewardList)
        {
            Gbeffect.SetActive(true);
            return;
        }

        foreach (var data in Game.Instance.EnergyRewardList)
        {
            Gbeffect.SetActive(true);
            return;
        }
    }
    //上线登陆奖励领取
    public void LoginAwards()
    {
        // The panel opener is looked up on the sprite's parent and may be absent, hence the null
        // checks below.
        openPanel = DailyAwardSprite.gameObject.transform.parent.gameObject.GetComponent<OpenNewPanel_bw>();
        // In state 0 the opener points at the daily login reward prefab and the effect is shown.
        // Any other state switches to the other icon, points the opener at the game bulletin
        // prefab and requests daily-award data again.
        if (Game.GbNewActivity.LoginRewardState == 0)
        {
            DailyAwardSprite.spriteName = "DailyAward";
            if (openPanel != null)
            {
                openPanel._PanelPath = "PrefabN/UI/DailyLoginReward/DailyLoginReward";
            }
            if (!Gbeffect.active)
            {
                Gbeffect.SetActive(true);
            }
        }
        else
        {
            DailyAwardSprite.spriteName = "ui_texture_32";
            if (openPanel != null)
            {
                openPanel._PanelPath = "PrefabN/UI/GameBulletin/GameBulletin";
            }
            GameSendMsg.DailyAward_bw(0);
        }
    }
    void DayLoginReward()
    {
        if (Game.GbNewActivity.GBDayLoginActy != null && Game.GbNewActivity.LoginRewardState == 0)
        {
            if (Gbeffect != null)
            {
                if (!Gbeffect.active)
                {
                    Gbeffect.SetActive(true);
                }
            }
        }
    }
    void NewActivityEffect()
    {
        // Counts state-1 rewards across the daily online rewards and every activity's reward list;
        // any nonzero count shows the effect.
        var ActyCount = 0;
        var Acty3 = Game.GbNewActivity.GBDayOnLineReward;
        foreach (var Act in Acty3)
        {
            if (Act.rewardState == 1)
            {
                ActyCount++;
            }
        }
        var Acty1 = Game.GbullMgr.GBActAwardListsz;
        foreach (var Act1 in Acty1)
        {
            var Acty2 = Act1.rewards;
            foreach (var act2 in Acty2)
            {
                if (act2.rewardState == 1)
                {
                    ActyCount++;
                }
            }
        }
        if (ActyCount != 0)
        {
            if (Gbeffect != null)
            {
                Gbeffect.SetActive(true);
            }
        }
    }
    void NewEffect()
    {
        var ActyCount1 = 0;
        var Acty1 = Game.GbullMgr.GBActAwardListsz;
        foreach (var Act1 in Acty1)
        {
            var Acty2 = Act1.rewards;
            foreach (var act2 in Acty2)
            {
                if (act2.rewardState == 1)
                {
                    ActyCount1++;
                }
            }
        }

        if (ActyCount1 != 0)
        {
            if (Gbeffect != null)
            {
                Gbeffect.SetActive(true);
            }
        }
        // After its own scan, it runs the login, online-reward and battle-copy checks, each of
        // which can only turn the effect on.
        DayLoginReward();
        NewActivityEffect();
        BattleCopyActyEff();
    }
    //活动转屏效果
    void Click_paixu(int preaward, List<StructKeyValue> curaward, List<StructReward> awardtype, int arenarank)
    {
        // Only preaward 0 resets: the list is stored, the effect hidden, and every source
        // re-scanned, so the final state reflects all of them. Other values skip straight to the
        // shared checks below.
        if (preaward == 0)
        {
            AwardCount = curaward;
            Gbeffect.SetActive(false);
            foreach (var data in Game.GbullMgr.GBActAwardListsz)
            {
                foreach (var data1 in data.rewards)
                {
                    if (data1.rewardState == 1)
                    {
                        if (Gbeffect != null)
                        {
                            Gbeffect.SetActive(true);
                        }
                        break;//活动界面转屏效果
                    }
                }
            }

            foreach (var data in Singleton<Game>.Instance.CompenSatelist)
            {
                Gbeffect.SetActive(true);
                break;          //补偿界面转屏效果
            }

            foreach (var data in Singleton<Game>.Instance.SnsRewardList)
            {
                Gbeffect.SetActive(true);
                break;          //cdk界面转屏效果
            }

            foreach (var data in Singleton<Game>.Instance.EnergyRewardList)
            {
                Gbeffect.SetActive(true);
                break;          //体力返还界面转屏效果
            }
        }
        DayLoginReward();
        NewActivityEffect();
        BattleCopyActyEff();
        VipReward();
    }
    void FirstReward()
    {

    }

    void VipReward()
    {
        var qqq = Singleton<Game>.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Vip_Award_State);
        // The VIP award counter becomes a binary string, and the character index places from the
        // right is level index + 1's flag. A 0 or missing bit for any level up to the current VIP
        // level shows the effect. For example, 5 gives "101", so at VIP 3 index 1 reads 0 and
        // level 2 triggers it.
        string strExcSocket2 = Convert.ToString(qqq, 2);
        int vipLevel = Game.VipMgr.Vip.Level;
        //正常奖励
        for (int index = 0; index < ExlDataMgr.Vip.GetRowCount() - 1; index++)
        {
            int num = index + 1; //当前vip等级
            if (num > vipLevel)
            {
                continue;
            }
            bool getReward = false;
            if (index < strExcSocket2.Length)
            {
                getReward = System.Convert.ToBoolean(System.Convert.ToInt32(new string(strExcSocket2[strExcSocket2.Length - index - 1], 1)));
            }
            if (getReward == false)
            {
                Gbeffect.SetActive(true);
                break;
            }
        }
    }

    void BattleCopyActyEff()
    {
        // With no battle-copy activity nothing is checked; otherwise any score or ranking reward
        // with is_reward 1 shows the effect.
        if (Game.MagicalActivityMgr.BattlecopyActivity == null)
        {
            return;
        }
        //碰运气
        var copyActiveActiveReward = Game.MagicalActivityMgr.BattlecopyActivity.scoreRewards;
        foreach (var data in copyActiveActiveReward)
        {
            if (data.is_reward == 1)
            {
                Gbeffect.SetActive(true);
                break;
            }
        }
        //排行榜
        var copyActiveActiveRankReward = Game.MagicalActivityMgr.BattlecopyActivity.rankingRewards;
        foreach (var data in copyActiveActiveRankReward)
        {
            if (data.is_reward == 1)
            {
                Gbeffect.SetActive(true);
                break;
            }
        }
    }

    //活动转屏效果
	void ActivityEffevt(List<StructActivityRewards> NewSuccAwd)
    {
        // Scans the reward list carried by the event itself rather than the stored activity list.
        foreach (var data in NewSuccAwd)
        {
            foreach (var data1 in data.rewards)
            {
                if (data1.rewardState == 1)
                {
                    if (Gbeffect != null)
                    {
                        Gbeffect.SetActive(true);
                        break;
                    }
                }
            }
        }
    }
}
