/*
 * Client reply to a friend application, pairing a friend name with an integer result code.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 处理好友申请
	[global::System.Serializable, ProtoContract(Name = @"C2SStructFriendApplyResult")]
  public partial class C2SStructFriendApplyResult : IExtensible
  {
		private string _friend_name = "";
		/// <summary>
		/// An empty name is omitted from the wire and decodes back as empty, so the receiver cannot
		/// tell empty from absent.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"friend_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string friend_name
		{
			get { return _friend_name; }
			set { _friend_name = value; }
		}
		private int _result;
		/// <summary>
		/// result is always sent, even as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
