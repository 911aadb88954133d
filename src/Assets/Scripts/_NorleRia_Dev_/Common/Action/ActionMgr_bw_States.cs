/// <summary>
/// 动作状态的对外名称(CurrentActionStatus的取值, 与STATE_*常量对应)和朝向
/// </summary>
public partial class ActionMgr_bw
{
    /// <summary>被击飞(STATE_FLY_UNDER_ATTACK)</summary>
    public const int AMBerserker = STATE_FLY_UNDER_ATTACK;
    /// <summary>击飞后滑行(STATE_FLY_UNDER_ATTACK_MOVE)</summary>
    public const int AMWeakness = STATE_FLY_UNDER_ATTACK_MOVE;
    /// <summary>死亡(STATE_DEATHING)</summary>
    public const int AMDeath = STATE_DEATHING;
    /// <summary>出场中(STATE_INITING), 不受攻击</summary>
    public const int AMLifting = STATE_INITING;
    /// <summary>冲刺位移(STATE_GAP_MOVE), 不被击退</summary>
    public const int AMChangeAttack = STATE_GAP_MOVE;

    /// <summary>
    /// DEAD_ACTION, FLY_ACTION and FINISH_FLY_ACTION hold the same values as AMDeath, AMBerserker
    /// and AMWeakness. A status compared against either name gives the same result, and changing a
    /// STATE_* constant moves both names together.
    /// </summary>
    public const int DEAD_ACTION = STATE_DEATHING;
    public const int FLY_ACTION = STATE_FLY_UNDER_ATTACK;
    public const int FINISH_FLY_ACTION = STATE_FLY_UNDER_ATTACK_MOVE;

    /// <summary>朝左</summary>
    public const int Left = -1;
    /// <summary>朝右</summary>
    public const int Right = 1;

    /// <summary>
    /// 场景物品的动作状态
    /// </summary>
    public enum ActionStatus
    {
        /// <summary>出场动作结束, 回到站立</summary>
        End = STATE_STANDING,
        /// <summary>正在消失</summary>
        Disppear = 14,
    }
}
