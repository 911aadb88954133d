/*
 * Pairs a required 64-bit item id with an optional string payload, on tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 物品数据串变化
	[global::System.Serializable, ProtoContract(Name = @"S2CStructItemData")]
  public partial class S2CStructItemData : IExtensible
  {
		private long _item_id;
		[ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private string _data = "";
		/// <summary>
		/// With DefaultValue("") and IsRequired false, an empty string is not written, and a
		/// message without the field decodes to "" rather than null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string data
		{
			get { return _data; }
			set { _data = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
