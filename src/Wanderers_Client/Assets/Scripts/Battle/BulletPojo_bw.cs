/// <summary>
/// 子弹数据(Sk_Bullets表)
/// </summary>
public class BulletPojo_bw : BaseBufferPojo_bw
{
    /// <summary>子弹类型</summary>
    public int Bullet_Type { get; set; }
    /// <summary>子弹特效Id(SpecialEffects表)</summary>
    public int Effect_Id { get; set; }
    /// <summary>子弹特效动画名, 为空时由Effect_Id查出</summary>
    public string Effect_Name { get; set; }
    /// <summary>存在时间</summary>
    public float Life { get; set; }
    /// <summary>开始检测伤害的时间</summary>
    public float StartTime { get; set; }
    /// <summary>伤害检测次数</summary>
    public int CheckNum { get; set; }
    /// <summary>两次检测的间隔</summary>
    public float InterTime { get; set; }
    /// <summary>攻击范围Id(AttAreas表)</summary>
    public int AttAreas { get; set; }
    /// <summary>命中后是否消失</summary>
    public int BeClear { get; set; }
    /// <summary>结束特效</summary>
    public int EndEff { get; set; }
    /// <summary>命中特效</summary>
    public int BeHitEff { get; set; }
    /// <summary>击杀时的死亡表现(Dead表)</summary>
    public int Dead { get; set; }
    /// <summary>结束后触发的下一个发射器</summary>
    public int Next_Emitter { get; set; }
    /// <summary>0: 命中有受击动作</summary>
    public int BeHit { get; set; }
    /// <summary>运动方式</summary>
    public int Move_Type { get; set; }
    /// <summary>出手前停顿</summary>
    public float DazeTime { get; set; }
    /// <summary>加速度</summary>
    public int SpeedUp { get; set; }
}
