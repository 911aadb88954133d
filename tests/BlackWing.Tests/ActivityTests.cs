/*
 * Runs the game client end to end against its own loopback server for each test: xUnit builds a
 * new instance per test, so the constructor and Dispose wrap every test. The constructor starts
 * the game, loads text, item and fund rows, connects to a fresh LoopbackServer and waits until the
 * enter-game reply has set role 4711 at level 27. A test then either pushes server frames with
 * _server.Send and waits on client state, or builds a screen's objects, clicks them with
 * SendMessage and reads what the client sent through Sent or _server.Read. Centre prompts are
 * collected as ids in _prompts, and parentless objects made by Make are destroyed in Dispose.
 * Several expected values rest on that level 27, such as the open fund levels and the locked
 * activity.
 */
using System;
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// Activities, each job from the screen's button to the message sent, the server's reply and the screen:
/// the GM command box and the report to a GM, the growth fund (claim, buy, the glowing button), the daily
/// counts and the online hang reward, the online hang panel, the copy hang that went on while the player
/// was offline, the copy activity's rewards, the activity button to the team copies and honour titles.
/// </summary>
public class ActivityTests : IDisposable
{
    /// <summary>
    /// StructDayCount.type is an int, so the day-count enum is kept as one for the reset and count
    /// frames below.
    /// </summary>
    const int HangRewardCount = (int)GC_PlayerDayCount_bw.GC_GainOnlineHangReward;
    /// <summary>
    /// The count id for the fund's bought state. The tests send 1 for bought and 0 for not bought.
    /// </summary>
    const int FundState = (int)GCPlayerCount_bw.GC_Buy_Fund_State;
    /// <summary>
    /// Each test gets its own server. Sent, AssertNothingSent and direct Read calls take the
    /// client's frames from it, and a frame read once is gone.
    /// </summary>
    readonly LoopbackServer _server;
    readonly List<GameObject> _objects = new List<GameObject>();
    /// <summary>
    /// Ids of the centre prompts, in the order shown. Tests compare the whole list, so any extra
    /// prompt makes an assertion fail.
    /// </summary>
    readonly List<int> _prompts = new List<int>();

    public ActivityTests()
    {
        TestGame.Start();
        // Each text row is a flat name/value list built by Text (ID, Text, Priority, Color). The
        // GM command test expects ids 2 and 102 as prompts, and the screens read the others.
        TestGame.SetRows(ExlDataMgr.Text,
            Text(GCGameText_bw.GC_Text_2, "no such command", 2), Text(GCGameText_bw.GC_Text_102, "no such item", 2),
            Text(GCGameText_bw.GC_Text_9404, "give a title", 2), Text(GCGameText_bw.GC_Text_9144, "sent to the GM"),
            Text((GCGameText_bw)9004, "OK"), Text(GCGameText_bw.GC_Text_9705, "Lv{0}"), Text(GCGameText_bw.GC_Text_3029, "Got"),
            Text((GCGameText_bw)9440, "{0}You got {1}"), Text((GCGameText_bw)9618, "Fund"), Text(GCGameText_bw.GC_Text_9746, "Buy for {0}?"),
            Text(GCGameText_bw.GC_Text_9132, "Bought"), Text(GCGameText_bw.GC_Text_3300, "Exp"), Text(GCGameText_bw.GC_Text_3301, "Time"),
            Text(GCGameText_bw.GC_Text_3302, "Bonus"), Text(GCGameText_bw.GC_Text_3305, "Reward waiting"),
            Text((GCGameText_bw)6014, "Start"), Text((GCGameText_bw)6016, "Hanging"));
        // Item 5001 is the only item row, so "getitem 424242" names an item with no row.
        TestGame.SetRows(ExlDataMgr.Item, new object[] { "ID", 5001, "Name", "Potion", "Class", 50, "Group", 2 });
        // Fund levels 20, 25 and 30. With the role at level 27, 20 and 25 are reached and 30 is
        // not, which the fund counts below depend on.
        TestGame.SetRows(ExlDataMgr.Fund,
            new object[] { "ID", 20, "Id", 20, "Text", "100 gold" },
            new object[] { "ID", 25, "Id", 25, "Text", "200 gold" },
            new object[] { "ID", 30, "Id", 30, "Text", "300 gold" });
        // Game.Instance outlives this test instance, so the handler is removed in Dispose.
        // Otherwise later tests would keep adding to this list.
        Game.Instance.DisplayPromptCenterEvt += OnPrompt;
        _server = new LoopbackServer();
        // The previous connection is closed and local client data cleared before connecting, so
        // the new test starts from this server's frames only.
        Game.ClientNetWork.SocketClose();
        Game.Instance.ClearLocalData_bw();
        Game.ClientNetWork.SocketConnect("127.0.0.1", _server.Port, null);
        // Role 4711 at level 27 with a 20-slot bag. Level 27 decides which fund levels count as
        // reached and which activity is locked.
        _server.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 4711, role_name = "p", profession = 1, role_level = 27, main_bag_size = 20 });
        // The enter-game frame is read and applied over frames. The assertion fails if role 4711
        // never shows up.
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_id == 4711));
    }

    public void Dispose()
    {
        // The handler is removed first, so closing the socket cannot add prompts to this list.
        Game.Instance.DisplayPromptCenterEvt -= OnPrompt;
        Game.ClientNetWork.SocketClose();
        _server.Dispose();
        // A root the game has already destroyed compares equal to null here (the AFK reward test
        // relies on this) and is skipped.
        foreach (var go in _objects) if (go != null) UnityEngine.Object.DestroyImmediate(go);
    }

    // ---- helpers ----

    static object[] Text(GCGameText_bw id, string text, int priority = 0) => new object[] { "ID", (int)id, "Text", text, "Priority", priority, "Color", 0 };

    /// <summary>
    /// Only the id is kept, so assertions compare text ids, not the text or colour.
    /// </summary>
    void OnPrompt(int id, string text, int color) => _prompts.Add(id);

    /// <summary>
    /// Only parentless objects are tracked for Dispose. A child is set under its parent through the
    /// transform's parent setter, which keeps its world placement.
    /// </summary>
    GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        else _objects.Add(go);
        return go;
    }

    /// <summary>
    /// Makes a named child under parent and returns the one component of type T added to it.
    /// </summary>
    T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

    /// <summary>The next frame the client sends with this action (the ping and other jobs' frames are skipped).</summary>
    T Sent<T>(int action)
    {
        // Reads up to 20 frames and drops those with another action, such as pings or frames of
        // other jobs. The first match is decoded from its protobuf body. The dropped frames are
        // lost to later reads, and if no match comes within 20 frames this throws with the action.
        for (int i = 0; i < 20; i++)
        {
            var (a, body) = _server.Read();
            if (a == action) return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(body));
        }
        throw new InvalidOperationException("no frame " + action);
    }

    /// <summary>Nothing more was sent: the next frame the server gets is a ping sent now.</summary>
    void AssertNothingSent()
    {
        // A ping sent now must be the very next frame read. Any frame the tested step sent earlier
        // would come first and fail the check.
        Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PING_ALIVE);
        Assert.Equal(C2S_ActionEnumEnum.C2S_PING_ALIVE, _server.Read().action);
    }

    /// <summary>
    /// Clicks OK in the first message box under parent, as a player would, by sending OnClick to
    /// its OK button object.
    /// </summary>
    static void ClickOk(GameObject parent) =>
        parent.GetComponentInChildren<UIMessageBoxController>().m_OkBtn.SendMessage("OnClick");

    // ---- the GM command box ----

    [Fact]
    public void AGmCommandTypedInTheDebugConsoleGoesToTheServer()
    {
        // The debug console as the scene holds it: "`" opens it, a click puts the caret in its box after the "!".
        Make("ChatWindow").AddComponent<ChatWindow>();
        // The console toggles on the back-quote key's release. The key is cleared after one frame,
        // so the release is seen only once.
        Input.KeysUp.Add(KeyCode.BackQuote);
        PlayerLoop.RunFrame();
        Input.KeysUp.Clear();
        // Focus on the control named inputbox makes the queued key events type into it. Focus is
        // dropped again after the frame that sends the line.
        GUI.FocusControl("inputbox");
        // Two spaces between the command and the number. The expected args are just { "500" }, so
        // the empty piece between them must not become an argument.
        foreach (char c in "addgold  500") GUI.Events.Enqueue(new Event { type = EventType.KeyDown, character = c });
        // Return ends the line. Typing and sending both happen during the next frame.
        GUI.Events.Enqueue(Event.KeyboardEvent("return"));
        PlayerLoop.RunFrame();
        GUI.FocusControl("");

        var gm = Sent<C2SStructGM>(C2S_ActionEnumEnum.C2S_GM_COMMAND);
        Assert.Equal("addgold", gm.command);
        Assert.Equal(new[] { "500" }, gm.command_args);
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>
    /// "nosuch" is no command, so prompt 2 ("no such command"). "getitem 424242" names an item with
    /// no row, so prompt 102 ("no such item").
    /// </summary>
    [Theory]
    [InlineData("nosuch 1", (int)GCGameText_bw.GC_Text_2)]
    [InlineData("getitem 424242", (int)GCGameText_bw.GC_Text_102)]
    public void AGmCommandThatCannotRunIsRefusedWithAPrompt(string command, int prompt)
    {
        // Called straight, without the console.
        GMCommond_bw.Execute(command);

        // Exactly one prompt, the expected one. Any other centre prompt fails the test.
        Assert.Equal(new[] { prompt }, _prompts);
        AssertNothingSent();
    }

    // ---- the report to a GM (settings screen) ----

    appGMDialog OpenGmDialog(out GameObject center, out GameObject option)
    {
        var root = Make("Information");
        // The root stays inactive while its fields are wired, so its components see every field
        // set when it is activated at the end.
        root.SetActive(false);
        var dialog = root.AddComponent<appGMDialog>();
        center = Make("Set_center", root);
        dialog.Set_center = center;
        dialog.Email_xiangqing = Make("Email_xiangqing", root);
        dialog.Number2 = Add<UILabel>("Number2", root);
        dialog._NumCount = Add<UILabel>("NumCount", root);
        dialog._ContextInput = Add<UILabel>("ContextInput", root);
        dialog.m_titleInput = Add<UIInput>("Title", root);
        dialog.m_contextInput = Add<UIInput>("Content", root);
        // No check boxes. The report kind comes from the option control made next.
        dialog.m_checkList = new UICheckbox[0];
        // Option 2 opens the Information root. The report test expects clicking it to set report
        // kind 2 in the sent bug frame.
        var opt = Add<SettingOptionControl>("Option2", root);
        opt.SettingBtn = opt.gameObject;
        opt.Information = root;
        opt.OptionID = 2;
        option = opt.gameObject;
        root.SetActive(true);
        // One frame lets the newly active components start before the test clicks anything.
        PlayerLoop.RunFrame();
        return dialog;
    }

    [Fact]
    public void AReportToTheGmSendsTheChosenKindTitleAndText()
    {
        var dialog = OpenGmDialog(out var center, out var option);

        // Picks kind 2, then fills the title and text inputs directly.
        option.SendMessage("OnClick");
        dialog.m_titleInput.text = "Stuck";
        dialog.m_contextInput.text = "in the wall";
        // SendMessage on the component reaches every component on the dialog's object that has an
        // OnSubmit.
        dialog.SendMessage("OnSubmit");

        var bug = Sent<C2SStructBug>(C2S_ActionEnumEnum.C2S_BUG);
        // After sending, the title input must be cleared and a message box with text 9144 ("sent
        // to the GM") must be under Set_center.
        Assert.Equal((2, "Stuck", "in the wall"), (bug.type, bug.title, bug.content));
        Assert.Equal(string.Empty, dialog.m_titleInput.text);
        Assert.Equal("sent to the GM", center.GetComponentInChildren<UIMessageBoxController>().Message);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AReportWithoutATitleIsNotSent()
    {
        var dialog = OpenGmDialog(out var center, out _);

        // Only the text is filled. Without a title the dialog must show prompt 9404, put up no
        // message box and send nothing.
        dialog.m_contextInput.text = "in the wall";
        dialog.SendMessage("OnSubmit");

        Assert.Equal(new[] { (int)GCGameText_bw.GC_Text_9404 }, _prompts);
        Assert.Null(center.GetComponentInChildren<UIMessageBoxController>());
        AssertNothingSent();
    }

    // ---- the growth fund ----

    /// <summary>The fund screen as its prefab holds it: the buy button, the panel the reward buttons go in and the button prefab.</summary>
    JiJinButtonManager OpenFundScreen()
    {
        var root = Make("JiJinPanel(Clone)");
        // Inactive while wired; the tests activate it once the manager's fields are set.
        root.SetActive(false);
        // The tests find BuyButton by name under the root. Whether it is active shows whether the
        // fund can still be bought.
        Make("BuyButton", root).AddComponent<UILabel>();
        var templates = Make("Templates", root);
        // The template lies outside ParentPanel and stays inactive. The manager is given it as the
        // button prefab.
        templates.SetActive(false);
        var button = Add<JiJinButtonCtrl>("FundButton", templates);
        button.buttonLabel = Add<UILabel>("Label", button.gameObject);
        button.titleLabel = Add<UILabel>("Title", button.gameObject);
        button.button = button.gameObject.AddComponent<UIImageButton>();
        var mgr = root.AddComponent<JiJinButtonManager>();
        // The same template serves as both the short and the long button.
        mgr.shortButtonPrefab = mgr.longButtonPrefab = button.gameObject;
        mgr.ParentPanel = Make("Buttons", root);
        mgr.TipBox = Make("TipBox", root);
        return mgr;
    }

    /// <summary>
    /// The first active button under ParentPanel showing that level, or null if none does.
    /// </summary>
    static JiJinButtonCtrl FundButton(JiJinButtonManager mgr, int level)
    {
        foreach (var b in mgr.ParentPanel.GetComponentsInChildren<JiJinButtonCtrl>())
            if (b._level == level && b.gameObject.activeSelf) return b;
        return null;
    }

    [Fact]
    public void ClaimingAFundRewardMarksItsLevelGotAndShowsTheReward()
    {
        // Fund bought (count 1) before the screen opens, so its buy button must start hidden.
        _server.Send(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, new StructCount { id = FundState, count = 1 });
        Assert.True(TestGame.RunUntil(() => Game.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Buy_Fund_State) == 1));
        var mgr = OpenFundScreen();
        mgr.gameObject.SetActive(true);
        Assert.False(mgr.transform.Find("BuyButton").gameObject.activeSelf);
        // A reachable, unclaimed level shows its fund row's Text.
        Assert.Equal("100 gold", FundButton(mgr, 20).buttonLabel.text);

        // Claiming level 20 must send a reward request whose value is 20.
        FundButton(mgr, 20).SendMessage("GetFundReward");
        Assert.Equal(20, Sent<StructInt>(C2S_ActionEnumEnum.C2S_GET_FUND_REWARD).value);

        // The reply puts 20 in _FundLevel. One more frame is run so the screen redraws from it.
        _server.Send(S2C_ActionEnumEnum.S2C_GET_FUND_REWARD_RESP, new S2CStructGotFundReward { level = 20 });
        Assert.True(TestGame.RunUntil(() => Game.Instance._FundLevel.Contains(20)));
        PlayerLoop.RunFrame();
        // A claimed button shows the Got text (text 3029) in white markup and is disabled.
        Assert.Equal("[ffffff]Got[-]", FundButton(mgr, 20).buttonLabel.text);
        Assert.False(FundButton(mgr, 20).button.enable);
        Assert.Equal("200 gold", FundButton(mgr, 25).buttonLabel.text);
        Assert.Equal(1, Game.Instance.CurFundCount);   // 25 is still to claim; 30 is above the role's level
        // The reward is shown in a message box under the fund screen.
        Assert.NotNull(mgr.GetComponentInChildren<UIMessageBoxController>());
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void BuyingTheFundAsksTheServerAndTheBuyButtonGoesOnceItIsBought()
    {
        _server.Send(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, new StructCount { id = FundState, count = 0 });
        Assert.True(TestGame.RunUntil(() => Game.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Buy_Fund_State) == 0));
        var mgr = OpenFundScreen();
        mgr.gameObject.SetActive(true);
        var buy = mgr.transform.Find("BuyButton").gameObject;
        Assert.True(buy.activeSelf);

        // BuyGrowFund first asks for confirmation. ClickOk confirms in the box it opens.
        mgr.BuyGrowFund();
        ClickOk(mgr.gameObject);
        // Read directly rather than through Sent, so the buy frame must be the very next one sent
        // after the confirmation.
        Assert.Equal(C2S_ActionEnumEnum.C2S_BUY_GROW_UP_FUND, _server.Read().action);

        // The state count 1 is sent ahead of the buy reply. The test then waits only for the buy
        // button to be hidden.
        _server.Send(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, new StructCount { id = FundState, count = 1 });
        _server.Send(S2C_ActionEnumEnum.S2C_BUY_GROW_UP_FUND_RESP, new byte[0]);
        Assert.True(TestGame.RunUntil(() => !buy.activeSelf));
        Assert.Equal(2, Game.Instance.CurFundCount);   // 20 and 25 are open to a level 27 role
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(0, new int[0], true)]          // not bought: the button calls to buy
    [InlineData(1, new[] { 20 }, true)]        // bought, level 25 reached but not claimed
    [InlineData(1, new[] { 20, 25 }, false)]   // bought, all reached levels claimed
    public void TheFundButtonGlowsWhileThereIsSomethingToDo(int bought, int[] claimed, bool glows)
    {
        _server.Send(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, new StructCount { id = FundState, count = bought });
        Assert.True(TestGame.RunUntil(() => Game.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Buy_Fund_State) == bought));
        // Claimed levels are put straight into _FundLevel rather than coming from reward replies.
        Game.Instance._FundLevel.AddRange(claimed);
        var button = Make("FundBtn");
        button.SetActive(false);
        var mgr = button.AddComponent<FundGHButtonMgr>();
        mgr.Gbeffect = Make("Effect", button);
        mgr.Gbeffect.SetActive(!glows);   // the button must turn it

        // No frame runs between activation and the check, so the glow must already be set when
        // activation returns.
        button.SetActive(true);

        Assert.Equal(glows, mgr.Gbeffect.activeSelf);
    }

    // ---- daily counts and the online hang reward ----

    [Fact]
    public void TheHangRewardScreenShowsTodaysClaimsAndClaimsTheChosenKind()
    {
        // A daily reset with the hang reward count at 0, then a count update to 3. Waiting for 3
        // confirms both frames were applied in order.
        _server.Send(S2C_ActionEnumEnum.S2C_DAILY_DATA_RESET_RESP, new S2CStructResetDailyData
        {
            daily_reward = new S2CStructDailyReward(),
            day_count = new StructDayCountList { day_count = { new StructDayCount { type = HangRewardCount, count = 0 } } },
        });
        _server.Send(S2C_ActionEnumEnum.S2C_DAILY_COUNT_RESP, new StructDayCount { type = HangRewardCount, count = 3 });
        Assert.True(TestGame.RunUntil(() => Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_GainOnlineHangReward) == 3));
        // Ending an online hang with 1000 exp makes the hang reward claimable.
        _server.Send(S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP, new StructLong { value = 1000 });
        Assert.True(TestGame.RunUntil(() => Game.CanGainOnlineHangReward));

        var uiRoot = Make("UI Root (2D)");   // the hang bar's reward button opens the shipped screen there
        // The shipped prefab is opened under the UI root, so its own layout and fields are checked
        // rather than hand-built ones.
        uiRoot.AddComponent<UICommonCtrl>().OpenNewPanelPrefab_bw("PrefabN/UI/AFKAwardPrefab");
        var screen = uiRoot.GetComponentInChildren<AFKAwardUIMgr>();
        var root = screen.gameObject;
        PlayerLoop.RunFrame();
        // The 3 is the day count sent above. The 5 is not given anywhere in this test.
        Assert.Equal("(3/5)", screen._DayCount.text);
        // From a base of 1000 exp the three choices read 1000, 1300 and 2000, that is the base
        // times 1, 1.3 and 2.
        Assert.Equal((1000L, 1300L, 2000L), (screen._NormalExp.Money, screen._MoreExp.Money, screen._MostExp.Money));

        // The MoreBtn choice is kind 2 in the sent frame.
        root.transform.Find("MoreBtn").SendMessage("OnClick");
        Assert.Equal(2, Sent<StructInt>(C2S_ActionEnumEnum.C2S_ONLINE_AFK_REWARD).value);
        // The screen closes itself after the claim. Its destroyed object then compares equal to
        // null.
        Assert.True(TestGame.RunUntil(() => root == null));
        // The reward reply ends the claim and sets the stored hang exp back to 0.
        _server.Send(S2C_ActionEnumEnum.S2C_ONLINE_AFK_REWARD, new StructLong { value = 1300 });
        Assert.True(TestGame.RunUntil(() => !Game.CanGainOnlineHangReward));
        Assert.Equal(0, Game.OnlineHangTotalExp);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- the online hang panel ----

    [Fact]
    public void TheHangPanelFollowsTheServersHangFromBeginToEnd()
    {
        var bar = Make("UI Root");
        Make("GuaJi", bar);
        bar.SetActive(false);
        var info = bar.AddComponent<AFKInfoMgr_bw>();
        info._InfoPanel = Add<UITweenPosition>("InfoPanel", bar);
        // Each label field is found by reflection from its name and given its own label object
        // named after the field.
        foreach (var f in new[] { "_ExpLabel", "_TimeLabel", "_AddLabel", "_ExpInfo", "_TimeInfo", "_AddInfo", "_ExtendInfoLbl" })
            typeof(AFKInfoMgr_bw).GetField(f).SetValue(info, Add<UILabel>(f, bar));
        info._ExtendInfoBG = Make("ExtendBG", bar);
        bar.SetActive(true);
        // With no hang running, after activation and one frame, the info panel must be hidden.
        PlayerLoop.RunFrame();
        Assert.False(info._InfoPanel.gameObject.activeSelf);

        // A hang of 3600 s shows the panel with the time 01:00:00.
        _server.Send(S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP, new StructLong { value = 3600 });
        Assert.True(TestGame.RunUntil(() => info._InfoPanel.gameObject.activeSelf));
        Assert.Equal("01:00:00", info._TimeInfo.text);

        _server.Send(S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP, new StructLong { value = 250 });
        // The exp update is shown as its raw value.
        Assert.True(TestGame.RunUntil(() => info._ExpInfo.text == "250"));

        // Ending the hang hides the panel, shows text 3305, and keeps the 900 exp as
        // OnlineHangTotalExp for the reward screen.
        _server.Send(S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP, new StructLong { value = 900 });
        Assert.True(TestGame.RunUntil(() => !info._InfoPanel.gameObject.activeSelf));
        Assert.Equal("Reward waiting", info._ExtendInfoLbl.text);
        Assert.Equal(900, Game.OnlineHangTotalExp);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- the copy hang that went on offline ----

    /// <summary>The battle map's offline hang holder and the auto-fight window prefab it puts up (the shipped AutoFight_bw).</summary>
    BattleAutoFightHangOffline OpenBattleMap()
    {
        var root = Make("BattleMap");
        var holder = root.AddComponent<BattleAutoFightHangOffline>();
        // The shipped auto-fight window prefab, which the holder puts up when the server reports
        // an offline hang.
        holder.m_AutoFight = (GameObject)Resources.Load("PrefabN/UI/BattleMap/AutoFight_bw");
        // One frame lets the holder start before any server frame arrives.
        PlayerLoop.RunFrame();
        return holder;
    }

    /// <summary>
    /// Only a window parented directly under the holder counts; null until one is put up.
    /// </summary>
    static AutoFightMgr_bw HangWindow(BattleAutoFightHangOffline holder)
    {
        foreach (var w in holder.GetComponentsInChildren<AutoFightMgr_bw>())
            if (w.transform.parent == holder.transform) return w;
        return null;
    }

    [Fact]
    public void AnOfflineCopyHangGoesOnInTheAutoFightWindowUntilThePlayerStopsIt()
    {
        var holder = OpenBattleMap();

        // An offline hang on copy 7 with 125 s left, a 3 s interval and 10 rounds in all.
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP, new S2CStructCopyAfk { copy_id = 7, left_time = 125, interval = 3, total_count = 10 });
        Assert.True(TestGame.RunUntil(() => HangWindow(holder) != null));
        var window = HangWindow(holder);
        // The window follows copy 7 and shows the Hanging text (6016).
        Assert.Equal(7, window._currentBattleId);
        Assert.Equal("Hanging", window._beginLab.text);

        // Once the window is up, the client asks for copy 7's results.
        Assert.Equal(7, Sent<StructInt>(C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT).value);
        // 125 s reads 00:02:05. Only the first seven characters are compared, because frames have
        // passed and the last digit may already have ticked down.
        Assert.Equal("00:02:0", window._leftTime.text.Substring(0, 7));

        // Closing the window must send a cancel for copy 7.
        window.transform.Find("CloseBtn").SendMessage("OnClick");
        Assert.Equal(7, Sent<StructInt>(C2S_ActionEnumEnum.C2S_COPY_AFK_CANCEL).value);
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_AFK_CANCEL_RESP, new S2CStructCopyAfk { copy_id = 7 });
        // After the cancel reply the window goes back to Start (6014) with a zero time.
        Assert.True(TestGame.RunUntil(() => window._beginLab.text == "Start"));
        Assert.Equal("00:00:00", window._leftTime.text);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheOfflineHangsRoundsAreListedInTheAutoFightWindow()
    {
        // Adds the round, exp and no-items texts that the result list uses.
        TestGame.SetRows(ExlDataMgr.Text, Text((GCGameText_bw)6013, "Round {0}"), Text(GCGameText_bw.GC_Text_3003, "Exp"),
            Text((GCGameText_bw)6309, "No items"), Text((GCGameText_bw)6014, "Start"), Text((GCGameText_bw)6016, "Hanging"));
        var holder = OpenBattleMap();
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP, new S2CStructCopyAfk { copy_id = 7, left_time = 125, interval = 3, total_count = 10 });
        Assert.True(TestGame.RunUntil(() => HangWindow(holder) != null));
        var window = HangWindow(holder);
        Assert.Equal(7, Sent<StructInt>(C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT).value);

        // Two rounds done, with 122 s left, 3 s after the check's 125.
        var result = new S2CStructCopyAfk { copy_id = 7, left_time = 122, interval = 3, total_count = 10, call_result_count = 2 };
        // Round 1 got type 1, amount 40, which the list shows as Exp+40 while its item column
        // reads No items. Round 2 got nothing.
        result.rewards.Add(new StructAfkReward { afk_call_index = 1, rewards = { new StructReward { type = 1, arg1 = 40 } } });
        result.rewards.Add(new StructAfkReward { afk_call_index = 2 });
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_AFK_CALL_RESULT_RESP, result);
        Assert.True(TestGame.RunUntil(() => window._fightResultPanel.GetComponentsInChildren<AutoFightItem_bw>().Length == 2));
        var rows = window._fightResultPanel.GetComponentsInChildren<AutoFightItem_bw>();
        Assert.Equal(("Round 1", "Exp+40", "No items"), (rows[0]._orderLab.text, rows[0]._expLab.text, rows[0]._awardLab.text));
        Assert.Equal("Round 2", rows[1]._orderLab.text);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AnOfflineHangWhoseTimeIsAWholeNumberOfIntervalsAsksOncePerIntervalAndListsItsRounds()
    {
        TestGame.SetRows(ExlDataMgr.Text, Text((GCGameText_bw)6013, "Round {0}"), Text((GCGameText_bw)6014, "Start"), Text((GCGameText_bw)6016, "Hanging"));
        var holder = OpenBattleMap();
        // 126 s is exactly 42 intervals of 3 s, and the check already carries round 1's result.
        var check = new S2CStructCopyAfk { copy_id = 7, left_time = 126, interval = 3, total_count = 10, call_result_count = 1 };
        check.rewards.Add(new StructAfkReward { afk_call_index = 1 });
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP, check);
        Assert.True(TestGame.RunUntil(() => HangWindow(holder) != null));
        var window = HangWindow(holder);
        Assert.Equal(7, Sent<StructInt>(C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT).value);   // the first ask, an interval in

        PlayerLoop.Run(1f);   // a second more: within the interval, no ask
        // Every frame up to the cancel is read. A result request among them would show a second
        // request within the interval.
        window.transform.Find("CloseBtn").SendMessage("OnClick");
        int asks = 0;
        for (var frame = _server.Read(); frame.action != C2S_ActionEnumEnum.C2S_COPY_AFK_CANCEL; frame = _server.Read())
            if (frame.action == C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT) asks++;
        Assert.Equal(0, asks);
        // A single row: round 1 from the check must be listed once, not again from a later result.
        Assert.Equal(new[] { "Round 1" }, Array.ConvertAll(window._fightResultPanel.GetComponentsInChildren<AutoFightItem_bw>(), r => r._orderLab.text));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AFinishedOfflineHangPutsUpNoWindow()
    {
        var holder = OpenBattleMap();

        // No time left, so the hang is already over.
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP, new S2CStructCopyAfk { copy_id = 7, left_time = 0, interval = 3 });
        _server.Send(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, new StructCount { id = FundState, count = 1 });   // a later reply: the check has been handled
        Assert.True(TestGame.RunUntil(() => Game.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Buy_Fund_State) == 1));
        // No window is put up under the holder for a finished hang.
        Assert.Null(HangWindow(holder));
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- the copy activity (the activities screen's boss copy) ----

    /// <summary>The bulletin (its activities page lists the copy activity) opened by its button on the main screen.</summary>
    GameBulletinUI OpenBulletin()
    {
        var uiRoot = Make("UI Root (2D)");
        // The UI root's UICommonCtrl is what the button opens the bulletin prefab under.
        uiRoot.AddComponent<UICommonCtrl>();
        var button = Add<OpenNewPanel_bw>("GBBtn", uiRoot);
        button._PanelPath = "PrefabN/UI/GameBulletin/GameBulletin";
        button.SendMessage("OnClick");
        PlayerLoop.Run(2);   // the screen starts, then the rows it lists
        return uiRoot.GetComponentInChildren<GameBulletinUI>();
    }

    /// <summary>
    /// is_reward is the claim state. The copy activity test sends 1 before claiming and expects 2
    /// after the refresh.
    /// </summary>
    static StructCopyActivityReward CopyReward(int id, int claimed, params StructReward[] rewards)
    {
        var r = new StructCopyActivityReward { reward_id = id, is_reward = claimed };
        r.rewards.AddRange(rewards);
        return r;
    }

    /// <summary>
    /// Texts of the labels under tips, in the order GetComponentsInChildren returns them.
    /// </summary>
    static List<string> TipLines(GameObject tips)
    {
        var lines = new List<string>();
        foreach (var l in tips.GetComponentsInChildren<UILabel>()) lines.Add(l.text);
        return lines;
    }

    [Fact]
    public void ACopyActivityRewardShowsItsRewardsAndIsClaimedFromTheServer()
    {
        // The tip lines join these type texts with an amount in colour markup.
        TestGame.SetRows(ExlDataMgr.Text, Text(GCGameText_bw.GC_Text_3004, "Gold"), Text(GCGameText_bw.GC_Text_3003, "Exp"), Text((GCGameText_bw)9695, "Score {0}"));
        // Cost 8 is expected back as BattleActyTili. End and reward times at long.MaxValue lie as
        // far ahead as a long allows.
        var activity = new StructCopyActivity { activity_name = "Boss", cost = 8, end_time = long.MaxValue, reward_time = long.MaxValue,
            str_begin_time = "2026-12-01 10:00:00", str_end_time = "2026-12-31 10:00:00", str_reward_time = "2027-01-02 10:00:00" };
        // A single score reward: id 1, state 1, worth 100 of type 2, which the tip shows as Gold.
        activity.scoreRewards.Add(CopyReward(1, 1, new StructReward { type = 2, arg1 = 100 }));
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_ACTIVITY, new S2CStructCopyActivity { activity = activity, myRanking = new StructCopyActivityScore { score = 40, ranking = 3 } });
        // Waiting for score 40 ensures the whole activity frame has been applied.
        Assert.True(TestGame.RunUntil(() => Game.MagicalActivityMgr.BattleActyScore == 40));
        Assert.Equal(8, Game.MagicalActivityMgr.BattleActyTili);
        Assert.True(Game.MagicalActivityMgr.IntegralActivityState);
        var bulletin = OpenBulletin();
        // The activity's row in the bulletin list and its reward icon. AwardTips is found by name
        // under the bulletin.
        var row = bulletin.GBActivity_List.GetComponentInChildren<GB_GameBulletin>();
        var icon = row.GetComponentInChildren<BattleCopyActyReward>();
        var tips = bulletin.transform.Find("AwardTips").gameObject;

        icon.SendMessage("OnClick");
        // A tip line is the type text, then x and the amount in [ffd205] colour: type 2 with 100
        // gives Gold[ffd205]x100[-].
        Assert.Equal(new[] { "Gold[ffd205]x100[-]" }, TipLines(tips));

        // In state 1 the claim button is enabled. Clicking it claims reward type 1, id 1.
        Assert.True(row.Comm_Bt.enable);
        row.Comm_Bt.SendMessage("OnClick");
        var claim = Sent<C2SStructCopyActivityGetReward>(C2S_ActionEnumEnum.C2S_GET_COPY_ACTIVITY_REWARD);
        Assert.Equal((1, 1), (claim.rewardType, claim.rewardId));

        // The refresh replaces the score rewards: still one entry, now in state 2 and worth 50 of
        // type 1.
        var refresh = new S2CStructCopyActivityReward { rewardType = (int)RANKINGREWARD.SCORE_REWARD };
        refresh.rewards.Add(CopyReward(1, 2, new StructReward { type = 1, arg1 = 50 }));
        _server.Send(S2C_ActionEnumEnum.S2C_COPY_ACTIVITY_REWARD_REFRESH, refresh);
        Assert.True(TestGame.RunUntil(() => Game.MagicalActivityMgr.BattlecopyActivity.scoreRewards[0].is_reward == 2));
        Assert.Single(Game.MagicalActivityMgr.BattlecopyActivity.scoreRewards);
        // The icon's tip is rebuilt from the refreshed reward, so it now reads Exp x50.
        icon.SendMessage("OnClick");
        Assert.Equal(new[] { "Exp[ffd205]x50[-]" }, TipLines(tips));
        Assert.Null(PlayerLoop.LastException);
        Game.MagicalActivityMgr.BattlecopyActivity = null;  // the bulletin of a later test would list it
    }

    // ---- the activity button to the team copies ----

    [Fact]
    public void TheActivityButtonTakesThePlayerToTheTeamCopies()
    {
        var button = Make("ActiveBtn").AddComponent<Active>();

        // The click must move to the Loading level with the team copy screen as the next scene and
        // the multi-player PvE status.
        button.SendMessage("OnClick");

        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(("BattleMultipleUI", GameClientStatus_bw.GC_PveMulity), (Game.NextScene, Game.Instance.CurStatus));
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- titles: the title a player's honour earns (the PVP hall and the name plates show it) ----

    [Theory]
    [InlineData(50, "Squire")]     // under the first step: the first title
    [InlineData(250, "Knight")]    // between steps: the last one reached
    [InlineData(900, "Lord")]      // past the last step: the last title
    public void TheTitleIsTheLastHonourStepReached(int honour, string title)
    {
        // Honour steps at 100, 200 and 500, given in rising order.
        TestGame.SetRows(ExlDataMgr.Title,
            new object[] { "ID", 1, "Honor", 100, "Title", "Squire" },
            new object[] { "ID", 2, "Honor", 200, "Title", "Knight" },
            new object[] { "ID", 3, "Honor", 500, "Title", "Lord" });

        Assert.Equal(title, ExlField_Title.GetTitle(honour));
    }

    // ---- the demon tower, opened from the town ----

    [Fact]
    public void TheTowerOpenedFromTheTownShowsTheServersCurrentFloorAndChallengesItsCopy()
    {
        // Three floors of tower type 1000, played through copies 5101 to 5103. Layer numbers the
        // floor.
        TestGame.SetRows(ExlDataMgr.Tower, new object[] { "ID", 1, "TownsType", 1000, "Copy", 5101, "Layer", 1, "Pos_X", 1, "Pos_Y", 1, "Monster", "Imp" },
            new object[] { "ID", 2, "TownsType", 1000, "Copy", 5102, "Layer", 2, "Pos_X", 1, "Pos_Y", 1, "Monster", "Ghoul" },
            new object[] { "ID", 3, "TownsType", 1000, "Copy", 5103, "Layer", 3, "Pos_X", 1, "Pos_Y", 1, "Monster", "Demon" });
        // The copy names are the floor names shown. LvLock 1 lies below the role's level 27.
        TestGame.SetRows(ExlDataMgr.GameCopy, new object[] { "ID", 5101, "CopyID", 5101, "CopyName", "Floor 1", "LvLock", 1 },
            new object[] { "ID", 5102, "CopyID", 5102, "CopyName", "Floor 2", "LvLock", 1 }, new object[] { "ID", 5103, "CopyID", 5103, "CopyName", "Floor 3", "LvLock", 1 });
        // Chapter 1000 names the tower type the floors belong to.
        TestGame.SetRows(ExlDataMgr.Chapters, new object[] { "ID", 1000, "ChaptersName", "Demon Tower", "MapHead", "" });
        var hall = Make("MainUI");   // the town's hall UI and its tower button
        // The hall UI gets both a main and a UI camera before its button is clicked.
        var hallUI = hall.AddComponent<UIMainMgr_bw>();
        hallUI._MainCamera = hall.AddComponent<Camera>();
        hallUI._UICamera = hall.AddComponent<UICamera>();
        var towerBtn = Add<UIButtonMessage>("TowerBtn", hall);
        (towerBtn.target, towerBtn.functionName) = (hall, "OnShowTowerUI");

        // The click must take the client through Loading to TowerUI with the tower status.
        towerBtn.SendMessage("OnClick");
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(("TowerUI", GameClientStatus_bw.E_CS_Tower), (Game.NextScene, Game.Instance.CurStatus));
        Application.LoadLevel(Game.NextScene);   // the loading level goes on to it
        PlayerLoop.RunFrame();
        var main = TowerScreen();
        // Read directly, so asking for the tower info must be the first frame the tower screen
        // sends.
        Assert.Equal(C2S_ActionEnumEnum.C2S_TOWER_INFO, _server.Read().action);
        var info = new S2CStructTowerInfo();
        // current_floor 5103 lies beyond max_floor 5102. The screen must show the current one,
        // Floor 3.
        info.towerAttrs.Add(new StructTowerAttr { level = 1000, current_floor = 5103, max_floor = 5102 });
        _server.Send(S2C_ActionEnumEnum.S2C_TOWER_INFO_RESP, info);
        Assert.True(TestGame.RunUntil(() => main.m_Info.m_FloorName.text == "Floor 3"));

        // Challenge must enter copy 5103, the current floor, not the highest cleared one.
        main.m_btnChallenge.SendMessage("OnClick");
        Assert.Equal(5103, Sent<StructInt>(C2S_ActionEnumEnum.C2S_TOWER_ENTER_COPY).value);
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>The TowerUI level's objects: appDemonMain with its buttons, the tower map, the floor points (pointXY) and the floor info.</summary>
    appDemonMain TowerScreen()
    {
        var root = Make("TowerUI");
        // Inactive while wired, then activated and given one frame to start.
        root.SetActive(false);
        var main = root.AddComponent<appDemonMain>();
        (main.m_btnChallenge, main.m_btnRefresh, main.m_btnBuy, main.m_btnSweep) =
            (Add<UIImageButton>("Challenge", root), Add<UIImageButton>("Refresh", root), Add<UIImageButton>("Buy", root), Add<UIImageButton>("Sweep", root));
        // The challenge click reaches CallToSChallenge on the root through UIButtonMessage.
        var challenge = main.m_btnChallenge.gameObject.AddComponent<UIButtonMessage>();
        (challenge.target, challenge.functionName) = (root, "CallToSChallenge");
        main.TipsCentre = Add<TipsMgr_bw>("Tips", root);
        main.m_Info = Add<CDemonInfo>("Info", root);
        main.m_Info.m_FloorName = Add<UILabel>("FloorName", main.m_Info.gameObject);
        var map = main.m_DemonMapWnd = Add<appDemonMapControl>("Map", root);
        var demon = Make("Button1", map.gameObject);
        demon.AddComponent<BoxCollider>();
        Add<UITexture>("Head", demon);
        (map.m_demonButton, map.m_demonName, map.m_arrows) = (new[] { demon }, new[] { Add<UILabel>("Name1", map.gameObject) }, new UISprite[0]);
        map.m_currentPosImg = Make("Here", map.gameObject);
        var points = Add<appDemonTowerMgr>("Points", root);
        main.m_TowerPointWnd = points.gameObject;
        points.m_mainUI = main;
        // 45 points named by row and column in 9 rows of 5. For example i = 7 gives "point" + 1 +
        // 2, so point12.
        for (int i = 0; i < 45; i++) Add<UISprite>("point" + i / 5 + i % 5, points.gameObject);
        // 9 node labels and 8 lines, one fewer than the nodes.
        points.m_NodeName = new UILabel[9];
        for (int i = 0; i < 9; i++) points.m_NodeName[i] = Add<UILabel>("Node" + i, points.gameObject);
        points.m_lines = new Transform[8];
        for (int i = 0; i < 8; i++) points.m_lines[i] = Make("Line" + i, points.gameObject).transform;
        points.m_head = Add<UITexture>("PlayerHead", points.gameObject);
        points.m_head.material = new Material((Shader)null);
        root.SetActive(true);
        PlayerLoop.RunFrame();
        return main;
    }

    // ---- the activity hall, opened from the town, and the assistant opened from it ----

    static object[] Activity(int id, string name, int lvLock, int badge, int isScene, string sysName) =>
        new object[] { "ID", id, "Name", name, "IconTex", "", "LvLock", lvLock, "Time", "", "BadgeType", badge, "IsScene", isScene, "SysName", sysName };

    /// <summary>The town's hall (under the UI root, with its panel holder) and its activity button clicked: the hall's cells.</summary>
    ActivitiesUIInfoMgr_bw[] OpenActivityHall()
    {
        // Union war (level 20, badge type 6) and Tower (level 40, no badge) have IsScene 1 and a
        // function name. The Assistant (level 10, badge type 5) has IsScene 0 and a prefab path.
        TestGame.SetRows(ExlDataMgr.Activities, Activity(1, "Union war", 20, 6, 1, "OpenTeamBattleUI"),
            Activity(2, "Assistant", 10, 5, 0, "PrefabN/UI/helper/Assistant_bw"), Activity(3, "Tower", 40, 0, 1, "OnShowTowerUI"));
        var uiRoot = Make("UI Root (2D)");
        // The panel holder goes under the UI root, next to the hall.
        Add<UICommonCtrl>("MainUIPanel", uiRoot);
        var hall = TestGame.HallUI(uiRoot).gameObject;
        var button = Add<UIButtonMessage>("ActivityBtn", hall);
        (button.target, button.functionName) = (hall, "OnShowActivitiesUI");
        // One frame after the click, the hall's cells are found under the UI root in list order.
        button.SendMessage("OnClick");
        PlayerLoop.RunFrame();
        return uiRoot.GetComponentsInChildren<ActivitiesUIInfoMgr_bw>();
    }

    [Fact]
    public void TheActivityHallListsTheActivitiesWithLocksAndBadgesAndOpensAnOpenOne()
    {
        // The badges must show these two counts: 1 for Union war and 2 for the Assistant. The wait
        // on the second covers the first, which was sent before it.
        _server.Send(S2C_ActionEnumEnum.S2C_TBUI_SUPORT_AWARD, new StructInt { value = 1 });
        _server.Send(S2C_ActionEnumEnum.S2C_GARDEN_FREE_LAND_RESP, new StructInt { value = 2 });
        Assert.True(TestGame.RunUntil(() => Game.Instance.CurGardenTidiCount == 2));

        var cells = OpenActivityHall();
        // Tower has no badge type, so its badge text is empty and its badge background hidden.
        Assert.Equal(new[] { "Union war LV 20 1", "Assistant LV 10 2", "Tower LV 40 " },
            Array.ConvertAll(cells, c => c._Name.text + " " + c._OpenLv.text + " " + c._BadgeNum.text));
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(cells, c => c._BadgeBG.activeSelf));
        Assert.Equal(Color.red, cells[2]._OpenLv.color);   // above the role's level 27: locked
        Assert.NotEqual(Color.red, cells[1]._OpenLv.color);

        // Clicking the locked Tower cell must not start a level load.
        cells[2].SendMessage("OnClick");
        PlayerLoop.RunFrame();
        Assert.NotEqual("Loading", Application.loadedLevelName);
        // Clicking the Assistant cell opens the assistant prefab and closes the hall.
        cells[1].SendMessage("OnClick");
        PlayerLoop.RunFrame();
        Assert.NotNull(GameObject.Find("Assistant_bw(Clone)"));
        Assert.Null(GameObject.Find("Activities_bw(Clone)"));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheAssistantListsTheServersEntriesFindsOneAndClaimsAReward()
    {
        TestGame.SetRows(ExlDataMgr.Text, Text(GCGameText_bw.GC_Text_3402, "Doing"), Text(GCGameText_bw.GC_Text_3403, "Done"),
            Text(GCGameText_bw.GC_Text_3408, "Find"), Text(GCGameText_bw.GC_Text_3029, "Got"));
        // The Copies entry is worth 10 liveness and the Arena 5. Copies has an empty ButtonName,
        // Arena has Done.
        TestGame.SetRows(ExlDataMgr.Assistant, new object[] { "ID", 1, "Function", "Copies", "Assistant", 10, "ButtonName", "" },
            new object[] { "ID", 2, "Function", "Arena", "Assistant", 5, "ButtonName", "Done" });
        // Reward tiers at 20 and 100 liveness.
        TestGame.SetRows(ExlDataMgr.AssistantReward, new object[] { "ID", 1, "Liveness", 20 }, new object[] { "ID", 2, "Liveness", 100 });
        // Index 1 is the Assistant cell.
        OpenActivityHall()[1].SendMessage("OnClick");
        PlayerLoop.RunFrame();
        var screen = GameObject.Find("Assistant_bw(Clone)").GetComponent<AssistantUI_bw>();
        Assert.Equal(C2S_ActionEnumEnum.C2S_ASSISTANT_ALL, _server.Read().action);
        // Liveness 30. Arena is used up at 3/3, Copies stands at 2/5 and can be found. Both reward
        // tiers are listed.
        var all = new StructAssistantAttr { liveness = 30 };
        all.assistants.Add(new StructAssistant { type = 2, used = 3, max = 3 });
        all.assistants.Add(new StructAssistant { type = 1, used = 2, max = 5, can_find = 1 });
        all.rewards.Add(new StructAssistantReward { id = 1 });
        all.rewards.Add(new StructAssistantReward { id = 2 });
        _server.Send(S2C_ActionEnumEnum.S2C_ASSISTANT_ALL_RESP, all);
        HelperItemInfo[] items = null;
        // items is assigned inside the wait, so the rows found there are the ones checked below.
        Assert.True(TestGame.RunUntil(() => (items = screen._Grid.GetComponentsInChildren<HelperItemInfo>()).Length == 2));
        // Rows follow the table's order, not the server's: Copies (ID 1) comes first though it was
        // sent second. An empty ButtonName shows the Find text.
        Assert.Equal(new[] { "Copies Doing 2/5 +10 Find", "Arena Done 3/3 +5 Done" },
            Array.ConvertAll(items, i => i.m_ActiveName.text + " " + i.m_Progress.text + " " + i.m_AddNum.text + " " + i.m_BtnText.lable.text));

        // Finding Copies sends its type, 1.
        items[0].m_FinishBtn.SendMessage("OnClick");
        Assert.Equal(1, Sent<StructInt>(C2S_ActionEnumEnum.C2S_ASSISTANT_FIND).value);
        _server.Send(S2C_ActionEnumEnum.S2C_ASSISTANT_TYPE_RESP, new StructAssistant { type = 1, used = 5, max = 5 });
        // The reply fills Copies to 5/5. 3 more uses at 10 each add 30, so liveness goes from 30
        // to 60.
        Assert.True(TestGame.RunUntil(() => screen._LivenessLbl.text == "60"));

        // The award button claims tier 1 (20 liveness, reached at 60). Result 1 shows it as 20
        // Got.
        screen.transform.Find("AwardBtn").SendMessage("OnClick");
        Assert.Equal(1, Sent<StructInt>(C2S_ActionEnumEnum.C2S_ASSISTANT_AWARD).value);
        _server.Send(S2C_ActionEnumEnum.S2C_ASSISTANT_REWARD_RESP, new S2CStructAssistantReward { type = 1, result = 1 });
        Assert.True(TestGame.RunUntil(() => screen._AwardLbl.text == "20 Got"));
        Assert.Null(PlayerLoop.LastException);
    }
}
