/*
 * Returns one StructTradeUnion as a required nested protobuf message on tag 1, written
 * length-prefixed inside this reply.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructCreateTradeUnionResp")]
  public partial class S2CStructCreateTradeUnionResp : IExtensible
  {
		
		private StructTradeUnion _tradeUnion;
		[ProtoMember(1, IsRequired = true, Name = @"tradeUnion", DataFormat = DataFormat.Default)]
		public StructTradeUnion tradeUnion
		{
			get { return _tradeUnion; }
			set { _tradeUnion = value; }
		}
		/// <summary>
		/// This is created only on demand when createIfMissing is true. It holds any fields whose
		/// tags this class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
