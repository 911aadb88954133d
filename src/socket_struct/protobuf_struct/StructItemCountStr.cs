/*
 * Describes one shop entry: an optional string item_id and seven required fields, six ints and one
 * bool. item_id is the only optional field and is written only when non-empty. Prices come as two
 * separate ints, total_price and after_price, next to a discount flag, and nothing here derives
 * one from another.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 好友商店物品
	[global::System.Serializable, ProtoContract(Name = @"StructItemCountStr")]
  public partial class StructItemCountStr : IExtensible
  {
		/// <summary>
		/// StructItemInfo identifies an item by an int, but here the item id is a string. An empty
		/// id is not sent.
		/// </summary>
		private string _item_id = "";
		[ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _num;
		[ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private int _count;
		[ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		/// <summary>
		/// count and got_count are separate fields, and nothing here keeps got_count at or below
		/// count.
		/// </summary>
		private int _got_count;
		[ProtoMember(4, IsRequired = true, Name = @"got_count", DataFormat = DataFormat.TwosComplement)]
		public int got_count
		{
			get { return _got_count; }
			set { _got_count = value; }
		}
		private int _cost_type;
		[ProtoMember(5, IsRequired = true, Name = @"cost_type", DataFormat = DataFormat.TwosComplement)]
		public int cost_type
		{
			get { return _cost_type; }
			set { _cost_type = value; }
		}
		/// <summary>
		/// A bool is written as a one-byte varint, 0 or 1. Because it is required, it is sent even
		/// when false.
		/// </summary>
		private bool _discount;
		[ProtoMember(6, IsRequired = true, Name = @"discount", DataFormat = DataFormat.Default)]
		public bool discount
		{
			get { return _discount; }
			set { _discount = value; }
		}
		private int _total_price;
		[ProtoMember(7, IsRequired = true, Name = @"total_price", DataFormat = DataFormat.TwosComplement)]
		public int total_price
		{
			get { return _total_price; }
			set { _total_price = value; }
		}
		/// <summary>
		/// after_price is stored as sent, not computed from total_price and discount. Both values
		/// can disagree without any error.
		/// </summary>
		private int _after_price;
		[ProtoMember(8, IsRequired = true, Name = @"after_price", DataFormat = DataFormat.TwosComplement)]
		public int after_price
		{
			get { return _after_price; }
			set { _after_price = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
