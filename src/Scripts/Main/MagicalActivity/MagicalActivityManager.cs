/*
 * Tracks the egg and copy activities the server sends: it stores their data, works out from server
 * time whether each is running, and keeps the copy activity's rankings and reward lists current.
 * Ranking responses replace both ranking lists, and reward refreshes swap matching entries inside
 * the stored copy activity, so CopyActivityRewardRefresh relies on ActivityCopyBattle having
 * stored one first.
 */
using socket_struct;
using System.Collections.Generic;

public class MagicalActivityManager
{
    public int ActivityEggId;//ID
    public int ActivityEggBeginTime;//开始时间
    public int ActivityEggEndTime;//结束时间
    public int BattleActyScore = 0;//挑战副本积分
    public int BattleActivityRoleRank = 0;
    public int BattleActyTili = 0;//挑战副本耗费体力
    /// <summary>
    /// Prefix joined with an icon name from the server to form Acty_icon, which holds the icon of
    /// whichever activity arrived last.
    /// </summary>
    public string ActyIcon = "Textures/UI/ActivityIcon/";
    public string Acty_icon = "Textures/UI/ActivityIcon/Icon_Activity_01";
    /// <summary>
    /// ActyBtn01 holds copyActivityRanking and ActyRoleBtn holds roleCopyRanking from the latest
    /// ranking response.
    /// </summary>
    private Dictionary<string, List<StructRankingInfo>> _rankActivityList = new Dictionary<string, List<StructRankingInfo>>();



    public bool MagicalActivityState = false;
    public bool IntegralActivityState = false;
    public bool ChartsActivityState = false;
    public bool IntegralActivityOufLine = false;
    public StructCopyActivity BattlecopyActivity;
    public StructEggActivity BattleEggActivity;

    private StructCopyActivityReward actBattleReward;
    
    public void ActivityEggBattle(StructEggActivity eggActivity)
    {
        BattleEggActivity = eggActivity;
        ActivityEggId = eggActivity.activity_id;
        ActivityEggBeginTime = eggActivity.begin_time;
        ActivityEggEndTime = eggActivity.end_time;
        Acty_icon = ActyIcon + eggActivity.icon;

        // Begin and end times are in seconds here, so the millisecond server time is divided by
        // 1000; both bounds are strict, e.g. begin 1000 and end 2000 give true at 1500 s but false
        // at exactly 2000 s.
        if (ActivityEggEndTime - Game.GainServerTimeInMills_bw()/1000 > 0 && Game.GainServerTimeInMills_bw() / 1000 - ActivityEggBeginTime > 0)
        {
            MagicalActivityState = true;
        }
        else
        {
            MagicalActivityState = false;
        }
    }

    /// <summary>
    /// Marks the copy activity as offline by clearing both running flags.
    /// </summary>
    public void ActivityCopyOufLine()
    {
        IntegralActivityState = false;
        ChartsActivityState = false;
        IntegralActivityOufLine = true;
    }

    public void ActivityCopyBattle(StructCopyActivity copyActivity)
    {
        BattlecopyActivity = new StructCopyActivity();
        BattlecopyActivity = copyActivity;
       Acty_icon = ActyIcon + copyActivity.icon_name;
        BattleActyTili = copyActivity.cost;
        
        // Unlike the egg check, the copy activity's times are compared with the millisecond server
        // time directly.
        if (copyActivity.end_time - Game.GainServerTimeInMills_bw() > 0 && Game.GainServerTimeInMills_bw() - copyActivity.begin_time > 0)
        {
            IntegralActivityState = true;
        }
        else
        {
            IntegralActivityState = false;
        }

        // Charts stay active until reward_time, whether or not the activity itself has ended.
        if (copyActivity.reward_time - Game.GainServerTimeInMills_bw() > 0)
        {
            ChartsActivityState = true;
        }
        else
        {
            ChartsActivityState = false;
        }

        // Both keys get the same empty list until a ranking response arrives; the dictionary is
        // cleared first because Add throws on a key that already exists.
        List<StructRankingInfo> R0 = new List<StructRankingInfo>();
        RankingClear();
        _rankActivityList.Add("ActyBtn01", R0);
        _rankActivityList.Add("ActyRoleBtn", R0);
    }
    /// <summary>
    /// 领奖刷新
    /// </summary>
    /// <param name="ays"></param>
    public void CopyActivityRewardRefresh(S2CStructCopyActivityReward ays)
    {
        if (ays.rewardType == (int)RANKINGREWARD.SCORE_REWARD)
        {
            foreach (StructCopyActivityReward CopyActivityRewardAG42 in ays.rewards)
            {
                BattleActyReward((int)RANKINGREWARD.SCORE_REWARD, CopyActivityRewardAG42, BattlecopyActivity.scoreRewards);
            }
        }
        else if (ays.rewardType == (int)RANKINGREWARD.RANKING)
        {
            foreach (StructCopyActivityReward CopyActivityRewardAG43 in ays.rewards)
            {
                BattleActyReward((int)RANKINGREWARD.RANKING, CopyActivityRewardAG43, BattlecopyActivity.rankingRewards);
            }
        }
    }

    /// <summary>
    /// Finds the stored reward whose reward_id matches the update, then removes it and appends the
    /// update, so the refreshed entry moves to the end of its list.
    /// </summary>
    private void BattleActyReward(int type,StructCopyActivityReward copyReward,List<StructCopyActivityReward> actyRewardlist)
    {
        foreach (StructCopyActivityReward reward in actyRewardlist)
        {
            if (reward.reward_id == copyReward.reward_id)
            {
                actBattleReward = reward;
            }
        }

        if (actBattleReward != null)
        {
            if (type == (int)RANKINGREWARD.SCORE_REWARD)
            {
                BattlecopyActivity.scoreRewards.Remove(actBattleReward);
                BattlecopyActivity.scoreRewards.Add(copyReward);
            }
            else if (type == (int)RANKINGREWARD.RANKING)
            {
                BattlecopyActivity.rankingRewards.Remove(actBattleReward);
                BattlecopyActivity.rankingRewards.Add(copyReward);
            }
            
        }
    }

    //排行
    public void ActivityCopyRanking(S2CStructCopyActivityRanking ays)
    {
        RankingClear();
        _rankActivityList.Add("ActyBtn01", ays.copyActivityRanking);
        _rankActivityList.Add("ActyRoleBtn", ays.roleCopyRanking);
    }

    private void RankingClear()
    {
        if (_rankActivityList != null)
        {
            _rankActivityList.Clear();
        }
    }


    public Dictionary<string, List<StructRankingInfo>> RankActivityList
    {
        get { return _rankActivityList; }
        set { _rankActivityList = value; }
    }

}
