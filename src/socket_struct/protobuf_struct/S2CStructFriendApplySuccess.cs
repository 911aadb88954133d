/*
 * Message contract with one optional field, tag 1, holding a StructFriend; it is not written while
 * null and stays null when a received message omits it, so readers must check before use.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 添加好友成功
	[global::System.Serializable, ProtoContract(Name = @"S2CStructFriendApplySuccess")]
  public partial class S2CStructFriendApplySuccess : IExtensible
  {
		private StructFriend _friend = null;
		[ProtoMember(1, IsRequired = false, Name = @"friend", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructFriend friend
		{
			get { return _friend; }
			set { _friend = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
