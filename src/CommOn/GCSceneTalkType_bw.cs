/// <summary>
/// Three codes, 1 to 3: GC_Start, GC_Over and GC_GuaiWu.
/// </summary>
public class GCSceneTalkType_bw
{
    public const int GC_Start  = 1;
    public const int GC_Over   = 2;
    public const int GC_GuaiWu = 3;
}
