/// <summary>
/// Negative integer error codes, one per resource shortage. The values are not contiguous: the
/// first five run -1444 to -1449 with -1447 skipped, and the others are -21007, -21010, -25200 and
/// -23002.
/// </summary>
public class GCErrCode_bw
{
    public const int ERROR_NOT_ENOUGH_BALANCE          = -1444;   //铜钱不足
    public const int ERROR_NOT_ENOUGH_TICKET           = -1445;   //金锭不足
    public const int ERROR_NOT_ENOUGH_CRY_AND_TICKET   = -1446;   //铜钱 与 金锭 不足 
    public const int ERROR_NOT_ENOUGH_LIFESTONE_CHIP   = -1448;   //魔魂碎片不足
    public const int ERROR_NOT_ENOUGH_GLYPHS_STONE     = -1449;   //符文石不足
    public const int ERROR_LACK_OF_GOLD                = -21007;  //金币不足
    public const int ERROR_LACK_OF_EXPLOIT             = -21010;  //功勋不足
    public const int ERROR_ENERGY_LACK                 = -25200;  //活力值不足
    public const int ERROR_FINE_STONE_LACK             = -23002;  //精铁不足 
}
