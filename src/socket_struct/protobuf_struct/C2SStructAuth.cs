/*
 * protobuf-net contract for the client authentication request, with tags 1 to 6. userId, serverId
 * and channel are required. token, otherId and version are optional strings that default to "".
 * Unknown fields are kept in the extension object. Tags and names must match the server's schema,
 * or the fields will not line up.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 认证
	[global::System.Serializable, ProtoContract(Name = @"C2SStructAuth")]
  public partial class C2SStructAuth : IExtensible
  {
		private long _userId;
		/// <summary>
		/// TwosComplement encodes the value as a plain varint, so a negative userId takes ten bytes
		/// on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = DataFormat.TwosComplement)]
		public long userId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		private string _token = "";
		/// <summary>
		/// Because DefaultValue is "", an empty token is not written, and the receiver sees the
		/// default.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"token", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _serverId;
		[ProtoMember(3, IsRequired = true, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
		public int serverId
		{
			get { return _serverId; }
			set { _serverId = value; }
		}
		private string _otherId = "";
		[ProtoMember(4, IsRequired = false, Name = @"otherId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string otherId
		{
			get { return _otherId; }
			set { _otherId = value; }
		}
		private string _version = "";
		[ProtoMember(5, IsRequired = false, Name = @"version", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string version
		{
			get { return _version; }
			set { _version = value; }
		}
		private int _channel;
		[ProtoMember(6, IsRequired = true, Name = @"channel", DataFormat = DataFormat.TwosComplement)]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible implementation. The storage is created lazily, only when
		/// createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
