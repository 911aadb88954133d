/*
 * Encodes three required fields in one protobuf-net message: an equipment id, a glyph hole number
 * and a glyph id. Its layout mirrors C2SStructGemFill, with long, int and long in tags 1 to 3.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructGlyphsFill")]
  public partial class C2SStructGlyphsFill : IExtensible
  {
    private long _equip_id;
    [ProtoMember(1, IsRequired = true, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
    public long equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    /// <summary>
    /// Only the tag number matters on the wire, so moving this property within the class changes
    /// nothing, but renumbering it does.
    /// </summary>
    private int _glyphs_hole;
    [ProtoMember(2, IsRequired = true, Name = @"glyphs_hole", DataFormat = DataFormat.TwosComplement)]
    public int glyphs_hole
    {
      get { return _glyphs_hole; }
      set { _glyphs_hole = value; }
    }
    private long _glyphs_id;
    [ProtoMember(3, IsRequired = true, Name = @"glyphs_id", DataFormat = DataFormat.TwosComplement)]
    public long glyphs_id
    {
      get { return _glyphs_id; }
      set { _glyphs_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
