/*
 * Pairs a 64-bit equip_id with one nested StructGlyphsHole message, both required, on protobuf
 * tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructGlyphsHole")]
  public partial class S2CStructGlyphsHole : IExtensible
  {
		
		private long _equip_id;
		[ProtoMember(1, IsRequired = true, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
		public long equip_id
		{
			get { return _equip_id; }
			set { _equip_id = value; }
		}
		/// <summary>
		/// This nested message is written length-prefixed. It starts null and remains null after
		/// reading if tag 2 was not present.
		/// </summary>
		private StructGlyphsHole _glyphs_hole;
		[ProtoMember(2, IsRequired = true, Name = @"glyphs_hole", DataFormat = DataFormat.Default)]
		public StructGlyphsHole glyphs_hole
		{
			get { return _glyphs_hole; }
			set { _glyphs_hole = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
