/// <summary>
/// 攻击碰撞(伤害)类型: 1物理 2法术 3奇术, 技能子弹按法术计算
/// </summary>
public class PackageCollision
{
    public static class CollisionType
    {
        public const int BULLET = 2;
    }
}
