/*
 * Encodes one required room_id as a protobuf-net message; unlike C2SStructPvePlayerDeadOrRelive it
 * carries no result field, so the room id is its only data.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructPvePlayerDead")]
  public partial class C2SStructPvePlayerDead : IExtensible
  {
    private int _room_id;
    [ProtoMember(1, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
