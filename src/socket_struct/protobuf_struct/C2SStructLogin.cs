/*
 * Client login message combining five optional strings with two required integers, user_type and
 * channel. Each string defaults to empty and is omitted from the wire when empty, so the receiver
 * treats empty and absent the same way. The two integers are always written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 登录
	[global::System.Serializable, ProtoContract(Name = @"C2SStructLogin")]
  public partial class C2SStructLogin : IExtensible
  {
		private string _username = "";
		/// <summary>
		/// Tags 1 to 7 interleave strings and integers; the order of properties in the class does
		/// not change the bytes, but each tag number does.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"username", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}
		private int _user_type;
		[ProtoMember(2, IsRequired = true, Name = @"user_type", DataFormat = DataFormat.TwosComplement)]
		public int user_type
		{
			get { return _user_type; }
			set { _user_type = value; }
		}
		private string _password = "";
		/// <summary>
		/// password is sent as a plain length-delimited UTF-8 string field; this message applies no
		/// transformation to it.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"password", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		private string _sid = "";
		[ProtoMember(4, IsRequired = false, Name = @"sid", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		private string _other_id = "";
		[ProtoMember(5, IsRequired = false, Name = @"other_id", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string other_id
		{
			get { return _other_id; }
			set { _other_id = value; }
		}
		private string _nick = "";
		[ProtoMember(6, IsRequired = false, Name = @"nick", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private int _channel;
		[ProtoMember(7, IsRequired = true, Name = @"channel", DataFormat = DataFormat.TwosComplement)]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		/// <summary>
		/// Unknown wire fields are kept here and written back on the next serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
