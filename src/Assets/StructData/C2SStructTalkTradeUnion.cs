/*
 * Encodes a required string, message, and a required integer, trade_union_id, as a protobuf-net
 * message.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructTalkTradeUnion")]
  public partial class C2SStructTalkTradeUnion : IExtensible
  {
    /// <summary>
    /// Sent as length-prefixed UTF-8, so the prefix is the byte length, not the character count;
    /// each non-ASCII character takes two or more bytes.
    /// </summary>
    private string _message;
    [ProtoMember(1, IsRequired = true, Name = @"message", DataFormat = DataFormat.Default)]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private int _trade_union_id;
    [ProtoMember(2, IsRequired = true, Name = @"trade_union_id", DataFormat = DataFormat.TwosComplement)]
    public int trade_union_id
    {
      get { return _trade_union_id; }
      set { _trade_union_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
