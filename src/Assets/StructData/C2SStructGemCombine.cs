/*
 * Encodes a 64-bit item identifier and an integer type as a two-field protobuf-net message; both
 * are always written, even when zero.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructGemCombine")]
  public partial class C2SStructGemCombine : IExtensible
  {
    /// <summary>
    /// Declared long, so identifiers above int.MaxValue, such as 3000000000, fit; the varint
    /// encoding grows with the size of the value.
    /// </summary>
    private long _itemId;
    [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public long itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _type;
    [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
