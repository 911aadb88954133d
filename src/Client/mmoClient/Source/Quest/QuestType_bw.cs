/// <summary>
/// 任务类型 (任务表 TaskType 列)
/// </summary>
public enum QuestType_bw
{
    None = 0,
    Main = 1,   //主线
    Side = 2,   //支线
    Daily = 3,  //日常
}
