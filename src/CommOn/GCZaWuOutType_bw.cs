/// <summary>
/// Three codes, 1 to 3: GC_ZaWu, GC_GuaiWu and GC_ChangJing.
/// </summary>
public class GCZaWuOutType_bw
{
    public const int GC_ZaWu      = 1;
    public const int GC_GuaiWu    = 2;
    public const int GC_ChangJing = 3;
}
