/// <summary>
/// 怪物AI状态(CurrentMonsterAIState)及攻击子状态(CurrentMonsterAIAttackState)
/// </summary>
public partial class MonsterAIMgr_bw
{
    /// <summary>攻击</summary>
    public const int MonsterAIStateAttack = 1;
    /// <summary>跳入(冲刺)攻击</summary>
    public const int MonsterAIStateJumpAttack = 9;
    /// <summary>攻击子状态: 正移向攻击点</summary>
    public const int MonsterAIAttackSubStateStart = 1;
}
