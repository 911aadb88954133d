/*
 * Keeps the client's copy of the player's union and the wider union list, and turns server results
 * into state changes plus notifications. Each Do method writes the incoming values into the cached
 * fields or lists and then raises its matching event if anyone subscribed, so UI code reads the
 * getters after the event fires. The member list is ordered by TradeUnionMemberSort after init and
 * after joins or duty changes. The officer and vice caps come from the union base table row for
 * the current level. Leaving or being kicked resets the cache through Clear.
 */
using socket_struct;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会职务
/// </summary>
public struct TradeUnionDuty
{
    /// <summary>
    /// 公会会长
    /// </summary>
    public const int duty_unionLeader = 3;

    /// <summary>
    /// 公会副会长
    /// </summary>
    public const int duty_unionViceLeader = 2;

    /// <summary>
    /// 公会官员
    /// </summary>
    public const int duty_unionOffical = 1;

    /// <summary>
    /// 公会成员
    /// </summary>
    public const int duty_unionMember = 0;
}



/// <summary>
/// Most events carry no arguments, so handlers read the new values back from the properties, which
/// the Do methods update before raising them.
/// </summary>
public class TradeUnion_bw
{
    public delegate void OnInitTradeUnion();
    public event OnInitTradeUnion InitTradeUnion;

    public delegate void OnCreateTradeUnion();
    public event OnCreateTradeUnion CreateTradeUnion;

    public delegate void OnApplyTradeUnionSuccess(long leagueId, int isApply);
    public event OnApplyTradeUnionSuccess ApplyTradeUnionSuccess;

    public delegate void OnTradeUnionUpdateExp();
    public event OnTradeUnionUpdateExp TradeUnionUpdateExp;

    public delegate void OnTradeUnionUpdateLevel();
    public event OnTradeUnionUpdateLevel TradeUnionUpdateLevel;

    public delegate void OnTradeUnionChangeDutySuccess();
    public event OnTradeUnionChangeDutySuccess TradeUnionChangeDutySuccess;

    public delegate void OnTradeUnionQuitSuccess(long roleId);
    public event OnTradeUnionQuitSuccess TradeUnionQuitSuccess;

    public delegate void OnTradeUnionInvite(string roleName, long tradeId, string tradeName);
    public event OnTradeUnionInvite TradeUnionInvite;

    public delegate void OnTradeUnionInviteSuccess();
    public event OnTradeUnionInviteSuccess TradeUnionInviteSuccess;

    public delegate void OnTradeUnionKickSuccess(long kickedRoleId);
    public event OnTradeUnionKickSuccess TradeUnionKickSuccess;

    public delegate void OnTradeUnionUpdateNotice(string content);
    public event OnTradeUnionUpdateNotice TradeUnionUpdateNotice;

    public delegate void OnTradeUnionContributionUpdate(long contribution);
    public event OnTradeUnionContributionUpdate TradeUnionContributionUpdate;

    public delegate void OnTradeUnionMemberContributionUpdate(long contribution);
    public event OnTradeUnionMemberContributionUpdate TradeUnionMemberContributionUpdate;

    public delegate void OnTradeUnionMemberLeftContributionUpdate(long contribution);
    public event OnTradeUnionMemberLeftContributionUpdate TradeUnionMemberLeftContributionUpdate;

    public delegate void OnTradeUnionSkillListUpdate();
    public event OnTradeUnionSkillListUpdate TradeUnionSkillListUpdate;

    public delegate void OnTradeUnionMallListUpdate(List<StructItemCount> mallItemList);
    public event OnTradeUnionMallListUpdate TradeUnionMallListUpdate;

    public delegate void OnTradeUnionMallItemUpdate(StructItemCount itemInfo);
    public event OnTradeUnionMallItemUpdate TradeUnionMallItemUpdate;

    public delegate void OnTradeUnionDivineRewardUpdate(List<StructReward> rewardList);
    public event OnTradeUnionDivineRewardUpdate TradeUnionDivineRewardUpdate;

    public delegate void OnTradeUnionDivineInfoUpdate();
    public event OnTradeUnionDivineInfoUpdate TradeUnionDivineInfoUpdate;

    public delegate void OnTradeUnionDivineLogUpdate(List<S2CDivineLog> logList);
    public event OnTradeUnionDivineLogUpdate TradeUnionDivineLogUpdate;

    public delegate void OnTradeUnionAffirmApply();
    public event OnTradeUnionAffirmApply TradeUnionAffirmApply;

    public delegate void OnTradeUnionRefuseApply();
    public event OnTradeUnionRefuseApply TradeUnionRefuseApply;

    public delegate void OnTradeUnionApplyList();
    public event OnTradeUnionApplyList TradeUnionApplyList;

    public delegate void OnUpdateTradeUnionList();
    public event OnUpdateTradeUnionList UpdateTradeUnionList;

    public delegate void OnTradeUnionBuffLimit();
    public event OnTradeUnionBuffLimit TradeUnionBuffLimit;

    /// <summary>
    /// The player's own duty, one of the TradeUnionDuty values; the two caps bound how many
    /// officials and vice leaders the union may have and feed GetSpecailDutyMemberLeftNum.
    /// </summary>
    private int m_Duty;
    private int m_MaxOfficalNum;
    private int m_MaxViceNum;

    /// <summary>
    /// Countdown value set by DoTradeUnionBuffLimit or the BuffLimit setter.
    /// </summary>
    private int m_BuffLimit;


    //公会id
    private long m_Id;

    //公会名
    private string _Name;

    //公会公告
    private string m_Notice;

    //公会金库
    private long m_UnionMoney;

    //自身贡献度
    private long m_SelfContribution;

    //自身剩余贡献度
    private long m_SelfLeftContribution;

    //会长id
    private long m_LeaderId;

    //会长名字
    private string m_LeaderName;

    //公会等级
    private int m_Level;

    //公会经验
    private long m_CurExp;

    //当前成员数量
    private int m_CurMemNum;

    //创建时间
    private string m_CreateTime;

    //是否申请
    private int m_IsApplied;

    /// <summary>
    /// Replaced by reference from server data in DoInitTradeUnion, DoCreateTradeUnion and the
    /// memberList setter, so later edits here also change the list object the caller passed in.
    /// </summary>
    private List<StructTradeUnionMember> m_MemList = new List<StructTradeUnionMember>();

    private List<StructTradeUnionApply> m_ApplyList = new List<StructTradeUnionApply>();

    //被邀请角色名
    private string m_InviteRoleName;

    //被邀请公会Id
    private long m_InviteTradeId;

    //公会名
    private string m_InviteTradeName;

    /// <summary>
    /// These three lists are swapped wholesale by their Do methods and are not reset by Clear.
    /// </summary>
    public List<int> skillIdList = new List<int>();

    public List<StructItemCount> mallItemList = new List<StructItemCount>();

    public List<long> divineRoleInfoList = new List<long>();

    /// <summary>
    /// Other unions as last sent by the server; GetUnionNameById and the apply flags work on this
    /// list.
    /// </summary>
    private List<StructTradeUnion> m_TradeUnionList = new List<StructTradeUnion>();

    /// <summary>
    /// 获取官职描述符
    /// </summary>
    /// <param name="officalType"></param>
    /// <returns></returns>
    public string GetOfficalStr(int officalType)
    {
        // Any value outside the four duties returns an empty string.
        string officalStr = string.Empty;
        switch (officalType)
        {
            case TradeUnionDuty.duty_unionLeader:
                officalStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3236);
                break;
            case TradeUnionDuty.duty_unionViceLeader:
                officalStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3237);
                break;
            case TradeUnionDuty.duty_unionOffical:
                officalStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3238);
                break;
            case TradeUnionDuty.duty_unionMember:
                officalStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3239);
                break;
        }

        return officalStr;
    }

    /// <summary>
    /// 清空公会基本信息
    /// </summary>
    public void Clear()
    {
        // Called from DoTradeUnionQuitSuccess and DoTradeUnionKickSuccess when the affected role
        // is the player; every field of the player's own union goes back to zero or empty.
        m_Id = 0;
        _Name = string.Empty;
        m_Notice = string.Empty;
        m_UnionMoney = 0;
        m_SelfContribution = 0;
        m_SelfLeftContribution = 0;
        m_LeaderId = 0;
        m_LeaderName = string.Empty;
        m_Level = 0;
        m_CurExp = 0;
        m_CurMemNum = 0;
        m_CreateTime = string.Empty;
        m_IsApplied = 0;

        // Lists are emptied in place rather than replaced, so code still holding memberList,
        // applyList or tradeUnionList sees them empty; the null checks matter because the public
        // setters can assign null.
        if (m_MemList != null)
        {
            m_MemList.Clear();
        }
        if (m_TradeUnionList != null)
        {
            m_TradeUnionList.Clear();
        }
        if (m_ApplyList != null)
        {
            m_ApplyList.Clear();
        }
        m_InviteRoleName = string.Empty;
        m_InviteTradeId = 0;
        m_InviteTradeName = string.Empty;

        m_BuffLimit = 0;

        m_Duty = 0;
        m_MaxOfficalNum = 0;
        m_MaxViceNum = 0;
    }

    #region Get function

    /// <summary>
    /// Read-only from outside; it changes only through init, create, a duty change for the player,
    /// or Clear.
    /// </summary>
    public int Duty
    {
        get { return m_Duty; }
    }

    /// <summary>
    /// 军团buff倒计时
    /// </summary>
    public int BuffLimit
    {
        get { return m_BuffLimit; }
        set { m_BuffLimit = value; }
    }

    public long Id
    {
        get { return m_Id; }
        set { m_Id = value; }
    }

    public string name
    {
        get { return _Name; }
        set { _Name = value; }
    }

    public string notice
    {
        get { return m_Notice; }
        set { m_Notice = value; }
    }

    public long UnionMoney
    {
        get { return m_UnionMoney; }
        set { m_UnionMoney = value; }
    }

    public long SelfContribution
    {
        get { return m_SelfContribution; }
        set { m_SelfContribution = value; }
    }

    public long SelfLeftContribution
    {
        get { return m_SelfLeftContribution; }
        set { m_SelfLeftContribution = value; }
    }

    public long leaderId
    {
        get { return m_LeaderId; }
        set { m_LeaderId = value; }
    }

    public string leaderName
    {
        get { return m_LeaderName; }
        set { m_LeaderName = value; }
    }

    public int level
    {
        get { return m_Level; }
        set { m_Level = value; }
    }

    public long exp
    {
        get { return m_CurExp; }
        set { m_CurExp = value; }
    }

    public int memNum
    {
        get { return m_CurMemNum; }
        set { m_CurMemNum = value; }
    }

    public string createTime
    {
        get { return m_CreateTime; }
        set { m_CreateTime = value; }
    }

    public List<StructTradeUnionMember> memberList
    {
        get { return m_MemList; }
        set { m_MemList = value; }
    }

    /// <summary>
    /// Comparison for List.Sort that orders members in descending order, checking the online flag,
    /// duty, contribution, fight capacity, role level and role id in turn. For example, an online
    /// official (duty 1) comes before an offline leader, because the online flag is compared first.
    /// Between two online members, the leader (3) precedes a vice leader (2).
    /// </summary>
    private int TradeUnionMemberSort(StructTradeUnionMember member1, StructTradeUnionMember member2)
    {
        if (member1.isOnline < member2.isOnline)
            return 1;
        else if (member1.isOnline > member2.isOnline)
            return -1;

        if (member1.officialType < member2.officialType)
            return 1;
        else if (member1.officialType > member2.officialType)
            return -1;

        if (member1.contribution < member2.contribution)
            return 1;
        else if (member1.contribution > member2.contribution)
            return -1;

        if (member1.fight_capacity < member2.fight_capacity)
            return 1;
        else if (member1.fight_capacity > member2.fight_capacity)
            return -1;

        if (member1.roleLevel < member2.roleLevel)
            return 1;
        else if (member1.roleLevel > member2.roleLevel)
            return -1;

        if (member1.roleId < member2.roleId)
            return 1;
        else if (member1.roleId > member2.roleId)
            return -1;

        return 1;
    }

    /// <summary>
    /// Linear scan returning the first member with that role id, or null when none matches.
    /// </summary>
    public StructTradeUnionMember GetTradeUnionMemById(long roleId)
    {
        foreach (var member in m_MemList)
        {
            if (member.roleId == roleId)
            {
                return member;
            }
        }

        return null;
    }

    /// <summary>
    /// Changes the entry in place; callers re-sort afterwards because duty is a sort key.
    /// </summary>
    private void ChangeTradeUnionMemberDuty(long roleId, int newDuty)
    {
        foreach (var member in m_MemList)
        {
            if (member.roleId == roleId)
            {
                member.officialType = newDuty;
                break;
            }
        }
    }

    /// <summary>
    /// Returns how many seats of a duty are still free: officials count against m_MaxOfficalNum and
    /// any other duty against m_MaxViceNum. With a cap of 5 and 3 members holding the duty, the
    /// result is 2.
    /// </summary>
    public int GetSpecailDutyMemberLeftNum(int duty)
    {
        if (duty == TradeUnionDuty.duty_unionOffical)
        {
            int leftMem = m_MaxOfficalNum;

            foreach (StructTradeUnionMember member in m_MemList)
            {
                if (member.officialType == duty)
                {
                    leftMem--;
                }
            }

            return leftMem;
        }
        else
        {
            int leftMem = m_MaxViceNum;

            foreach (StructTradeUnionMember member in m_MemList)
            {
                if (member.officialType == duty)
                {
                    leftMem--;
                }
            }

            return leftMem;
        }
    }

    public int isApplied
    {
        get { return m_IsApplied; }
        set { m_IsApplied = value; }
    }

    public List<StructTradeUnionApply> applyList
    {
        get { return m_ApplyList; }
        set { m_ApplyList = value; }
    }

    private void UpdateReceiveApplyList(long roleId)
    {
        foreach (StructTradeUnionApply roleInfo in m_ApplyList)
        {
            // The break is required: removing from the list while the foreach continues would make
            // the enumerator throw on its next step. Only the first matching application is
            // removed.
            if (roleInfo.roleId == roleId)
            {
                m_ApplyList.Remove(roleInfo);
                break;
            }
        }
    }

    private void UpdateTradeUnionListApply(long leagueId, int isApply)
    {
        foreach (var leagueInfo in m_TradeUnionList)
        {
            // Only the cached union entry changes; an id not in the list is ignored.
            if (leagueInfo.id == leagueId)
            {
                leagueInfo.isApplied = isApply;
                break;
            }
        }
    }

    public string inviteRoleName
    {
        get { return m_InviteRoleName; }
        set { m_InviteRoleName = value; }
    }

    public long inviteTradeId
    {
        get { return m_InviteTradeId; }
        set { m_InviteTradeId = value; }
    }

    public string inviteTrade
    {
        get { return m_InviteTradeName; }
        set { m_InviteTradeName = value; }
    }
    #endregion

    #region Do function

    /// <summary>
    /// Loads the player's own union from the server record, sorts the members, and takes the
    /// player's duty and contributions from their own member entry.
    /// </summary>
    public void DoInitTradeUnion(StructTradeUnion data)
    {

        m_Id = data.id;
        _Name = data.name;
        m_Notice = data.notice;
        // The union treasury is taken from the record's contribution field.
        m_UnionMoney = data.contribution;
        m_LeaderId = data.roleId;
        m_LeaderName = data.roleName;
        m_Level = data.level;
        m_CurExp = data.exp;
        m_CurMemNum = data.currentCount;
        m_CreateTime = data.createTime;
        m_MemList = data.tradeUnionMember;
        m_MemList.Sort(TradeUnionMemberSort);

        // The player's role must be in the member list here; the same lookup runs three times, for
        // duty, contribution and remaining contribution.
        m_Duty = GetTradeUnionMemById(Game.ClientRoleInfo.role_id).officialType;

        m_SelfContribution = GetTradeUnionMemById(Game.ClientRoleInfo.role_id).contribution;
        m_SelfLeftContribution = GetTradeUnionMemById(Game.ClientRoleInfo.role_id).left_contribution;
        m_IsApplied = data.isApplied;

        // Seat caps depend on the union level and are read only here and in DoCreateTradeUnion, so
        // DoTradeUnionUpdateLevel leaves them at the values for the old level.
        ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex(m_Level);

        m_MaxViceNum = (int)row.GetRowField(ExlField_TradeUnionBase.Vicechairman);
        m_MaxOfficalNum = (int)row.GetRowField(ExlField_TradeUnionBase.Offical);

        if (InitTradeUnion != null)
        {
            InitTradeUnion();
        }
    }

    /// <summary>
    /// Same as DoInitTradeUnion, except that the creator's duty is fixed to 3, the leader value in
    /// TradeUnionDuty, and the member list is stored without sorting.
    /// </summary>
    public void DoCreateTradeUnion(StructTradeUnion data)
    {
        m_Id = data.id;
        _Name = data.name;
        m_Notice = data.notice;
        m_UnionMoney = data.contribution;
        m_LeaderId = data.roleId;
        m_LeaderName = data.roleName;
        m_Level = data.level;
        m_CurExp = data.exp;
        m_CurMemNum = data.currentCount;
        m_CreateTime = data.createTime;
        m_MemList = data.tradeUnionMember;
        m_Duty = 3;

        m_SelfContribution = GetTradeUnionMemById(Game.ClientRoleInfo.role_id).contribution;
        m_SelfLeftContribution = GetTradeUnionMemById(Game.ClientRoleInfo.role_id).left_contribution;

        m_IsApplied = data.isApplied;

        ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex(m_Level);

        m_MaxViceNum = (int)row.GetRowField(ExlField_TradeUnionBase.Vicechairman);
        m_MaxOfficalNum = (int)row.GetRowField(ExlField_TradeUnionBase.Offical);

        if (CreateTradeUnion != null)
        {
            CreateTradeUnion();
        }
    }

    public void DoApplyTradeUnionSuccess(long leagueId, int isApply)
    {
        // Only the cached list entry is touched here; the player's own isApplied is left as it
        // was.
        UpdateTradeUnionListApply(leagueId, isApply);

        if (ApplyTradeUnionSuccess != null)
        {
            ApplyTradeUnionSuccess(leagueId, isApply);
        }
    }

    public void DoTradeUnionUpdateExp(long exp)
    {
        m_CurExp = exp;
        if (TradeUnionUpdateExp != null)
        {
            TradeUnionUpdateExp();
        }
    }

    /// <summary>
    /// Only the cached level changes; the seat caps are not recalculated.
    /// </summary>
    public void DoTradeUnionUpdateLevel(int level)
    {
        m_Level = level;
        if (TradeUnionUpdateLevel != null)
        {
            TradeUnionUpdateLevel();
        }
    }

    /// <summary>
    /// Applies a duty change to any member, then re-sorts since duty is a sort key; m_Duty follows
    /// only when the changed role is the player.
    /// </summary>
    public void DoTradeUnionChangeDutySuccess(long roleId, int newDuty)
    {
        ChangeTradeUnionMemberDuty(roleId, newDuty);
        m_MemList.Sort(TradeUnionMemberSort);
        if (Game.ClientRoleInfo.role_id == roleId)
        {
            m_Duty = newDuty;
        }

        if (TradeUnionChangeDutySuccess != null)
        {
            TradeUnionChangeDutySuccess();
        }
    }

    public void DoTradeUnionQuitSuccess(long roleId)
    {
        // When the player leaves, the whole cache is cleared; for anyone else only their entry and
        // the member count change.
        if (roleId == Game.ClientRoleInfo.role_id)
        {
            Clear();
        }
        else
        {
            StructTradeUnionMember member = GetTradeUnionMemById(roleId);
            // An unknown role returns early, so subscribers are not notified.
            if (member == null)
            {
                return;
            }

            m_MemList.Remove(member);
            m_CurMemNum--;
        }

        if (TradeUnionQuitSuccess != null)
        {
            TradeUnionQuitSuccess(roleId);
        }
    }

    /// <summary>
    /// Stores who sent the invitation and which union it is for, then shows a dialog on MainUIPanel
    /// whose accept and decline callbacks answer with 1 or 0. The event is raised right after the
    /// dialog opens, not after the player answers. The union name is passed on but not stored in
    /// m_InviteTradeName.
    /// </summary>
    public void DoTradeUnionInvite(string roleName, long tradeId, string tradeName)
    {
        m_InviteRoleName = roleName;
        m_InviteTradeId = tradeId;
        GameObject mainUIPanel = GameObject.Find("MainUIPanel");

        MessageBox messageBox = new MessageBox();
        messageBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3234), roleName, tradeName), mainUIPanel, () =>
        {
            GameSendMsg.SendAcceptJoinTradeUnion(tradeId, roleName, 1);
        },
        () =>
        {
            GameSendMsg.SendAcceptJoinTradeUnion(tradeId, roleName, 0);
        }, -99999);

        if (TradeUnionInvite != null)
        {
            TradeUnionInvite(roleName, tradeId, tradeName);
        }
    }

    public void DoTradeUnionInviteSuccess(List<StructTradeUnionMember> data)
    {
        // Each new member raises the count by one; the list is sorted once after all are added.
        foreach (StructTradeUnionMember member in data)
        {
            m_MemList.Add(member);
            m_CurMemNum++;
        }

        m_MemList.Sort(TradeUnionMemberSort);

        if (TradeUnionInviteSuccess != null)
        {
            TradeUnionInviteSuccess();
        }
    }

    public void DoTradeUnionKickSuccess(long roleId, long kickedRoleId)
    {
        // Mirrors DoTradeUnionQuitSuccess, keyed on the kicked role: if the player is kicked,
        // everything is cleared; another member is removed; an unknown id returns without raising
        // the event.
        if (kickedRoleId == Game.ClientRoleInfo.role_id)
        {
            Clear();
        }
        else
        {
            StructTradeUnionMember member = GetTradeUnionMemById(kickedRoleId);
            if (member == null)
            {
                return;
            }

            m_MemList.Remove(member);
            m_CurMemNum--;
        }

        if (TradeUnionKickSuccess != null)
        {
            TradeUnionKickSuccess(kickedRoleId);
        }
    }

    public void DoTradeUnionUpdateNotice(string content, string roleName)
    {
        m_Notice = content;

        if (TradeUnionUpdateNotice != null)
        {
            TradeUnionUpdateNotice(content);
        }
    }

    public void DoTradeUnionContributionUpdate(long contribution)
    {
        m_UnionMoney = contribution;

        if (TradeUnionContributionUpdate != null)
        {
            TradeUnionContributionUpdate(m_UnionMoney);
        }
    }

    public void DoTradeUnionMemberContributionUpdate(long contribution)
    {
        // Both the stored self value and the player's entry in the member list are updated, so the
        // two stay equal; this needs the player to be present in m_MemList.
        m_SelfContribution = contribution;

        StructTradeUnionMember selfInfo = GetTradeUnionMemById(Game.ClientRoleInfo.role_id);
        selfInfo.contribution = contribution;

        if (TradeUnionMemberContributionUpdate != null)
        {
            TradeUnionMemberContributionUpdate(contribution);
        }
    }

    public void DoTradeUnionMemberLeftContributionUpdate(long contribution)
    {
        m_SelfLeftContribution = contribution;

        StructTradeUnionMember selfInfo = GetTradeUnionMemById(Game.ClientRoleInfo.role_id);
        selfInfo.left_contribution = contribution;

        if (TradeUnionMemberLeftContributionUpdate != null)
        {
            TradeUnionMemberLeftContributionUpdate(contribution);
        }
    }

    /// <summary>
    /// The incoming list is stored and sorted in ascending order in place, so the caller's list is
    /// sorted as well.
    /// </summary>
    public void DoTradeUnionSkillListUpdate(List<int> infoList)
    {
        skillIdList = infoList;
        skillIdList.Sort();

        if (TradeUnionSkillListUpdate != null)
        {
            TradeUnionSkillListUpdate();
        }
    }

    /// <summary>
    /// Stores the list by reference; DoTradeUnionMallItemUpdate later edits items in it.
    /// </summary>
    public void DoTradeUnionMallListUpdate(List<StructItemCount> itemList)
    {
        mallItemList = itemList;

        if (TradeUnionMallListUpdate != null)
        {
            TradeUnionMallListUpdate(itemList);
        }
    }

    public void DoTradeUnionMallItemUpdate(StructItemCount itemInfo)
    {
        foreach (StructItemCount item in mallItemList)
        {
            // An item is matched by both id and count, and only the first match gets the new
            // state; if none matches, the event still fires.
            if (item.item_id == itemInfo.item_id && item.count == itemInfo.count)
            {
                item.state = itemInfo.state;
                break;
            }
        }

        if (TradeUnionMallItemUpdate != null)
        {
            TradeUnionMallItemUpdate(itemInfo);
        }
    }

    /// <summary>
    /// Rewards here, like the logs below, are passed straight to subscribers; nothing from them is
    /// cached.
    /// </summary>
    public void DoTradeUnionDivineRewardUpdate(List<StructReward> rewardList)
    {
        if (TradeUnionDivineRewardUpdate != null)
        {
            TradeUnionDivineRewardUpdate(rewardList);
        }
    }

    public void DoTradeUnionDivineInfoUpdate(List<long> infoList)
    {
        divineRoleInfoList = infoList;

        if (TradeUnionDivineInfoUpdate != null)
        {
            TradeUnionDivineInfoUpdate();
        }
    }

    public void DoTradeUnionDivineLogUpdate(List<S2CDivineLog> logList)
    {
        if (TradeUnionDivineLogUpdate != null)
        {
            TradeUnionDivineLogUpdate(logList);
        }
    }

    /// <summary>
    /// Each accepted applicant is taken off the application list, added as a member and counted,
    /// then the members are sorted once.
    /// </summary>
    public void DoTradeUnionAffirmApply(List<StructTradeUnionMember> data)
    {
        foreach (StructTradeUnionMember member in data)
        {
            UpdateReceiveApplyList(member.roleId);
            m_MemList.Add(member);
            m_CurMemNum++;
        }

        m_MemList.Sort(TradeUnionMemberSort);

        if (TradeUnionAffirmApply != null)
        {
            TradeUnionAffirmApply();
        }
    }

    public void DoTradeUnionRefuseApply(long roleId)
    {
        // A role id of 0 refuses every pending application at once; any other id removes just that
        // applicant.
        if (roleId == 0)
        {
            m_ApplyList.Clear();
        }
        else
        {
            UpdateReceiveApplyList(roleId);
        }

        if (TradeUnionRefuseApply != null)
        {
            TradeUnionRefuseApply();
        }
    }

    public void DoTradeUnionApplyList(List<StructTradeUnionApply> data)
    {
        // Replaces the application list with the server's list rather than merging the two.
        m_ApplyList = data;

        if (TradeUnionApplyList != null)
        {
            TradeUnionApplyList();
        }
    }

    public List<StructTradeUnion> tradeUnionList
    {
        get { 
            return m_TradeUnionList; }
        set { m_TradeUnionList = value; }
    }

    public void DoUpdateTradeUnionList(List<StructTradeUnion> data)
    {
        // Replaces the union list; GetUnionNameById and UpdateTradeUnionListApply then work on
        // this new list.
        m_TradeUnionList = data;

        if (UpdateTradeUnionList != null)
        {
            UpdateTradeUnionList();
        }
    }

    /// <summary>
    /// Stores the countdown; the same field can also be set directly through BuffLimit.
    /// </summary>
    public void DoTradeUnionBuffLimit(int timeLimit)
    {
        m_BuffLimit = timeLimit;

        if (TradeUnionBuffLimit != null)
        {
            TradeUnionBuffLimit();
        }
    }

    /// <summary>
    /// 获取军团名
    /// </summary>
    /// <param name="unionId">军团id</param>
    /// <returns></returns>
    public string GetUnionNameById(long unionId)
    {
        // Looks the id up in the cached list of unions, not in the player's own union fields, and
        // returns an empty string when the list is null or holds no match. With two unions cached
        // and an id matching neither, a caller building a label gets an empty name.
        if (m_TradeUnionList != null)
        {
            foreach (var union in m_TradeUnionList)
            {
                if (union.id == unionId)
                {
                    return union.name;
                }
            }
        }

        return string.Empty;
    }
    #endregion

}
