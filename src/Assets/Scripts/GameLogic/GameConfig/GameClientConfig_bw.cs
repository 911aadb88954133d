
/// <summary>
/// Holds the player's login details and the save-account and save-password settings as one shared
/// instance. Its Init loads the four other config singletons, each from its own fixed path under
/// ClientConfig. The account fields are plain get/set state that nothing here saves.
/// </summary>
public class GameClientConfig_bw : Singleton<GameClientConfig_bw>
{
    private string _Ip;

    private string _Account;

    private string _PassWord;

    private int _loginType;

    private ushort _Port;

    public void Init()
    {
        // Each Init fills that singleton's fields from its file. The other config classes expose
        // statics that read those fields, so they return zero, null or field initializers until
        // this runs.
        Singleton<GameDataLoaderConfig_bw>.Instance.Init("ClientConfig/LoaderConfig");
        Singleton<GamePlayerConfig_bw>.Instance.Init("ClientConfig/GamePlayer");
        Singleton<GameIpConfig_bw>.Instance.Init("ClientConfig/IpConfig");
        Singleton<GameTexts_bw>.Instance.Init("ClientConfig/Texts");
    }

    public string UserName
    {
        get
        {
            return _Account;
        }
        set
        {
            _Account = value;
        }
    }

    public string PassWord
    {
        get
        {
            return _PassWord;
        }
        set
        {
            _PassWord = value;
        }
    }

    public int LoginType
    {
        get
        {
            return _loginType;
        }
        set
        {
            _loginType = value;
        }
    }

    /// <summary>
    /// Both save flags start at 1 and change only through their setters.
    /// </summary>
    private int m_SaveAccount = 1;
    public int SaveAccount
    {
        get
        {
            return m_SaveAccount;
        }
        set
        {
            m_SaveAccount = value;
        }
    }

    private int m_SavePassword = 1;
    public int SavePassword
    {
        get
        {
            return m_SavePassword;
        }
        set
        {
            m_SavePassword = value;
        }
    }

    private long _LastRoleId;
    public long LastRoleID
    {
        get
        {
            return _LastRoleId;
        }
        set
        {
            _LastRoleId = value;
        }
    }
}
