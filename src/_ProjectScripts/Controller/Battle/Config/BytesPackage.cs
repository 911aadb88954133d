/// <summary>
/// 同步包中的角色动作编号(与ActionMgr_bw.CurrentActionStatus取值一致)
/// </summary>
public class BytesPackage
{
    /// <summary>
    /// Action codes carried in sync packages. The values are not contiguous (8 and 9 are absent
    /// here), so compare against these constants rather than against ranges.
    /// </summary>
    public static class PackageAction
    {
        /// <summary>技能(非抓取)</summary>
        public const int USE_UNCATCH_SKILL = 5;
        /// <summary>受击</summary>
        public const int ENTER_HIT = 6;
        /// <summary>被击飞</summary>
        public const int BEATEN_FLY = 7;
        /// <summary>抓取技能</summary>
        public const int USE_CATCH_SKILL = 10;
        /// <summary>特殊动作(冲刺)</summary>
        public const int USE_SPECIAL_1 = 11;
        /// <summary>击飞后落地滑行</summary>
        public const int ENTER_JUMP = 12;
    }
}
