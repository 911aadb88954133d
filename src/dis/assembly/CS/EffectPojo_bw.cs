/// <summary>
/// 特效数据(SpecialEffects表): Name为动画名
/// </summary>
public class EffectPojo_bw : BasePojo_bw
{
    /// <summary>播放时长(秒), 0为动画本身长度</summary>
    public float PlayTime { get; set; }
    /// <summary>绘制方式: 0叠加 1半透明</summary>
    public int Drawing { get; set; }
    /// <summary>挂在角色身上的骨骼名</summary>
    public string Colligation { get; set; }
    public float Offset_X { get; set; }
    public float Offset_Y { get; set; }
}
