/// <summary>
/// 服务器下发的战斗结果
/// </summary>
public enum BattleResultEnum
{
    /// <summary>
    /// This value must equal the result code the server sends.
    /// </summary>
    WIN = 1,
}
