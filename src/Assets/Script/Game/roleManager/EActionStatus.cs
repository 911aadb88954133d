/// <summary>
/// 角色动作状态(与ActionMgr_bw.CurrentActionStatus取值一致)
/// </summary>
public enum EActionStatus
{
    /// <summary>
    /// Numbers are explicit and skip 2, 5, 10 and 11, so new members must not shift existing
    /// values.
    /// </summary>
    Action_Stand = 1,
    Action_Move = 3,
    Action_Attack = 4,
    Action_Hit = 6,
    Action_Floating = 7,
    Action_Die = 8,
    Action_SpecialStand = 9,
    Action_Falldown = 12,
    Action_Eplosion = 13,
}
