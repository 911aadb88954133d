/*
 * protobuf-net message for opening a gem hole: the item id and the hole index, both required.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 打孔
	[global::System.Serializable, ProtoContract(Name = @"S2CStructGemOpenHole")]
  public partial class S2CStructGemOpenHole : IExtensible
  {
		private long _item_id;
		[ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _gem_hole;
		/// <summary>
		/// The hole index is written even when it is 0, because IsRequired disables
		/// default-skipping. A value of 300 encodes as two varint bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"gem_hole", DataFormat = DataFormat.TwosComplement)]
		public int gem_hole
		{
			get { return _gem_hole; }
			set { _gem_hole = value; }
		}
		/// <summary>
		/// Stores wire fields this class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
