/// <summary>
/// Holds a single trap trigger code, GC_ChangJing, with value 1.
/// </summary>
public class GCTrapTrigger_bw
{
    public const int GC_ChangJing = 1;
}
