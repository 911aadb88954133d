/// <summary>
/// Four join type codes, 1 to 4, from GC_GuDing to GC_Over.
/// </summary>
public class GCZaWuJoinType_bw
{
    public const int GC_GuDing   = 1;
    public const int GC_Battling = 2;
    public const int GC_Yuxian   = 3;
    public const int GC_Over     = 4;
}
