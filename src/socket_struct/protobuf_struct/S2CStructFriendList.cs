/*
 * Repeated StructFriend list on tag 1; unlike a get-only list it has a setter, so the list
 * instance can be swapped, and deserialization adds entries to whatever list the getter returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 好友列表
	[global::System.Serializable, ProtoContract(Name = @"S2CStructFriendList")]
  public partial class S2CStructFriendList : IExtensible
  {
		private List<StructFriend> _friends = new List<StructFriend>();
		[ProtoMember(1, Name = @"friends", DataFormat = DataFormat.Default)]
		public List<StructFriend> friends
		{
			get { return _friends; }
			set { _friends = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
