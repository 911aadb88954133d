/// <summary>
/// Five trap position codes, numbered 1 to 5 with no gaps.
/// </summary>
public class GCTrapPositon_bw
{
    public const int GC_Left     = 1;
    public const int GC_R_Random = 2;
    public const int GC_Top      = 3;
    public const int GC_Bottom   = 4;
    public const int GC_Out      = 5;
}
