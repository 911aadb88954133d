/*
 * Result message with a required int on tag 1 and a repeated StructEggItemCount list on tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 砸蛋结果
	[global::System.Serializable, ProtoContract(Name = @"S2CStructKnockEggResp")]
  public partial class S2CStructKnockEggResp : IExtensible
  {
		private int _nextTimes;
		/// <summary>
		/// Varint-encoded and required, so 0 is sent; a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"nextTimes", DataFormat = DataFormat.TwosComplement)]
		public int nextTimes
		{
			get { return _nextTimes; }
			set { _nextTimes = value; }
		}
		private readonly List<StructEggItemCount> _itemCounts = new List<StructEggItemCount>();
		/// <summary>
		/// Each StructEggItemCount is its own length-delimited record keyed 0x12; order is kept as
		/// received.
		/// </summary>
		[ProtoMember(2, Name = @"itemCounts", DataFormat = DataFormat.Default)]
		public List<StructEggItemCount> itemCounts
		{
			get { return _itemCounts; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
