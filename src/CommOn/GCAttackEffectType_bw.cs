/// <summary>
/// 攻击效果类型
/// </summary>

public class GCAttackEffectType_bw 
{
    /// <summary>
    /// Values 1–3. 0 is not a defined effect.
    /// </summary>
    public const int GC_ShanBi = 1;      // 闪避
	public const int GC_BaoJi  = 2;     // 暴击
	public const int GC_PoJia  = 3;     // 破甲
}
