/// <summary>
/// 发射器数据(Sk_Emitters表): 一次发射两种子弹
/// </summary>
public class EmitterPojo_bw : BasePojo_bw
{
    /// <summary>
    /// Bullet_1 pairs with Number_1 and Bullet_2 with Number_2, one count per bullet kind.
    /// </summary>
    public int Bullet_1 { get; set; }
    public int Number_1 { get; set; }
    public int Bullet_2 { get; set; }
    public int Number_2 { get; set; }
    public float BulletSpeed { get; set; }
    /// <summary>发射点相对施放者的偏移(按朝向)</summary>
    public float Offset_X { get; set; }
    /// <summary>
    /// The vertical part of the same launch offset as Offset_X, so it follows the same facing rule.
    /// </summary>
    public float Offset_Y { get; set; }
    /// <summary>第一颗子弹的角度</summary>
    public float Offset_Angle { get; set; }
    /// <summary>每颗子弹依次递减的角度</summary>
    public float Offset_Down { get; set; }
}
