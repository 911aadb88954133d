/// <summary>
/// Reads three integer flags from one config file into a singleton and exposes them as static
/// read-only properties.
/// </summary>
public class GameDataLoaderConfig_bw : Singleton<GameDataLoaderConfig_bw>
{
    private int _dataLoader;

    private int _resLoader;

    private int _GetLoginServer;

    public static int DataLoaderFlag
    {
        get { return Singleton<GameDataLoaderConfig_bw>.Instance._dataLoader; }
    }

    public static int ResLoaderFlag
    {
        get { return Singleton<GameDataLoaderConfig_bw>.Instance._resLoader; }
    }

    public static int GetLoginServer
    {
        get { return Singleton<GameDataLoaderConfig_bw>.Instance._GetLoginServer; }
    }

    public void Init(string path)
    {
        GameConfig_bw gameConfig = new GameConfig_bw(path, true);
        // -1 is the default argument for each key. Before Init runs, the statics return 0, the
        // default for an int field.
        _dataLoader = gameConfig.GetInteger("dataLoader", -1);
        _resLoader = gameConfig.GetInteger("resLoader", -1);
        _GetLoginServer = gameConfig.GetInteger("GetLoginServer", -1);
    }
}
