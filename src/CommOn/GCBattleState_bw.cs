/// <summary>
/// GC_None is -1 and the other codes are 1, 2 and 4.
/// </summary>
public class GCBattleState_bw
{
   public const int GC_None = -1;
   public const int GC_Waiting = 1;
   public const int GC_Chaoshi = 2;
   public const int GC_Disconnection = 4;
}
