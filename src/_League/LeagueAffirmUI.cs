/*
 * Shows the pending applications to the player's union and lets the player accept or reject them.
 * OnEnable writes the localized header and button texts, subscribes FillItem to three
 * TradeUnionMgr events and requests the apply list. OnDisable removes the same three handlers, so
 * the two methods must stay paired. FillItem rebuilds the rows from TradeUnionMgr.applyList and
 * selects the first entry. The accept and refuse handlers send the selected role id with
 * OPER_ALLY_APPLY and a flag of "1" or "0".
 */
using System;
using UnityEngine;

public class LeagueAffirmUI : MonoBehaviour
{
    public UILabel m_MemName;
    public UILabel m_MemLevel;
    public UILabel m_MemRank;
    public UILabel m_MemPower;
    
    public UIButtonText m_AgreeBtn;
    public UIButtonText m_RefuseAllBtn;
    public UIButtonText m_RefuseBtn;

    public GameObject m_ApplicationList;
    public GameObject m_ApplicationItemInfoPrefab;

    /// <summary>
    /// A value of -1 means nothing is selected. FillItem resets to it, so with an empty apply list
    /// it stays -1, and that is the id the single accept and refuse handlers send.
    /// </summary>
    private long m_SelectRoleId = -1;

    void OnEnable()
    {
        m_MemName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3215);
        m_MemLevel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
        m_MemRank.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3226);
        m_MemPower.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3283);

        m_RefuseAllBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3224));
        m_AgreeBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3229));
        m_RefuseBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3230));
        // The list reply and the two apply events all use the same handler, which rebuilds the
        // whole list.
        Game.TradeUnionMgr.TradeUnionApplyList += FillItem;
        Game.TradeUnionMgr.TradeUnionAffirmApply += FillItem;
        Game.TradeUnionMgr.TradeUnionRefuseApply += FillItem;
        GameSendMsg.SendRequireTradeUnionApplyList();
    }

    void OnDisable()
    {
        Game.TradeUnionMgr.TradeUnionApplyList -= FillItem;
        Game.TradeUnionMgr.TradeUnionAffirmApply -= FillItem;
        Game.TradeUnionMgr.TradeUnionRefuseApply -= FillItem;
    }

    private void FillItem()
    {
        m_SelectRoleId = -1;
        NGUITools.RemoveChildImmediate(m_ApplicationList.transform);
        /// 加载数据
        for (int i = 0; i < Game.TradeUnionMgr.applyList.Count; ++i)
        {
            socket_struct.StructTradeUnionApply pApply = Game.TradeUnionMgr.applyList[i];
            GameObject item = NGUITools.AddChild(m_ApplicationList, this.m_ApplicationItemInfoPrefab);
            item.GetComponent<UIDragObject>().target = m_ApplicationList.transform;
            TradeUnionApplicationItemInfo script = item.GetComponent<TradeUnionApplicationItemInfo>();
            script.InitData(pApply.roleId, pApply.roleName, pApply.level, pApply.order, (int)pApply.fight_capacity, this.gameObject);
            // Only the first applicant passes this test, because m_SelectRoleId then holds its id.
            // OnMemberSelect is called once, while only the rows created so far exist.
            if (m_SelectRoleId < 0)
            {
                OnMemberSelect(pApply.roleId);
                m_SelectRoleId = pApply.roleId;
            }
        }

        m_ApplicationList.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Turns an elapsed time in seconds into relative text, testing a week first, then days, hours
    /// and minutes. For example, 90000 s is under a week and 90000 / 86400 = 1, so the day text is
    /// formatted with 1. Anything under 60 s is formatted as 1 minute.
    /// </summary>
    private string GetApplyTime(long applyTime)
    {        
        long day = applyTime / (7 * 24 * 60 * 60);
        if (day > 0)
        {
            return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3249);         // 一周前
        }

        day = applyTime / ( 24 * 60 * 60);
        if (day> 0)
        {
            return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3252), day);        // day 天前
        }

        long hour = applyTime / (60 * 60);
        if (hour > 0)
        {
            return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3251), hour);      // hour 小时前
        }

        long minute = applyTime / 60;
        if (minute > 0)
        {
            return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), minute);    // min 分前
        }

        return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), 1);
    }

    /// <summary>
    /// Stores the id. Every TradeUnionApplicationItemInfo under the list then receives it through
    /// OnSelected and sets its own selected state from it.
    /// </summary>
    public void OnMemberSelect(long memberId)
    {
        m_SelectRoleId = memberId;
        var itemInfos = m_ApplicationList.gameObject.GetComponentsInChildren<TradeUnionApplicationItemInfo>();
        foreach (TradeUnionApplicationItemInfo itemInfo in itemInfos)
        {
            itemInfo.OnSelected(memberId);
        }
    }

    private void OnClickAffirm()
    {
        GameSendMsg.SendTradeUnionOperate((int)SocketCommon_Account.S2CPkgCommonType.OPER_ALLY_APPLY, m_SelectRoleId, string.Empty, string.Empty, "1");
    }

    private void OnClickRefuse()
    {
        GameSendMsg.SendTradeUnionOperate((int)SocketCommon_Account.S2CPkgCommonType.OPER_ALLY_APPLY, m_SelectRoleId, string.Empty, string.Empty, "0");
    }

    private void OnClickAgreeAllApplies()
    {
        MessageBox msgBox = new MessageBox();
        msgBox.Show(
         ExlDataMgr.GetText(GCGameText_bw.GC_Text_3231),
        this.gameObject, () =>
        {
            // Role id 0 is sent only if the confirmation box is accepted. The clear-all handler
            // below sends the same request with flag "0".
            GameSendMsg.SendTradeUnionOperate((int)SocketCommon_Account.S2CPkgCommonType.OPER_ALLY_APPLY, 0, string.Empty, string.Empty, "1");
        });
    }

    private void OnClickClearAllApplies()
    {
        MessageBox msgBox = new MessageBox();
        msgBox.Show(
         ExlDataMgr.GetText(GCGameText_bw.GC_Text_3231),
        this.gameObject, () =>
        {
            GameSendMsg.SendTradeUnionOperate((int)SocketCommon_Account.S2CPkgCommonType.OPER_ALLY_APPLY, 0, string.Empty, string.Empty, "0");
        });
    }

}
