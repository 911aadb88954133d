// 攻击范围类型

public class AttackAreaType_bw
{
    /// <summary>
    /// Values 1–3. 3 differs from 1 only in using the center point as origin.
    /// </summary>
    public const int RECTANGLE		= 1;		// 矩形
	public const int ROUND			= 2;		// 圆
	public const int CENTER_RECTANGLE=3;//以中心点为原点的矩形
}
