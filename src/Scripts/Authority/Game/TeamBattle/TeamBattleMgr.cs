using System.Collections.Generic;

public class TeamBattleMgr
{

    public List<TeamBattleAreaMgr> TeamBattleAreaMgrList;

}

/// <summary>
/// These are plain int constants rather than an enum, so they compare directly with int state
/// fields such as teamBattleAreaState.
/// </summary>
public class TeamBattleAreaStateEnmu
{
    /// <summary>
    /// 状态1:公会战今日无比赛
    /// </summary>
    public const int BattleTodayNo = 0;

    /// <summary>
    /// 状态1:今日有公会战
    /// </summary>
    public const int BattleToday = 1;

    /// <summary>
    /// 状态2:拍卖期
    /// </summary>
    public const int Auction = 2;

    /// <summary>
    /// 状态:战前
    /// </summary>
    public const int Guess = 3;

    /// <summary>
    /// 状态2:战斗筹备期
    /// </summary>
    public const int Ready = 4;

    /// <summary>
    /// 状态3:战斗期
    /// </summary>
    public const int Battle = 5;

    /// <summary>
    /// 状态4:战后期
    /// </summary>
    public const int Over = 6;
}

public class TeamBattleAreaMgr
{
    public int teamBattleAreaState;

    /// <summary>
    /// 获胜公会           
    /// </summary>
    public socket_struct.StructTradeUnion winner;

    public List<socket_struct.StructTradeUnion> auctionList;
}
