/*
 * Encodes a room id, a place id and a state value as a three-field protobuf-net message; all three
 * are required and always written.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructPveOptRoomPlace")]
  public partial class C2SStructPveOptRoomPlace : IExtensible
  {
    private int _room_id;
    [ProtoMember(1, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private int _place_id;
    [ProtoMember(2, IsRequired = true, Name = @"place_id", DataFormat = DataFormat.TwosComplement)]
    public int place_id
    {
      get { return _place_id; }
      set { _place_id = value; }
    }
    /// <summary>
    /// Stored and sent as a plain int with no range check; a state of 1 encodes as the two bytes 18
    /// 01, which is tag 3 with wire type 0.
    /// </summary>
    private int _state;
    [ProtoMember(3, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
