/*
 * Drives the login flow over two loopback sockets: the game asks the address server for the login
 * server, sends the typed account there, and the reply's user id, gate list and status land on
 * Game.Instance.
 */
using socket_struct;
using UnityEngine;
using Xunit;

public class LoginTests
{
    [Fact]
    public void LoginAsksForTheLoginServerLogsInAndGetsTheServerList()
    {
        TestGame.Start();
        using var ipServer = new LoopbackServer();
        using var loginServer = new LoopbackServer();
        GameIpConfig_bw.IpGetServerIp = "127.0.0.1";
        GameIpConfig_bw.PortGetServerIp = ipServer.Port;
        bool gotGates = false;
        // Set when the game raises its gate-list event; the run loop below waits on it.
        Game.Instance.GetGateListEvt += () => gotGates = true;

        var ui = new GameObject("LoginUI").AddComponent<LoginUI_bw>();
        var (action, body) = ipServer.Read();
        Assert.Equal(C2S_ActionEnumEnum.C2S_GET_LOGIN_SERVER, action);
        Assert.Empty(body);
        ipServer.Send(S2C_ActionEnumEnum.S2C_GET_LOGIN_SERVER_RESP, new StructString { value = "127.0.0.1|127.0.0.2:" + loginServer.Port });
        Assert.True(TestGame.RunUntil(() => GameIpConfig_bw.LoginServerPort == loginServer.Port));
        Assert.Equal("127.0.0.1", GameIpConfig_bw.LoginServerIp);

        ui._AccountInput = new GameObject("Account").AddComponent<UIInput>();
        ui._AccountInput.text = "player1";
        // Calls the login handler by name, as a click on the button would.
        ui.SendMessage("OnClickLogin_bw");
        var login = loginServer.Read<C2SStructLogin>(C2S_ActionEnumEnum.C2S_LOGIN);
        Assert.Equal("player1", login.username);

        var logined = new S2CStructLogined { userId = 77, token = "t" };
        logined.gates.Add(new StructGateInfo { gate_id = 3, gate_name = "S3" });
        loginServer.Send(S2C_ActionEnumEnum.S2C_LOGIN_RESP, logined);
        Assert.True(TestGame.RunUntil(() => gotGates));
        Assert.Equal(77, Game.Instance._UserID);
        Assert.Equal("S3", Assert.Single(Game.Instance._GateInfoList).gate_name);
        Assert.Equal(GameClientStatus_bw.GC_Login, Game.Instance.CurStatus);
        // No frame run during the test may have thrown.
        Assert.Null(PlayerLoop.LastException);
    }
}
