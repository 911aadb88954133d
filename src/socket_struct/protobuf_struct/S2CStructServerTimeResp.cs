/*
 * Carries a client_time and a server_time as required 64-bit integers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 服务器时间
	[global::System.Serializable, ProtoContract(Name = @"S2CStructServerTimeResp")]
  public partial class S2CStructServerTimeResp : IExtensible
  {
		private long _client_time;
		/// <summary>
		/// Both values are written even when 0. The class does no conversion; it stores whatever
		/// raw long the sender put in.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"client_time", DataFormat = DataFormat.TwosComplement)]
		public long client_time
		{
			get { return _client_time; }
			set { _client_time = value; }
		}
		private long _server_time;
		/// <summary>
		/// As a plain varint, a large positive long takes up to nine bytes, and a negative one
		/// takes ten. No unit or epoch is applied here.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"server_time", DataFormat = DataFormat.TwosComplement)]
		public long server_time
		{
			get { return _server_time; }
			set { _server_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
