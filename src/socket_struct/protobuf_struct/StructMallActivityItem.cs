/*
 * Describes one item inside a mall activity as five required 32-bit integers under fields 1 to 5,
 * nested in StructMallActivity.items. Every field is required, so each one is written on every
 * serialisation, zero values included.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 商城限时活动物品
	[global::System.Serializable, ProtoContract(Name = @"StructMallActivityItem")]
  public partial class StructMallActivityItem : IExtensible
  {
		/// <summary>
		/// Each int here uses TwosComplement, a plain varint: 0 to 127 take one byte, 300 takes
		/// two, and any negative value takes ten.
		/// </summary>
		private int _itemId;
		[ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private int _sale;
		[ProtoMember(2, IsRequired = true, Name = @"sale", DataFormat = DataFormat.TwosComplement)]
		public int sale
		{
			get { return _sale; }
			set { _sale = value; }
		}
		private int _saleCount;
		[ProtoMember(3, IsRequired = true, Name = @"saleCount", DataFormat = DataFormat.TwosComplement)]
		public int saleCount
		{
			get { return _saleCount; }
			set { _saleCount = value; }
		}
		/// <summary>
		/// The field number, not the property name, identifies the value on the wire, so renaming
		/// roleBuyTimes is harmless but renumbering breaks readers of existing data.
		/// </summary>
		private int _roleBuyTimes;
		[ProtoMember(4, IsRequired = true, Name = @"roleBuyTimes", DataFormat = DataFormat.TwosComplement)]
		public int roleBuyTimes
		{
			get { return _roleBuyTimes; }
			set { _roleBuyTimes = value; }
		}
		private int _saleHour;
		[ProtoMember(5, IsRequired = true, Name = @"saleHour", DataFormat = DataFormat.TwosComplement)]
		public int saleHour
		{
			get { return _saleHour; }
			set { _saleHour = value; }
		}
		/// <summary>
		/// Unrecognised fields from a sender with a larger schema are parked here rather than lost.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
