/// <summary>
/// Six type codes numbered 1 to 6 with no gaps, from GC_Npc to GC_DropGold.
/// </summary>
public class GCZaWuType_bw
{
    public const int GC_Npc      = 1;
    public const int GC_Xue      = 2;
    public const int GC_Tong     = 3;
    public const int GC_Gold     = 4;
    public const int GC_Door     = 5;
    public const int GC_DropGold = 6;
}
