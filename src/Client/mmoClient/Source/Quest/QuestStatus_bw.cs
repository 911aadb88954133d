/// <summary>
/// 任务状态 (服务器下发的 state)
/// </summary>
public enum QuestStatus_bw
{
    UnAccept = 0,   //不可接
    Acceptable,     //可接
    Accepted,       //已接
    Finishable,     //可完成
    Finished,       //已完成
}
