/// <summary>
/// A single limit constant, GC_MaxLimit, fixed at 2.
/// </summary>
public class GCPvPlayerLevelLimit_bw
{
    public const int GC_MaxLimit = 2;
}
