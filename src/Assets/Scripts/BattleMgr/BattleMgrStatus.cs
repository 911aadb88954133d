/// <summary>
/// 战斗场景类型(Game.CurSceneAttrInfo.BattleType)
/// </summary>
public enum BattleMgrStatus
{
    /// <summary>普通副本</summary>
    BATTLE_COMMON = 0,
    /// <summary>多人副本</summary>
    PVE_MULTIPLE = 1,
    /// <summary>竞技场</summary>
    BATTLE_VS_AI = 3,
    /// <summary>单队副本(爬塔)</summary>
    PVE_SINGLE_TEAM = 4,
    /// <summary>挑战AI</summary>
    BATTLE_VS_AI_CHALLENGE = 5,
    /// <summary>扫荡</summary>
    Saodang = 6,
}
