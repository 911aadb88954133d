/// <summary>
/// Two type codes: GC_LuanZhan is 1 and GC_Jingji is 2.
/// </summary>
public class GCPvplayerType_bw
{
    public const int GC_LuanZhan = 1;
    public const int GC_Jingji   = 2;
}
