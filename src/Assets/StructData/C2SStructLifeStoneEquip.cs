/*
 * Encodes two required integers, a hole and a group type, as a protobuf-net message in tags 1 and
 * 2.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructLifeStoneEquip")]
  public partial class C2SStructLifeStoneEquip : IExtensible
  {
    private int _hole;
    [ProtoMember(1, IsRequired = true, Name = @"hole", DataFormat = DataFormat.TwosComplement)]
    public int hole
    {
      get { return _hole; }
      set { _hole = value; }
    }
    /// <summary>
    /// Written as a varint after hole; a group type of 1 costs two bytes on the wire, one for the
    /// tag and one for the value.
    /// </summary>
    private int _group_type;
    [ProtoMember(2, IsRequired = true, Name = @"group_type", DataFormat = DataFormat.TwosComplement)]
    public int group_type
    {
      get { return _group_type; }
      set { _group_type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
