/*
 * Invite dialog: Start fills the title, tips and button captions from the text table. On confirm,
 * a non-empty name typed into m_InviteMem goes to the LeagueMemUI on the parent object, and then
 * the dialog destroys itself.
 */
using UnityEngine;
using socket_StructPlayer_0018;

public class LeagueInviteUI : MonoBehaviour {

    public UILabel m_TitleLabel;
    public UILabel m_TipsLabel;
    public UILabel m_InviteMem;

    public UIButtonText m_ConfirmBtn;
    public UIButtonText m_CancelBtn;

    void Start () {
        m_TitleLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3220);
        m_TipsLabel.text  = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3241);

        m_ConfirmBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4));
        m_CancelBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_5));
    }

	void Update () {
	
	}

    void OnConfirmInvite()
    {
        if (m_InviteMem.text == null || m_InviteMem.text == string.Empty)
        {
            return;
        }

        // This needs the parent to carry LeagueMemUI, which it does when
        // LeagueMemUI.OnInviteMember creates this dialog as its child.
        transform.parent.gameObject.GetComponent<LeagueMemUI>().C2SInviteMember(m_InviteMem.text);
        GameObject.Destroy(gameObject);
    }

}
