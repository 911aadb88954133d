/*
 * Carries a roleName, a 64-bit tradeId and a tradeName, all required, as one protobuf message on
 * tags 1 to 3.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructInviteTradeUnion")]
  public partial class S2CStructInviteTradeUnion : IExtensible
  {
		
		/// <summary>
		/// Strings go on the wire as UTF-8 bytes after a length prefix, so a 5-character ASCII name
		/// costs 1 key byte, 1 length byte and 5 data bytes.
		/// </summary>
		private string _roleName;
		[ProtoMember(1, IsRequired = true, Name = @"roleName", DataFormat = DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private long _tradeId;
		[ProtoMember(2, IsRequired = true, Name = @"tradeId", DataFormat = DataFormat.TwosComplement)]
		public long tradeId
		{
			get { return _tradeId; }
			set { _tradeId = value; }
		}
		private string _tradeName;
		[ProtoMember(3, IsRequired = true, Name = @"tradeName", DataFormat = DataFormat.Default)]
		public string tradeName
		{
			get { return _tradeName; }
			set { _tradeName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
