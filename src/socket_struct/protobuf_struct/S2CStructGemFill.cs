/*
 * protobuf-net message for a gem inlay: equipment id, gem id and hole index, each a required
 * field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 镶嵌宝石
	[global::System.Serializable, ProtoContract(Name = @"S2CStructGemFill")]
  public partial class S2CStructGemFill : IExtensible
  {
		private long _equip_id;
		/// <summary>
		/// IsRequired writes the field even when it is 0. TwosComplement makes it a plain varint:
		/// an id of 1000 takes two bytes, a negative long ten.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
		public long equip_id
		{
			get { return _equip_id; }
			set { _equip_id = value; }
		}
		private int _gem_id;
		[ProtoMember(2, IsRequired = true, Name = @"gem_id", DataFormat = DataFormat.TwosComplement)]
		public int gem_id
		{
			get { return _gem_id; }
			set { _gem_id = value; }
		}
		private int _gem_hole;
		[ProtoMember(3, IsRequired = true, Name = @"gem_hole", DataFormat = DataFormat.TwosComplement)]
		public int gem_hole
		{
			get { return _gem_hole; }
			set { _gem_hole = value; }
		}
		/// <summary>
		/// Unknown fields read from the wire are kept here and written back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
