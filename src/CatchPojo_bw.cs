/// <summary>
/// Records one catch check on top of BasePojo_bw. Each field is public and starts at false or zero.
/// </summary>
public class CatchPojo_bw :BasePojo_bw
{
    public bool m_bValie = false;					//检测结果是否有效
    public bool m_bProcessed = false;               //检测是否有效

    public int m_iCatchId = 0;					    //捕援成功ID
    public int m_iNoCatchId = 0;				    //捕援失败ID

    public int m_iCatchCount = 0;					//捕获目标上限
    public int m_iSkillLevel = 0;					//技能等级
}
