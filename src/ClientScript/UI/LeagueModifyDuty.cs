/*
 * Sets the guild duty of one member. InitData stores the member, shows the name and wires each
 * radio button to call OnDutySelect with its index, preselecting the current duty. OK sends a
 * change-duty guild operation and destroys the panel.
 */
using socket_StructPlayer_0018;
using UnityEngine;

/// <summary>
/// 任命职务面板: 显示成员名字, 选一个职务(TradeUnionDuty: 0成员~3会长)后确定, 发出任命
/// </summary>
public class LeagueModifyDuty : MonoBehaviour
{
    public UILabel m_NameLabel;             //成员名字
    public UIRadioButton[] m_DutyBtns;      //职务按钮, 下标即职务

    private long m_RoleId;
    private string m_RoleName;
    private int m_Duty;

    public void InitData(long roleId, string roleName, int duty)
    {
        m_RoleId = roleId;
        m_RoleName = roleName;
        m_Duty = duty;
        if (m_NameLabel != null)
        {
            m_NameLabel.text = roleName;
        }
        if (m_DutyBtns != null)
        {
            for (int i = 0; i < m_DutyBtns.Length; i++)
            {
                m_DutyBtns[i].user_data = i;
                m_DutyBtns[i].user_data_recvs = new GameObject[] { gameObject };
                m_DutyBtns[i].user_data_send_name = "OnDutySelect";
                m_DutyBtns[i].Startstate = i == duty;
            }
        }
    }

    void OnDutySelect(int duty)
    {
        m_Duty = duty;
    }

    void OnClickOK()
    {
        // The chosen duty travels as a decimal string in the last argument. Closing without OK
        // sends nothing.
        GameSendMsg.SendTradeUnionOperate((int)TradeUnionOpType.TradeUnionChangeDuty, m_RoleId, m_RoleName, string.Empty, m_Duty.ToString());
        Destroy(gameObject);
    }

    void OnClickClose()
    {
        Destroy(gameObject);
    }
}
