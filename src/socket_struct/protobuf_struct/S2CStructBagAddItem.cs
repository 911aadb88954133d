/*
 * Describes one item entry with a 64-bit id, an optional nested StructItemInfo and an int slot
 * index, each bound to a fixed protobuf tag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 背包中的一个物品(新物品放入的格子 hole)
	[global::System.Serializable, ProtoContract(Name = @"S2CStructBagAddItem")]
  public partial class S2CStructBagAddItem : IExtensible
  {
		private long _item_id;
		/// <summary>
		/// Required, so the id is written even when it is 0; varint encoding makes a negative id
		/// cost ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private StructItemInfo _item_info = null;
		/// <summary>
		/// Left out of the output while null; a missing field decodes back to null, so readers must
		/// check before use.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"item_info", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructItemInfo item_info
		{
			get { return _item_info; }
			set { _item_info = value; }
		}
		private int _hole;
		[ProtoMember(3, IsRequired = true, Name = @"hole", DataFormat = DataFormat.TwosComplement)]
		public int hole
		{
			get { return _hole; }
			set { _hole = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
