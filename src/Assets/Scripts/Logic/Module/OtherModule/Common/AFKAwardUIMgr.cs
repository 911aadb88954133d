/*
 * Shows the idle-reward panel: how many times the reward was taken today out of 5, and three
 * experience tiers. Each Get*Reward method sends its tier number 1, 2 or 3 and then destroys the
 * panel.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using UnityEngine;
public class AFKAwardUIMgr:MonoBehaviour
{
    //挂机时间
    public UILabel _DayCount;
    //挂机可获经验
    public Gold _NormalExp;
    public Gold _MoreExp;
    public Gold _MostExp;
    public UILabel _GetMoreCost;
    public UILabel _GetMostCost;

    private int _MaxDayCount = 5;
    void Start()
    {
        InitData();
    }

    private void InitData()
    {
        int count = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_GainOnlineHangReward);
        _DayCount.text = string.Format("({0}/{1})", count, _MaxDayCount);
        _NormalExp.Money = Game.OnlineHangTotalExp;
        _MostExp.Money = Game.OnlineHangTotalExp * 2;
        // Tiers are 1x, 1.3x floored and 2x: 1000 total experience shows 1000, 1300 and 2000.
        _MoreExp.Money = (long)Math.Floor((double)Game.OnlineHangTotalExp * 1.3);
        _GetMoreCost.text = "20";
        _GetMostCost.text = "100";
    }
    //(普通就是单倍的经验奖励,没有金钱奖励,以下依次类推)
    void GetNormalReward()
    {
        //发送普通领取的命令
        GameSendMsg.SendGainOnlineHangReward(1);
        GameObject.Destroy(this.gameObject);
    }

    void GetMoreReward()
    {
        //发送优惠领取的命令
        GameSendMsg.SendGainOnlineHangReward(2);
        GameObject.Destroy(this.gameObject);
    }

    void GetMostReward()
    {
        //发送高级领取的命令
        GameSendMsg.SendGainOnlineHangReward(3);
        GameObject.Destroy(this.gameObject);
    }
}
