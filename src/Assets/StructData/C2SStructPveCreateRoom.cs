/*
 * Encodes a single required copy_id as a one-field protobuf-net message; a value of 0 is still
 * written, giving the two bytes 08 00 on the wire.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructPveCreateRoom")]
  public partial class C2SStructPveCreateRoom : IExtensible
  {
    private int _copy_id;
    [ProtoMember(1, IsRequired = true, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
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
