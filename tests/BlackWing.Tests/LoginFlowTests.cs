/*
 * End-to-end xUnit tests of the client's flow after login, from choosing a server to the role
 * list, creating, deleting and entering a role, server time, heartbeat and lost connections. Each
 * test calls TestGame.Start and opens one or two LoopbackServer sockets that play the login and
 * game servers. It builds only the scene objects a screen needs, then plays frames and trades
 * frames with those servers. Next and Next<T> read what the client sent, skipping heartbeats, and
 * decode protobuf bodies. ConnectedLogicServer connects the client's ClientNetWork socket, and
 * BackToLogin closes it and loads LoginUI. The tests share static state (Game.Instance,
 * Game.RoleDataList, PlayerPrefs, GameIpConfig_bw), so each sets what it reads, and most end by
 * closing the socket or going back to the login level.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// After the login: choosing a server, the role list, creating and selecting a role, entering the game,
/// server time and heartbeat, the lost connection, and back to the login.
/// </summary>
public class LoginFlowTests
{
    [Fact]
    public void ChoosingAServerConnectsToItAndGetsTheRoleList()
    {
        // Two servers are used. The client first asks loginServer for the gate list, and
        // logicServer's port is then handed to it inside the pushed server entry.
        TestGame.Start();
        using var loginServer = new LoopbackServer();
        using var logicServer = new LoopbackServer();
        // User 77 is checked twice: in the gates request and in the auth frame. A false
        // _IsChangeRole and a null RoleDataList make this a fresh login.
        Game.Instance._UserID = 77;
        Game.Instance._IsChangeRole = false;
        Game.Instance._GateInfoList = new List<StructGateInfo>();
        Game.RoleDataList = null;
        PlayerPrefs.SetInt("CurrServerId", 5);   // the gate chosen last time
        // The socket must already be open when the screen is built, because the first frame the
        // test reads from loginServer is the gates request.
        Game.ClientNetWork.SocketConnect("127.0.0.1", loginServer.Port, null);
        var screen = new SelectServerScreen();

        // Next<T> fails on a wrong action before it decodes, so an unexpected frame shows up as an
        // action mismatch.
        Assert.Equal(77, Next<C2SStructGetGates>(loginServer, C2S_ActionEnumEnum.C2S_GET_GATES).user_id);
        screen.Panel.SetActive(false);   // hidden and shown again before the list comes: it still takes the list
        PlayerLoop.RunFrame();
        screen.Panel.SetActive(true);
        PlayerLoop.RunFrame();
        GameSendMsg.GameCityPlayerHidden_bw(1);   // a marker: the next frame sent is this one, the list not asked for again
        // This frame comes right after the gates request, which proves that hiding and showing the
        // panel did not send C2S_GET_GATES again.
        Assert.Equal(1, Next<StructInt>(loginServer, C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS).value);
        var gates = new S2CStructGates();
        var gate = new StructGateInfo { gate_id = 5, gate_name = "Gate5" };
        // server_ip holds host and port joined by a colon. That is the only place the client
        // learns logicServer's port.
        gate.servers.Add(new StructServerInfo { server_id = 9, server_name = "S9", server_ip = "127.0.0.1:" + logicServer.Port });
        gates.gates.Add(gate);
        loginServer.Send(S2C_ActionEnumEnum.S2C_GET_GATES_PUSH, gates);
        // RunUntil plays frames until the condition holds, and its result is asserted so that a
        // timeout fails here and not at a later, less clear check.
        Assert.True(TestGame.RunUntil(() => screen.ServerItems.childCount == 1));
        Assert.Equal("S9", screen.ServerItems.GetChild(0).GetComponent<NewsItemUI_bw>()._NameLbl.text);

        // No click happens between the list arriving and this check, so choosing server 9 comes
        // from the screen itself.
        Assert.Equal(9, Game.Instance._ServerID);   // the first server is chosen and, auto login on, entered
        logicServer.Send(S2C_ActionEnumEnum.S2C_SESSION_CREATED, new StructLong { value = 123 });
        // Once the session id arrives, the test expects a server-time request before the auth
        // frame.
        Assert.Equal(C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME, Next(logicServer).action);
        var auth = Next<C2SStructAuth>(logicServer, C2S_ActionEnumEnum.C2S_AUTH_CALLBACK);
        Assert.Equal(9, auth.serverId);
        Assert.Equal(77, auth.userId);
        // The long sent in S2C_SESSION_CREATED, 123 here, is kept as CInfo.Session.
        Assert.Equal(123, Game.Instance.CInfo.Session);

        var roles = new S2CAuth { user_id = 77 };
        roles.roles.Add(new StructRoleSchema { role_id = 501, role_name = "Hero", role_level = 12 });
        logicServer.Send(S2C_ActionEnumEnum.S2C_AUTH_RESP, roles);
        // RoleDataList stays null until the auth response, and it is then filled from its one
        // role.
        Assert.True(TestGame.RunUntil(() => Game.RoleDataList != null && Game.RoleDataList.Count == 1));
        Assert.Null(PlayerLoop.LastException);
        screen.Destroy();
        Game.ClientNetWork.SocketClose();
    }

    [Fact]
    public void SelectingARoleAndBeginningEntersTheGameAndLoadsTheCity()
    {
        TestGame.Start();
        // Calling BackToLogin first puts the test on LoginUI with the socket closed before a new
        // connection is made.
        BackToLogin();
        using var logicServer = ConnectedLogicServer();
        // With ClientRoleInfo cleared, the later wait for role_id 501 can only pass once the
        // enter-game answer has been handled.
        Game.ClientRoleInfo = null;
        Game.RoleDataList = new List<StructRoleSchema>
        {
            new StructRoleSchema { role_id = 501, role_name = "Hero", role_level = 12 },
            new StructRoleSchema { role_id = 502, role_name = "Mage", role_level = 3 },
        };
        // lastRoleId 502 is the second entry, so slot 1 should start selected even though slot 0
        // is listed first.
        PlayerPrefs.SetInt("lastRoleId", 502);
        // There are three slots for two roles, so the third slot stays empty.
        var screen = new SelectRoleScreen(3);
        PlayerLoop.RunFrame();
        Assert.Equal("Hero", screen.Items[0]._NameLabel.text);
        Assert.True(screen.Items[1].Selected);   // the last role played

        // Clicking slot 0 moves the selection to Hero. Because of that, C2S_ENTER_GAME carries 501
        // and not the preselected 502.
        screen.Items[0].gameObject.SendMessage("OnClick");
        screen.UI.gameObject.SendMessage("OnClickBeginGame_bw");
        Assert.Equal(501, Next<StructLong>(logicServer, C2S_ActionEnumEnum.C2S_ENTER_GAME).value);
        logicServer.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 501, role_name = "Hero", role_level = 12, profession = 1 });
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_id == 501));
        // The client loads the Loading level, with GameCity as the next scene, only after the
        // town-enter answer.
        logicServer.Send(S2C_ActionEnumEnum.S2C_TOWN_ENTER_RESP, new S2CStructTownEnter { town_id = 1, location = new StructDimension3() });
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal("GameCity", Game.NextScene);
        Assert.Equal(GameClientStatus_bw.GC_GameCity, Game.Instance.CurStatus);
        // The entered role is stored as LastRoleID, which the reconnect test later relies on.
        Assert.Equal(501, Singleton<GameClientConfig_bw>.Instance.LastRoleID);
        Assert.Null(PlayerLoop.LastException);
        screen.Destroy();
        BackToLogin();
    }

    [Fact]
    public void TheLoadingLevelGoesOnToTheCityWhoseStartEntersTheHall()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        // The city starts with a role already entered, at level 12 and profession 1.
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 501, role_level = 12, profession = 1 };
        // SetRows takes each row as alternating column names and values. Here that gives three
        // Waiting rows, ids 1 to 3, each with a tip text and a texture name.
        TestGame.SetRows(ExlDataMgr.Waiting, new object[] { "ID", 1, "Text", "tip", "UesTex", "bg" }, new object[] { "ID", 2, "Text", "tip2", "UesTex", "bg" }, new object[] { "ID", 3, "Text", "tip3", "UesTex", "bg" });
        // The town, door, NPC and role tables are emptied so the city has nothing to place.
        foreach (var table in new[] { ExlDataMgr.Towns, ExlDataMgr.TownsDoor, ExlDataMgr.NPC, ExlDataMgr.Role }) TestGame.SetRows(table);   // a town with nothing in it
        Game.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
        // One frame lets the asynchronous load begin before the Loading level's objects exist.
        PlayerLoop.RunFrame();

        // The Loading level's objects are built by hand, and once its manager runs, the test
        // expects GameCity to be loaded.
        new LoadingScreen();
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "GameCity"));
        new CityScreen();
        PlayerLoop.RunFrame();
        // When the city starts, the client sends C2S_TOWN_HIDE_OTHERS with value 0.
        Assert.Equal(0, Next<StructInt>(logicServer, C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS).value);   // shown in the hall
        Assert.Null(PlayerLoop.LastException);
        BackToLogin();
    }

    [Fact]
    public void CreatingARoleSendsTheTypedNameAndChosenCareerAndEntersTheGameWithIt()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        // User 77 must come back as the create frame's user_id, which is a long, hence 77L below.
        Game.Instance._UserID = 77;
        Game.RoleDataList = new List<StructRoleSchema>();
        // Gate 5 holds server 9, and CurrServerId 5 selects that gate. The test later checks that
        // server 9's role count goes up.
        var gate = new StructGateInfo { gate_id = 5 };
        gate.servers.Add(new StructServerInfo { server_id = 9, server_ip = "127.0.0.1:" + logicServer.Port });
        Game.Instance._GateInfoList = new List<StructGateInfo> { gate };
        PlayerPrefs.SetInt("CurrServerId", 5);
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";

        var panel = new GameObject("CreateRole");   // the create-role panel as the scene holds it
        var ui = panel.AddComponent<CreateRoleUI_bw>();
        ui._NameInput = new GameObject("Name").AddComponent<UIInput>();
        ui._NameInput.transform.parent = panel.transform;
        // Each career button is a child of the panel that sends OnClickCareer_bw to the panel when
        // clicked. Their order gives the profession index.
        ui._CareerButtons = new[] { Button(panel, "Soldier", "OnClickCareer_bw"), Button(panel, "Spirit", "OnClickCareer_bw"), Button(panel, "Shooter", "OnClickCareer_bw") };

        ui._NameInput.text = "Newbie";   // typed
        // Clicking the third button, index 2, is what makes profession 2 go out in the create
        // frame.
        ui._CareerButtons[2].SendMessage("OnClick");
        // The Create button is made on the spot, and its click reaches CreateRoleUI_bw through
        // UIButtonMessage.
        Button(panel, "Create", "OnClickCreateRole_bw").SendMessage("OnClick");
        var create = Next<C2SStructCreateRole>(logicServer, C2S_ActionEnumEnum.C2S_ROLE_CREATE);
        Assert.Equal(("Newbie", 2, 77L), (create.role_name, create.profession, create.user_id));
        logicServer.Send(S2C_ActionEnumEnum.S2C_ROLE_CREATE_RESP, new StructRoleSchema { role_id = 601, role_name = "Newbie", profession = 2, role_level = 1 });
        // After the create answer, the client sends C2S_ENTER_GAME for the new role 601 by itself,
        // with no further click.
        Assert.Equal(601, Next<StructLong>(logicServer, C2S_ActionEnumEnum.C2S_ENTER_GAME).value);
        // The new role is added to the empty list, server 9's roles goes from unset to 1, and
        // lastRoleId becomes 601.
        Assert.Equal(601, Assert.Single(Game.RoleDataList).role_id);
        Assert.Equal(1, gate.servers[0].roles);
        Assert.Equal(601, PlayerPrefs.GetInt("lastRoleId"));
        logicServer.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 601, role_name = "Newbie", profession = 2, role_level = 1 });
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_id == 601));
        Assert.Equal(("Newbie", 2), (Game.ClientRoleInfo.role_name, Game.ClientRoleInfo.profession));
        Assert.Null(PlayerLoop.LastException);
        Object.DestroyImmediate(panel);
        BackToLogin();
    }

    [Fact]
    public void TheRandomNameButtonAsksForTheChosenCareersNameAndTheServersNameIsCreated()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        var panel = new GameObject("CreateRole");   // the create-role panel as the scene holds it
        // Unity runs Awake and OnEnable on an inactive object's components only when it is
        // activated. Activating the panel after its fields are set lets CreateRoleUI_bw find them
        // assigned.
        panel.SetActive(false);
        var ui = panel.AddComponent<CreateRoleUI_bw>();
        ui._NameInput = new GameObject("Name").AddComponent<UIInput>();
        ui._NameInput.transform.parent = panel.transform;
        ui._CareerButtons = new[] { Button(panel, "Soldier", "OnClickCareer_bw"), Button(panel, "Spirit", "OnClickCareer_bw"), Button(panel, "Shooter", "OnClickCareer_bw") };
        var random = Button(panel, "Random", "OnClickRandomName_bw");
        panel.SetActive(true);

        // There are two rounds. Each one picks a career, clicks Random, expects C2S_RANDOM_NAME
        // carrying that career's index, answers with a name and waits for it in the input.
        foreach (var (career, name) in new[] { (0, "Brave Ann"), (2, "Swift Bo") })
        {
            ui._CareerButtons[career].SendMessage("OnClick");
            random.SendMessage("OnClick");
            Assert.Equal(career, Next<StructInt>(logicServer, C2S_ActionEnumEnum.C2S_RANDOM_NAME).value);
            logicServer.Send(S2C_ActionEnumEnum.S2C_RANDOM_NAME_RESP, new StructString { value = name });
            Assert.True(TestGame.RunUntil(() => ui._NameInput.text == name));
        }
        // The create frame takes the last name answered and the last career picked, so it carries
        // "Swift Bo" and 2, not anything from the first round.
        Button(panel, "Create", "OnClickCreateRole_bw").SendMessage("OnClick");
        var create = Next<C2SStructCreateRole>(logicServer, C2S_ActionEnumEnum.C2S_ROLE_CREATE);
        Assert.Equal(("Swift Bo", 2), (create.role_name, create.profession));
        Assert.Null(PlayerLoop.LastException);
        Object.DestroyImmediate(panel);
        BackToLogin();
    }

    /// <summary>
    /// The first row has no role and expects the create-role panel to show. The second has one
    /// role, and both role panels stay hidden.
    /// </summary>
    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void TheRoleListTakesAnAccountWithoutRolesOnToCreatingOne(bool hasRole, bool createShown)
    {
        TestGame.Start();
        // The client is not connected here. OnClickEnter_bw connects it, using the logic server
        // address in GameIpConfig_bw.
        using var logicServer = new LoopbackServer();
        Game.Instance._IsChangeRole = false;
        Game.RoleDataList = null;
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";
        GameIpConfig_bw.LogicServerPort = logicServer.Port;
        var selectServer = new GameObject("SelectServer").AddComponent<PanelController_bw>();
        var selectRole = new GameObject("SelectRole").AddComponent<PanelController_bw>();
        var createRole = new GameObject("CreateRole").AddComponent<PanelController_bw>();
        // Both following panels start hidden, so any that ends up active was shown by the flow.
        selectRole.gameObject.SetActive(false);
        createRole.gameObject.SetActive(false);
        selectServer._NextPanel = selectRole;
        selectServer._ExtendPanel = createRole;

        selectServer.OnClickEnter_bw();
        var roles = new S2CAuth { user_id = 77 };
        if (hasRole) roles.roles.Add(new StructRoleSchema { role_id = 501, role_name = "Hero" });
        logicServer.Send(S2C_ActionEnumEnum.S2C_AUTH_RESP, roles);
        // The wait compares against roles.roles.Count, which is 0 or 1, so it also passes for the
        // empty list.
        Assert.True(TestGame.RunUntil(() => Game.RoleDataList != null && Game.RoleDataList.Count == roles.roles.Count));

        Assert.Equal(createShown, createRole.gameObject.activeSelf);
        // In both rows the role-selection panel stays hidden and LoginGameStatus is 3.
        Assert.False(selectRole.gameObject.activeSelf);
        Assert.Equal(3, Game.LoginGameStatus);
        Assert.Null(PlayerLoop.LastException);
        Game.ClientNetWork.SocketClose();
        Object.DestroyImmediate(selectServer.gameObject);
        Object.DestroyImmediate(selectRole.gameObject);
        Object.DestroyImmediate(createRole.gameObject);
    }

    [Fact]
    public void TheServerClockIsSetFromItsAnswerAndAskedAgainUntilFiveAnswers()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        // Clearing CInfo first means no clock from an earlier test can satisfy the wait.
        Game.Instance.CInfo.clear();
        // 86,400,000 ms per day times 365 times 40 gives 1,261,440,000,000 ms after 1970.
        long serverMills = 86400000L * 365 * 40;   // about 2010
        Game.Instance.CInfo.ServerTime.TransmitGetServerTime_bw();
        // The request's value is echoed back as client_time, as a server would answer it.
        var ask = Next<StructLong>(logicServer, C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME);
        logicServer.Send(S2C_ActionEnumEnum.S2C_GAIN_SERVER_TIME_RESP, new S2CStructServerTimeResp { client_time = ask.value, server_time = serverMills });
        // The test divides GetServerTime1970 by 10000 to compare it in milliseconds. The wait ends
        // when the clock reads less than 60,000 ms past serverMills.
        Assert.True(TestGame.RunUntil(() => Game.Instance.CInfo.ServerTime.GetServerTime1970() / 10000 < serverMills + 60000));
        // Once set, the clock may run 0 to 5000 ms past the server's time, which covers the round
        // trip and the frames played.
        Assert.InRange(Game.Instance.CInfo.ServerTime.GetServerTime1970() / 10000 - serverMills, 0, 5000);

        Assert.Equal(C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME, Next(logicServer).action);   // 5 s later
        Assert.Null(PlayerLoop.LastException);
        Game.ClientNetWork.SocketClose();
        Game.Instance.CInfo.clear();
    }

    [Fact]
    public void InTheGameAHeartbeatGoesOutAndItsAnswerGivesThePingDelay()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        var global = Global.Instance;
        // CurStatus GC_GameCity is set so the client counts as in a game and sends heartbeats.
        global.BattleGameStart_bw();   // back from a game: no heartbeat pending
        Game.Instance.CurStatus = GameClientStatus_bw.GC_GameCity;

        // Read is called with skipPing false so the heartbeat frame itself is returned. It must
        // have an empty body.
        var ping = logicServer.Read(skipPing: false);
        Assert.Equal((C2S_ActionEnumEnum.C2S_PING, 0), (ping.action, ping.body.Length));
        // Frames are played before the answer so the measured delay is clearly above zero.
        PlayerLoop.Run(3);
        logicServer.Send(S2C_ActionEnumEnum.S2C_PING_RESP, new byte[0]);
        Assert.True(TestGame.RunUntil(() => global.PingDelay > 0f));
        // The delay must fall between 0.09 and 1.
        Assert.InRange(global.PingDelay, 0.09f, 1f);
        Assert.Null(PlayerLoop.LastException);
        BackToLogin();
    }

    [Fact]
    public void ALostConnectionIsToldOnceUntilTheGameTurnsTheListenerOnAgain()
    {
        TestGame.Start();
        int told = 0;
        // The handler only counts calls, so the test can check how many times the loss was
        // reported.
        Game.DisconnectDelegate onLost = () => told++;
        Game.Instance.NetDisconnectEvt += onLost;
        Game.Instance.CurStatus = GameClientStatus_bw.GC_GameCity;
        Game._IsLoginOtherPlace = false;
        // SetEventProcessState(true) turns the disconnect listener on before the connection
        // exists.
        Game.Instance.SetEventProcessState(true);
        var server = ConnectedLogicServer();
        // The conn-id notice is what takes the socket to ECONNECT_WORKING, and the wait depends on
        // it.
        server.Send(S2C_ActionEnumEnum.S2C_NOTICE_SERVER_CONN_ID, new StructString { value = "c1" });
        Assert.True(TestGame.RunUntil(() => Game.Instance.SocketState == (int)ESocketState_bw.ECONNECT_WORKING));

        // Disposing the server closes its end, and the client has to detect that the connection is
        // gone by itself.
        server.Dispose();
        Assert.True(TestGame.RunUntil(() => told == 1));
        // A second, explicit disconnect while the listener has not been turned on again must not
        // call the handler.
        Game.Instance.DisConnectSocket("again");
        PlayerLoop.Run(3);
        Assert.Equal(1, told);   // once, until the game turns the listener on again
        Assert.Null(PlayerLoop.LastException);
        Game.Instance.NetDisconnectEvt -= onLost;
        // The listener is turned back on so later tests start with it enabled.
        Game.Instance.SetEventProcessState(true);
        BackToLogin();
    }

    [Fact]
    public void ALostConnectionShowsTheDialogWhoseButtonConnectsAgainAndEntersTheLastRoleInTheTown()
    {
        TestGame.Start();
        var uiRoot = new GameObject("UI Root (2D)");   // the town's hall UI with the disconnect dialog's parent
        var disconnect = new GameObject("Disconnect");
        disconnect.transform.parent = uiRoot.transform;
        // The hall UI is built under uiRoot, and the dialog is expected to appear as a child of
        // Disconnect.
        TestGame.HallUI(uiRoot, disconnect);
        PlayerLoop.RunFrame();
        Game.Instance.CurStatus = GameClientStatus_bw.GC_GameCity;
        Game._IsLoginOtherPlace = false;
        Game.Instance.SetEventProcessState(true);
        // LastRoleID 501 is the role the reconnect enters without any role screen.
        Singleton<GameClientConfig_bw>.Instance.LastRoleID = 501;
        var server = ConnectedLogicServer();
        server.Send(S2C_ActionEnumEnum.S2C_NOTICE_SERVER_CONN_ID, new StructString { value = "c1" });
        Assert.True(TestGame.RunUntil(() => Game.Instance.SocketState == (int)ESocketState_bw.ECONNECT_WORKING));

        // The new server's address is put in GameIpConfig_bw before the old one goes away, so the
        // reconnect dials it.
        using var again = new LoopbackServer();   // the same game server, up again
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";
        GameIpConfig_bw.LogicServerPort = again.Port;
        server.Dispose();
        // Exactly one child under Disconnect is the dialog, and it must be active and have set the
        // status to GC_Reconecttion.
        Assert.True(TestGame.RunUntil(() => disconnect.transform.childCount == 1));
        var dialog = disconnect.transform.GetChild(0).gameObject;
        Assert.True(dialog.activeInHierarchy);
        Assert.Equal(GameClientStatus_bw.GC_Reconecttion, Game.Instance.CurStatus);

        TestGame.Click(dialog);
        Assert.True(TestGame.RunUntil(() => Game.Instance.SocketState == (int)ESocketState_bw.ECONNECT_WORKING));
        // After the new session id, the test expects server time, then auth, then device, in that
        // order.
        again.Send(S2C_ActionEnumEnum.S2C_SESSION_CREATED, new StructLong { value = 124 });
        Assert.Equal(C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME, Next(again).action);
        Assert.Equal(C2S_ActionEnumEnum.C2S_AUTH_CALLBACK, Next(again).action);
        Assert.Equal(C2S_ActionEnumEnum.C2S_DEVICE, Next(again).action);
        var roles = new S2CAuth { user_id = 77 };
        roles.roles.Add(new StructRoleSchema { role_id = 501, role_name = "Hero" });
        again.Send(S2C_ActionEnumEnum.S2C_AUTH_RESP, roles);
        // When the role list arrives, the client enters 501 by itself, taking it from LastRoleID.
        Assert.Equal(501, Next<StructLong>(again, C2S_ActionEnumEnum.C2S_ENTER_GAME).value);
        again.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 501, role_name = "Hero", role_level = 12, profession = 1 });
        // Both answers are sent one after the other, and the client goes to Loading with GameCity
        // next.
        again.Send(S2C_ActionEnumEnum.S2C_TOWN_ENTER_RESP, new S2CStructTownEnter { town_id = 1, location = new StructDimension3() });
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(("GameCity", GameClientStatus_bw.GC_GameCity), (Game.NextScene, Game.Instance.CurStatus));
        Assert.Equal(501, Game.ClientRoleInfo.role_id);
        Assert.Null(PlayerLoop.LastException);
        BackToLogin();
    }

    [Fact]
    public void ChangingRoleLogsOutGoesBackToLoginAndAsksTheLoginServerForTheServersAgain()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        using var loginServer = new LoopbackServer();
        // The login server is only reached through GameIpConfig_bw after the role change.
        GameIpConfig_bw.LoginServerIp = "127.0.0.1";
        GameIpConfig_bw.LoginServerPort = loginServer.Port;
        Game.Instance.CurStatus = GameClientStatus_bw.GC_GameCity;
        Game.Instance._UserID = 77;
        Game.Instance._IsChangeRole = false;
        // RoleDataList starts out non-null, so the later null check shows the list was cleared.
        Game.RoleDataList = new List<StructRoleSchema> { new StructRoleSchema { role_id = 501 } };
        var ui = new GameObject("UI Root (2D)");
        var menu = new GameObject("Menu").AddComponent<GoLoginForUI>();
        menu.transform.parent = ui.transform;

        // Text row 320 is the change-role prompt. Its {0} slot is there because the prompt is
        // formatted.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 320, "Text", "Change role? {0}" });
        // OnChangeRole opens a message box as a child of the menu, and clicking its OkBtn
        // confirms.
        menu.SendMessage("OnChangeRole");
        menu.transform.Find("MessageBox(Clone)").Find("OkBtn").gameObject.SendMessage("OnClick");
        // C2S_ROLE_LOGOUT goes to the game server before the client returns to LoginUI.
        Assert.Equal(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT, Next(logicServer).action);
        PlayerLoop.RunFrame();
        Assert.Equal("LoginUI", Application.loadedLevelName);
        Assert.Equal(GameClientStatus_bw.GC_Login, Game.Instance.CurStatus);
        Assert.Null(Game.RoleDataList);

        // A fresh select-server screen, with user 77 still set, asks the login server for gates
        // again.
        Game.Instance._GateInfoList = new List<StructGateInfo>();
        var screen = new SelectServerScreen();
        Assert.Equal(77, Next<C2SStructGetGates>(loginServer, C2S_ActionEnumEnum.C2S_GET_GATES).user_id);
        Assert.Null(PlayerLoop.LastException);
        screen.Destroy();
        // _IsChangeRole is set back to false for later tests, since they start with it false.
        Game.Instance._IsChangeRole = false;
        BackToLogin();
    }

    [Fact]
    public void DeletingTheSelectedRoleRemovesItFromTheListAndItsServer()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        // Text row 314 gets the role name in {0}, which gives "Delete Mage?" for the selected
        // role.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 314, "Text", "Delete {0}?" });
        Game.RoleDataList = new List<StructRoleSchema>
        {
            new StructRoleSchema { role_id = 501, role_name = "Hero" },
            new StructRoleSchema { role_id = 502, role_name = "Mage" },
        };
        var gate = new StructGateInfo { gate_id = 5 };
        // Server 9 starts with two roles, and the test expects one after the delete.
        gate.servers.Add(new StructServerInfo { server_id = 9, server_ip = "127.0.0.1:" + logicServer.Port, roles = 2 });
        Game.Instance._GateInfoList = new List<StructGateInfo> { gate };
        PlayerPrefs.SetInt("CurrServerId", 5);
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";
        // lastRoleId 502 makes Mage the selected role, so the delete targets 502.
        PlayerPrefs.SetInt("lastRoleId", 502);
        var screen = new SelectRoleScreen(2);
        PlayerLoop.RunFrame();

        screen.UI.SendMessage("OnClickDeleteRole");
        var box = screen.UI.transform.Find("MessageBox(Clone)");
        Assert.Equal("Delete Mage?", box.GetComponent<UIMessageBoxController>().Message);
        box.Find("OkBtn").gameObject.SendMessage("OnClick");
        Assert.Equal(502, Next<StructLong>(logicServer, C2S_ActionEnumEnum.C2S_ROLE_DELETE).value);
        logicServer.Send(S2C_ActionEnumEnum.S2C_ROLE_DELETE_RESP, new StructLong { value = 502 });
        // The list shrinks when S2C_ROLE_DELETE_RESP names 502, not when the request is sent.
        Assert.True(TestGame.RunUntil(() => Game.RoleDataList.Count == 1));

        Assert.Equal(501, Game.RoleDataList[0].role_id);
        // Slot 1 is emptied: its Data is null and its label text is the empty string.
        Assert.Null(screen.Items[1].Data);
        Assert.Equal("", screen.Items[1]._NameLabel.text);
        Assert.Equal(1, gate.servers[0].roles);
        Assert.Null(PlayerLoop.LastException);
        screen.Destroy();
        Game.ClientNetWork.SocketClose();
    }

    [Fact]
    public void TheRoleListShowsTheLevelThePlayedRoleHasReached()
    {
        TestGame.Start();
        using var logicServer = ConnectedLogicServer();
        // The role played locally has reached level 20, while the auth list still says 12.
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 501, role_level = 20 };
        Singleton<GameClientConfig_bw>.Instance.LastRoleID = 501;
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Login;
        var roles = new S2CAuth { user_id = 77 };
        roles.roles.Add(new StructRoleSchema { role_id = 502, role_level = 3 });
        // Role 501 is second in the list, so the test checks by position that order is kept.
        roles.roles.Add(new StructRoleSchema { role_id = 501, role_level = 12 });

        Game.RoleDataList = null;
        logicServer.Send(S2C_ActionEnumEnum.S2C_AUTH_RESP, roles);
        Assert.True(TestGame.RunUntil(() => Game.RoleDataList != null));
        // Role 502 keeps its level of 3, while 501 shows 20 from ClientRoleInfo in place of the
        // listed 12.
        Assert.Equal(3, Game.RoleDataList[0].role_level);
        Assert.Equal(20, Game.RoleDataList[1].role_level);
        Assert.Null(PlayerLoop.LastException);
        Game.ClientRoleInfo = null;
        Game.ClientNetWork.SocketClose();
    }

    [Fact]
    public void AServerThatDoesNotAnswerInFiveSecondsIsReportedAndNotGoneOnFrom()
    {
        TestGame.Start();
        using var logicServer = new LoopbackServer();
        // Row 36 is the no-answer message and row 1 is shown on the next click. Main is where
        // message boxes appear.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 36, "Text", "No answer" }, new object[] { "ID", 1, "Text", "Choose a server" });
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";
        GameIpConfig_bw.LogicServerPort = logicServer.Port;
        var main = new GameObject("Main");
        var selectServer = new GameObject("SelectServer").AddComponent<PanelController_bw>();
        selectServer._NextPanel = new GameObject("SelectRole").AddComponent<PanelController_bw>();
        selectServer._NextPanel.gameObject.SetActive(false);

        // Enter connects to the loopback server, which never answers.
        selectServer.OnClickEnter_bw();
        // After 4.8 s there is still no box. After 0.4 s more, 5.2 s in all, the no-answer box has
        // appeared.
        PlayerLoop.Run(4.8f);
        Assert.Equal(0, main.transform.childCount);
        PlayerLoop.Run(0.4f);
        Assert.Equal("No answer", main.GetComponentInChildren<UIMessageBoxController>().Message);

        // Clicking next adds a second child under Main and leaves the role panel hidden.
        selectServer.OnClickNextTweenColor_bw();
        Assert.Equal(2, main.transform.childCount);
        Assert.False(selectServer._NextPanel.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
        Game.ClientNetWork.SocketClose();
        Object.DestroyImmediate(main);
        Object.DestroyImmediate(selectServer._NextPanel.gameObject);
        Object.DestroyImmediate(selectServer.gameObject);
    }

    /// <summary>
    /// In the city after a login elsewhere, nothing is reported. With GC_None and no login
    /// elsewhere, both disconnects are reported, so the count is 2.
    /// </summary>
    [Theory]
    [InlineData(GameClientStatus_bw.GC_GameCity, true, 0)]
    [InlineData(GameClientStatus_bw.GC_None, false, 2)]
    public void ALostConnectionIsNotToldAfterALoginElsewhereAndIsAlwaysToldBeforeLogin(GameClientStatus_bw status, bool loginElsewhere, int expectedTold)
    {
        TestGame.Start();
        int told = 0;
        Game.DisconnectDelegate onLost = () => told++;
        Game.Instance.NetDisconnectEvt += onLost;
        Game.Instance.SetEventProcessState(true);
        Game.Instance.CurStatus = status;
        Game._IsLoginOtherPlace = loginElsewhere;

        // The two disconnects are separated by frames, so each one has time to be handled.
        Game.Instance.DisConnectSocket("first");
        PlayerLoop.Run(2);
        Game.Instance.DisConnectSocket("second");
        PlayerLoop.Run(2);

        Assert.Equal(expectedTold, told);
        Assert.Null(PlayerLoop.LastException);
        Game.Instance.NetDisconnectEvt -= onLost;
        // The shared flags and status are put back to the login state for later tests.
        Game._IsLoginOtherPlace = false;
        Game.Instance.SetEventProcessState(true);
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Login;
    }

    /// <summary>The next frame the game sent, past heartbeats (Global sends one every 30 s while a game is on).</summary>
    static (int action, byte[] body) Next(LoopbackServer server)
    {
        // Reads frames and drops any C2S_PING, so a heartbeat due in the middle of a test never
        // breaks an expected order.
        var frame = server.Read();
        while (frame.action == C2S_ActionEnumEnum.C2S_PING) frame = server.Read();
        return frame;
    }

    static T Next<T>(LoopbackServer server, int expectedAction)
    {
        // The action is asserted before decoding, so a wrong frame fails on its action and not
        // inside protobuf.
        var (action, body) = Next(server);
        Assert.Equal(expectedAction, action);
        // protobuf-net decodes the body into T from a MemoryStream over the frame bytes.
        return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(body));
    }

    /// <summary>A button under the panel that sends its click to the panel (NGUI's UIButtonMessage).</summary>
    static GameObject Button(GameObject panel, string name, string function)
    {
        var go = new GameObject(name);
        go.transform.parent = panel.transform;
        // UIButtonMessage on the child calls functionName on target when clicked, so
        // SendMessage("OnClick") on the button reaches the panel's handler.
        var message = go.AddComponent<UIButtonMessage>();
        message.target = panel;
        message.functionName = function;
        return go;
    }

    /// <summary>The game's connection to a loopback game server (as after choosing a server).</summary>
    static LoopbackServer ConnectedLogicServer()
    {
        // Each call opens a new server and points the client's single socket at it.
        var server = new LoopbackServer();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        return server;
    }

    /// <summary>Back on the login level as the other tests expect it, the connection closed.</summary>
    static void BackToLogin()
    {
        // The socket is closed first so nothing from this test's server arrives after the level
        // switch.
        Game.ClientNetWork.SocketClose();
        Game.Instance.LoadSceneLevel_bw("LoginUI", GameClientStatus_bw.GC_Login);
        // One frame lets the LoginUI load take effect before the next test.
        PlayerLoop.RunFrame();
    }

    /// <summary>The Loading level's objects: LoadingMgr_bw with its background, tip, progress bar and text.</summary>
    sealed class LoadingScreen
    {
        public readonly LoadingMgr_bw Mgr;

        public LoadingScreen()
        {
            var go = new GameObject("Loading");
            // The object is kept inactive until every field is assigned, so LoadingMgr_bw starts
            // with its texture, labels and slider in place.
            go.SetActive(false);
            Mgr = go.AddComponent<LoadingMgr_bw>();
            Mgr._BGTex = go.AddComponent<UITexture>();
            // The texture gets a material made with a null shader, so it has one to use.
            Mgr._BGTex.material = new Material((Shader)null);
            Mgr._Introduce = new GameObject("Introduce").AddComponent<UILabel>();
            Mgr._Introduce.transform.parent = go.transform;
            Mgr._UIJingDu = go.AddComponent<UISlider>();
            Mgr._LoadingText = new GameObject("LoadingText").AddComponent<UILabel>();
            Mgr._LoadingText.transform.parent = go.transform;
            go.SetActive(true);
        }
    }

    /// <summary>The GameCity level's objects that GameCityMgr_bw finds.</summary>
    sealed class CityScreen
    {
        public readonly GameCityMgr_bw Mgr;

        public CityScreen()
        {
            new GameObject("MusicGameObject").AddComponent<MusicChoose_bw>();
            new GameObject("NearMap").AddComponent<MoveArea_bw>();
            new GameObject("NPC");
            var uiRoot = new GameObject("UI Root (2D)");
            TestGame.HallUI(uiRoot);
            var go = new GameObject("GameCityMgr");
            // As with the loading screen, GameCityMgr_bw is enabled only after its camera,
            // controls, click effect and names panel are set.
            go.SetActive(false);
            Mgr = go.AddComponent<GameCityMgr_bw>();
            Mgr._camera2D = go.AddComponent<EasyMotion2D.Camera2D>();
            Mgr._playerLevelUpCtrl = go.AddComponent<PlayerLevelUpCtrl>();
            Mgr._playerOnlineHangCtrl = go.AddComponent<PlayerOnlineHangControl>();
            Mgr._mouseClickEffect = new GameObject("ClickEffect").AddComponent<CityHallObj_bw>();
            Mgr._displayNamePanel = new GameObject("Names");
            go.SetActive(true);
        }
    }

    /// <summary>The select-role screen: SelectRoleUI_bw over its role items.</summary>
    sealed class SelectRoleScreen
    {
        public readonly SelectRoleUI_bw UI;
        public readonly RoleItemUI_bw[] Items;

        /// <summary>
        /// slots sets how many RoleItemUI_bw children exist, and roles fill them in list order.
        /// </summary>
        public SelectRoleScreen(int slots)
        {
            var go = new GameObject("SelectRole");
            go.SetActive(false);
            UI = go.AddComponent<SelectRoleUI_bw>();
            Items = new RoleItemUI_bw[slots];
            for (int i = 0; i < slots; i++)
            {
                var itemGo = new GameObject("Role" + i);
                itemGo.transform.parent = go.transform;
                Items[i] = itemGo.AddComponent<RoleItemUI_bw>();
                // Each slot's label sits on the same object as its RoleItemUI_bw.
                Items[i]._NameLabel = itemGo.AddComponent<UILabel>();
            }
            // The item list is assigned while the object is inactive, so SelectRoleUI_bw sees it
            // on activation.
            UI._RoleItemList = Items;
            go.SetActive(true);
        }

        /// <summary>
        /// Destroying the root also removes every slot under it.
        /// </summary>
        public void Destroy() { Object.DestroyImmediate(UI.gameObject); }
    }

    /// <summary>The select-server screen as its scene holds it: the panel, the gate list and the server list with their item prefabs.</summary>
    sealed class SelectServerScreen
    {
        public readonly GameObject Panel = new GameObject("SelectServer");
        public readonly SelectServerUI_bw UI;
        public readonly Transform ServerItems;
        /// <summary>
        /// The two prefabs are root objects outside Panel, so Destroy removes them separately.
        /// </summary>
        readonly GameObject _gatePrefab, _serverPrefab;

        public SelectServerScreen()
        {
            // The panel's PanelController_bw becomes the UI's _ParentPanel, so the screen can
            // reach its panel.
            var controller = Panel.AddComponent<PanelController_bw>();
            _gatePrefab = new GameObject("GateItem");
            _gatePrefab.AddComponent<UIDragObject>();
            _gatePrefab.AddComponent<UIRadioButton>();
            // The gate prefab carries an Item child with its own ServerItemUI_bw, name label and
            // new-server sprite.
            var item = new GameObject("Item");
            item.transform.parent = _gatePrefab.transform;
            item.SetActive(false);
            var itemUI = item.AddComponent<ServerItemUI_bw>();
            itemUI._ServerName = new GameObject("Name").AddComponent<UILabel>();
            itemUI._ServerName.transform.parent = item.transform;
            itemUI._NewServer = new GameObject("New").AddComponent<UISprite>();
            itemUI._NewServer.transform.parent = item.transform;
            item.SetActive(true);
            _serverPrefab = new GameObject("ServerItem");
            _serverPrefab.AddComponent<UIDragObject>();
            _serverPrefab.AddComponent<UIRadioButton>();
            var news = _serverPrefab.AddComponent<NewsItemUI_bw>();
            news._NameLbl = new GameObject("Name").AddComponent<UILabel>();
            news._NameLbl.transform.parent = _serverPrefab.transform;

            var uiGo = new GameObject("SelectServerlist");
            uiGo.transform.parent = Panel.transform;
            var gateList = new GameObject("Gates");
            gateList.AddComponent<UIGrid>();
            gateList.transform.parent = uiGo.transform;
            ServerItems = new GameObject("Servers").transform;
            ServerItems.parent = uiGo.transform;
            UI = uiGo.AddComponent<SelectServerUI_bw>();
            // The fields are wired as named: _Serverlist gets the gate grid and _GateInfoList gets
            // the server container. That container is the one whose children the first test
            // counts.
            UI._Serverlist = gateList.transform;
            UI._ServerListPrefeb = _gatePrefab;
            UI._GateInfoList = ServerItems;
            UI._ServerInfoPrefab = _serverPrefab;
            UI._ParentPanel = controller;
        }

        public void Destroy()
        {
            // Panel, the gate prefab and the server prefab are separate roots, so each needs its
            // own DestroyImmediate.
            Object.DestroyImmediate(Panel);
            Object.DestroyImmediate(_gatePrefab);
            Object.DestroyImmediate(_serverPrefab);
        }
    }
}
