using UnityEngine;

/// <summary>
/// 游戏入口: 第一个场景上的对象, 初始化配置和Game, 每帧驱动Game, 然后进入登录场景
/// </summary>
public class GameMain_bw : MonoBehaviour
{
    public string _LoginLevel = "LoginUI";

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Singleton<GameClientConfig_bw>.Instance.Init();
        Singleton<PluginMgr>.Instance.Init();
        Singleton<Game>.Instance.InitGame_bw();
        Debug.Log("GameMain_bw: Game inited");
    }

    void Start()
    {
        Application.LoadLevel(_LoginLevel);
    }

    void Update()
    {
        Singleton<Game>.Instance.Update();
    }
}
