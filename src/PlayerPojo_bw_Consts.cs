/// <summary>
/// 角色表(Role/Monster)字段的取值
/// </summary>
public partial class PlayerPojo_bw
{
    #region B_Type 角色类型
    /// <summary>
    /// Role type 0 is a player; the role-type region's only other value, TypeHero (3), marks a
    /// boss.
    /// </summary>
    public const int TypePlayer = 0;
    /// <summary>boss</summary>
    public const int TypeHero = 3;
    #endregion

    #region 攻击者阵营(BaseMgr_bw.Target)
    /// <summary>攻击友方(玩家), 即怪物一方</summary>
    public const int TargetFriend = 1;
    /// <summary>攻击敌方(怪物), 即玩家一方</summary>
    public const int TargetEnemy = 2;
    #endregion

    #region 攻击(伤害)类型: 1物理 2法术 3奇术, 4跳跃攻击
    /// <summary>
    /// Damage kinds numbered as the region header gives them: 1 physical, 2 magic, 3 the 奇术 kind, 4
    /// jump attack. PackageCollision.CollisionType.BULLET also uses 2, so bullets count as magic.
    /// </summary>
    public const int TypeLongpressAtt = 1;
    public const int TypeSkillAtt = 2;
    public const int TypeNormalAtt = 3;
    public const int JumpAttackType = 4;
    #endregion

    #region BeHit_Type 受击类型
    /// <summary>
    /// BeHit_Type codes for how a role reacts to a hit, 0 through 3.
    /// </summary>
    public const int NotBackByAttack = 0;
    public const int NotJumpByAttack = 1;
    public const int EscapeAttack = 2;
    public const int AlwaysBackAttack = 3;
    #endregion

    /// <summary>Model_Move: 受击不位移</summary>
    public const int MoveMove = 1;

    #region Model_ChangeDir 受击是否转向
    /// <summary>
    /// 0 is the default turning on hit; 1 is the only other value.
    /// </summary>
    public const int ChangeDirDefault = 0;
    public const int ChangeDirHave = 1;
    #endregion

    /// <summary>Model_Out: 不能离开战场范围</summary>
    public const int OutDefault = 0;
}
