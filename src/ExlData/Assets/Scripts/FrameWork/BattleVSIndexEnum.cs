/// <summary>
/// 对战站位/信息栏序号: 一对一时敌方在右边(方向1), 多人时信息栏用小栏(1)
/// </summary>
public enum BattleVSIndexEnum
{
    OneVSOne = 1,
    /// <summary>
    /// Both members equal 1, so a cast back to this enum cannot tell them apart.
    /// </summary>
    ThreeVSThree_Front = 1,
}
