/// <summary>
/// 一条成就: 成就表(AchvData)的配置加上服务器下发的进度和领奖状态
/// </summary>
public class AchvDetailDataModuel
{
    public int id;
    public string name;
    public string detail;       //说明
    public int AchvPoint;       //成就点
    public int progTotal;       //进度总数
    public int progress;        //当前进度
    public string IconOn;       //完成图标
    public string IconOff;      //未完成图标
    public int subCategory;     //子分类
    public int AwardNumber;     //奖励编号
    public bool isFinished;     //已完成
    public bool canGetReward;   //可领奖
}
