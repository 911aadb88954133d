/*
 * Holds a liveness total plus a list of assistant entries and a list of reward entries, set by
 * InitData and then updated by UpdateAwardList and UpdataAssistantList. The assistant list is
 * sorted on init and after each update so that used-up entries sink to the end. Each change raises
 * RefreshAssistantList, and a reward update also raises GetAssistantAwardSuccess with its id. Both
 * lists start null, so lookups expect InitData to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class AssistantManager
{
    //委托事件

    public delegate void OnAssistantAward(int typeId);//领取奖励后更新表
    public event OnAssistantAward GetAssistantAwardSuccess;

    public delegate void OnAssistantList();//刷新找回列表更新表
    public event OnAssistantList RefreshAssistantList;

    int m_liveness;//活跃度
    List<StructAssistant> m_assistantList;//协助列表
    List<StructAssistantReward> m_assistantAwardList;//协助奖励列表

    public AssistantManager()
    {

    }

    public int liveness
    {
        get { return m_liveness; }
        set { m_liveness = value; }
    }

    public List<StructAssistant> assistantList
    {
        get { return m_assistantList; }
        set { m_assistantList = value; }
    }

    public StructAssistant GetAssistantInfo(int typeId)
    {
        foreach (StructAssistant assistant in m_assistantList)
        {
            if (assistant.type == typeId)
                return assistant;
        }

        return null;
    }

    /// <summary>
    /// Used by List.Sort: entries with no uses left (max - used == 0) go after those with uses
    /// remaining, and each group is ordered by ascending order. For example, A(max 3, used 3, order
    /// 1) against B(max 3, used 1, order 5) returns 1, so B comes first.
    /// </summary>
    int SortAssistantList(StructAssistant data1, StructAssistant data2)
    {
        bool first1 = (data1.max - data1.used) == 0 ? true : false;
        bool first2 = (data2.max - data2.used) == 0 ? true : false;
        if (first1 && first2)
        {
            return data1.order.CompareTo(data2.order);
        }
        else if (first1)
            return 1;
        else if (first2)
            return -1;
        else
        {
            return data1.order.CompareTo(data2.order);
        }
    }

    public List<StructAssistantReward> assistantAwardList
    {
        get { return m_assistantAwardList; }
        set { m_assistantAwardList = value; }
    }

    public StructAssistantReward GetAssistantAwardInfo(int typeId)
    {
        foreach (StructAssistantReward award in m_assistantAwardList)
        {
            if (award.id == typeId)
                return award;
        }

        return null;
    }

    /// <summary>
    /// Returns the id of the last claimed entry by list position, not the highest id, or 0 if no
    /// is_reward is positive.
    /// </summary>
    public int GetLastAwardIdToShow()
    {
        int lastRecieveId = 0;
        foreach (StructAssistantReward award in m_assistantAwardList)
        {
            if (award.is_reward > 0)
                lastRecieveId = award.id;
        }

        return lastRecieveId;
    }

    public void Clear()
    {
        m_liveness = 0;

        if (m_assistantList != null)
            m_assistantList.Clear();

        if (m_assistantAwardList != null)
            m_assistantAwardList.Clear();
    }

    public void InitData(int liveness, List<StructAssistant> assistantList, List<StructAssistantReward> awardList)
    {
        m_liveness = liveness;
        m_assistantList = assistantList;

        // The caller's list is kept by reference, so this sorts that same object in place.
        m_assistantList.Sort(this.SortAssistantList);  
        m_assistantAwardList = awardList;

        if (RefreshAssistantList != null)
            RefreshAssistantList();
    }

    public void UpdateAwardList(S2CStructAssistantReward awardInfo)
    {
        foreach (StructAssistantReward assist in m_assistantAwardList)
        {
            if (assist.id == awardInfo.type)
            {
                // If no id matches, nothing changes, but both events still fire.
                assist.is_reward = awardInfo.result;
                break;
            }
        }

        if (GetAssistantAwardSuccess != null)
            GetAssistantAwardSuccess(awardInfo.type);

        if (RefreshAssistantList != null)
            RefreshAssistantList();
    }

    //完成一次找回后更新协助列表
    public void UpdataAssistantList(StructAssistant assistantInfo)
    {
        foreach (StructAssistant assist in m_assistantList)
        {
            if (assist.type == assistantInfo.type)
            {
                ExlRow_bw row = ExlDataMgr.Assistant.GetRowByIndex(assistantInfo.type);
                int base_liveness = (int)row.GetRowField(ExlField_Assistant.Assistant);

                // Adds the new uses times the table's per-use value: used going from 1 to 3 with a
                // base of 10 adds 20.
                m_liveness += (assistantInfo.used - assist.used) * base_liveness;

                assist.used = assistantInfo.used;
                assist.max = assistantInfo.max;
                assist.can_find = 0;
                break;
            }
        }

        // Sorts again so an entry that just reached max moves behind those with uses left.
        m_assistantList.Sort(this.SortAssistantList);  
        if (RefreshAssistantList != null)
            RefreshAssistantList();
    }
}
