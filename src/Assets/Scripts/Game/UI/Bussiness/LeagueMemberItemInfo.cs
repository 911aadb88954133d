/*
 * One row of the guild member list. InitData fills six labels, greys them for offline members and
 * hides the selection mark. OnSelected shows the mark only when the given id matches this row's
 * role id. A click sends OnMemberSelect with this row's role id upward, to whichever object
 * handles it.
 */
using UnityEngine;

/// <summary>
/// 公会成员列表的一行: 名字、等级、职务、战力、贡献、离线时间; 点击时通知界面 OnMemberSelect(角色id)
/// </summary>
public class LeagueMemberItemInfo : MonoBehaviour
{
    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    public UILabel m_DutyLabel;
    public UILabel m_FightLabel;
    public UILabel m_ContributionLabel;
    public UILabel m_OfflineLabel;
    public GameObject m_SelectedMark;       //选中标记
    public Color m_OfflineColor = Color.gray;

    public GameObject m_ParentGO;           //接收选中的界面(空时由列表节点向上找)
    public long m_RoleId;
    private Transform m_List;

    /// <summary>
    /// dutyType 小于0表示不在线(文字变灰)
    /// </summary>
    public void InitData(long roleId, string name, string level, string duty, string fight, string contribution,
        string offline, Transform list, int dutyType)
    {
        m_RoleId = roleId;
        m_List = list;
        // Labels and texts are paired by index. A null label is skipped and its text is dropped.
        UILabel[] labels = { m_NameLabel, m_LevelLabel, m_DutyLabel, m_FightLabel, m_ContributionLabel, m_OfflineLabel };
        string[] texts = { name, level, duty, fight, contribution, offline };
        for (int i = 0; i < labels.Length; i++)
        {
            if (labels[i] != null)
            {
                labels[i].text = texts[i];
                // A negative dutyType greys every label. A value of zero or above leaves the label
                // colors untouched.
                if (dutyType < 0)
                {
                    labels[i].color = m_OfflineColor;
                }
            }
        }
        // Passing -1 hides the mark, unless this row's own id is -1.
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
        if (m_ParentGO != null)
        {
            // With an explicit receiver, only that object gets the message. Otherwise it goes to
            // the list node (or this row's parent) and to every ancestor above it, and each one
            // that has OnMemberSelect runs it.
            m_ParentGO.SendMessage("OnMemberSelect", m_RoleId, SendMessageOptions.DontRequireReceiver);
            return;
        }
        for (Transform t = m_List != null ? m_List : transform.parent; t != null; t = t.parent)
        {
            t.gameObject.SendMessage("OnMemberSelect", m_RoleId, SendMessageOptions.DontRequireReceiver);
        }
    }
}
