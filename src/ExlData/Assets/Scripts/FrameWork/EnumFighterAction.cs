/// <summary>
/// 战斗角色动作状态(ActionMgr_bw.CurrentActionStatus)
/// </summary>
public enum EnumFighterAction
{
    /// <summary>
    /// CurrentActionStatus holds this number, so renumbering it breaks the dead check.
    /// </summary>
    DEAD = 8,
}
