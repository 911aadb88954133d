/// <summary>
/// 带Facebook的发行渠道号 (GamePlayer 配置里的 Platform)
/// </summary>
public enum LaunchPoint
{
    Android_Facebook = 120,
    IOS_FaceBook = 121,
}
