/// <summary>
/// 引导点击按钮的状态
/// </summary>
public enum GuideClickStateEnum
{
    GUIDECLICK_STATE_NONE,      //未开始
    GUIDECLICK_STATE_INIT,      //已创建引导
    GUIDECLICK_STATE_COMPARE,   //等待点击目标
}
