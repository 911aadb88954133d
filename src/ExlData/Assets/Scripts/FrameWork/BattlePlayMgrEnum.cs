/// <summary>
/// 战斗管理器状态(_battleMgrStatus, -1为空闲)
/// </summary>
public enum BattlePlayMgrEnum
{
    /// <summary>
    /// An idle manager is marked by -1, which has no member here.
    /// </summary>
    Normal = 0,
    /// <summary>等待其他玩家就绪</summary>
    Readying = 1,
}
