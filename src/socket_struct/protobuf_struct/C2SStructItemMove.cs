/*
 * Client request to move one item, identified by a 64-bit id, to a target hole index.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 移动物品
	[global::System.Serializable, ProtoContract(Name = @"C2SStructItemMove")]
  public partial class C2SStructItemMove : IExtensible
  {
		private long _item_id;
		[ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _target_hole;
		/// <summary>
		/// target_hole is a signed int written as a varint, so 0 costs one byte and a value such as
		/// 300 takes two.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"target_hole", DataFormat = DataFormat.TwosComplement)]
		public int target_hole
		{
			get { return _target_hole; }
			set { _target_hole = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
