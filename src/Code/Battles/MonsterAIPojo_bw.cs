/// <summary>
/// 怪物(及自动战斗)AI行为(MonstAI表)
/// </summary>
public class MonsterAIPojo_bw : BasePojo_bw
{
    /// <summary>行为: 1攻击 2游走 3站立 4背后攻击 5技能 6逃跑 7保持距离 10~12按条件选目标攻击</summary>
    public int Behavior { get; set; }
    /// <summary>选中此行为的权重</summary>
    public int Probability { get; set; }
    /// <summary>移动方式(MoveSpeed表)</summary>
    public int Go { get; set; }
    /// <summary>游走半径</summary>
    public float Radius { get; set; }
    /// <summary>站立最短/最长时间</summary>
    public float MiT { get; set; }
    public float MaT { get; set; }
    /// <summary>连续攻击次数</summary>
    public int AttCount { get; set; }
    /// <summary>触发此行为的事件(Things表)</summary>
    public int Things { get; set; }
    /// <summary>事件可触发的次数, -1为不限</summary>
    public int Things_Count { get; set; }
    /// <summary>事件触发时执行此行为的概率</summary>
    public int Things_Probability { get; set; }
    /// <summary>剩余可由事件触发的次数</summary>
    public int ProcessedEventCount { get; set; }
}
