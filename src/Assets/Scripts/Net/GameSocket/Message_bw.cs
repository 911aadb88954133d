/*
 * Holds one message: its id and its body stream. DeSerializeProtocol rewinds the body to 0 before
 * parsing, so it can be called more than once, and a null body parses as an empty message.
 */
using System.IO;
using ProtoBuf;

/// <summary>
/// 网络消息: 消息号 + 消息体(protobuf, 或战斗转发的内存结构)
/// </summary>
public class Message_bw
{
    public int MessageId;
    public MemoryStream MessageBody;

    public Message_bw(int messageId, MemoryStream messageBody)
    {
        MessageId = messageId;
        MessageBody = messageBody;
    }

    /// <summary>
    /// 把消息体按protobuf解析为T
    /// </summary>
    public T DeSerializeProtocol<T>()
    {
        if (MessageBody == null)
            return Serializer.Deserialize<T>(new MemoryStream(new byte[0]));
        MessageBody.Position = 0;
        return Serializer.Deserialize<T>(MessageBody);
    }
}
