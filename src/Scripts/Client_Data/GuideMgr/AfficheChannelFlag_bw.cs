/// <summary>
/// 公告播报频道
/// </summary>
public enum AfficheChannelFlag_bw
{
    CHANNEL_SYSTEM_MESSAGE = 0, //系统消息
}
