/// <summary>
/// 客户端当前所处的场景状态 (Game.LoadSceneLevel_bw 切场景时设置)
/// </summary>
public enum GameClientStatus_bw
{
    /// <summary>
    /// Values run from 0 in declaration order, so inserting a member renumbers every member after
    /// it. Add new states at the end if values are stored or compared as numbers.
    /// </summary>
    GC_None = 0,            //未连接
    GC_Null,                //未指定
    GC_Login,               //登录
    GC_Reconecttion,        //断线重连
    GC_GameCity,            //主城
    GC_Pve1,                //单人副本
    GC_PveMulity,           //多人副本
    GC_Pvplayer,            //PVP战斗
    GC_PvplayerUI,          //PVP大厅
    GC_PvplayerAsync,       //异步PVP(竞技场)
    GC_Painting,            //剧情画卷
    GC_HighActive,          //高级副本
    GC_TeamBattleUI,        //团战界面
    GC_TeamBattleCity,      //团战城
    /// <summary>
    /// The E_CS_ members continue the same numbering after GC_TeamBattleCity.
    /// </summary>
    E_CS_Tower,             //爬塔
    E_CS_CHALLENGAI,        //挑战AI
    E_CS_FeatureSystem,     //功能系统场景(商城,宠物...)
}
