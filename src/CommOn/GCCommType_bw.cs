/// <summary>
/// Integer codes 1 to 8 with no gaps. GC_BeAttacked is 7 here but 6 in GCPlayerState_bw.
/// </summary>
public class GCCommType_bw
{
   public const int GC_Stand = 1;   
   public const int GC_Walk = 2;   
   public const int GC_Run = 3;   
   public const int GC_NormalAttack = 4;   
   public const int GC_SkillWalk = 5;   
   public const int GC_SkillStop = 6;   
   public const int GC_BeAttacked = 7;   
   public const int GC_Dead = 8;     
}
