/// <summary>
/// 金币活动公用
/// </summary> 
public class GBNewActivity_bw
{
    public System.Collections.Generic.List<socket_struct.StructActivityInfo> GBDayLoginList = new System.Collections.Generic.List<socket_struct.StructActivityInfo>();
    public System.Collections.Generic.List<socket_struct.StructActivityInfo> GBDayOnlineAcyList = new System.Collections.Generic.List<socket_struct.StructActivityInfo>();
    public System.Collections.Generic.List<socket_struct.StructActivityReward> GBDayOnLineReward = new System.Collections.Generic.List<socket_struct.StructActivityReward>();

    public socket_struct.StructActivityInfo GBDayLoginActy;
    public socket_struct.StructActivityInfo GBDayOnLineActy;

    public int LoginNums;
    public int LoginRewardState;

    private int loginMoney;

    /// <summary>
    /// 登录领120w奖励id
    /// </summary>
    public int DayLoginRewardId;

    /// <summary>
    /// 登录奖励中是否已有发钱数据
    /// </summary>
    public bool bol;

    /// <summary>
    /// 天登奖励
    /// </summary> 
    public void GBNewActyDayLogin(socket_struct.StructActivityInfo GBDaylogin)
    { 
        // Keeps the latest login activity for DailyMoneyYoN and also appends it to GBDayLoginList;
        // nothing removes or deduplicates entries, so repeated calls with the same activity add it
        // again.
        GBDayLoginActy = GBDaylogin;
        GBDayLoginList.Add(GBDayLoginActy); 
    }

    /// <summary>
    /// 金币累计活动
    /// </summary> 
    public void GBNewActyOnline(socket_struct.StructActivityInfo GBDayOnLine)
    { 
        GBDayOnLineActy = GBDayOnLine;
        // Same pattern for the online activity: the latest one is kept in GBDayOnLineActy and
        // every call appends to GBDayOnlineAcyList.
        GBDayOnlineAcyList.Add(GBDayOnLine); 
    }

    /// <summary>
    /// 记录在线奖励列表
    /// </summary>
    /// <param name="GBAwardList"></param>
    public void GBNewActyReward(System.Collections.Generic.List<socket_struct.StructActivityReward> GBAwardList)
    {
        // A fresh list is filled element by element, so later adds or removals on GBAwardList do
        // not change which rewards GBDayOnLineReward holds.
        GBDayOnLineReward = new System.Collections.Generic.List<socket_struct.StructActivityReward>();
        foreach (socket_struct.StructActivityReward award in GBAwardList)
        {
            GBDayOnLineReward.Add(award);
        } 
    }

    //登录次数和登录奖励状态
    public void LoginRewards_bw(int loginNum, int loginStart)
    {
        LoginNums = loginNum;
        LoginRewardState = loginStart;
    }

    /// <summary>
    ///如果服务器没有数据自动添加每日登录120w
    /// </summary>
    private void DailyMoneyYoN()
    {
        // Sets bol when any reward of type 2 exists. break leaves only the inner loop, and bol is
        // never reset here, so once it is true it stays true for later calls.
        foreach (socket_struct.StructActivityRewardInfo AwardInfo in GBDayLoginActy.activityRewards)
        {
            for (int i = 0, Max = AwardInfo.rewards.Count; i < Max; i++)
            {
                socket_struct.StructReward reward = AwardInfo.rewards[i];
                if (reward.type == 2)
                {
                    bol = true;
                    break;
                }
            }
        }

        if (!bol)
        {
            // The role level is used as the Login table row index; if that row is missing,
            // loginMoney keeps its previous value, which is 0 before any successful read.
            int y = Game.ClientRoleInfo.role_level;
            ExlRow_bw Loginx = ExlDataMgr.Login.GetRowByIndex(y);
            if (Loginx != null)
                loginMoney = (int)Loginx.GetRowField(ExlField_Login.Login_1);

            // A single StructReward instance with type 2, amount loginMoney and arg2 1 is shared
            // by every reward info it is added to.
            socket_struct.StructReward reward1 = new socket_struct.StructReward();
            reward1.type = 2;
            reward1.arg1 = loginMoney;
            reward1.arg2 = 1;

            foreach (socket_struct.StructActivityRewardInfo AwardInfo in GBDayLoginActy.activityRewards)
            {
                AwardInfo.rewards.Add(reward1);
            }
        }
    }
}
