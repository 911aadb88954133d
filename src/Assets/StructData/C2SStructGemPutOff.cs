/*
 * Encodes an equipment id and a hole number into a two-field protobuf-net message; both fields are
 * required and always written.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructGemPutOff")]
  public partial class C2SStructGemPutOff : IExtensible
  {
    /// <summary>
    /// Tag 1 is a long varint, so an id of 300 takes two bytes and large ids take up to ten.
    /// </summary>
    private long _equip_id;
    [ProtoMember(1, IsRequired = true, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
    public long equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private int _gem_hole;
    [ProtoMember(2, IsRequired = true, Name = @"gem_hole", DataFormat = DataFormat.TwosComplement)]
    public int gem_hole
    {
      get { return _gem_hole; }
      set { _gem_hole = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
