/// <summary>
/// 副本玩法(场景配置CopyTpye)
/// </summary>
public enum BattlePlayTypeEnum
{
    /// <summary>限时闯关</summary>
    TIME_BATTLE = 1,
    /// <summary>杀指定数量怪物</summary>
    KILL_BATTLE_TOTAL = 2,
    /// <summary>限时击杀boss</summary>
    KILL_BOSS_IN_LIMITTIME = 3,
}
