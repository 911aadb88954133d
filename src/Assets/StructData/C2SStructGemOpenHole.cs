/*
 * Encodes an item id and a hole number as a two-field protobuf-net message, with both written on
 * every encode.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructGemOpenHole")]
  public partial class C2SStructGemOpenHole : IExtensible
  {
    private long _item_id;
    [ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
    public long item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Because the field is required, a zero hole is sent explicitly rather than omitted, and the
    /// receiver sees tag 2 with value 0.
    /// </summary>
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
