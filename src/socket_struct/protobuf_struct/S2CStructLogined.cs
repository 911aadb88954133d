/*
 * Holds a login reply as a protobuf message: required userId and token, a repeated gates list, and
 * three optional strings, otherId, secret_key and access_token. The optional strings start empty
 * and are written only when they differ from empty. A reader that receives none of them therefore
 * sees empty strings.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructLogined")]
  public partial class S2CStructLogined : IExtensible
  {
		
		private long _userId;
		[ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = DataFormat.TwosComplement)]
		public long userId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		private string _token;
		[ProtoMember(2, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// This repeated field is read-only, so reading into an existing object adds gates after
		/// any that are already present.
		/// </summary>
		private readonly List<StructGateInfo> _gates = new List<StructGateInfo>();
		[ProtoMember(3, Name = @"gates", DataFormat = DataFormat.Default)]
		public List<StructGateInfo> gates
		{
			get { return _gates; }
		}
  
		/// <summary>
		/// An empty string equals the declared default, so sending "" and sending nothing read back
		/// the same.
		/// </summary>
		private string _otherId = "";
		[ProtoMember(4, IsRequired = false, Name = @"otherId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string otherId
		{
			get { return _otherId; }
			set { _otherId = value; }
		}
		private string _secret_key = "";
		[ProtoMember(5, IsRequired = false, Name = @"secret_key", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string secret_key
		{
			get { return _secret_key; }
			set { _secret_key = value; }
		}
		private string _access_token = "";
		[ProtoMember(6, IsRequired = false, Name = @"access_token", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string access_token
		{
			get { return _access_token; }
			set { _access_token = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
