/// <summary>
/// Three integer attack type codes, numbered 1 to 3, none zero.
/// </summary>
public class GCAttackType_bw
{
    public const int GC_Wuli  = 1;
    public const int GC_Mofa  = 2;
    public const int GC_Jueji = 3;
}
