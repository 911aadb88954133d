/*
 * Serializes a message with protobuf-net into a new MemoryStream rewound to position 0. Null data
 * gives an empty stream.
 */
using System.IO;
using ProtoBuf;

/// <summary>
/// 消息体的protobuf序列化
/// </summary>
public class BuildMessage_bw
{
    public static MemoryStream PbSerialize<T>(T data)
    {
        MemoryStream ms = new MemoryStream();
        if (data != null)
            Serializer.Serialize<T>(ms, data);
        ms.Position = 0;
        return ms;
    }
}
