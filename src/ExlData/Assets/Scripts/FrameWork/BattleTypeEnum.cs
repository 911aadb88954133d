/// <summary>
/// 战斗类型(BattleMgr_bw.BattleType的取值)
/// </summary>
public static class BattleTypeEnum
{
    /// <summary>单人副本</summary>
    public const int Environment = 0;
    /// <summary>多人副本</summary>
    public const int Multiplayer = 1;
    /// <summary>玩家对战</summary>
    public const int Player = 2;
    /// <summary>竞技场(对AI)</summary>
    public const int Ai = 3;
    /// <summary>爬塔</summary>
    public const int TeamBattlePVEpart = 4;
    /// <summary>挑战AI(团战)</summary>
    public const int TeamBattlePVPpart = 5;
}
