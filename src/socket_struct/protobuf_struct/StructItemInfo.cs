/*
 * Holds an item as three required numeric fields, an optional string and a nested list, under tags
 * 1 to 5. The required fields are always sent. data is omitted when empty, and glyphs_holes is
 * omitted when it has no entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 服务器的物品数据: 物品编号, 数量, 到期时间(秒), 数据串, 符文孔
	[global::System.Serializable, ProtoContract(Name = @"StructItemInfo")]
  public partial class StructItemInfo : IExtensible
  {
		private int _item_index;
		[ProtoMember(1, IsRequired = true, Name = @"item_index", DataFormat = DataFormat.TwosComplement)]
		public int item_index
		{
			get { return _item_index; }
			set { _item_index = value; }
		}
		private int _count;
		[ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		/// <summary>
		/// Stored as a long, unlike the int fields, so values beyond the int range of about 2.1
		/// billion still fit. A negative value would take ten bytes.
		/// </summary>
		private long _recover_time;
		[ProtoMember(3, IsRequired = true, Name = @"recover_time", DataFormat = DataFormat.TwosComplement)]
		public long recover_time
		{
			get { return _recover_time; }
			set { _recover_time = value; }
		}
		private string _data = "";
		[ProtoMember(4, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string data
		{
			get { return _data; }
			set { _data = value; }
		}
		/// <summary>
		/// Readonly, so entries are added in place. Decoding into a reused instance appends rather
		/// than replaces.
		/// </summary>
		private readonly List<StructGlyphsHole> _glyphs_holes = new List<StructGlyphsHole>();
		[ProtoMember(5, Name = @"glyphs_holes", DataFormat = DataFormat.Default)]
		public List<StructGlyphsHole> glyphs_holes
		{
			get { return _glyphs_holes; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
