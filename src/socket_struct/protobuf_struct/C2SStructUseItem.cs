/*
 * Client request to use an item on a target, with 64-bit ids for both and an integer is_batch
 * value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 使用物品
	[global::System.Serializable, ProtoContract(Name = @"C2SStructUseItem")]
  public partial class C2SStructUseItem : IExtensible
  {
		private long _item_id;
		[ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private long _target_id;
		/// <summary>
		/// target_id is a long like item_id, so both ids share the 64-bit range; it is always
		/// written, even when 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		private int _is_batch;
		/// <summary>
		/// is_batch is an int, not a bool, so any integer value passes through unchanged.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"is_batch", DataFormat = DataFormat.TwosComplement)]
		public int is_batch
		{
			get { return _is_batch; }
			set { _is_batch = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
