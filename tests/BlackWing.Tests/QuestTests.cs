/*
 * End-to-end tests drive the game client's quest, daily-quest, guide, helper, achievement and
 * activity features against a loopback server. Each test loads table rows with TestGame.SetRows
 * and enters the game through Connect or EnterGame. It then pushes server messages with Net.Send,
 * pumps frames with TestGame.RunUntil until the client reacts, and reads the client's requests
 * back with Net.Read. UI objects are built by hand from GameObjects and NGUI widgets and destroyed
 * at the end. Handlers on the static Game objects are unsubscribed before each test ends, and
 * every test finishes by checking PlayerLoop.LastException.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds its own scene objects and tables, and the disposable GameServer returned by
/// the entry helpers closes the connection when the test's using scope ends.
/// </summary>
public class QuestTests
{
    /// <summary>
    /// Npc is the ID of the only NPC row EnterGame loads ("Farmer") and the default
    /// TaskStart/TaskEnd of QuestRow. Wolf is the monster ID QuestRow uses as its default kill
    /// goal.
    /// </summary>
    const int Npc = 5, Wolf = 900;

    // ---- jobs ----

    [Fact]
    public void TalkingToTheNpcPlaysTheQuestDialogAndAcceptsTheQuest()
    {
        // Quest 101 plays Plot row 7. EnterGame also loads the farmer NPC and waits until the
        // quest exists in the client's quest manager.
        using var game = EnterGame(QuestRow(101, plot: 7));
        var server = game.Net;
        // The test expects the text to split on "#Paragraph" into one paragraph per quest state
        // (offer, underway, hand-in), each "{0}" starting a line shown per click: here the offer
        // paragraph has two lines, "Wolves eat my sheep." then "Kill three!".
        TestGame.SetRows(ExlDataMgr.Plot, new object[] { "ID", 7, "Plot", "{0}Wolves eat my sheep.{0}Kill three!#Paragraph{0}Hurry!#Paragraph{0}Thanks!" });
        int accepted = 0;
        // OnAccept is a local function so the same delegate can be removed again before the test
        // ends; the event lives on the shared Game.Instance.
        Game.Instance.AcceptQuestEvt += OnAccept;
        void OnAccept(int id) => accepted = id;
        // The quest only becomes Acceptable through a server state message; SendStates blocks
        // until the client has applied it.
        SendStates(server, (101, QuestStatus_bw.Acceptable));
        var dialog = NewNpcDialog();

        // Opening the dialog for the farmer's ID fills _ItemGrid with one NPCDialogInfo_bw per
        // quest of that NPC, cloned from _ItemPrefab, whose label carries the quest name.
        dialog.OnShowDialog_bw(Npc);
        var item = dialog._ItemGrid.GetComponentInChildren<NPCDialogInfo_bw>();
        Assert.Contains("Wolf hunt", item._Content.text);
        // Clicking the quest item starts its offer paragraph at the first line.
        item.SendMessage("OnClick");
        Assert.Equal("Wolves eat my sheep.", dialog._DialogLbl.text);
        // Each click on the dialog moves one line on; a click after the last line of the offer
        // paragraph sends the accept request instead of another line.
        dialog.SendMessage("OnClick");
        Assert.Equal("Kill three!", dialog._DialogLbl.text);
        dialog.SendMessage("OnClick");
        // The client's request carries the quest ID, 101.
        Assert.Equal(101, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_MISSION_GET).value);
        // Acceptance is not applied locally; only this server reply makes the client raise
        // AcceptQuestEvt and move the quest between lists.
        server.Send(S2C_ActionEnumEnum.S2C_MISSION_GET_RESP, new StructInt { value = 101 });
        Assert.True(TestGame.RunUntil(() => accepted == 101));

        // After the reply the quest is in HasAcceptQuestList, CanAcceptQuestList is left empty,
        // and the quest's own status is Accepted.
        Assert.Contains(101, Game.QuestMgr.HasAcceptQuestList);
        Assert.Empty(Game.QuestMgr.CanAcceptQuestList);
        Assert.Equal(QuestStatus_bw.Accepted, Game.QuestMgr.GetQuest(101).Status);
        Game.Instance.AcceptQuestEvt -= OnAccept;
        Object.DestroyImmediate(dialog.gameObject);
        // Checks that no frame pumped during the test recorded an exception.
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void KillingTheWolvesLetsTheNpcTakeTheQuestBackAndOpensTheNextQuest()
    {
        // Quest 102 has TaskLock 101, so it stays closed until 101 is handed in.
        using var game = EnterGame(QuestRow(101, plot: 7), QuestRow(102, lockedBy: 101));
        var server = game.Net;
        // With the quest Finishable, the dialog plays the third paragraph, whose single line is
        // "Thanks, hero!".
        TestGame.SetRows(ExlDataMgr.Plot, new object[] { "ID", 7, "Plot", "{0}Go#Paragraph{0}Hurry!#Paragraph{0}Thanks, hero!" });
        int finishable = 0, finished = 0, opened = 0;
        Game.Instance.QuestFinishbaleEvt += OnFinishable;
        Game.Instance.FinishQuestEvt += OnFinish;
        Game.Instance.QuestAcceptableEvt += OnOpened;
        void OnFinishable(int id) => finishable = id;
        void OnFinish(int id) => finished = id;
        void OnOpened(int id) => opened = id;
        // The target text comes from TaskText_2 "Kill wolves {1}", with {1} filled as
        // (killed/needed): no kills yet and a goal of 3 gives "(0/3)".
        SendStates(server, (101, QuestStatus_bw.Accepted));
        Assert.Equal("Kill wolves (0/3)", Game.QuestMgr.GetQuest(101).Target);

        var progress = new S2CStructMissionData();
        // A MonsterKillNum report for monster Wolf with arg2 = 3 sets the kill count to 3, so the
        // target reads "(3/3)" and TestQuestCanFinish_bw turns true.
        progress.missionRequires.Add(new StructMissionRequire { type = (int)QuestFactorType_bw.MonsterKillNum, arg1 = Wolf, arg2 = 3 });
        server.Send(S2C_ActionEnumEnum.S2C_MISSION_REQUIRE, progress);
        Assert.True(TestGame.RunUntil(() => Game.QuestMgr.GetQuest(101).Target == "Kill wolves (3/3)"));
        Assert.True(Game.QuestMgr.GetQuest(101).TestQuestCanFinish_bw());
        // Meeting the goal does not change the status on its own; the server's Finishable state
        // makes the client raise QuestFinishbaleEvt.
        SendStates(server, (101, QuestStatus_bw.Finishable));
        Assert.Equal(101, finishable);

        var dialog = NewNpcDialog();
        dialog.OnShowDialog_bw(Npc);
        // The hand-in paragraph has one line, so the first click on the item already shows it and
        // the next click on the dialog sends the deliver request.
        dialog._ItemGrid.GetComponentInChildren<NPCDialogInfo_bw>().SendMessage("OnClick");
        Assert.Equal("Thanks, hero!", dialog._DialogLbl.text);
        dialog.SendMessage("OnClick");
        Assert.Equal(101, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_MISSION_DELIVER).value);
        // The deliver reply finishes quest 101, raises FinishQuestEvt, opens quest 102 (locked by
        // 101) with QuestAcceptableEvt, and clears the wolf kill count.
        server.Send(S2C_ActionEnumEnum.S2C_MISSION_DELIVER_RESP, new StructInt { value = 101 });
        Assert.True(TestGame.RunUntil(() => finished == 101));

        Assert.Contains(101, Game.QuestMgr.HasFinishedQuestList);
        Assert.Equal(102, opened);
        Assert.Equal(QuestStatus_bw.Acceptable, Game.QuestMgr.GetQuest(102).Status);
        // The kill count kept for the handed-in quest's monster is reset to 0.
        Assert.Equal(0, Game.QuestMgr.GetKilledMonsterCount_bw(Wolf));
        Game.Instance.QuestFinishbaleEvt -= OnFinishable;
        Game.Instance.FinishQuestEvt -= OnFinish;
        Game.Instance.QuestAcceptableEvt -= OnOpened;
        Object.DestroyImmediate(dialog.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TakingADailyQuestOnTheDailyPanelShowsItAsUnderway()
    {
        // EnterDaily gives daily quest 201 Acceptable and 202 Accepted, both at level 1.
        using var game = EnterDaily();
        var panel = NewDailyPanel();
        // Init(201) fills the panel from quest 201: target in _MuBiao1, _JieQuBtn shown because
        // the quest can be taken, and the name with the state suffix from Text row 9545.
        panel.Init(201);
        Assert.Equal("Kill wolves (0/3)", panel._MuBiao1.text);
        Assert.True(panel._JieQuBtn.activeSelf);
        // "[00ff00]...[-]" is NGUI colour markup; at level 1 the name is green, and the star test
        // shows level 2 turning it to [a335ee].
        Assert.Equal("[00ff00]Wolf hunt 201[-] (take)", panel._QuestName.text);

        // SendMessage calls the panel's JieQuQuest method by name, as the button would, and it
        // sends C2S_MISSION_DAILY_GET with the quest ID.
        panel.SendMessage("JieQuQuest");
        Assert.Equal(201, game.Net.Read<StructInt>(C2S_ActionEnumEnum.C2S_MISSION_DAILY_GET).value);
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_DAILY_GET_RESP, new StructInt { value = 201 });
        // Only the server reply switches the panel: _QuestBtn shown, _JieQuBtn hidden and the
        // suffix now " (doing)".
        Assert.True(TestGame.RunUntil(() => panel._QuestBtn.activeSelf));

        Assert.Equal(QuestStatus_bw.Accepted, Game.QuestMgr.GetQuest(201).Status);
        Assert.False(panel._JieQuBtn.activeSelf);
        Assert.Equal("[00ff00]Wolf hunt 201[-] (doing)", panel._QuestName.text);
        // ClickType -1 on an underway quest is the value the give-up test relies on:
        // FishDailyQuest then asks to give the quest up.
        Assert.Equal(-1, panel._QFinishBtn.GetComponent<Quest_Daylie_Click>().ClickType);
        Object.DestroyImmediate(panel.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void FinishingADailyQuestHandsItInAndCountsItOnThePanel()
    {
        using var game = EnterDaily();
        var panel = NewDailyPanel();
        // Quest 201 is made Finishable before Init so the panel is built in its hand-in state.
        SendStates(game.Net, (201, QuestStatus_bw.Finishable));
        panel.Init(201);
        // The counter uses Text row 9538 "{0}/{1} done"; the test expects 8/10 before the hand-in
        // and 9/10 after it.
        Assert.Equal("8/10 done", panel._DilyQuestLab.text);

        // FishDailyQuest gets the button object; for a finishable quest it sends a
        // C2SStructDeliverDailyMission with finishType 0.
        panel.SendMessage("FishDailyQuest", panel._QFinishBtn);
        var deliver = game.Net.Read<C2SStructDeliverDailyMission>(C2S_ActionEnumEnum.C2S_MISSION_DAILY_DELIVER);
        Assert.Equal((201, 0), (deliver.missionId, deliver.finishType));
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_DELIVER_DAILY_RESP, new StructInt { value = 201 });
        // The server reply marks 201 Finished, raises the count to 9/10 and drops 201 from
        // DailyQuests, leaving only 202.
        Assert.True(TestGame.RunUntil(() => panel._DilyQuestLab.text == "9/10 done"));

        Assert.Equal(QuestStatus_bw.Finished, Game.QuestMgr.GetQuest(201).Status);
        Assert.Equal(new[] { 202 }, Game.QuestMgr.DailyQuests);
        Object.DestroyImmediate(panel.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void GivingUpADailyQuestAsksFirstThenDropsItFromTheCount()
    {
        using var game = EnterDaily();
        var panel = NewDailyPanel();
        // Quest 202 is Accepted but not finishable, so its hand-in button has ClickType -1.
        panel.Init(202);
        Assert.Equal(-1, panel._QFinishBtn.GetComponent<Quest_Daylie_Click>().ClickType);

        // With ClickType -1, FishDailyQuest sends nothing yet; it opens a UIMessageBoxController
        // under _MessageBoxPenfer with Text row 9659.
        panel.SendMessage("FishDailyQuest", panel._QFinishBtn);
        var box = panel._MessageBoxPenfer.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Give it up?", box.m_LabelMessage.text);
        // Confirming sends C2S_MISSION_DAILY_GIVE_UP. The server answers on the same action ID
        // with an S2cstructmissionUpStar that names the mission.
        box.SendMessage("OnClickOK");
        Assert.Equal(202, game.Net.Read<StructInt>(C2S_ActionEnumEnum.C2S_MISSION_DAILY_GIVE_UP).value);
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_DAILY_GIVE_UP, new S2cstructmissionUpStar { missionId = 202 });
        Assert.True(TestGame.RunUntil(() => panel._DilyQuestLab.text == "9/10 done"));

        // After the give-up reply the quest is gone from DailyQuests and the counter reads 9/10.
        Assert.Equal(new[] { 201 }, Game.QuestMgr.DailyQuests);
        Object.DestroyImmediate(panel.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void RaisingADailyQuestsStarsShowsItsNewLevel()
    {
        using var game = EnterDaily();
        var panel = NewDailyPanel();
        panel.Init(202);
        Assert.Equal("[00ff00]Wolf hunt 202[-] (doing)", panel._QuestName.text);
        // Setting ClickType to 2 makes FishDailyQuest take its star-raising branch instead of
        // hand-in or give-up.
        panel._QFinishBtn.GetComponent<Quest_Daylie_Click>().ClickType = 2;

        panel.SendMessage("FishDailyQuest", panel._QFinishBtn);
        Assert.Equal(202, game.Net.Read<StructInt>(C2S_ActionEnumEnum.C2S_MISSION_DAILY_UP_STAR).value);
        // The reply carries the new level 2 with result 1; the test expects the name colour to
        // change from [00ff00] to [a335ee].
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_DAILY_UP_STAR, new S2cstructmissionUpStar { missionId = 202, level = 2, result = 1 });
        Assert.True(TestGame.RunUntil(() => panel._QuestName.text == "[a335ee]Wolf hunt 202[-] (doing)"));

        Assert.Equal(2, Game.QuestMgr.GetQuest(202).Level);
        // At level 2 the first two of the three stars use the "jinse" sprite and the third
        // "yinxing".
        Assert.Equal(("jinse", "jinse", "yinxing"), (panel._Xing1.spriteName, panel._Xing2.spriteName, panel._Xing3.spriteName));
        Object.DestroyImmediate(panel.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TakingTheRewardForAllDailyQuestsShowsItAndClosesTheButton()
    {
        using var game = EnterDaily();
        var panel = NewDailyPanel();
        // ClickFinishQuest writes its "Taken" text into a UILabel under _FinishQuestBtn, so the
        // test gives the button one.
        NGUITools.AddChild(panel._FinishQuestBtn.gameObject).AddComponent<UILabel>();

        panel.SendMessage("ClickFinishQuest");
        // Only the action of the client's next message is checked.
        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_DAILY_ALL_DONE_REWARD, game.Net.Read().action);
        var reward = new StructRewardList();
        // The reward list holds one Gold reward of 900; the client shows it in a message box under
        // the panel and disables the button.
        reward.rewards.Add(new StructReward { type = (int)Encourage_bw.Gold, arg1 = 900 });
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_DAILY_ALL_DONE_REWARD_RESP, reward);
        Assert.True(TestGame.RunUntil(() => !panel._FinishQuestBtn.enable));

        Assert.Equal("Taken", panel._FinishQuestBtn.GetComponentInChildren<UILabel>().text);
        Assert.Contains("900", panel.GetComponentInChildren<UIMessageBoxController>().m_LabelMessage.text);
        Object.DestroyImmediate(panel.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AcceptingTheFirstQuestStartsTheGuideDialogWhichEndsTheGuideStep()
    {
        // Plot row 8 has two "{0}" lines, played by the guide's NPC dialog when quest 101 is
        // accepted.
        using var game = AcceptQuestWithGuidePlot(8, "{0}Where do I go?{0}To the farmer!", out var hall, out var guide);
        bool stepOver = false;
        Game.GuideMgr.BeginnerGuideStepOver += OnOver;
        void OnOver() => stepOver = true;

        // The guide dialog appears on a later frame and shows the role name "Hero" from Connect
        // with the first plot line.
        Assert.True(TestGame.RunUntil(() => guide._GuideNpcDialog.gameObject.activeSelf));
        Assert.Equal(("Hero", "Where do I go?"), (guide._GuideNpcDialog._NameLbl.text, guide._GuideNpcDialog._GuideLbl.text));
        // As in the NPC dialog, each click shows the next line, and a click after the last one
        // ends the step.
        guide._GuideNpcDialog.SendMessage("OnClick");
        Assert.Equal("To the farmer!", guide._GuideNpcDialog._GuideLbl.text);
        guide._GuideNpcDialog.SendMessage("OnClick");

        // Ending the step raises BeginnerGuideStepOver and hides the guide dialog.
        Assert.True(stepOver);
        Assert.False(guide._GuideNpcDialog.gameObject.activeSelf);
        Game.GuideMgr.BeginnerGuideStepOver -= OnOver;
        EndGuide(hall, guide);
    }

    [Fact]
    public void TheGuidesFirstDialogShowsTheOpeningPlotAndItsClickEndsTheGuideStep()
    {
        // With Plot row 12001 the test expects a GuideFirstDialog under the hall, showing the
        // whole text, rather than the guide NPC dialog.
        using var game = AcceptQuestWithGuidePlot(12001, "Welcome, hero.", out var hall, out var guide);
        bool stepOver = false;
        Game.GuideMgr.BeginnerGuideStepOver += OnOver;
        void OnOver() => stepOver = true;

        GuideFirstDialog dialog = null;
        // The dialog is created during pumped frames, so the lambda stores it each time it polls.
        Assert.True(TestGame.RunUntil(() => (dialog = hall.GetComponentInChildren<GuideFirstDialog>()) != null));
        Assert.Equal("Welcome, hero.", dialog.IntroduceLbl.text);
        // One click on the dialog ends the step and hides it.
        TestGame.Click(dialog.gameObject);

        Assert.True(stepOver);
        Assert.False(dialog.gameObject.activeSelf);
        Game.GuideMgr.BeginnerGuideStepOver -= OnOver;
        EndGuide(hall, guide);
    }

    [Fact]
    public void FinishingAQuestLetsTheGuideUnlockAMenuButton()
    {
        TestGame.Start();
        // InTurn row 2 is an OpenBtn popup.
        TestGame.SetRows(ExlDataMgr.InTurn, new object[] { "ID", 2, "Next", -1, "InTurn_1", (int)Enum_GuidePopUp_Type.PopUp_Type_OpenBtn, "InTurn_2", 1,
            "InTurn_3", "", "Block", 0, "Point_X", 0, "Point_X_1", 0, "Point_Y", 0, "TextIn", "" });
        // Guide row 1 runs InTurn row 2 when quest 101 is finished.
        TestGame.SetRows(ExlDataMgr.Guide, new object[] { "ID", 1, "InTurn", 2, "TouchOff", (int)ENum_Guide_Trigger.GuideTrigger_QuestFinished,
            "TOP_1", 101, "TOP_2", -1, "GuideInto", "", "Message", "", "Skip", 0 });
        // UnLock row 1 ties the button named SkillBtn to task 101 through the OpenBottomHorizontal
        // procedure.
        TestGame.SetRows(ExlDataMgr.UnLock, new object[] { "ID", 1, "TaskID", 101, "Procedure", "OpenBottomHorizontal", "UnLockName", "SkillBtn", "OpenLevel", 0 });
        using var game = EnterGame(QuestRow(101));
        // The hall stays inactive while its components are added and wired, so Unity runs their
        // Awake and OnEnable only once the fields below are set.
        var hall = new GameObject("MainUIPanel");
        hall.SetActive(false);
        hall.AddComponent<UICommonCtrl>();
        var menu = NGUITools.AddChild(hall).AddComponent<MainCrossBtnMgr_bw>();
        menu._HideArea = NGUITools.AddChild(hall).transform;
        var skillBtn = NGUITools.AddChild(menu.gameObject);
        skillBtn.name = "SkillBtn";
        // The menu finds the button to unlock through _BtnList, whose entry's GameObject is named
        // SkillBtn.
        menu._BtnList = new[] { new CrossBtnGO_bw { _Btn = skillBtn } };
        hall.AddComponent<GuideGlobalMgr_bw>()._HorizontalCrossBtn = menu;
        hall.SetActive(true);
        // Once the hall is active, the still-locked SkillBtn is hidden.
        Assert.False(skillBtn.activeSelf);
        SendStates(game.Net, (101, QuestStatus_bw.Finishable));

        // The deliver reply alone, with no dialog, finishes quest 101, which fires the guide step
        // and shows SkillBtn.
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_DELIVER_RESP, new StructInt { value = 101 });
        Assert.True(TestGame.RunUntil(() => skillBtn.activeSelf));

        // The guide manager now reports SkillBtn as activated, which the later row of buttons
        // reads when it lays itself out.
        Assert.True(Game.GuideMgr.CheckBtnActived_bw("SkillBtn"));
        var row = NGUITools.AddChild(hall);   // a row of buttons shown later, laid out at once (its prefab sets _RefreshNow)
        row.SetActive(false);
        var simple = row.AddComponent<SimpleBtnMgr_bw>();
        var unlocked = NGUITools.AddChild(row);
        unlocked.name = "SkillBtn";
        var locked = NGUITools.AddChild(row);
        // Two 40-wide buttons: only the one named SkillBtn is unlocked.
        simple._BtnList = new[] { new SimpleBtnGO_bw { _Btn = unlocked, _Size = 40 }, new SimpleBtnGO_bw { _Btn = locked, _Size = 40 } };
        simple._RefreshNow = true;
        row.SetActive(true);
        // The locked button is hidden and the one shown button is laid out at x = -40.
        Assert.True(unlocked.activeSelf && !locked.activeSelf);
        Assert.Equal(-40, unlocked.transform.localPosition.x);
        Object.DestroyImmediate(hall);
        // SetRows with no rows empties these tables so later tests start without the guide and
        // unlock rows.
        TestGame.SetRows(ExlDataMgr.InTurn);
        TestGame.SetRows(ExlDataMgr.Guide);
        TestGame.SetRows(ExlDataMgr.UnLock);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheHelperListsTheEntriesOfItsFirstTitleAndGoClicksTheButtonAnEntryNames()
    {
        TestGame.Start();
        // One Strategy title, and one StrategyRules entry in Part 1 whose Modify column names the
        // DiscussBtn object.
        TestGame.SetRows(ExlDataMgr.Strategy, new object[] { "ID", 1, "Text", "Getting strong", "Type", 1 });
        TestGame.SetRows(ExlDataMgr.StrategyRules, new object[] { "ID", 1, "Text_1", "Talk", "Text_2", "Ask the town", "Text_3", "Every day",
            "Time", "all day", "Level", 20, "Part", 1, "Icon", "talk", "Star", 3, "Modify", "DiscussBtn" });
        var centre = new GameObject("DiscussCenter");   // the hall's discussion centre and its button, which the entry names
        centre.SetActive(false);
        // The GameObject is named after the entry's Modify value; its DiscussCenterBtn_bw holds
        // the hidden discussion centre.
        new GameObject("DiscussBtn").AddComponent<DiscussCenterBtn_bw>()._DiscussCenter = centre;
        var helper = NewHelper();

        PlayerLoop.Run(2);   // the titles, then the first one chosen
        var item = helper.m_itemGrid.GetComponentInChildren<NewHelperItem>();
        Assert.Equal(("Talk", "Ask the town", "Every day", "all day", "20", "talk"),
            (item.m_NameLbl.text, item.m_Text1Lbl.text, item.m_Text2Lbl.text, item.m_TimeLbl.text, item.m_LevelLbl.text, item.m_Icon.spriteName));
        // Star 3 makes three of the item's m_Stars objects active.
        Assert.Equal(3, System.Array.FindAll(item.m_Stars, s => s.activeSelf).Length);
        // The GoBtn child is found by name; its click acts as the named DiscussBtn would, so the
        // centre opens and the helper hides.
        item.transform.Find("GoBtn").SendMessage("OnClick");
        Assert.True(centre.activeSelf);
        Assert.False(helper.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AnotherHelperTitleClickedListsItsOwnEntries()
    {
        TestGame.Start();
        TestGame.SetRows(ExlDataMgr.Strategy, new object[] { "ID", 1, "Text", "Getting strong", "Type", 1 }, new object[] { "ID", 2, "Text", "Making gold", "Type", 1 });
        // Rule builds a rule row with only ID, name and Part set, so the listing can be checked on
        // names alone.
        object[] Rule(int id, string name, int part) =>
            new object[] { "ID", id, "Text_1", name, "Text_2", "", "Text_3", "", "Time", "", "Level", 0, "Part", part, "Icon", "", "Star", 0, "Modify", "" };
        TestGame.SetRows(ExlDataMgr.StrategyRules, Rule(1, "Talk", 1), Rule(2, "Sell", 2), Rule(3, "Trade", 2));
        var helper = NewHelper();
        PlayerLoop.Run(2);
        // Only the rule in Part 1 is listed for the first title.
        Assert.Equal("Talk", Assert.Single(helper.m_itemGrid.GetComponentsInChildren<NewHelperItem>()).m_NameLbl.text);

        // Clicking the title object named helperTitle001 lists both Part 2 rules in row order.
        TestGame.Click(helper.m_titleGrid.transform.Find("helperTitle001").gameObject);
        Assert.Equal(new[] { "Sell", "Trade" }, System.Array.ConvertAll(helper.m_itemGrid.GetComponentsInChildren<NewHelperItem>(), i => i.m_NameLbl.text));
        Object.DestroyImmediate(helper.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>The helper screen as the town scene holds it: its title and entry grids.</summary>
    static NewHelperUI NewHelper()
    {
        // Both grids need a UIGrid because the helper fills them with title and entry objects.
        var helper = new GameObject("Helper").AddComponent<NewHelperUI>();
        helper.m_titleGrid = NGUITools.AddChild(helper.gameObject);
        helper.m_titleGrid.AddComponent<UIGrid>();
        helper.m_itemGrid = NGUITools.AddChild(helper.gameObject);
        helper.m_itemGrid.AddComponent<UIGrid>();
        return helper;
    }

    [Fact]
    public void TheAchievementListComesInSortedWithRewardsFirstInEachCategory()
    {
        using var game = ConnectWithAchievements();
        var shown = new List<int[]>();
        Game.AchievementMgr.RefreshViewEvt += OnView;
        void OnView(List<AchvDetailDataModuel> list) => shown.Add(list.ConvertAll(a => a.id).ToArray());

        // Within category 1 the test expects rewards waiting first (13: finished, not taken), then
        // unfinished (12), then taken (11): 13, 12, 11. Category 2 holds only 21.
        SendAchievements(game, Achv(11, true, true), Achv(12, false, false, 5), Achv(13, true, false), Achv(21, false, false));

        // RefreshViewEvt fires once per category in category order, so exactly two lists are
        // recorded.
        Assert.Equal(new[] { new[] { 13, 12, 11 }, new[] { 21 } }, shown);
        // Data is indexed by category ID; Data[1][1] is 12, whose total of 50 comes from the Front
        // column and which has no reward waiting while unfinished.
        var twelve = Game.AchievementMgr.Data[1][1];
        Assert.Equal(("Win 12", 5, 50, false), (twelve.name, twelve.progress, twelve.progTotal, twelve.canGetReward));
        Game.AchievementMgr.RefreshViewEvt -= OnView;
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void FinishingAnAchievementMovesItToTheRewardsAndTellsThePlayer()
    {
        using var game = ConnectWithAchievements();
        SendAchievements(game, Achv(11, true, true), Achv(12, false, false, 5), Achv(13, true, false));
        int got = 0;
        Game.Instance.AchieveGotEvt += OnGot;
        void OnGot(S2CStructAchieveInfo info) => got = info.achieve_id;

        // The notice is created under the hall named MainUIPanel, through its GuideGlobalMgr_bw.
        var hall = new GameObject("MainUIPanel");   // the hall, whose guide layer shows the notice
        hall.AddComponent<GuideGlobalMgr_bw>();

        // A finish message for 12 with progress 50 raises AchieveGotEvt and shows a notice with
        // the row's Name, Text, GetPoint and IconOn.
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHV_FINISH, Achv(12, true, false, 50));
        Assert.True(TestGame.RunUntil(() => got == 12));
        Assert.True(TestGame.RunUntil(() => hall.GetComponentInChildren<AchvNoticeMgr>() != null));
        var notice = hall.GetComponentInChildren<AchvNoticeMgr>();
        Assert.Equal(("Win 12", "Win 12 fights", "10", "achv12"), (notice._NameLbl.text, notice._DetailLbl.text, notice._PointLbl.text, notice._Icon.spriteName));

        // With its reward now waiting, 12 moves ahead of 13 (also waiting) and of 11 (taken).
        Assert.Equal(new[] { 12, 13, 11 }, Game.AchievementMgr.Data[1].ConvertAll(a => a.id));
        Assert.True(Game.AchievementMgr.Data[1][0].canGetReward);
        Assert.Equal(50, Game.AchievementMgr.Data[1][0].progress);
        Game.Instance.AchieveGotEvt -= OnGot;
        Object.DestroyImmediate(hall);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AchievementsFinishedTogetherShowTheirNoticesOneAfterAnother()
    {
        using var game = ConnectWithAchievements();
        SendAchievements(game, Achv(11, false, false), Achv(12, false, false), Achv(13, false, false));
        var hall = new GameObject("MainUIPanel");
        hall.AddComponent<GuideGlobalMgr_bw>();
        // All three finish messages are sent before any frame runs, so the notices queue up.
        foreach (int id in new[] { 11, 12, 13 })
            game.Net.Send(S2C_ActionEnumEnum.S2C_ACHV_FINISH, Achv(id, true, false, 50));

        foreach (string name in new[] { "Win 11", "Win 12", "Win 13" })
        {
            AchvNoticeMgr notice = null;
            // Notices appear one at a time in arrival order.
            Assert.True(TestGame.RunUntil(() => (notice = hall.GetComponentInChildren<AchvNoticeMgr>()) != null));
            Assert.Equal(name, notice._NameLbl.text);
            PlayerLoop.Run(6f);   // shown 2 s, faded out in 3 s
            // A destroyed notice compares equal to null only through Unity's overloaded ==, so
            // Assert.True is used rather than Assert.Null.
            Assert.True(notice == null);
        }
        Object.DestroyImmediate(hall);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TakingAnAchievementRewardShowsTheRewardAndTheNewPoints()
    {
        using var game = ConnectWithAchievements();
        SendAchievements(game, Achv(13, true, false));
        List<StructReward> rewards = null;
        int points = 0;
        Game.AchievementMgr.ShowAchieveRewardEvt += OnReward;
        Game.AchievementMgr.RefreshAPEvt += OnPoints;
        void OnReward(List<StructReward> list) => rewards = list;
        void OnPoints(int p) => points = p;

        // Sends the reward request for achievement 13.
        GameSendMsg.GetAchievementReward(13);
        Assert.Equal(13, game.Net.Read<StructInt>(C2S_ActionEnumEnum.C2S_ACHIEVE_GET_REWARD).value);
        var reward = new S2CStructAchieveReward();
        reward.reward.Add(new StructReward { type = 1, arg1 = 500 });
        // The client receives three messages: the reward list raises ShowAchieveRewardEvt, the
        // points raise RefreshAPEvt, and the finish message with the reward taken clears
        // canGetReward.
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHV_REWARD, reward);
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHIEVE_POINT_RESP, new StructLong { value = 30 });
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHV_FINISH, Achv(13, true, true));
        // The test waits only on the last message and expects the two before it handled by then.
        Assert.True(TestGame.RunUntil(() => !Game.AchievementMgr.Data[1][0].canGetReward));

        Assert.Equal(500, Assert.Single(rewards).arg1);
        Assert.Equal(30, points);
        // The new points are also stored on the role info.
        Assert.Equal(30, Game.ClientRoleInfo.achieve_point);
        Game.AchievementMgr.ShowAchieveRewardEvt -= OnReward;
        Game.AchievementMgr.RefreshAPEvt -= OnPoints;
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AnActivityCopyShowsTheTriesLeftAndTheServersNewCount()
    {
        using var game = Connect();
        // Game copy 3001, Energy row 11 with cost 12, and Text row 9714 as the tries template.
        TestGame.SetRows(ExlDataMgr.GameCopy, new object[] { "ID", 3001, "CopyName", "Dragon Nest", "CopyIcon", "dragon", "AdviseFight", 5000, "Text", "Fire" });
        TestGame.SetRows(ExlDataMgr.Energy, new object[] { "ID", 11, "EnergyText", "HighEnergy", "EnergyCost", 12 });
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 9714, "Text", "Tries left: {0}" });
        // No count is known for copy 3001 yet, so the item starts from zero tries.
        Game.Instance._HeroCopyCountInfoList.Clear();
        var item = new GameObject("activityItem0").AddComponent<HighActiveItem>();
        // Every public field of HighActiveItem gets a child object: GameObject fields get the
        // child itself, other fields a component of their type added to it. This only works while
        // every public field is a GameObject or a Component.
        foreach (var f in typeof(HighActiveItem).GetFields())
            f.SetValue(item, f.FieldType == typeof(GameObject) ? NGUITools.AddChild(item.gameObject) : NGUITools.AddChild(item.gameObject).AddComponent(f.FieldType));
        // The enter button's look is read from a UISprite under EnterBtn.
        NGUITools.AddChild(item.EnterBtn).AddComponent<UISprite>();

        item.Init(3001);
        // With no count the tries read a red 0 and the button shows "kaishi_1".
        Assert.Equal(("Dragon Nest", "12", "Tries left: [ff0000]0[-]"), (item.Name.text, item.L4.text, item.L7.text));
        Assert.Equal("kaishi_1", item.EnterBtn.GetComponentInChildren<UISprite>().spriteName);

        var counts = new S2CStructCopyDayCount();
        counts.copy_day_count.Add(new S2CStructCount { copyId = 3001, leftCount = 2, buyCount = 1 });
        game.Net.Send(S2C_ActionEnumEnum.S2C_HIGH_COPY_DAILY_COUNT, counts);
        // A daily count of 2 tries left shows "Tries left: 2" without colour, and the button
        // changes to "kaishi".
        Assert.True(TestGame.RunUntil(() => item.L7.text == "Tries left: 2"));
        Assert.Equal("kaishi", item.EnterBtn.GetComponentInChildren<UISprite>().spriteName);
        Object.DestroyImmediate(item.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TakingTheDailyLoginRewardSendsItsIdAndMarksItTaken()
    {
        using var game = Connect();
        // GbNewActivity is shared between tests, so the state is reset to 0 before the request.
        Game.GbNewActivity.LoginRewardState = 0;
        int taken = 0;
        Game.Instance.NewACtyLogin += OnTaken;
        void OnTaken(int id) => taken = id;
        var button = new GameObject("GB_Award").AddComponent<GB_GameBulletin>();
        // Id -2 and AwardId 7 are the values for which the test expects CSendMsg to send
        // C2S_COMMON_REWARD_LOGIN carrying 7.
        button.Id = -2;
        button.AwardId = 7;

        button.SendMessage("CSendMsg");
        Assert.Equal(7, game.Net.Read<StructInt>(C2S_ActionEnumEnum.C2S_COMMON_REWARD_LOGIN).value);
        // The reply raises NewACtyLogin with the award ID and sets LoginRewardState to 1.
        game.Net.Send(S2C_ActionEnumEnum.S2C_COMMON_REWARD_LOGIN_RESP, new StructInt { value = 7 });
        Assert.True(TestGame.RunUntil(() => taken == 7));

        Assert.Equal(1, Game.GbNewActivity.LoginRewardState);
        Game.Instance.NewACtyLogin -= OnTaken;
        Object.DestroyImmediate(button.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheServerTellsHowManyDaysInARowTheRoleLoggedIn()
    {
        using var game = Connect();
        // The login summary message sets both the day count and the reward state.
        game.Net.Send(S2C_ActionEnumEnum.S2C_LOGIN_REWARDS_RESP, new StructLoginRewards { LoginNum = 4, RewardState = 1 });
        Assert.True(TestGame.RunUntil(() => Game.GbNewActivity.LoginNums == 4));
        Assert.Equal(1, Game.GbNewActivity.LoginRewardState);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- rules and branches the jobs rest on ----

    [Theory]
    [InlineData(QuestFactorType_bw.MonsterKillNum, Wolf, 3, 3, 0)]
    [InlineData(QuestFactorType_bw.Dialog, Npc, 4, 4, 1)]
    public void ProgressOnAnAcceptedQuestsGoalLetsItFinish(QuestFactorType_bw goal, int goal1, int goal2, int arg2, int arg3)
    {
        // Each case gives quest 101 one goal and a progress report meeting it. Wolf needs 3 kills,
        // reported as 3. The farmer Dialog goal has goal2 4, reported as arg2 4 with arg3 1.
        using var game = EnterGame(QuestRow(101, goal: goal, goal1: goal1, goal2: goal2));
        // The quest is taken through server messages alone, with no dialog.
        SendStates(game.Net, (101, QuestStatus_bw.Acceptable));
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_GET_RESP, new StructInt { value = 101 });
        Assert.True(TestGame.RunUntil(() => Game.QuestMgr.HasAcceptQuestList.Contains(101)));
        Assert.False(Game.QuestMgr.GetQuest(101).TestQuestCanFinish_bw());

        var progress = new S2CStructMissionData();
        // arg1 is unsigned in the message, so the goal ID is cast.
        progress.missionRequires.Add(new StructMissionRequire { type = (int)goal, arg1 = (uint)goal1, arg2 = arg2, arg3 = arg3 });
        bool updated = false;
        Game.Instance.UpdateConditionEvt += OnUpdated;
        void OnUpdated() => updated = true;
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_REQUIRE, progress);
        // UpdateConditionEvt shows the client has processed the report before the goal is checked.
        Assert.True(TestGame.RunUntil(() => updated));

        Assert.True(Game.QuestMgr.GetQuest(101).TestQuestCanFinish_bw());
        Game.Instance.UpdateConditionEvt -= OnUpdated;
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(11, false)]
    [InlineData(12, true)]
    public void ALevelLockedQuestOpensWhenTheRoleReachesItsLevel(int newLevel, bool opens)
    {
        // fromLevel 12 puts a LevelUp start condition on quest 103; Connect enters the role at
        // level 10, so the quest starts locked.
        using var game = EnterGame(QuestRow(103, fromLevel: 12));
        int opened = 0;
        Game.Instance.QuestAcceptableEvt += OnOpened;
        void OnOpened(int id) => opened = id;

        // Level 11 leaves 103 UnAccept with no event; level 12 puts it in CanAcceptQuestList,
        // raises QuestAcceptableEvt and makes it Acceptable.
        game.Net.Send(S2C_ActionEnumEnum.S2C_LEVEL_RESP, new StructInt { value = newLevel });
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo.role_level == newLevel));

        Assert.Equal(opens, Game.QuestMgr.CanAcceptQuestList.Contains(103));
        Assert.Equal(opens ? 103 : 0, opened);
        Assert.Equal(opens ? QuestStatus_bw.Acceptable : QuestStatus_bw.UnAccept, Game.QuestMgr.GetQuest(103).Status);
        Game.Instance.QuestAcceptableEvt -= OnOpened;
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AnUnderwayQuestOnlyRemindsThePlayerAndSendsNothing()
    {
        // Quest 104 belongs to NPC 6, so the farmer's dialog lists quest 101 only.
        using var game = EnterGame(QuestRow(101, plot: 7), QuestRow(104, plot: 7, npc: 6));
        TestGame.SetRows(ExlDataMgr.Plot, new object[] { "ID", 7, "Plot", "{0}Go#Paragraph{0}Hurry up!#Paragraph{0}Thanks!" });
        SendStates(game.Net, (101, QuestStatus_bw.Accepted), (104, QuestStatus_bw.Accepted));
        var dialog = NewNpcDialog();

        dialog.OnShowDialog_bw(Npc);
        var item = Assert.Single(dialog._ItemGrid.GetComponentsInChildren<NPCDialogInfo_bw>());
        item.SendMessage("OnClick");
        // An Accepted quest plays the second paragraph.
        Assert.Equal("Hurry up!", dialog._DialogLbl.text);
        // The click after the reminder's only line closes the dialog without sending a request.
        dialog.SendMessage("OnClick");

        Assert.False(dialog.gameObject.activeSelf);
        // A daily list request is sent on purpose: if the dialog had queued anything, Read() would
        // return that message first instead.
        GameSendMsg.GetDailyMission_bw();
        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_DAILY_LIST, game.Net.Read().action);
        Object.DestroyImmediate(dialog.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheNpcsOfferLineListsTheQuestsRewards()
    {
        // The quest row gets two rewards appended: 100 Experience and 50 Gold.
        var quest = new List<object>(QuestRow(101, plot: 7)) { "RewardType_1", (int)Encourage_bw.Experience, "Reward_1_1", "100",
            "RewardType_2", (int)Encourage_bw.Gold, "Reward_2_1", "50" };
        using var game = EnterGame(quest.ToArray());
        // The test expects the line opened by "{5}" to get the reward line appended after a line
        // break.
        TestGame.SetRows(ExlDataMgr.Plot, new object[] { "ID", 7, "Plot", "{5}Wolves!{0}I will go.#Paragraph{0}-#Paragraph{0}-" });
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 3016, "Text", "Reward: " }, new object[] { "ID", 3003, "Text", "Exp " },
            new object[] { "ID", 3004, "Text", "Gold " });
        SendStates(game.Net, (101, QuestStatus_bw.Acceptable));
        var dialog = NewNpcDialog();

        dialog.OnShowDialog_bw(Npc);
        dialog._ItemGrid.GetComponentInChildren<NPCDialogInfo_bw>().SendMessage("OnClick");

        // The reward line is Text row 3016, then for each reward its name text, the amount in
        // [6fff20] colour and two spaces: "Reward: Exp [6fff20]100[-]  Gold [6fff20]50[-]  ".
        Assert.Equal("Wolves!\nReward: Exp [6fff20]100[-]  Gold [6fff20]50[-]  ", dialog._DialogLbl.text);
        dialog.SendMessage("OnClick");
        Assert.Equal("I will go.", dialog._DialogLbl.text);
        Object.DestroyImmediate(dialog.gameObject);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- the daily quest list and the achievements screen ----

    [Fact]
    public void TheDailyPanelAsksForTheListShowsEachQuestAndTakesOne()
    {
        using var game = EnterDaily();
        // The entry prefab sits active under an inactive parent: it stays out of the frame loop,
        // yet clones made from it start active.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var entry = NewDailyPanel();
        entry.gameObject.SetActive(false);
        entry.transform.parent = prefabs.transform;
        entry.gameObject.SetActive(true);
        var panel = new GameObject("DailyPanel");
        // The panel is activated only after its grid and prefab are set, and activation sends
        // C2S_MISSION_DAILY_LIST.
        panel.SetActive(false);
        var list = panel.AddComponent<QuestDayList_bw>();
        list._Grid = NGUITools.AddChild(panel).AddComponent<UIGrid>();
        list._QuestDayPrefab = entry.gameObject;

        panel.SetActive(true);
        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_DAILY_LIST, game.Net.Read().action);
        var daily = new S2CStructDailyMission();
        daily.mission.Add(new StructMissionState { mission_id = 201, state = (int)QuestStatus_bw.Acceptable, level = 1 });
        daily.mission.Add(new StructMissionState { mission_id = 202, state = (int)QuestStatus_bw.Finishable, level = 1 });
        // The list reply builds one entry per daily quest, with " (take)" for Acceptable 201 and "
        // (hand in)" for Finishable 202.
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP, daily);
        Assert.True(TestGame.RunUntil(() => list._Grid.GetComponentsInChildren<QuestDay_bw>().Length == 2));
        var entries = list._Grid.GetComponentsInChildren<QuestDay_bw>();
        Assert.Equal(new[] { "[00ff00]Wolf hunt 201[-] (take)", "[00ff00]Wolf hunt 202[-] (hand in)" }, System.Array.ConvertAll(entries, e => e._QuestName.text));

        // A cloned entry accepts its quest the same way the standalone panel does.
        entries[0].SendMessage("JieQuQuest");
        Assert.Equal(201, game.Net.Read<StructInt>(C2S_ActionEnumEnum.C2S_MISSION_DAILY_GET).value);
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_DAILY_GET_RESP, new StructInt { value = 201 });
        Assert.True(TestGame.RunUntil(() => entries[0]._QuestBtn.activeSelf));
        Assert.Equal("[00ff00]Wolf hunt 201[-] (doing)", entries[0]._QuestName.text);
        Object.DestroyImmediate(panel);
        Object.DestroyImmediate(prefabs);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheAchievementScreenListsTheServersProgressAndTakesAReward()
    {
        using var game = ConnectWithAchievements();
        // The category label and achievement item prefabs are kept under an inactive parent so
        // they stay out of the frame loop while the screen clones them.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var category = NGUITools.AddChild(prefabs).AddComponent<UILabel>();
        var item = NGUITools.AddChild(prefabs).AddComponent<AchievementItem_bw>();
        item._NameLbl = NGUITools.AddChild(item.gameObject).AddComponent<UILabel>();
        item._ProgressLbl = NGUITools.AddChild(item.gameObject).AddComponent<UILabel>();
        item._RewardBtn = NGUITools.AddChild(item.gameObject);
        var screen = new GameObject("Achievement");
        // The screen stays inactive until its labels, grid and prefabs are set.
        screen.SetActive(false);
        var ui = screen.AddComponent<AchievementUI_bw>();
        ui._PointLbl = NGUITools.AddChild(screen).AddComponent<UILabel>();
        ui._Grid = NGUITools.AddChild(screen).AddComponent<UIGrid>();
        ui._CategoryPrefab = category.gameObject;
        ui._ItemPrefab = item.gameObject;
        screen.SetActive(true);
        // rows reads the grid children in transform order: a category label's text, or an item's
        // name and progress, plus " take" while its reward button is shown.
        System.Func<string[]> rows = () =>
        {
            var list = new List<string>();
            foreach (Transform t in ui._Grid.transform)
            {
                var a = t.GetComponent<AchievementItem_bw>();
                list.Add(a == null ? t.GetComponent<UILabel>().text : a._NameLbl.text + " " + a._ProgressLbl.text + (a._RewardBtn.activeSelf ? " take" : ""));
            }
            return list.ToArray();
        };

        SendAchievements(game, Achv(11, true, true), Achv(12, false, false, 5), Achv(13, true, false, 50), Achv(21, false, false));
        // Each category label comes before its items, sorted as in the manager: 13 (reward
        // waiting, with its button) before unfinished 12 and taken 11.
        Assert.Equal(new[] { "Battle", "Win 13 50/50 take", "Win 12 5/50", "Win 11 0/50", "Growth", "Win 21 0/50" }, rows());
        Assert.Equal("0", ui._PointLbl.text);

        // The first item in the grid is 13, the one with a reward waiting.
        ui._Grid.GetComponentInChildren<AchievementItem_bw>().SendMessage("OnClickReward");
        Assert.Equal(13, game.Net.Read<StructInt>(C2S_ActionEnumEnum.C2S_ACHIEVE_GET_REWARD).value);
        var reward = new S2CStructAchieveReward();
        reward.reward.Add(new StructReward { type = (int)Encourage_bw.Gold, arg1 = 500 });
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHV_REWARD, reward);
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHIEVE_POINT_RESP, new StructLong { value = 30 });
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHV_FINISH, Achv(13, true, true, 50));
        // After the reward, 13 is taken and sorts after 12 and 11, so the fourth row (index 3) is
        // "Win 13 50/50" with no take button.
        Assert.True(TestGame.RunUntil(() => rows()[3] == "Win 13 50/50"));

        Assert.Equal("30", ui._PointLbl.text);
        // The reward box opens under the screen and names the 500 Gold.
        Assert.Contains("500", screen.GetComponentInChildren<UIMessageBoxController>().m_LabelMessage.text);
        Object.DestroyImmediate(screen);
        Object.DestroyImmediate(prefabs);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- helpers ----

    /// <summary>A guide step on taking quest 101 that plays Plot row `plot` (its text the given one): the role enters the game with the hall
    /// (MainUIPanel) and the guide layer up, and the server says the quest is taken.</summary>
    static GameServer AcceptQuestWithGuidePlot(int plot, string text, out GameObject hall, out GuideGlobalMgr_bw guide)
    {
        TestGame.Start();
        // InTurn row 1 is an NPC popup whose InTurn_2 is the Plot row to play.
        TestGame.SetRows(ExlDataMgr.InTurn, new object[] { "ID", 1, "Next", -1, "InTurn_1", (int)Enum_GuidePopUp_Type.PopUp_Type_NPC, "InTurn_2", plot,
            "InTurn_3", "", "Block", 0, "Point_X", 0, "Point_X_1", 0, "Point_Y", 0, "TextIn", "" });
        // Guide row 1 runs InTurn row 1 when quest 101 is accepted.
        TestGame.SetRows(ExlDataMgr.Guide, new object[] { "ID", 1, "InTurn", 1, "TouchOff", (int)ENum_Guide_Trigger.GuideTrigger_QuestAccepted,
            "TOP_1", 101, "TOP_2", -1, "GuideInto", "", "Message", "", "Skip", 0 });
        TestGame.SetRows(ExlDataMgr.Plot, new object[] { "ID", plot, "Plot", text });
        var game = EnterGame(QuestRow(101));
        hall = new GameObject("MainUIPanel");
        hall.AddComponent<UICommonCtrl>();
        // The hall and guide layer exist before the accept reply, so the step has somewhere to
        // show when it fires.
        guide = NewGuide();
        SendStates(game.Net, (101, QuestStatus_bw.Acceptable));
        // This returns before the reply is handled; the caller's RunUntil pumps the frames that
        // play the step.
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_GET_RESP, new StructInt { value = 101 });
        return game;
    }

    /// <summary>
    /// Destroys the guide and hall, then empties the InTurn and Guide tables so later tests start
    /// without the guide rows, and checks for frame exceptions.
    /// </summary>
    static void EndGuide(GameObject hall, GuideGlobalMgr_bw guide)
    {
        Object.DestroyImmediate(guide.gameObject);
        Object.DestroyImmediate(hall);
        TestGame.SetRows(ExlDataMgr.InTurn);
        TestGame.SetRows(ExlDataMgr.Guide);
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>The city's guide layer: the guide NPC dialog and the guide click mask with its arrow icon (both hidden until a guide step shows them).</summary>
    static GuideGlobalMgr_bw NewGuide()
    {
        // The root stays inactive until all fields are set, so GuideGlobalMgr_bw's Awake and
        // OnEnable see them wired.
        var root = new GameObject("GuideGlobal");
        root.SetActive(false);
        var guide = root.AddComponent<GuideGlobalMgr_bw>();
        var dialog = NGUITools.AddChild(root);
        guide._GuideNpcDialog = dialog.AddComponent<GuideNpcDialog_bw>();
        guide._GuideNpcDialog._GuideLbl = NGUITools.AddChild(dialog).AddComponent<UILabel>();
        guide._GuideNpcDialog._NameLbl = NGUITools.AddChild(dialog).AddComponent<UILabel>();
        guide._GuideNpcDialog._NpcHeadTex = NGUITools.AddChild(dialog).AddComponent<UITexture>();
        guide._GuideNpcDialog._NpcHeadTex.material = new Material((Shader)null);
        var click = NGUITools.AddChild(root);
        click.AddComponent<BoxCollider>();
        guide._GuideBtnClick = click.AddComponent<GuideClick_bw>();
        guide._GuideBtnClick._GuideIcon = NGUITools.AddChild(root).AddComponent<GuideIcon_bw>();
        // The dialog and click mask are hidden before the root is activated, so both start hidden.
        dialog.SetActive(false);
        click.SetActive(false);
        root.SetActive(true);
        return guide;
    }

    /// <summary>Achievement categories 1 and 2; achievements 11-13 in category 1, 21 in category 2 (50 steps each).</summary>
    static GameServer ConnectWithAchievements()
    {
        var game = Connect();
        TestGame.SetRows(ExlDataMgr.AchvCategory, new object[] { "ID", 1, "Name", "Battle" }, new object[] { "ID", 2, "Name", "Growth" });
        var rows = new List<object[]>();
        foreach (int id in new[] { 11, 12, 13, 21 })
            rows.Add(new object[] { "ID", id, "Name", "Win " + id, "Text", "Win " + id + " fights", "IconOn", "achv" + id, "IconOff", "", "GetPoint", 10,
                "Classify_1", id / 10, "Classify_2", 0, "Front", 50, "Awd_1_1", 1 });
        TestGame.SetRows(ExlDataMgr.AchvData, rows.ToArray());
        return game;
    }

    static S2CStructAchieveInfo Achv(int id, bool finished, bool rewardTaken, int progress = 0)
    {
        // The server sends progress as a list; these tests use one value.
        var info = new S2CStructAchieveInfo { achieve_id = id, is_finished = finished, is_award_got = rewardTaken };
        info.progress.Add(progress);
        return info;
    }

    static void SendAchievements(GameServer game, params S2CStructAchieveInfo[] list)
    {
        var msg = new S2CStructAchieveList();
        msg.achieveInfo.AddRange(list);
        bool shown = false;
        // Waits until the list has been applied, signalled by the first RefreshViewEvt, then
        // removes the temporary handler.
        Game.AchievementMgr.RefreshViewEvt += OnView;
        void OnView(List<AchvDetailDataModuel> _) => shown = true;
        game.Net.Send(S2C_ActionEnumEnum.S2C_ACHV_INITLIST, msg);
        Assert.True(TestGame.RunUntil(() => shown));
        Game.AchievementMgr.RefreshViewEvt -= OnView;
    }

    /// <summary>Enters the game and gets today's daily quests 201 (to take) and 202 (taken), with the texts and rates the daily panel shows.</summary>
    static GameServer EnterDaily()
    {
        var game = EnterGame(QuestRow(201, type: QuestType_bw.Daily), QuestRow(202, type: QuestType_bw.Daily));
        // Texts the daily panel reads: the counter template, the state suffixes, the button and
        // confirm texts, and the reward names.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 9538, "Text", "{0}/{1} done" }, new object[] { "ID", 9545, "Text", " (take)" },
            new object[] { "ID", 3019, "Text", " (doing)" }, new object[] { "ID", 3012, "Text", " (hand in)" }, new object[] { "ID", 9533, "Text", "Give up" },
            new object[] { "ID", 9534, "Text", "Hand in" }, new object[] { "ID", 9659, "Text", "Give it up?" }, new object[] { "ID", 3404, "Text", "Taken" }, new object[] { "ID", 3003, "Text", "Exp " }, new object[] { "ID", 3004, "Text", "Gold " });
        var levels = new List<object[]>();
        // Ten level rows whose base values grow with the level: level 3 has BasisMoney 300 and
        // BasisExp 30.
        for (int lv = 1; lv <= 10; lv++)
            levels.Add(new object[] { "ID", lv, "BasisMoney", 100 * lv, "BasisMoney_1", 1, "BasisMoney_2", 2, "BasisMoney_3", 3,
                "BasisExp", 10 * lv, "BasisExp_1", 1, "BasisExp_2", 2, "BasisExp_3", 3 });
        TestGame.SetRows(ExlDataMgr.Login, levels.ToArray());
        // Costs for levels 1 to 3.
        TestGame.SetRows(ExlDataMgr.DailyCost, new object[] { "ID", 1, "Cost", 10 }, new object[] { "ID", 2, "Cost", 20 }, new object[] { "ID", 3, "Cost", 30 });
        var daily = new S2CStructDailyMission();
        daily.mission.Add(new StructMissionState { mission_id = 201, state = (int)QuestStatus_bw.Acceptable, level = 1 });
        daily.mission.Add(new StructMissionState { mission_id = 202, state = (int)QuestStatus_bw.Accepted, level = 1 });
        game.Net.Send(S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP, daily);
        // Waits until both daily quests are stored before returning.
        Assert.True(TestGame.RunUntil(() => Game.QuestMgr.DailyQuests.Count == 2));
        return game;
    }

    /// <summary>The daily quest panel with a widget (or button object) on each of its fields; the hand-in button's label sits on the button.</summary>
    static QuestDay_bw NewDailyPanel()
    {
        var panel = new GameObject("QuestDay").AddComponent<QuestDay_bw>();
        // Reflection gives every public field a child object: GameObject fields get a child with a
        // UIImageButton, Transform fields the child's transform, and other fields a component of
        // their type.
        foreach (var f in typeof(QuestDay_bw).GetFields())
        {
            var child = NGUITools.AddChild(panel.gameObject);
            if (f.FieldType == typeof(GameObject)) { child.AddComponent<UIImageButton>(); f.SetValue(panel, child); }
            else if (f.FieldType == typeof(Transform)) f.SetValue(panel, child.transform);
            else f.SetValue(panel, child.AddComponent(f.FieldType));
        }
        // The hand-in label is moved under the hand-in button.
        panel._QFinishBtnLab.transform.parent = panel._QFinishBtn.transform;
        // Quest_Daylie_Click holds the ClickType that FishDailyQuest reads.
        panel._QFinishBtn.AddComponent<Quest_Daylie_Click>();
        // One frame lets the panel's Start run before a test calls Init.
        PlayerLoop.RunFrame();
        return panel;
    }

    /// <summary>A Task row with every column: a quest given and taken back by the NPC (the farmer unless another is given); its one goal is "kill 3 wolves"
    /// unless another is given; it can be taken from the given role level (0: any).</summary>
    internal static object[] QuestRow(int id, int plot = 0, int lockedBy = -1, QuestType_bw type = QuestType_bw.Main,
        QuestFactorType_bw goal = QuestFactorType_bw.MonsterKillNum, int goal1 = Wolf, int goal2 = 3, int fromLevel = 0, int npc = Npc)
    {
        // Rows are flat name/value pairs. TaskText_2 "Kill wolves {1}" becomes the target text,
        // its {1} filled with (killed/needed).
        var row = new List<object> { "ID", id, "Name", "Wolf hunt " + id, "TaskType", (int)type, "TaskLock", lockedBy, "TaskPlot", plot,
            "TaskStart", npc, "TaskEnd", npc, "Guide", 0, "TaskText_1", "Help the farmer", "TaskText_2", "Kill wolves {1}" };
        // The three reward slots are empty; a test can append reward columns after them.
        foreach (var n in new[] { 1, 2, 3 })
            row.AddRange(new object[] { "RewardType_" + n, 0, "Reward_" + n + "_1", "", "Reward_" + n + "_2", 0 });
        foreach (var n in new[] { 1, 2, 3 })
        {
            // Only Start_1 carries a level lock, and only when fromLevel > 0: fromLevel 12 gives
            // Start_1 = LevelUp and Sta_1_1 = 12.
            bool level = n == 1 && fromLevel > 0;
            row.AddRange(new object[] { "Start_" + n, level ? (int)QuestFactorType_bw.LevelUp : 0, "Sta_" + n + "_1", level ? fromLevel : 0, "Sta_" + n + "_2", 0, "Sta_" + n + "_3", 0 });
        }
        // Only Finish_1 holds the goal; Finish_2 and Finish_3 are zero.
        foreach (var n in new[] { 1, 2, 3 })
            row.AddRange(new object[] { "Finish_" + n, n == 1 ? (int)goal : 0, "Fin_" + n + "_1", n == 1 ? goal1 : 0, "Fin_" + n + "_2", n == 1 ? goal2 : 0, "Fin_" + n + "_3", 0 });
        return row.ToArray();
    }

    /// <summary>The role enters the game with the given Task rows (on a loopback game server).</summary>
    static GameServer EnterGame(params object[][] tasks)
    {
        TestGame.Start();
        TestGame.SetRows(ExlDataMgr.Task, tasks);
        // The farmer is the only NPC row.
        TestGame.SetRows(ExlDataMgr.NPC, new object[] { "ID", Npc, "Name", "Farmer" });
        var server = Connect();
        // Each row starts with "ID", id, so tasks[0][1] is the first quest's ID; it must be loaded
        // once the role has entered. At least one row is needed or this indexing throws.
        Assert.NotNull(Game.QuestMgr.GetQuest((int)tasks[0][1]));
        return server;
    }

    /// <summary>
    /// Each Connect enters a new role ID, so a leftover ClientRoleInfo from an earlier test cannot
    /// satisfy the wait.
    /// </summary>
    static int _roleId;

    /// <summary>The game's connection to a loopback game server, on which a new role has entered the game.</summary>
    static GameServer Connect()
    {
        TestGame.Start();
        // Quest and guide state lives on the static Game managers, so it is cleared before each
        // connection.
        Game.QuestMgr.Clear();
        Game.GuideMgr.ClearAll_bw();
        var server = new GameServer();
        // The client connects to the loopback server's local port.
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Net.Port, null);
        int role = ++_roleId;
        // The role enters at level 10 with the name "Hero", which the guide and level tests rely
        // on.
        server.Net.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = role, role_name = "Hero", role_level = 10 });
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_id == role));
        return server;
    }

    /// <summary>
    /// Sends all states in one S2C_MISSION_STATE message and waits until the last listed quest
    /// shows its state; states must not be empty, since ^1 indexes its last element.
    /// </summary>
    internal static void SendStates(LoopbackServer server, params (int id, QuestStatus_bw state)[] states)
    {
        var msg = new S2CStructMissions();
        foreach (var s in states) msg.missions.Add(new StructMissionState { mission_id = s.id, state = (int)s.state });
        server.Send(S2C_ActionEnumEnum.S2C_MISSION_STATE, msg);
        Assert.True(TestGame.RunUntil(() => Game.QuestMgr.GetQuest(states[^1].id).Status == states[^1].state));
    }

    /// <summary>The NPC dialog as the city scene holds it: name, dialog line, a grid of quest items from the item prefab.</summary>
    static NPCDialogMgr_bw NewNpcDialog()
    {
        var dialog = new GameObject("NPCDialog").AddComponent<NPCDialogMgr_bw>();
        dialog._NameLbl = NGUITools.AddChild(dialog.gameObject).AddComponent<UILabel>();
        dialog._DialogLbl = NGUITools.AddChild(dialog.gameObject).AddComponent<UILabel>();
        dialog._ItemGrid = NGUITools.AddChild(dialog.gameObject).AddComponent<UIGrid>();
        // The item prefab has a BoxCollider and a label for the quest name, and stays a child of
        // the dialog.
        var prefab = NGUITools.AddChild(dialog.gameObject);
        prefab.AddComponent<BoxCollider>();
        var info = prefab.AddComponent<NPCDialogInfo_bw>();
        info._Content = NGUITools.AddChild(prefab).AddComponent<UILabel>();
        dialog._ItemPrefab = prefab;
        return dialog;
    }

    /// <summary>The test's game server: closes the game's end first so the game hears of no lost connection.</summary>
    sealed class GameServer : System.IDisposable
    {
        /// <summary>
        /// Net is the server side of the connection: tests push messages with Send and take the
        /// client's requests with Read.
        /// </summary>
        public readonly LoopbackServer Net = new LoopbackServer();

        public void Dispose()
        {
            Game.ClientNetWork.SocketClose();
            Net.Dispose();
        }
    }
}
