/*
 * Logs in over a chain of connections. Start fills saved credentials and connects to the dispatch
 * server, whose connect callback asks for the login server address; the GetLoginIpEvt handler then
 * reconnects to that server. A login click stores the credentials in the client config and sends
 * them at once if the login server is connected. Otherwise it sets _WaitLogin, and the connect
 * callback repeats the click. The gate-list event closes the loading mask, marks the client as
 * logged in and moves to the next panel.
 */
using UnityEngine;

/// <summary>
/// 登录界面: 先连接分配登录服的服务器(IpConfig 里的 Ip/Port)取登录服地址, 再连接登录服,
/// 用输入的账号密码(或渠道SDK回调给的凭证)登录; 收到服务器列表后进入下一个面板(选服)
/// </summary>
public class LoginUI_bw : MonoBehaviour
{
    public UIInput _AccountInput;           //账号
    public UIInput _PasswordInput;          //密码
    public PanelController_bw _LoginPanel;  //登录面板, 登录成功后 OnClickNext_bw

    private bool _LoginServerConnected;     //已连上登录服
    private bool _WaitLogin;                //点了登录, 等连上登录服再发

    /// <summary>
    /// Handlers are subscribed only while enabled, so replies arriving while the panel is inactive
    /// are not handled here.
    /// </summary>
    void OnEnable()
    {
        Singleton<Game>.Instance.GetLoginIpEvt += OnGetLoginIp_bw;
        Singleton<Game>.Instance.GetGateListEvt += OnGetGateList_bw;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.GetLoginIpEvt -= OnGetLoginIp_bw;
        Singleton<Game>.Instance.GetGateListEvt -= OnGetGateList_bw;
    }

    void Start()
    {
        GameClientConfig_bw config = Singleton<GameClientConfig_bw>.Instance;
        // Each field is filled only when its save flag is 1 and a value is stored.
        if (_AccountInput != null && config.SaveAccount == 1 && !string.IsNullOrEmpty(config.UserName))
        {
            _AccountInput.text = config.UserName;
        }
        if (_PasswordInput != null && config.SavePassword == 1 && !string.IsNullOrEmpty(config.PassWord))
        {
            _PasswordInput.text = config.PassWord;
        }
        _LoginServerConnected = false;
        // Any previous connection is closed first, so arriving at this screen always starts from
        // the dispatch server.
        Game.ClientNetWork.SocketClose();
        Game.ClientNetWork.SocketConnect(GameIpConfig_bw.IpGetServerIp, GameIpConfig_bw.PortGetServerIp, OnIpServerConnected_bw);
    }

    //连上分配服: 要登录服地址
    void OnIpServerConnected_bw()
    {
        GameSendMsg.TransmitRequestLoginServer_bw();
    }

    //拿到登录服地址: 连接登录服
    void OnGetLoginIp_bw()
    {
        Game.ClientNetWork.SocketClose();
        Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LoginServerIp, GameIpConfig_bw.LoginServerPort, OnLoginServerConnected_bw);
    }

    void OnLoginServerConnected_bw()
    {
        _LoginServerConnected = true;
        if (_WaitLogin)
        {
            OnClickLogin_bw();
        }
    }

    //点登录
    void OnClickLogin_bw()
    {
        string account = _AccountInput != null ? _AccountInput.text : string.Empty;
        string password = _PasswordInput != null ? _PasswordInput.text : string.Empty;
        // An empty account cancels silently, before credentials are stored or a pending login is
        // queued.
        if (string.IsNullOrEmpty(account))
        {
            return;
        }
        GameClientConfig_bw config = Singleton<GameClientConfig_bw>.Instance;
        config.UserName = account;
        config.PassWord = password;
        if (!_LoginServerConnected)
        {
            // The later retry calls this method again, so it reads the inputs afresh rather than
            // reusing these values.
            _WaitLogin = true;
            return;
        }
        _WaitLogin = false;
        LittleLoading.Open(10f, true);
        GameSendMsg.TransmitLogin_bw(account, password, GamePlayerConfig_bw.ChannelType);
    }

    //登录成功, 收到服务器列表
    void OnGetGateList_bw()
    {
        LittleLoading.Close();
        Singleton<Game>.Instance.CurStatus = GameClientStatus_bw.GC_Login;
        if (_LoginPanel != null)
        {
            _LoginPanel.OnClickNext_bw();
        }
    }

    /// <summary>
    /// PP(iOS)渠道SDK登录成功: 用它给的凭证登录
    /// </summary>
    public void PPIOSLoginSuccessCallback(string token)
    {
        LittleLoading.Open(10f, true);
        // The token is sent both as the account and as the extra argument, with an empty password;
        // saved credentials are left as they are.
        GameSendMsg.TransmitLogin_bw(token, string.Empty, GamePlayerConfig_bw.ChannelType, token);
    }

    /// <summary>
    /// 日服换机: 用本机记下的账号ID重新登录
    /// </summary>
    public void JapanChangeDeviceGetActID()
    {
        if (string.IsNullOrEmpty(Game._otherId))
        {
            return;
        }
        LittleLoading.Open(10f, true);
        GameSendMsg.TransmitLogin_bw(Game._otherId, string.Empty, GamePlayerConfig_bw.ChannelType, string.Empty, string.Empty, Game._otherId);
    }
}
