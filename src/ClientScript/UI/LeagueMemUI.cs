/*
 * Member management panel. On enable it subscribes to manager events, resets the selection, sets
 * buttons from the player's duty and the TradeUnionDuty table, and builds one row per entry in
 * memberList. Invites, confirmed applications and other members' exits rebuild the rows.
 * OnMemberSelect stores the chosen role in m_SelectRoleId for the kick action. Dismiss, kick and
 * quit ask for confirmation in a MessageBox before sending, while invites go through a child
 * LeagueInviteUI that calls back C2SInviteMember.
 */
using System;
using UnityEngine;
using socket_StructPlayer_0018;
using socket_struct;

using Object = UnityEngine.Object;

public class LeagueMemUI : MonoBehaviour 
{
    public UILabel m_MemName;
    public UILabel m_MemLevel;
    public UILabel m_MemDuty;
    public UILabel m_MemDonate;
    public UILabel m_MemOffline;

    public UIButtonText m_InviteBtn;
    public UIButtonText m_KickBtn;
    public UIButtonText m_DutyModifyBtn;
    public UIButtonText m_TransferBtn;
    public UIButtonText m_DismissBtn;
    public UIButtonText m_QuitBtn;

    public GameObject m_LeagueMemList;

    private static string m_LeagueModifyDutyPrefab = "PrefabN/UI/League/LeagueModifyDuty";
    private static string m_LeagueInvitePrefab = "PrefabN/UI/League/LeagueInviteUI";
    private static string m_LeagueMemberItemInfoPrefab = "PrefabN/UI/League/LeagueMemItem";

    /// <summary>
    /// Set to -1 on every enable and replaced when a row is picked. The kick action looks this id
    /// up and stops if no member matches.
    /// </summary>
    private long m_SelectRoleId;

	void Start () 
    {
        m_MemName.text  = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3215);
        m_MemLevel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
        m_MemDuty.text  = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3219);
        m_MemDonate.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3217);
        m_MemOffline.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3218);

        // buttons
        m_InviteBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3220));
        m_KickBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3221));
        m_DutyModifyBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3222));
        m_TransferBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3223));
        m_DismissBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3224));
        m_QuitBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3225));

    }

    void Update()
    {
	    
	}

    void OnEnable()
    {

        // 更新界面
        Game.TradeUnionMgr.TradeUnionAffirmApply    += FillItem;
        Game.TradeUnionMgr.TradeUnionInviteSuccess  += FillItem;
        // Kick and quit share one handler, which ignores the local player's own exit.
        Game.TradeUnionMgr.TradeUnionKickSuccess    += QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess    += QuitTradeUnion;

        // Reset each time the panel is shown, so an earlier choice can't carry over to a kick.
        m_SelectRoleId = -1;

        RefreshButtonState();
        FillItem();

    }

    void OnDisable()
    {
        Game.TradeUnionMgr.TradeUnionAffirmApply     -= FillItem;
        Game.TradeUnionMgr.TradeUnionInviteSuccess   -= FillItem;
        Game.TradeUnionMgr.TradeUnionKickSuccess     -= QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess     -= QuitTradeUnion;

    }

    /// <summary>
    /// Duty 3 cannot quit. Any other duty can quit but can neither dismiss nor transfer.
    /// </summary>
    void RefreshButtonState()
    {
        // button state
        // 会长可以解散军团，其他的可以退出军团
        if (Game.TradeUnionMgr.Duty != 3)
        {
            m_DismissBtn.GetComponentInChildren<UIImageButton>().enable = false;
            m_TransferBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }
        else
        {
            m_QuitBtn.GetComponentInChildren<UIImageButton>().enable = false;
            m_TransferBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }

        // The duty picks a column of the TradeUnionDuty table: 3 chairman, 2 vice chairman, 1
        // official, anything else member.
        int index;
        if (Game.TradeUnionMgr.Duty == 3)
        {
            index = ExlField_TradeUnionDuty.ChairmanRight;
        }
        else if (Game.TradeUnionMgr.Duty == 2)
        {
            index = ExlField_TradeUnionDuty.VicechairmanRight;
        }
        else if (Game.TradeUnionMgr.Duty == 1)
        {
            index = ExlField_TradeUnionDuty.OfficalRight;
        }
        else
        {
            index = ExlField_TradeUnionDuty.MemberRight;
        }

        // 根据权限 修改按钮状态 
        // 邀请
        ExlRow_bw row = ExlDataMgr.TradeUnionDuty.GetRowByIndex(1);
        // int.Parse throws if the cell isn't a whole number, which stops the rest of this method.
        // A value above zero grants the right.
        int value = int.Parse(row.GetRowField(index).ToString());
        if (value > 0)
        {
            m_InviteBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            m_InviteBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }

        // 踢人
        row = ExlDataMgr.TradeUnionDuty.GetRowByIndex(2);// [2]为踢人 对应表格内容
        int value1 = int.Parse(row.GetRowField(index).ToString());
        if (value1 > 0)
        {
            m_KickBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            m_KickBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }

        // 修改职位
        row = ExlDataMgr.TradeUnionDuty.GetRowByIndex(3);// [3]修改职位、转让 对应表格内容
        int value3 = int.Parse(row.GetRowField(index).ToString());
        if (value3 > 0)
        {
            m_DutyModifyBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            m_DutyModifyBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }

        // These run last, so duty modify and transfer end up disabled whatever the table or the
        // duty said above.
        m_DutyModifyBtn.GetComponentInChildren<UIImageButton>().enable = false;
        m_TransferBtn.GetComponentInChildren<UIImageButton>().enable = false;

    }

    /// <summary>
    /// Clears and rebuilds every member row, loading the prefab once per rebuild. Online members
    /// get a fixed text, and offline ones get the time since loginTime.
    /// </summary>
    void FillItem()
    {
        NGUITools.RemoveChildImmediate(m_LeagueMemList.transform);

        var temp = Global.Instance.BundleManagerN.LoadBundleResource(m_LeagueMemberItemInfoPrefab, string.Empty, true, typeof(Object), true);
        GameObject go = temp as GameObject;

        for (int i = 0; i < Game.TradeUnionMgr.memberList.Count; i++)
        {
            StructTradeUnionMember member = Game.TradeUnionMgr.memberList[i];

            GameObject memInfo = NGUITools.AddChild(m_LeagueMemList, go);

            memInfo.GetComponent<UIDragObject>().target = m_LeagueMemList.transform;

            LeagueMemberItemInfo info = memInfo.GetComponent<LeagueMemberItemInfo>();

            string m_DutyTitle = GetOfficalStr(member.officialType);

            string m_lastLogOff = null;
            if (member.isOnline > 0)
            {
                m_lastLogOff = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3253);
            }
            else
            {
                // Server time in milliseconds divided by 1000 gives seconds, so loginTime is
                // treated as seconds here.
                m_lastLogOff = GetLogoffTime((Game.GainServerTimeInMills_bw() / 1000) - member.loginTime);
            }
            info.InitData(member.roleId, member.name, member.roleLevel.ToString(), m_DutyTitle,
                                      member.fight_capacity.ToString(), member.contribution.ToString(), m_lastLogOff, m_LeagueMemList.transform, -1);
        }
        m_LeagueMemList.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Maps an official type to its title text; any value outside 0 to 3 yields an empty string.
    /// </summary>
    string GetOfficalStr(int officalType)
    {
        string str = string.Empty;

        switch (officalType)
        {
            case 3: // 军团长
                str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3236);
                break;

            case 2: // 副军团长
                str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3237);
                break;

            case 1: // 军团官员
                str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3238);
                break;

            case 0:
                str = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3239);
                break;

        }
        return str;
    }

    // 10小时 刚刚离开 ** 周 ** 天 ** 小时 ** 分钟
    string GetLogoffTime(long logoffTime)
    {
        // Picks the largest whole unit of the elapsed seconds. A week or more gives one fixed text
        // with no number; otherwise the day, hour or minute format gets the count. Example: 90000
        // s is 0 weeks and 1 day (86400 s), so the day text gets 1. Anything under 60 s, including
        // a negative gap, still reports 1 minute.
        long week = (logoffTime / 604800);
        if (week > 0)
        {
            return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3249);

        }

        long day = (logoffTime / 86400);
        if (day > 0)
        {
            return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3252), day);
        }

        long hour = (logoffTime / 3600);
        if (hour > 0)
        {
            return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3251), hour);

        }

        long minute = (logoffTime / 60);
        if (minute > 0)
        {
            return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), minute);

        }
        return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), 1);

    }

    void QuitTradeUnion(long roleId)
    {
        // When the local player is the one leaving, the rows are left as they are; only another
        // member's exit rebuilds the list.
        if (roleId == Game.ClientRoleInfo.role_id)
        {
            return;
        }

        FillItem();
    }

    void OnModifyDuty()
    {
        var temp = Global.Instance.BundleManagerN.LoadBundleResource(m_LeagueModifyDutyPrefab, string.Empty, true, typeof(Object), true);
        GameObject go = temp as GameObject;

        // The duty dialog is a child of this panel, shifted 20 units along negative z like the
        // invite dialog.
        GameObject newDlg = NGUITools.AddChild(gameObject, go);
        LeagueModifyDuty ui = newDlg.GetComponent<LeagueModifyDuty>();

        Vector3 pos = ui.transform.localPosition;
        pos.z += -20.0f;
        ui.transform.localPosition = pos;
        ui.InitData(1, "abcde", 2);
    }

    void OnInviteMember()
    {
        var temp = Global.Instance.BundleManagerN.LoadBundleResource(m_LeagueInvitePrefab, string.Empty, true, typeof(Object), true);
        GameObject go = temp as GameObject;

        // This must be a direct child, because LeagueInviteUI finds this component through its
        // parent on confirm.
        GameObject newDlg = NGUITools.AddChild(gameObject, go);
        LeagueInviteUI ui = newDlg.GetComponent<LeagueInviteUI>();
      
        Vector3 pos = ui.transform.localPosition;
        pos.z += -20.0f;
        ui.transform.localPosition = pos;

    }

    void OnDismissLeague()
    {
        // Only a player with a union is asked. The id is read when the player confirms, not when
        // the box opens.
        if (Game.TradeUnionMgr.Id > 0)
        {
            MessageBox box = new MessageBox();
            box.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3248), gameObject,
                delegate
                {
                    GameSendMsg.SendDismissTradeUnion(Game.TradeUnionMgr.Id);
                });

        }
    }

    void OnKickOutTradeUnion()
    {
        // Refuses the player's own row, then any id the manager can't resolve.
        if (m_SelectRoleId == Game.ClientRoleInfo.role_id)
        {
            return;
        }

        StructTradeUnionMember member = Game.TradeUnionMgr.GetTradeUnionMemById(m_SelectRoleId);
        if (member == null)
        {
            return;
        }
        if (Game.TradeUnionMgr.Id > 0)
        {
            MessageBox box = new MessageBox();
            box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3233), member.name), gameObject,
                delegate
                {
                    // The delegate reads m_SelectRoleId at confirm time, so it sends whatever row
                    // is selected then.
                    GameSendMsg.SendTradeUnionOperate((int)TradeUnionOpType.TradeUnionKickOff, m_SelectRoleId, string.Empty,
                                                                       string.Empty, string.Empty);
                });

        }
    }

    void OnQuitTradeUnion()
    {
        if (Game.TradeUnionMgr.Id > 0)
        {
            MessageBox box = new MessageBox();
            box.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3232), gameObject,
                delegate
                {
                    // Sent only after confirmation; the panel change comes later, through
                    // TradeUnionQuitSuccess.
                    GameSendMsg.SendQuitTradeUnion();
                });
        }

    }

    public void C2SInviteMember(string roleName)
    {
        // Invites by name alone, with role id 0. The rows refresh when TradeUnionInviteSuccess
        // fires.
        GameSendMsg.SendTradeUnionOperate((int)TradeUnionOpType.TradeUnionInvite, 0, roleName,
                                                           string.Empty, string.Empty);
    }

    public void OnMemberSelect(long memberId)
    {
        // Stores the choice for kicking and passes the id to the OnSelected of each built row.
        m_SelectRoleId = memberId;

        LeagueMemberItemInfo[] infos = m_LeagueMemList.gameObject.GetComponentsInChildren<LeagueMemberItemInfo>();
        foreach (LeagueMemberItemInfo info in infos)
        {
            info.OnSelected(memberId);
        }
    }

}
