/*
 * Shows the player's league panel: the header fields, the member list and an operations popup.
 * OnEnable subscribes handlers to Game.TradeUnionMgr events and OnDisable removes the same set, so
 * updates reach the panel only while it is active. OnEnable then fills the header, when the player
 * belongs to a league, and rebuilds the member list. Each handler redraws only the part it
 * concerns, and several ignore their argument and read the current value from TradeUnionMgr. Most
 * button handlers close the popup and spawn a child prefab over the panel; member rows report
 * clicks through OnMemberSelect.
 */
using UnityEngine;
using System;

public class LeagueInfoUI : MonoBehaviour
{
    public UIButtonText _DevoteBtn;
    public UIButtonText _StarBtn;
    public UIButtonText _StoreBtn;
    public UIButtonText _SkillBtn;
    public UIButtonText _OperateBtn;

    /// <summary>
    /// RefreshButtonState shows or hides these two according to the current level's table row.
    /// </summary>
    public GameObject m_StoreButton;
    public GameObject m_SkillButton;
    /// <summary>
    /// Popup holding the operation buttons. It is hidden in Start, toggled by
    /// OnShowOperatePanelBtn, and closed again by each action handler before that handler opens
    /// something.
    /// </summary>
    public GameObject m_OperatePanel;
    public UIButtonText m_LeagueOpBtn;
    public UIButtonText m_ExitBtn;
    public UIButtonText m_LeagueListBtn;
    public UIButtonText m_NoticeBtn;
    /// <summary>
    /// Popup backgrounds. RefreshButtonState rescales both to fit the buttons the player's duty
    /// allows.
    /// </summary>
    public UISlicedSprite m_OperateBG1;
    public UITexture m_OperateBG2;

    public UILabel m_TitleLabel; 
    public UILabel m_LeagueName;
    public UILabel m_LeagueLevel;
    public UILabel m_LeagueLeader;
    public UILabel m_LeagueExp;
    public UILabel m_LeagueValue;
    public UILabel m_LeagueMem;
    public UILabel m_SelfLeftDevote;
    public UILabel m_NoticeInfo;
    public UILabel m_LeagueNotice;

    public UILabel m_MemName;
    public UILabel m_MemLevel;
    public UILabel m_MemDuty;
    public UILabel m_MemPower;
    public UILabel m_MemDonate;
    public UILabel m_MemOffline;

    /// <summary>
    /// Grid parent for member rows; FillItem clears it and repopulates it.
    /// </summary>
    public GameObject m_LeagueMemList;
    public GameObject m_NoticePrefab;
    public GameObject m_LeagueListPrefab;
    public GameObject m_LeagueMemItemPrefab;
    public GameObject m_LeagueStarUI;
    public GameObject m_LeagueOperatePrefab;
    public GameObject m_LeagueMallPrefab;
    public GameObject m_LeagueSkillPrefab;
    public GameObject m_LeagueDevotePrefab;

    /// <summary>
    /// Role id of the member last picked through OnMemberSelect; -1 means none, and each OnEnable
    /// resets it to -1.
    /// </summary>
    private long m_SelectRoleId;
    /// <summary>
    /// At or above this level, experience shows "--" instead of reading a target from the table.
    /// </summary>
    private int m_MaxTradeUnionLevel = 10;

    /// <summary>
    /// Unity calls this once, after the first OnEnable, so it runs after the header and list are
    /// already filled. It only writes column captions and button texts, which OnEnable never
    /// touches.
    /// </summary>
    void Start()
    {
        this.m_NoticeInfo.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3109);

        this.m_MemName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3215);
        this.m_MemLevel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
        this.m_MemDuty.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3219);
        this.m_MemPower.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3283);
        this.m_MemDonate.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3217);
        this.m_MemOffline.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3218);

        this._DevoteBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3201));
        this._StarBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3202));
        this._StoreBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3203));
        this._SkillBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3204));
        this._OperateBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3205));
        this.m_LeagueOpBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3208));
        this.m_NoticeBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3211));
        this.m_LeagueListBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3212));
        this.m_ExitBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3210));

        this.m_OperatePanel.SetActive(false);
    }

    void OnEnable()
    {
        // Every subscription here is mirrored by a removal in OnDisable. Dropping either side
        // would leave a disabled panel still receiving manager events.
        Game.TradeUnionMgr.TradeUnionUpdateNotice += this.UpdateTradeUnionNotice;
        Game.TradeUnionMgr.TradeUnionAffirmApply += this.UpdateTradeUnionMemNum;
        Game.TradeUnionMgr.TradeUnionInviteSuccess += this.UpdateTradeUnionMemNum;

        // The list is rebuilt from scratch on affirm-apply, invite and duty-change events, and
        // also through RefreshContribution and QuitTradeUnion.
        Game.TradeUnionMgr.TradeUnionAffirmApply += this.FillItem;
        Game.TradeUnionMgr.TradeUnionInviteSuccess += this.FillItem;
        Game.TradeUnionMgr.TradeUnionKickSuccess += this.QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess += this.QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionUpdateExp += this.RefreshExp;
        Game.TradeUnionMgr.TradeUnionUpdateLevel += this.RefreshLevel;
        Game.TradeUnionMgr.TradeUnionContributionUpdate += this.RefreshUnionMoney;
        Game.TradeUnionMgr.TradeUnionMemberContributionUpdate += this.RefreshContribution;
        // A duty change rebuilds the list first and then recomputes which operation buttons the
        // player may use.
        Game.TradeUnionMgr.TradeUnionChangeDutySuccess += this.FillItem;
        Game.TradeUnionMgr.TradeUnionChangeDutySuccess += this.RefreshButtonState;
        Game.TradeUnionMgr.TradeUnionMemberLeftContributionUpdate += this.SetMemberContribution;

        // An Id above zero means the player belongs to a league; otherwise the header keeps its
        // current text.
        if (Game.TradeUnionMgr.Id > 0)
        {
            // The row for the current level supplies the experience target and the member cap. If
            // it is missing, the method returns early and skips the selection reset and FillItem
            // below.
            ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex((int)Game.TradeUnionMgr.level);
            if (null == row)
            {
                return;
            }
            // Each header line is the caption, two spaces, then the value wrapped in color markup.
            this.m_LeagueName.text = string.Format("{0}  [b48215]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3215), Game.TradeUnionMgr.name);
            this.m_LeagueLevel.text = string.Format("{0}  [b48215]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027), Game.TradeUnionMgr.level);
            this.m_LeagueLeader.text = string.Format("{0}  [b48216]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3206), Game.TradeUnionMgr.leaderName);
            // With the cap at 10, a level-10 league shows "-- / --". A level-9 league shows its
            // exp over the experience field of row 9.
            if (Game.TradeUnionMgr.level >= this.m_MaxTradeUnionLevel) //达到最大等级
            {
                this.m_LeagueExp.text = string.Format("{0}  [00ff00]--[-] / [b48215]--[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003));
            }
            else
            {
                this.m_LeagueExp.text = string.Format("{0}  [00ff00]{1:d}[-] / [b48215]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003), Game.TradeUnionMgr.exp, row.GetRowField(ExlField_TradeUnionBase.experience));
            }

            this.m_LeagueValue.text = string.Format("{0}  [00ff00]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3260), Game.TradeUnionMgr.UnionMoney);
            this.m_SelfLeftDevote.text = string.Format("{0}  [f8f800]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3284), Game.TradeUnionMgr.SelfLeftContribution);
            // Member count over the level row's memberSnum cap, for example "12 / 30".
            this.m_LeagueMem.text = string.Format("{0}  [00ff00]{1:d}[-] / [b48215]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3245), Game.TradeUnionMgr.memNum, row.GetRowField(ExlField_TradeUnionBase.memberSnum));
            this.m_LeagueNotice.text = Game.TradeUnionMgr.notice;
            this.RefreshButtonState();
        }

        this.m_SelectRoleId = -1;
        // This runs whether or not the player has a league, so the list always reflects the
        // current memberList.
        this.FillItem();
    }

    void OnDisable()
    {
        Game.TradeUnionMgr.TradeUnionUpdateNotice -= this.UpdateTradeUnionNotice;
        Game.TradeUnionMgr.TradeUnionAffirmApply -= this.UpdateTradeUnionMemNum;
        Game.TradeUnionMgr.TradeUnionInviteSuccess -= this.UpdateTradeUnionMemNum;

        Game.TradeUnionMgr.TradeUnionAffirmApply -= this.FillItem;
        Game.TradeUnionMgr.TradeUnionInviteSuccess -= this.FillItem;
        Game.TradeUnionMgr.TradeUnionKickSuccess -= this.QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess -= this.QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionUpdateExp -= this.RefreshExp;
        Game.TradeUnionMgr.TradeUnionUpdateLevel -= this.RefreshLevel;
        Game.TradeUnionMgr.TradeUnionContributionUpdate -= this.RefreshUnionMoney;
        Game.TradeUnionMgr.TradeUnionMemberContributionUpdate -= this.RefreshContribution;
        Game.TradeUnionMgr.TradeUnionChangeDutySuccess -= this.FillItem;
        Game.TradeUnionMgr.TradeUnionChangeDutySuccess -= this.RefreshButtonState;
        Game.TradeUnionMgr.TradeUnionMemberLeftContributionUpdate -= this.SetMemberContribution;
    }

    /// <summary>
    /// Ignores the argument and shows whatever SelfLeftContribution the manager holds when the
    /// event fires.
    /// </summary>
    void SetMemberContribution(long contribution)
    {
        this.m_SelfLeftDevote.text = string.Format("{0}  [f8f800]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3284), Game.TradeUnionMgr.SelfLeftContribution);
    }

    /// <summary>
    /// A single member's contribution change rebuilds the whole list, not just one row.
    /// </summary>
    void RefreshContribution(long contribution)
    {
        this.FillItem();
    }

    /// <summary>
    /// Ignores the argument and redisplays UnionMoney from the manager.
    /// </summary>
    void RefreshUnionMoney(long money)
    {
        this.m_LeagueValue.text = string.Format("{0}  [00ff00]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3260), Game.TradeUnionMgr.UnionMoney);
    }

    /// <summary>
    /// Repeats OnEnable's experience text for the current level: "--" at or above the cap,
    /// otherwise exp over that level's experience field.
    /// </summary>
    void RefreshExp()
    {
        ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex((int)Game.TradeUnionMgr.level);
        if (Game.TradeUnionMgr.level >= this.m_MaxTradeUnionLevel) //达到最大等级
        {
            this.m_LeagueExp.text = string.Format("{0}  [00ff00]--[-] / [b48215]--[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003));
        }
        else
        {
            this.m_LeagueExp.text = string.Format("{0}  [00ff00]{1:d}[-] / [b48215]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003), Game.TradeUnionMgr.exp, row.GetRowField(ExlField_TradeUnionBase.experience));
        }
    }

    /// <summary>
    /// A new level changes the experience target, the level text, the member cap and possibly the
    /// store and skill buttons, so all of them are redrawn.
    /// </summary>
    void RefreshLevel()
    {
        ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex((int)Game.TradeUnionMgr.level);
        if (Game.TradeUnionMgr.level >= this.m_MaxTradeUnionLevel) //达到最大等级
        {
            this.m_LeagueExp.text = string.Format("{0}  [00ff00]--[-] / [b48215]--[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003));
        }
        else
        {
        	this.m_LeagueExp.text = string.Format("{0}  [00ff00]{1:d}[-] / [b48215]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003), Game.TradeUnionMgr.exp, row.GetRowField(ExlField_TradeUnionBase.experience));
        }
        this.m_LeagueLevel.text = string.Format("{0}  [b48215]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027), Game.TradeUnionMgr.level);
        this.m_LeagueMem.text = string.Format("{0}  [00ff00]{1:d}[-] / [b48215]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3245), Game.TradeUnionMgr.memNum, row.GetRowField(ExlField_TradeUnionBase.memberSnum));
        this.RefreshButtonState();
    }

    /// <summary>
    /// Decides which of the store, skill, manage and notice buttons are visible, then resizes the
    /// popup backgrounds and places the buttons to match.
    /// </summary>
    void RefreshButtonState()
    {
        ExlRow_bw unionRow = ExlDataMgr.TradeUnionBase.GetRowByIndex((int)Game.TradeUnionMgr.level);
        // The Mall and Skill_Lv fields act as switches: a value above zero shows the button. For
        // example, a level whose row has Mall 0 keeps the store button hidden until the league
        // reaches a level whose row has Mall above 0.
        int storeLevel = (int)unionRow.GetRowField(ExlField_TradeUnionBase.Mall);
        if (storeLevel > 0)//商城等级
        {
            this.m_StoreButton.SetActive(true);
        }
        else
        {
            this.m_StoreButton.SetActive(false);
        }

        int skillLevel = (int)unionRow.GetRowField(ExlField_TradeUnionBase.Skill_Lv);
        if (skillLevel > 0)//军团捐献技能
        {
            this.m_SkillButton.SetActive(true);
        }
        else
        {
            this.m_SkillButton.SetActive(false);
        }

        

        bool canOpManage = true;
        int noticeManage = 0;
        // Permissions always come from duty-table row 4, whatever the player's duty; the duty only
        // selects the column.
        ExlRow_bw dutyRow = ExlDataMgr.TradeUnionDuty.GetRowByIndex((int)4);
        // Duties 3, 2 and 1 may open the management panel. Any other value, including 0, is
        // treated as a plain member and may not.
        if (3 == Game.TradeUnionMgr.Duty)//盟主
        {
            // The cell is converted to text and parsed, so a non-numeric cell makes int.Parse
            // throw a FormatException.
            noticeManage = int.Parse(dutyRow.GetRowField(ExlField_TradeUnionDuty.ChairmanRight).ToString());
        }
        else if (2 == Game.TradeUnionMgr.Duty)//副盟主
        {
            noticeManage = int.Parse(dutyRow.GetRowField(ExlField_TradeUnionDuty.VicechairmanRight).ToString());
        }
        else if (1 == Game.TradeUnionMgr.Duty)//军团长
        {
            noticeManage = int.Parse(dutyRow.GetRowField(ExlField_TradeUnionDuty.OfficalRight).ToString());
        }
        else//队员
        {
            noticeManage = int.Parse(dutyRow.GetRowField(ExlField_TradeUnionDuty.MemberRight).ToString());
            canOpManage = false;
        }

        if (canOpManage)//可以管理
        {
            this.m_LeagueOpBtn.gameObject.SetActive(true);
        }
        else
        {
            this.m_LeagueOpBtn.gameObject.SetActive(false);
        }
        
        //修改公告权限
        if (noticeManage > 0)
        {
            this.m_NoticeBtn.gameObject.SetActive(true);
        }
        else
        {
            this.m_NoticeBtn.gameObject.SetActive(false); 
        }


        //根据权限移动
        if (canOpManage && noticeManage > 0)
        {
            // Both buttons allowed: tallest background (180), manage at y 55 and notice at y 15.
            this.m_OperateBG1.gameObject.transform.localScale = new Vector3(140, 180, 1);
            this.m_OperateBG2.gameObject.transform.localScale = new Vector3(140, 180, 1);
            this.m_LeagueOpBtn.gameObject.transform.localPosition = new Vector3(0, 55, 0);
            this.m_NoticeBtn.gameObject.transform.localPosition = new Vector3(0, 15, 0);

        }
        else if (!canOpManage && noticeManage > 0)
        {
            // Only notice allowed: background shrinks to 135, and the hidden manage button keeps y
            // 55.
            this.m_OperateBG1.gameObject.transform.localScale = new Vector3(140, 135, 1);
            this.m_OperateBG2.gameObject.transform.localScale = new Vector3(140, 135, 1);
            this.m_LeagueOpBtn.gameObject.transform.localPosition = new Vector3(0, 55, 0);
            this.m_NoticeBtn.gameObject.transform.localPosition = new Vector3(0, 15, 0);
        }
        else if (canOpManage && noticeManage <= 0)
        {
            // Only manage allowed: background 135, and manage moves down to y 15, the slot notice
            // uses in the other layouts.
            this.m_OperateBG1.gameObject.transform.localScale = new Vector3(140, 135, 1);
            this.m_OperateBG2.gameObject.transform.localScale = new Vector3(140, 135, 1);
            this.m_LeagueOpBtn.gameObject.transform.localPosition = new Vector3(0, 15, 0);
            this.m_NoticeBtn.gameObject.transform.localPosition = new Vector3(0, 15, 0);

        }
        else
        {
            // Neither is allowed: smallest background (100). Both buttons are already hidden, so
            // their positions are not visible.
            this.m_OperateBG1.gameObject.transform.localScale = new Vector3(140, 100, 1);
            this.m_OperateBG2.gameObject.transform.localScale = new Vector3(140, 100, 1);
            this.m_LeagueOpBtn.gameObject.transform.localPosition = new Vector3(0, 65, 0);
            this.m_NoticeBtn.gameObject.transform.localPosition = new Vector3(0, 15, 0);
        }
    }

    /// <summary>
    /// Unlike most handlers here, this one uses the value passed with the event.
    /// </summary>
    void UpdateTradeUnionNotice(string notice)
    {
        this.m_LeagueNotice.text = notice;
    }

    /// <summary>
    /// Shared by the affirm-apply and invite events; it redraws only the member count against the
    /// level cap.
    /// </summary>
    void UpdateTradeUnionMemNum()
    {
        ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex((int)Game.TradeUnionMgr.level);
        this.m_LeagueMem.text = string.Format("{0}  [00ff00]{1:d}[-] / [b48215]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3245), Game.TradeUnionMgr.memNum, row.GetRowField(ExlField_TradeUnionBase.memberSnum));
    }

    void OnShowOperatePanelBtn()
    {
        if (this.m_OperatePanel.activeSelf)
        {
            this.m_OperatePanel.SetActive(false);
        }
        else
        {
            this.m_OperatePanel.SetActive(true);
        }
    }
    /// <summary>
    /// Action handlers follow the same steps: close the popup, instantiate the prefab as a child of
    /// this panel with NGUITools.AddChild, then lower its local z by 20 to separate it in depth
    /// from the panel.
    /// </summary>
    void OnClickOperateBtn()
    {
        this.m_OperatePanel.SetActive(false);
        GameObject operatePanel = NGUITools.AddChild(this.gameObject, this.m_LeagueOperatePrefab);
        Vector3 pos = operatePanel.transform.localPosition;
        pos.z += -20;
        operatePanel.transform.localPosition = pos;
    }

    /// <summary>
    /// Handles both kicks and quits; roleId is the member who left. If it is someone else, the
    /// count is redrawn. If it is the player, the count is left as it is and only the list is
    /// rebuilt.
    /// </summary>
    void QuitTradeUnion(long roleId)
    {
        if (roleId != Game.ClientRoleInfo.role_id)
        {
            ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex((int)Game.TradeUnionMgr.level);
            this.m_LeagueMem.text = string.Format("{0}  [00ff00]{1:d}[-] / [b48215]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3245), Game.TradeUnionMgr.memNum, row.GetRowField(ExlField_TradeUnionBase.memberSnum));
        }
        this.FillItem();
    }
    /// <summary>
    /// Opens the notice editor with the current notice. The prefab root must carry
    /// LeagueModifyNotice, because GetComponent is called on the new object itself.
    /// </summary>
    void OnClickNoticeBtn()
    {
        this.m_OperatePanel.SetActive(false);
        GameObject modifyPanel = NGUITools.AddChild(this.gameObject, this.m_NoticePrefab);
        LeagueModifyNotice lmn = modifyPanel.GetComponent<LeagueModifyNotice>();
        Vector3 pos = lmn.transform.localPosition;
        pos.z += -20;
        lmn.transform.localPosition = pos;
        lmn.InitData(Game.TradeUnionMgr.notice);
    }
    void OnClickMallBtn()
    {
        this.m_OperatePanel.SetActive(false);
        GameObject mallPanel = NGUITools.AddChild(this.gameObject, this.m_LeagueMallPrefab);
        Vector3 pos = mallPanel.transform.localPosition;
        pos.z += -20;
        mallPanel.transform.localPosition = pos;
    }
    void OnClickSkillBtn()
    {
        this.m_OperatePanel.SetActive(false);
        GameObject skillPanel = NGUITools.AddChild(this.gameObject, this.m_LeagueSkillPrefab);
        Vector3 pos = skillPanel.transform.localPosition;
        pos.z += -20;
        skillPanel.transform.localPosition = pos;
    }
    void OnClickDevoteBtn()
    {
        this.m_OperatePanel.SetActive(false);
        GameObject devotePanel = NGUITools.AddChild(this.gameObject, this.m_LeagueDevotePrefab);
        Vector3 pos = devotePanel.transform.localPosition;
        pos.z += -20;
        devotePanel.transform.localPosition = pos;
    }
    void OnClickStarBtn()
    {
        this.m_OperatePanel.SetActive(false);
        GameObject starPanel = NGUITools.AddChild(this.gameObject, this.m_LeagueStarUI);
        Vector3 pos = starPanel.transform.localPosition;
        pos.z += -20;
        starPanel.transform.localPosition = pos; 
    }

    void OnClickOtherLeagueBtn()
    {
        this.m_OperatePanel.SetActive(false);
        GameObject leagueList = NGUITools.AddChild(this.gameObject, this.m_LeagueListPrefab);
        // GetComponent is called on the new object's root, so the LeagueList component must sit
        // there.
        LeagueList ll = leagueList.GetComponent<LeagueList>();
        Vector3 pos = ll.transform.localPosition;
        pos.z += -20;
        ll.transform.localPosition = pos;
    }

    /// <summary>
    /// Sends operation 4 with the new notice in the fourth argument; the other arguments are zero
    /// or empty. This method does not touch m_LeagueNotice; the label changes when
    /// TradeUnionUpdateNotice reaches UpdateTradeUnionNotice.
    /// </summary>
    public void ModifyLeagueNotice(string m_content)
    {
        GameSendMsg.SendTradeUnionOperate(4, 0, string.Empty, m_content, string.Empty);
    }

    /// <summary>
    /// Asks for confirmation only when the player belongs to a league. The quit request is sent
    /// from the confirm callback, and the panel reacts later through the quit event.
    /// </summary>
    void OnQuitTradeUnion()
    {
        this.m_OperatePanel.SetActive(false);
        if (Game.TradeUnionMgr.Id > 0)
        {
            MessageBox msgBox = new MessageBox();
            msgBox.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3232), this.gameObject, delegate()
            {
                GameSendMsg.SendQuitTradeUnion();

            }, null, -99999);
        }
    }

    /// <summary>
    /// Destroys all existing rows, creates one per memberList entry in list order, then has the
    /// UIGrid lay them out. Removal is immediate, so the old rows are no longer children when
    /// Reposition runs.
    /// </summary>
    void FillItem()
    {
        NGUITools.RemoveChildImmediate(m_LeagueMemList.transform);
        for (int i = 0; i < Game.TradeUnionMgr.memberList.Count; ++i)
        {
            socket_struct.StructTradeUnionMember member = Game.TradeUnionMgr.memberList[i];

            GameObject leagueItem = NGUITools.AddChild(this.m_LeagueMemList, this.m_LeagueMemItemPrefab);
            // Dragging a row moves the whole list container, not the single row.
            leagueItem.GetComponent<UIDragObject>().target = m_LeagueMemList.transform;
            LeagueMemberItemInfo item = leagueItem.GetComponent<LeagueMemberItemInfo>();
            item.m_ParentGO = this.gameObject;
            // dutyType goes to the row and becomes -1 for offline members, while dutyString still
            // names the real duty.
            int dutyType = member.officialType;
            string dutyString = GetOfficalStr(member.officialType);
            string memberState = null;
            if (member.isOnline > 0)
            {
                memberState = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3253);
            }
            else
            {
                // Server time in milliseconds is divided by 1000 before loginTime is subtracted.
                // For example, now 1,000,000 s and loginTime 996,400 s give 3,600 s, which
                // GetLogoffTime formats as 1 with the hour text.
                memberState = GetLogoffTime((Game.GainServerTimeInMills_bw() / 1000 - member.loginTime));
                dutyType = -1;
            }
            item.InitData(member.roleId, member.name, member.roleLevel.ToString(), dutyString, member.fight_capacity.ToString(), member.contribution.ToString(), memberState, this.m_LeagueMemList.transform, dutyType);
        }
        this.m_LeagueMemList.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Maps duty codes 3 down to 0 to their texts; any other code returns an empty string.
    /// </summary>
    string GetOfficalStr(int officalType)
    {
        string retStr = string.Empty;
        switch (officalType)
        {
            case 3:
                retStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3236);
                break;
            case 2:
                retStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3237);
                break;
            case 1:
                retStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3238);
                break;
            case 0:
                retStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3239);
                break;
        }
        return retStr;
    }

    /// <summary>
    /// Chooses the largest unit that fits: a week or more returns one fixed text; otherwise whole
    /// days, hours or minutes are formatted into the matching text. For example, 200,000 s divides
    /// by 604,800 to 0 and by 86,400 to 2, giving the day text with 2. Gaps under 60 s, including
    /// zero or negative ones, report 1 minute.
    /// </summary>
    string GetLogoffTime(long logoffTime)
    {
        long tmpValue = logoffTime / (7 * 24 * 60 * 60);
        if (tmpValue > 0)
        {
            return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3249);
        }

        tmpValue = logoffTime / (24 * 60 * 60);
        if (tmpValue > 0)
        {
            return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3252), tmpValue); 
        }

        tmpValue = logoffTime / (60 * 60);
        if (tmpValue > 0)
        {
            return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3251), tmpValue); 
        }

        tmpValue = logoffTime / 60;
        if (tmpValue > 0)
        {
            return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), tmpValue); 
        }
        return String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), 1);
    }

    /// <summary>
    /// Stores the choice, and every row under the list compares its own id to set its highlight.
    /// GetComponentsInChildren skips inactive rows by default.
    /// </summary>
    public void OnMemberSelect(long memberId)
    {
        m_SelectRoleId = memberId;
        GameObject tmpObj = this.m_LeagueMemList.gameObject;
        LeagueMemberItemInfo[] itemInfoArr = tmpObj.GetComponentsInChildren<LeagueMemberItemInfo>();
        foreach(LeagueMemberItemInfo info in itemInfoArr)
        {
            info.OnSelected(memberId);
        }
    }
}
