/// <summary>
/// Four difficulty codes numbered 1 to 4, with no zero.
/// </summary>
public class GCBattleSceneDiff_bw
{
    public const int GC_Jiandan   = 1;		// 简单
    public const int GC_Putong    = 2;		// 普通
    public const int GC_Kunnan    = 3;		// 困难
    public const int GC_Boss      = 4;		// Boss
}
