/*
 * One row of the join-application list. InitData fills the labels and stores the role id and a
 * target object. A click sends OnMemberSelect with the role id to the target. OnSelected shows the
 * mark only on the row whose id matches.
 */
using UnityEngine;

/// <summary>
/// 入会申请列表的一行: 名字、等级、排名、战力; 点击时通知界面 OnMemberSelect(角色id)
/// </summary>
public class TradeUnionApplicationItemInfo : MonoBehaviour
{
    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    public UILabel m_RankLabel;
    public UILabel m_PowerLabel;
    public GameObject m_SelectedMark;   //选中标记

    public long m_RoleId;
    private GameObject m_Target;

    public void InitData(long roleId, string name, int level, int rank, int power, GameObject target)
    {
        m_RoleId = roleId;
        m_Target = target;
        SetLabel(m_NameLabel, name);
        SetLabel(m_LevelLabel, level.ToString());
        SetLabel(m_RankLabel, rank.ToString());
        SetLabel(m_PowerLabel, power.ToString());
        // Passing -1 makes the mark start hidden, unless the row's own role id is -1.
        OnSelected(-1);
    }

    public void OnSelected(long roleId)
    {
        if (m_SelectedMark != null)
        {
            m_SelectedMark.SetActive(roleId == m_RoleId);
        }
    }

    void OnClick()
    {
        if (m_Target != null)
        {
            // DontRequireReceiver means no error is raised if the target has no OnMemberSelect
            // method.
            m_Target.SendMessage("OnMemberSelect", m_RoleId, SendMessageOptions.DontRequireReceiver);
        }
    }

    static void SetLabel(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
