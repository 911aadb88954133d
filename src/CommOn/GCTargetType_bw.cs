/// <summary>
/// Target side codes: GC_Friend is 1 and GC_Enemy is 2.
/// </summary>
public class GCTargetType_bw
{
    public const int GC_Friend = 1;
    public const int GC_Enemy  = 2;
}
