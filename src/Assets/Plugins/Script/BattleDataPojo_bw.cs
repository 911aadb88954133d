/// <summary>
/// 战斗场景数据常量: 战斗类型(BattleMgr_bw.BattleType)与副本难度(BattleMgr_bw.BattleDifficulty)
/// </summary>
public class BattleDataPojo_bw
{
    #region 战斗类型
    /// <summary>普通副本</summary>
    public const int DungeonBattle = 0;
    /// <summary>多人副本(可复活接力)</summary>
    public const int ClimbBattle = 1;
    /// <summary>玩家对战</summary>
    public const int TeamBattle = 2;
    /// <summary>竞技场</summary>
    public const int ThreeOnThreeBattle = 3;
    /// <summary>爬塔</summary>
    public const int BossDemoBattle = 4;
    /// <summary>挑战AI</summary>
    public const int CellBattle = 5;
    #endregion

    #region 难度
    /// <summary>
    /// The difficulty values reuse the numbers 1 to 3 that also name battle types (1 is both
    /// ClimbBattle and DifficultyHelo). The two groups belong to different fields and must not be
    /// mixed.
    /// </summary>
    public const int DifficultyHelo = 1;
    public const int DifficultySmallFighter = 2;
    public const int DifficultyBigFighter = 3;
    #endregion
}
