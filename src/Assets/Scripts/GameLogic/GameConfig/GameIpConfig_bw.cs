
/// <summary>
/// Keeps three server endpoints in a singleton behind static get/set properties. Init fills only
/// the first endpoint, from the Ip and Port keys. The login and logic endpoints are set only
/// through their static setters.
/// </summary>
public class GameIpConfig_bw : Singleton<GameIpConfig_bw>
{
    private string _IpGetServerIp;

    private ushort _PortGetServerIp;

    private string _LoginServerIp;
    private ushort _LoginServerPort;

    private string _LogicServerIP;
    private ushort _LogicServerPort;

    /// <summary>
    /// Every static property reads or writes the one singleton instance, so a value written here is
    /// seen by every reader.
    /// </summary>
    public static string IpGetServerIp
    {
        get { return Singleton<GameIpConfig_bw>.Instance._IpGetServerIp; }
        set { Singleton<GameIpConfig_bw>.Instance._IpGetServerIp = value; }
    }

    public static ushort PortGetServerIp
    {
        get { return Singleton<GameIpConfig_bw>.Instance._PortGetServerIp; }
        set { Singleton<GameIpConfig_bw>.Instance._PortGetServerIp = value; }
    }

    public static string LoginServerIp
    {
        get { return Singleton<GameIpConfig_bw>.Instance._LoginServerIp; }
        set { Singleton<GameIpConfig_bw>.Instance._LoginServerIp = value; }
    }

    public static ushort LoginServerPort
    {
        get { return Singleton<GameIpConfig_bw>.Instance._LoginServerPort; }
        set { Singleton<GameIpConfig_bw>.Instance._LoginServerPort = value; }
    }

    public static string LogicServerIP
    {
        get { return Singleton<GameIpConfig_bw>.Instance._LogicServerIP; }
        set { Singleton<GameIpConfig_bw>.Instance._LogicServerIP = value; }
    }

    public static ushort LogicServerPort
    {
        get { return Singleton<GameIpConfig_bw>.Instance._LogicServerPort; }
        set { Singleton<GameIpConfig_bw>.Instance._LogicServerPort = value; }
    }

    public void Init(string path)
    {
        GameConfig_bw gameConfig = new GameConfig_bw(path, true);

        _IpGetServerIp = gameConfig.GetString("Ip", "203.0.113.10");
        // The integer is cast to ushort with no range check, so 70000 wraps to 4464 and -1 becomes
        // 65535.
        _PortGetServerIp = (ushort) gameConfig.GetInteger("Port", 8080);
    }
}
