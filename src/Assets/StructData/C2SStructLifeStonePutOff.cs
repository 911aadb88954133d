/*
 * Encodes a group type and a position as a two-field protobuf-net message; group_type takes tag 1
 * here, unlike C2SStructLifeStoneEquip, where it is tag 2.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructLifeStonePutOff")]
  public partial class C2SStructLifeStonePutOff : IExtensible
  {
    private int _group_type;
    [ProtoMember(1, IsRequired = true, Name = @"group_type", DataFormat = DataFormat.TwosComplement)]
    public int group_type
    {
      get { return _group_type; }
      set { _group_type = value; }
    }
    /// <summary>
    /// This is a required int, so a position of 0 is written explicitly.
    /// </summary>
    private int _pos;
    [ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
