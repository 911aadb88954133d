/*
 * Returns StructTradeUnion entries as repeated tag 1; S2CStructCreateTradeUnionResp sends the same
 * nested type singly. The getter-only list is filled in place, and an empty one writes no bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTradeUnionList")]
  public partial class S2CStructTradeUnionList : IExtensible
  {
		
		private readonly List<StructTradeUnion> _tradeUnions = new List<StructTradeUnion>();
		[ProtoMember(1, Name = @"tradeUnions", DataFormat = DataFormat.Default)]
		public List<StructTradeUnion> tradeUnions
		{
			get { return _tradeUnions; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
