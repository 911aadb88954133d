/// <summary>
/// 副本玩法编号(BattleMgr_bw._battlePlayType)中的特殊玩法
/// </summary>
public static class BattlePlayType_bw
{
    /// <summary>公会塔: 控制类buff不停止角色</summary>
    public const int GuildTower = 6;
}
