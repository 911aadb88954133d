/*
 * Carries a 64-bit tradeId and an integer flag, both required on tags 1 and 2 and written even
 * when they are zero.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTradeUnionApplySuccess")]
  public partial class S2CStructTradeUnionApplySuccess : IExtensible
  {
		
		private long _tradeId;
		[ProtoMember(1, IsRequired = true, Name = @"tradeId", DataFormat = DataFormat.TwosComplement)]
		public long tradeId
		{
			get { return _tradeId; }
			set { _tradeId = value; }
		}
		/// <summary>
		/// This is encoded as a plain varint: a flag of 1 takes one byte, and a flag of -1 takes
		/// ten.
		/// </summary>
		private int _flag;
		[ProtoMember(2, IsRequired = true, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
