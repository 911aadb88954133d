/*
 * Runs the daily-quest panel. While the panel is enabled it listens to four Game.Instance events,
 * and each handler redraws labels and buttons from the quest state held by Game.QuestMgr. Init
 * does the full redraw: it loads a quest, fills the target and reward labels, recounts the open
 * daily quests, and picks button visibility, sprites and the finish button's click mode from the
 * quest's status. ChangeQuestName draws the name, stars and multiplier sprites for a quest level.
 * FishDailyQuest turns the finish button's click mode into a request to Game.QuestMgr for the
 * quest that Init stored last.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestDay_bw : MonoBehaviour 
{
    public GameObject _TipBox;
    public UILabel _DilyQuestLab;
    public UILabel _QuestName;
    public UILabel _QuestAwardExp;
    public UILabel _QuestAward;
    public UILabel _QuestAwardlab;
    public UILabel _MuBiao1;
    public UILabel _MuBiao;
    public UILabel _QFinishBtnLab;
    public GameObject _QcrystalBtn;
    public GameObject _QFinishBtn;
    public GameObject _QMoreLevelBtn;
    public GameObject _QRefreshBtn;
    public GameObject _QuestBtn;
    public GameObject _JieQuBtn;
    public GameObject _QuestUI;
    public GameObject _MessageBoxPenfer;
    public UIImageButton _FinishQuestBtn;
    public UISprite _Xing1;
    public UISprite _Xing2;
    public UISprite _Xing3;
    public UISprite _Cheng1;
    public UISprite _Cheng2;
    public Transform Quest_xiangqing;
    /// <summary>
    /// Quest drawn last by Init; JieQuQuest and FishDailyQuest send its ID, so both depend on Init
    /// having run first.
    /// </summary>
    private QuestPojo_bw quest;

    GameObject quPrefab;
	int questLv;	//任务等级

    /// <summary>
    /// Written by ChangeQuestName as the base money for the role level times the money multiplier
    /// for the quest level.
    /// </summary>
    int moneyRest = 0;
	int expRest = 0;

	// Use this for initialization
	void OnEnable () {
        Game.Instance.MissionDailyFangQi += QuestDailyNum;
        Game.Instance.MissionDailyRefer += QuestDailyRefer;
        Game.Instance.MissionDailyGet += GetQuestDaily;
        Game.Instance.ClickQuestDailyReward += ClickDailyReward;
	}

    void OnDisable()
    {
        Game.Instance.MissionDailyFangQi -= QuestDailyNum;
        Game.Instance.MissionDailyRefer -= QuestDailyRefer;
        Game.Instance.MissionDailyGet -= GetQuestDaily;
        Game.Instance.ClickQuestDailyReward -= ClickDailyReward;
    }

    /// <summary>
    /// Receives the reward list, shows it in a message box under this panel with offset -500, then
    /// disables the finish-reward button and replaces the text of its child label.
    /// </summary>
    void ClickDailyReward(List<socket_struct.StructReward> qReward)
    {
		string strDesc = ExlDataMgr.GetText(3612);
		RewardList.CreatMessageBox (strDesc, this.gameObject, qReward, -500);

		_FinishQuestBtn.enable = false;
		UILabel ulabel = _FinishQuestBtn.gameObject.GetComponentInChildren<UILabel> ();
		if (ulabel != null) {
			ulabel.text = Game.GetText (3404).ToString ();
		}
    }

    /// <summary>
    /// Counts the daily quests whose status is Acceptable, Accepted or Finishable and formats the
    /// label with ten minus that count and ten; with 3 such quests the values passed are 7 and 10.
    /// The count is also stored in Game.QuestMgr._QuestNum, which the recount in Init does not do.
    /// </summary>
    void QuestDailyNum()
    {
        int num = 0;
        foreach (int questid in Game.QuestMgr.DailyQuests)
        {
            QuestPojo_bw quest = Game.QuestMgr.GetQuest(questid);
            if (quest.Status == QuestStatus_bw.Acceptable ||
                quest.Status == QuestStatus_bw.Accepted ||
                quest.Status == QuestStatus_bw.Finishable)
            {
                num = num + 1;
            }
        }
        _DilyQuestLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9538), 10 - num, 10);
        Game.QuestMgr._QuestNum = num;
    }

    void SetTextTip()
    {
        // Floats a green tip 20 units above _TipBox; QuestDailyRefer uses it when the result is 0.
        TextTip.Add("PrefabN/UI/TextTip", _TipBox, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9542), Color.green, new Vector3(0, 20, 0));
    }

    /// <summary>
    /// Event handler that redraws the whole panel for the given quest through Init.
    /// </summary>
    void GetQuestDaily(int questid)
    {
        Init(questid);
    }

    void ClickFinishQuest()
    {
        Game.QuestMgr.ClickFinishDailyReward();
    }

    /// <summary>
    /// Result 0 only shows the tip. Result 1 redraws the name for the quest's current status, using
    /// the level from the event rather than quest.Level. Any other result, or a status other than
    /// Accepted or Finishable, changes nothing.
    /// </summary>
    void QuestDailyRefer(int questid, int level, int result)
    {
        if (result == 0)
        {
            SetTextTip();
        }
        else if(result == 1)
        {
            QuestPojo_bw quest = Game.QuestMgr.GetQuest(questid);
            switch (quest.Status)
            {
                case QuestStatus_bw.Accepted:
                    ChangeQuestName(quest.Name, true, level, 0);
                    break;

                case QuestStatus_bw.Finishable:
                    ChangeQuestName(quest.Name, true, level, 1);
                    break;
            }
        }
    }

    /// <summary>
    /// Only true does anything, hiding the name and reward labels; false leaves them unchanged.
    /// </summary>
    public void Questshow(bool bol)
    {
        if (bol)
        {
            _QuestName.gameObject.active = false;
            _QuestAward.gameObject.active = false;
            _QuestAwardExp.gameObject.active = false;
            _QuestAwardlab.gameObject.active = false;
        }
    }

    public void Init(int qid)
    {
        Questshow(false);

        QuestPojo_bw quest = Game.QuestMgr.GetQuest(qid);
        // The target is refreshed before it is copied into _MuBiao1 on the next line.
        quest.RefreshDailyQuestTarget_bw();

        _MuBiao1.text = quest.Target;
        // Reward amounts come from the Login table at the role level and are wrapped in an NGUI
        // color tag, which "[-]" closes.
        _QuestAward.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + "[6fff20]" + ExlField_Login.GetBasisMoney(Game.ClientRoleInfo.role_level) + "[-]";
        _QuestAwardExp.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + "[6fff20]" + ExlField_Login.GetBasisExp(Game.ClientRoleInfo.role_level) + "[-]";

        // Same open-quest count as in QuestDailyNum.
        int num = 0;
        foreach (int questid in Game.QuestMgr.DailyQuests)
        {
            QuestPojo_bw quest_ = Game.QuestMgr.GetQuest(questid);
            if (quest_.Status == QuestStatus_bw.Acceptable ||
                quest_.Status == QuestStatus_bw.Accepted ||
                quest_.Status == QuestStatus_bw.Finishable)
            {
                num = num + 1;
            }
        }
        _DilyQuestLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9538), 10 - num, 10);

        // Stored for the accept and click handlers that act on it later.
        this.quest = quest;
        // Accepted and Finishable both show every detail label and enable the four action buttons.
        // They differ in the finish button's click mode (-1 or 0), its text, and which of the
        // crystal and finish buttons gets the red sprite. Finished hides the details, and
        // Acceptable shows the accept button instead of the quest button.
        switch (quest.Status)
        {
            case QuestStatus_bw.Accepted:
                _QuestBtn.SetActive(true);
                _JieQuBtn.SetActive(false);

                // ClickType -1 makes FishDailyQuest ask for confirmation before calling
                // FangQiDailyQuest.
                Quest_Daylie_Click ClosedayB = _QFinishBtnLab.transform.parent.gameObject.GetComponent<Quest_Daylie_Click>();
                ClosedayB.ClickType = -1;
                _QFinishBtnLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9533);

                _QuestName.gameObject.SetActive(true);
                _QuestAward.gameObject.SetActive(true);
                _QuestAwardExp.gameObject.SetActive(true);
                _QuestAwardlab.gameObject.SetActive(true);
                _MuBiao1.gameObject.SetActive(true);
                _MuBiao.gameObject.SetActive(true);
                //初始化 可以点击状态
                UIImageButton QcrystalBtn = _QcrystalBtn.GetComponent<UIImageButton>();
                QcrystalBtn.enable = true;
                QcrystalBtn.normalSprite = "redBtn";
                QcrystalBtn.hoverSprite = "redBtn";
                QcrystalBtn.pressedSprite = "redBtn";

                UIImageButton QFinishBtn = _QFinishBtn.GetComponent<UIImageButton>();
                QFinishBtn.enable = true;
                QFinishBtn.normalSprite = "blueBtn";
                QFinishBtn.hoverSprite = "blueBtn";
                QFinishBtn.pressedSprite = "blueBtn";

                UIImageButton QMoreLevelBtn = _QMoreLevelBtn.GetComponent<UIImageButton>();
                QMoreLevelBtn.enable = true;
                UIImageButton QRefreshBtn = _QRefreshBtn.GetComponent<UIImageButton>();
                QRefreshBtn.enable = true;

                // questStart 0 makes ChangeQuestName append the GC_Text_3019 text to the name.
                ChangeQuestName(quest.Name, true, quest.Level,0);
                break;

            case QuestStatus_bw.Finishable:
                _QuestBtn.SetActive(true);
                _JieQuBtn.SetActive(false);
			
				Quest_Daylie_Click Closedayye = _QFinishBtnLab.transform.parent.
					gameObject.GetComponent<Quest_Daylie_Click>();
				// ClickType 0 makes FishDailyQuest call FinishedDailyQuest.
				Closedayye.ClickType = 0;

                _QFinishBtnLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9534);

                _QuestName.gameObject.SetActive(true) ;
                _QuestAward.gameObject.SetActive(true);
                _QuestAwardExp.gameObject.SetActive(true);
                _QuestAwardlab.gameObject.SetActive(true);
                _MuBiao1.gameObject.SetActive(true);
                _MuBiao.gameObject.SetActive(true);
                //初始化 可以点击状态
                UIImageButton QcrystalBtn_ = _QcrystalBtn.GetComponent<UIImageButton>();
                QcrystalBtn_.enable = true;
                QcrystalBtn_.normalSprite = "blueBtn";
                QcrystalBtn_.hoverSprite = "blueBtn";
                QcrystalBtn_.pressedSprite = "blueBtn";

                UIImageButton QFinishBtn_ = _QFinishBtn.GetComponent<UIImageButton>();
                QFinishBtn_.enable = true;
                QFinishBtn_.normalSprite = "redBtn";
                QFinishBtn_.hoverSprite = "redBtn";
                QFinishBtn_.pressedSprite = "redBtn";

                UIImageButton QMoreLevelBtn_ = _QMoreLevelBtn.GetComponent<UIImageButton>();
                QMoreLevelBtn_.enable = true;
                UIImageButton QRefreshBtn_ = _QRefreshBtn.GetComponent<UIImageButton>();
                QRefreshBtn_.enable = true;

                ChangeQuestName(quest.Name, true, quest.Level,1);
                break;

            // Finished does not touch button enable states or the name and star sprites, so they
            // keep whatever the previous draw set.
            case QuestStatus_bw.Finished:
                _QuestBtn.SetActive(true);
                _JieQuBtn.SetActive(false);

                //完成
                _QuestName.gameObject.SetActive(false);
                _QuestAward.gameObject.SetActive(false);
                _QuestAwardExp.gameObject.SetActive(false);
                _QuestAwardlab.gameObject.SetActive(false);
                _MuBiao1.gameObject.SetActive(false);
                _MuBiao.gameObject.SetActive(false);
                break;

            case QuestStatus_bw.Acceptable:
                _QuestBtn.SetActive(false);
                _JieQuBtn.SetActive(true);
                // This call comes before the four buttons are disabled because ChangeQuestName
                // enables the more-level and refresh buttons for levels 1 and 2; in the other
                // order those two would stay clickable.
                ChangeQuestName(quest.Name, true, quest.Level, 2);


                UIImageButton QcrystalBtn__ = _QcrystalBtn.GetComponent<UIImageButton>();
                QcrystalBtn__.enable = false;

                UIImageButton QFinishBtn__ = _QFinishBtn.GetComponent<UIImageButton>();
                QFinishBtn__.enable = false;

                UIImageButton QMoreLevelBtn__ = _QMoreLevelBtn.GetComponent<UIImageButton>();
                QMoreLevelBtn__.enable = false;
                UIImageButton QRefreshBtn__ = _QRefreshBtn.GetComponent<UIImageButton>();
                QRefreshBtn__.enable = false;

                break;
        }
    }

    /// <summary>
    /// Accept button handler: requests the daily quest using the ID of the quest Init stored.
    /// </summary>
    void JieQuQuest()
    {
        Game.QuestMgr.GetQuestDaily(quest.ID);
    }

    /// <summary>
    /// Dispatches on the click mode stored on the clicked object's Quest_Daylie_Click. -1 asks for
    /// confirmation and then calls FangQiDailyQuest, 0 and 1 call FinishedDailyQuest, 2 refreshes
    /// this quest and 3 refreshes all of them. Any other value does nothing.
    /// </summary>
    void FishDailyQuest(GameObject obj)
    {
		ExlRow_bw row = ExlDataMgr.DailyCost.GetRowByIndex(1);
		int Zuan = (int)row.GetRowField(ExlField_DailyCost.Cost);
        ExlRow_bw row2 = ExlDataMgr.DailyCost.GetRowByIndex(2);
        int OneCrown = (int)row2.GetRowField(ExlField_DailyCost.Cost);
        ExlRow_bw row3 = ExlDataMgr.DailyCost.GetRowByIndex(3);
        int TwoCrown = (int)row3.GetRowField(ExlField_DailyCost.Cost);

        Quest_Daylie_Click Day_Click = obj.GetComponent<Quest_Daylie_Click>();
		if (Day_Click.ClickType == -1) {
			MessageBox box = new MessageBox ();
			// The delegate runs only on confirmation and reads Day_Click.ClickType and quest at
			// that moment, so if Init redraws between the click and the confirm, the values sent
			// are the new ones.
			box.Show (string.Format (ExlDataMgr.GetText (GCGameText_bw.GC_Text_9659)), this._MessageBoxPenfer, delegate {
				Game.QuestMgr.FangQiDailyQuest (quest.ID, Day_Click.ClickType);
			}, null);
		}
        if (Day_Click.ClickType == 0)
        {
            Game.QuestMgr.FinishedDailyQuest(quest.ID, Day_Click.ClickType);
        }
        if (Day_Click.ClickType == 1)
        {
            Game.QuestMgr.FinishedDailyQuest(quest.ID, Day_Click.ClickType);
        }
        if (Day_Click.ClickType == 2)
        {
            Game.QuestMgr.RefreshDailyQuest(quest.ID, Day_Click.ClickType);
        }
        if (Day_Click.ClickType == 3)
        {
            Game.QuestMgr.RefreshAllDailyQuest(quest.ID, Day_Click.ClickType);
        }
    }

	/// <summary>
	/// Reads the Login row for the role level. For quest level 1, 2 or 3 it stores base money times
	/// that level's money multiplier in moneyRest, colors the name, shows as many gold stars out of
	/// three as the level, and names the two multiplier sprites "cheng" plus the multiplier. For
	/// example, level 2 with BasisMoney 100 and BasisMoney_2 of 3 gives moneyRest 300 and sprite
	/// "cheng3". Any other level changes nothing.
	/// </summary>
	void ChangeQuestName(string name, bool accepting, int level, int questStart)
	{
        ExlRow_bw rows = ExlDataMgr.Login.GetRowByIndex(Game.ClientRoleInfo.role_level);
        int YBnum = (int)rows.GetRowField(ExlField_Login.BasisMoney);
        int YBLv1 = (int)rows.GetRowField(ExlField_Login.BasisMoney_1);
        int YBLv2 = (int)rows.GetRowField(ExlField_Login.BasisMoney_2);
        int YBLv3 = (int)rows.GetRowField(ExlField_Login.BasisMoney_3);
        int Bexp = (int)rows.GetRowField(ExlField_Login.BasisExp);
        int BexpLv1 = (int)rows.GetRowField(ExlField_Login.BasisExp_1);
        int BexpLv2 = (int)rows.GetRowField(ExlField_Login.BasisExp_2);
        int BexpLv3 = (int)rows.GetRowField(ExlField_Login.BasisExp_3);
        if (level == 1)
        {
            moneyRest = YBnum * YBLv1;
            Bexp = Bexp * BexpLv1;
            _QuestName.text = "[00ff00]" + name + "[-]";
            _Cheng2.spriteName = "cheng" + YBLv1;
            _Cheng1.spriteName = "cheng" + BexpLv1;
            _Xing1.spriteName = "jinse";
            _Xing2.spriteName = "yinxing";
            _Xing3.spriteName = "yinxing";
            UIImageButton QMoreLevelBtn_ = _QMoreLevelBtn.GetComponent<UIImageButton>();
            QMoreLevelBtn_.enable = true;
            UIImageButton QRefreshBtn_ = _QRefreshBtn.GetComponent<UIImageButton>();
            QRefreshBtn_.enable = true;
            // With accepting true, questStart 0, 1 or 2 appends one of three texts to the colored
            // name, and any other value appends nothing; every call in this file passes true.
            if (accepting)
            {
                if (questStart == 0)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3019);
                }
                else if (questStart == 1)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3012);
                }
                else if (questStart == 2)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9545);
                }
            }
		}
        if (level == 2)
        {
            moneyRest = YBnum * YBLv2;
            Bexp = Bexp * BexpLv2;
            _QuestName.text = "[a335ee]" + name + "[-]";
            _Cheng2.spriteName = "cheng" + YBLv2;
            _Cheng1.spriteName = "cheng" + BexpLv2;
            _Xing1.spriteName = "jinse";
            _Xing2.spriteName = "jinse";
            _Xing3.spriteName = "yinxing";
            UIImageButton QMoreLevelBtn_ = _QMoreLevelBtn.GetComponent<UIImageButton>();
            QMoreLevelBtn_.enable = true;
            UIImageButton QRefreshBtn_ = _QRefreshBtn.GetComponent<UIImageButton>();
            QRefreshBtn_.enable = true;
            if (accepting)
            {
                if (questStart == 0)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3019);
                }
                else if (questStart == 1)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3012);
                }
                else if (questStart == 2)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9545);
                }
            }
		}
        if (level == 3)
        {
            moneyRest = YBnum * YBLv3;
            Bexp = Bexp * BexpLv3;
            _QuestName.text = "[ff9b00]" + name + "[-]";
            _Cheng2.spriteName = "cheng" + YBLv3;
            _Cheng1.spriteName = "cheng" + BexpLv3;
            _Xing1.spriteName = "jinse";
            _Xing2.spriteName = "jinse";
            _Xing3.spriteName = "jinse";
            // Level 3 is the highest level handled here and disables the more-level and refresh
            // buttons, while levels 1 and 2 enable them.
            UIImageButton QMoreLevelBtn_ = _QMoreLevelBtn.GetComponent<UIImageButton>();
            QMoreLevelBtn_.enable = false;
            UIImageButton QRefreshBtn_ = _QRefreshBtn.GetComponent<UIImageButton>();
            QRefreshBtn_.enable = false;
            if (accepting)
            {
                if (questStart == 0)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3019);
                }
                else if (questStart == 1)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3012);
                }
                else if (questStart == 2)
                {
                    _QuestName.text = _QuestName.text + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9545);
                }
            }
		}
	}
}
