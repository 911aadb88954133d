/*
 * Carries two independent repeated int lists, furnaces and temp_stones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 炼金炉
	[global::System.Serializable, ProtoContract(Name = @"S2CStructlifeStoneFurnaces")]
  public partial class S2CStructlifeStoneFurnaces : IExtensible
  {
		private readonly List<int> _furnaces = new List<int>();
		/// <summary>
		/// Without IsPacked, each element is written with its own tag as a plain varint, and a
		/// negative element costs ten bytes. The list is filled in place on decode.
		/// </summary>
		[ProtoMember(1, Name = @"furnaces", DataFormat = DataFormat.TwosComplement)]
		public List<int> furnaces
		{
			get { return _furnaces; }
		}
		private readonly List<int> _temp_stones = new List<int>();
		/// <summary>
		/// Nothing here keeps temp_stones the same length as furnaces or links their indices. Each
		/// list is encoded and decoded on its own.
		/// </summary>
		[ProtoMember(2, Name = @"temp_stones", DataFormat = DataFormat.TwosComplement)]
		public List<int> temp_stones
		{
			get { return _temp_stones; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
