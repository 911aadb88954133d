/*
 * Pairs a required 64-bit role_id with an optional role_name string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 私聊对象
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTalkPrivatePlayer")]
  public partial class S2CStructTalkPrivatePlayer : IExtensible
  {
		private long _role_id;
		/// <summary>
		/// Always written, so a role_id of 0 still reaches the receiver as field 1.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private string _role_name = "";
		/// <summary>
		/// Because DefaultValue is "" and the field is optional, an empty role_name is not sent.
		/// The initializer then yields "" on the other side, so a missing name and an empty name
		/// decode identically.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
