/*
 * Encodes a room id, a result and an optional gold amount as a protobuf-net message, with room_id
 * and result always written.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructPveGameEnd")]
  public partial class C2SStructPveGameEnd : IExtensible
  {
    private int _room_id;
    [ProtoMember(1, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private int _result;
    [ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Optional with a DefaultValue of 0, so protobuf-net omits tag 3 when gold is 0, and a decoder
    /// that finds no tag leaves it at 0; zero and absent look the same.
    /// </summary>
    private int _gold = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
