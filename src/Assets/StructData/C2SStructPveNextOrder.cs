/*
 * Encodes a room id, an order id and a copy id as a three-field protobuf-net message; every field
 * is required and written even at zero.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructPveNextOrder")]
  public partial class C2SStructPveNextOrder : IExtensible
  {
    private int _room_id;
    [ProtoMember(1, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private int _order_id;
    [ProtoMember(2, IsRequired = true, Name = @"order_id", DataFormat = DataFormat.TwosComplement)]
    public int order_id
    {
      get { return _order_id; }
      set { _order_id = value; }
    }
    /// <summary>
    /// copy_id sits at tag 3 here but at tag 1 in C2SStructPveCreateRoom and C2SStructCopyAfkBegin,
    /// so tags belong to each message and must not be assumed to match.
    /// </summary>
    private int _copy_id;
    [ProtoMember(3, IsRequired = true, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
    public int copy_id
    {
      get { return _copy_id; }
      set { _copy_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
