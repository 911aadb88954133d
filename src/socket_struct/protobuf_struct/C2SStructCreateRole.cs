/*
 * Client role-creation request with a profession number, an optional role name and a 64-bit user
 * id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 创建角色
	[global::System.Serializable, ProtoContract(Name = @"C2SStructCreateRole")]
  public partial class C2SStructCreateRole : IExtensible
  {
		private int _profession;
		[ProtoMember(1, IsRequired = true, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
		public int profession
		{
			get { return _profession; }
			set { _profession = value; }
		}
		private string _role_name = "";
		/// <summary>
		/// The name is not required and defaults to empty, so an empty name is left off the wire
		/// and the reader falls back to the empty initializer.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private long _user_id;
		/// <summary>
		/// Encoded as a 64-bit varint, so ids beyond the int range survive the round trip.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
