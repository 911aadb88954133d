/*
 * Pairs an optional S2CStructlifeStoneFurnaces on tag 1 with a repeated int list on tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 炼金结果
	[global::System.Serializable, ProtoContract(Name = @"S2CStructLifeStoneResp")]
  public partial class S2CStructLifeStoneResp : IExtensible
  {
		private S2CStructlifeStoneFurnaces _furnace = null;
		[ProtoMember(1, IsRequired = false, Name = @"furnace", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public S2CStructlifeStoneFurnaces furnace
		{
			get { return _furnace; }
			set { _furnace = value; }
		}
		private readonly List<int> _change = new List<int>();
		/// <summary>
		/// Not packed: every int is written as its own key 0x10 plus a varint, so the three values
		/// 1, 2, 3 take six bytes: 10 01 10 02 10 03.
		/// </summary>
		[ProtoMember(2, Name = @"change", DataFormat = DataFormat.TwosComplement)]
		public List<int> change
		{
			get { return _change; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
