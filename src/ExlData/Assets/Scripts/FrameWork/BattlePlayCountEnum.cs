/// <summary>
/// 对战人数规模(每方人数)
/// </summary>
public enum BattlePlayCountEnum
{
    /// <summary>
    /// The value is the number of fighters on each side, so 1 means one against one.
    /// </summary>
    OneVSOne = 1,
}
