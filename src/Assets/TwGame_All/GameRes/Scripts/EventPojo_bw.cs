/// <summary>
/// 怪物AI事件条件(Things表), -1表示不检查该条件
/// </summary>
public class EventPojo_bw : BasePojo_bw
{
    /// <summary>被攻击次数至少</summary>
    public int AI_1 { get; set; } = -1;
    /// <summary>生命百分比不高于</summary>
    public int AI_2 { get; set; } = -1;
    /// <summary>视野范围内发现目标</summary>
    public int AI_3 { get; set; } = -1;
    /// <summary>倒地次数至少</summary>
    public int AI_4 { get; set; } = -1;
    /// <summary>处于攻击状态的其他单位数量至少</summary>
    public int AI_6 { get; set; } = -1;
    /// <summary>本场已死亡的怪物数至少</summary>
    public int AI_7 { get; set; } = -1;
    /// <summary>目标生命百分比低于</summary>
    public int AI_9 { get; set; } = -1;
}
