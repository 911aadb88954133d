/*
 * Persistent entry object. Awake keeps it across scene loads, initializes the client config and
 * the plugins, gives the bundle manager a UILabel on this object for its text, and then starts the
 * update. Update drives Game every frame.
 */
using UnityEngine;

/// <summary>
/// 游戏入口: 第一个场景上的对象, 初始化配置, 更新资源(BundleDownLoadControl.InitNew, 更新界面的文字在本对象的标签上),
/// 每帧驱动Game; 更新结束时 Global.ScreenTweenEnd 初始化Game并进入登录场景
/// </summary>
public class GameMain_bw : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Singleton<GameClientConfig_bw>.Instance.Init();
        Singleton<PluginMgr>.Instance.Init();
        Global.Instance.BundleManagerN.m_textLabel = gameObject.AddComponent<UILabel>();
        Global.Instance.BundleManagerN.InitNew();
    }

    void Update()
    {
        Singleton<Game>.Instance.Update();
    }
}
