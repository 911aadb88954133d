/*
 * Persistent singleton that makes its own object on first Instance access. It adds the bundle
 * manager to that object when first asked, pings the server every PingInterval seconds while the
 * game is playing, and records the round trip when SocketPing is called. ScreenTweenEnd finishes
 * startup, and BattleGameStart_bw resets ping state, local data and bundles before going back to
 * login.
 */
using UnityEngine;

/// <summary>
/// 全局常驻对象: 资源包管理器, 资源初始化状态, 回登录, 网络心跳
/// 第一次取 Instance 时创建, 切场景不销毁
/// </summary>
public class Global : MonoBehaviour
{
    public const string LoginLevel = "LoginUI";     //登录场景
    public const float PingInterval = 30f;          //心跳间隔(秒)

    private static Global _Instance;

    public bool _isLoading;                         //资源/数据初始化中
    private BundleDownLoadControl _BundleManager;   //资源包管理器
    private float _LastPingSendTime = -1f;          //上次发送心跳时间
    private float _PingDelay;                       //最近一次心跳往返时间(秒)

    public static Global Instance
    {
        get
        {
            // A Global already in a scene registers itself in Awake; otherwise this creates one.
            if (_Instance == null)
            {
                GameObject go = new GameObject("Global");
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<Global>();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// 资源包管理器(与Global挂在同一对象上)
    /// </summary>
    public BundleDownLoadControl BundleManagerN
    {
        get
        {
            if (_BundleManager == null)
            {
                _BundleManager = gameObject.GetComponent<BundleDownLoadControl>();
                if (_BundleManager == null)
                {
                    _BundleManager = gameObject.AddComponent<BundleDownLoadControl>();
                }
            }
            return _BundleManager;
        }
    }

    /// <summary>
    /// 最近一次心跳往返时间(秒)
    /// </summary>
    public float PingDelay
    {
        get { return _PingDelay; }
    }

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    void Update()
    {
        if (!Singleton<Game>.Instance.IsPlaying())
        {
            return;
        }
        // A negative send time means none is pending, so the first playing frame pings at once;
        // after that, e.g. a send at 100 s brings the next at 130 s. realtimeSinceStartup ignores
        // time scale.
        if (_LastPingSendTime < 0f || Time.realtimeSinceStartup - _LastPingSendTime >= PingInterval)
        {
            _LastPingSendTime = Time.realtimeSinceStartup;
            GameSendMsg.SendSocketPing();
        }
    }

    /// <summary>
    /// 资源和数据初始化完成(过场结束): 读数据表, 初始化Game, 进入登录场景
    /// </summary>
    public void ScreenTweenEnd()
    {
        _isLoading = false;
        Debug.Log("Global: resources ready");
        Singleton<Game>.Instance.InitGame_bw();
        Debug.Log("Global: Game inited");
        Application.LoadLevel(LoginLevel);
    }

    /// <summary>
    /// 服务器回应心跳
    /// </summary>
    public void SocketPing()
    {
        // Measured from the latest send, e.g. sent at 100 s and answered at 100.25 s gives 0.25; a
        // reply with no send recorded is ignored.
        if (_LastPingSendTime >= 0f)
        {
            _PingDelay = Time.realtimeSinceStartup - _LastPingSendTime;
        }
    }

    /// <summary>
    /// 退出当前游戏, 回到登录界面
    /// </summary>
    public void BattleGameStart_bw()
    {
        LittleLoading.Close();
        // Resetting the send time makes the next playing session ping at once and ignores replies
        // that arrive before it.
        _LastPingSendTime = -1f;
        Singleton<Game>.Instance.ClearLocalData_bw();
        BundleManagerN.DestoryAllBundle(false);
        Singleton<Game>.Instance.LoadSceneLevel_bw(LoginLevel, GameClientStatus_bw.GC_Login);
    }
}
