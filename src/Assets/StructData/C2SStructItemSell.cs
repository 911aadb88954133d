/*
 * Encodes a 64-bit item id and an integer hole as a two-field protobuf-net message, with both
 * written even at zero.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructItemSell")]
  public partial class C2SStructItemSell : IExtensible
  {
    private long _item_id;
    [ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
    public long item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Required, so leaving it unset sends hole 0 rather than omitting tag 2; the receiver cannot
    /// tell unset from 0.
    /// </summary>
    private int _hole;
    [ProtoMember(2, IsRequired = true, Name = @"hole", DataFormat = DataFormat.TwosComplement)]
    public int hole
    {
      get { return _hole; }
      set { _hole = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
