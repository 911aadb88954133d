/// <summary>
/// Four status codes, from GC_Init at 1 to GC_Clear at 4.
/// </summary>
public class GCZaWuStatus_bw
{
    public const int GC_Init  = 1;
    public const int GC_Stand = 2;
    public const int GC_Next  = 3;
    public const int GC_Clear = 4;
}
