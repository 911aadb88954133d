/// <summary>
/// Codes 1 to 13 with no gaps. GC_Stand through GC_NormalAttack (1 to 4) and GC_Dead (8) match
/// GCCommType_bw, but GC_BeAttacked is 6 here and 7 there.
/// </summary>
public class GCPlayerState_bw
{
    public const int GC_Stand       = 1;
    public const int GC_Walk        = 2;
    public const int GC_Run         = 3;
    public const int GC_NormalAttack = 4;
    public const int GC_Skill       = 5;
    public const int GC_BeAttacked  = 6;
    public const int GC_AttackFly   = 7;
    public const int GC_Dead        = 8;
    public const int GC_Init        = 9;
    public const int GC_Win         = 10;
    public const int GC_Intermiss   = 11;
    public const int GC_FlyBeAttack = 12;
    public const int GC_Catch       = 13;
}
