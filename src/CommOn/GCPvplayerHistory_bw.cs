/// <summary>
/// Four result codes, 1 to 4: odd values are wins, even values are fails.
/// </summary>
public class GCPvplayerHistory_bw
{
    public const int GC_Win     = 1;
    public const int GC_Fail    = 2;
    public const int GC_HitWin  = 3;
    public const int GC_HitFail = 4;
}
