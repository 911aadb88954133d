/*
 * Gives four chat channels fixed names for server talk-message types, so channel checks compare
 * the server's enum values directly.
 */
using socket_struct;

/// <summary>
/// 聊天频道 (与服务器聊天消息类型一致)
/// </summary>
public static class ExlConst_Chat
{
    public const S2CStructTalkMessage.TalkMessageEnum ChannelSystem = S2CStructTalkMessage.TalkMessageEnum.SYSTEM;       //系统
    public const S2CStructTalkMessage.TalkMessageEnum ChannelPublic = S2CStructTalkMessage.TalkMessageEnum.WORLD;        //世界
    public const S2CStructTalkMessage.TalkMessageEnum ChannelPlatform = S2CStructTalkMessage.TalkMessageEnum.TRADEUNION; //公会
    public const S2CStructTalkMessage.TalkMessageEnum ChannelPrivate = S2CStructTalkMessage.TalkMessageEnum.PRIVATE;     //私聊
}
