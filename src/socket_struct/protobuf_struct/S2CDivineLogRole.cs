/*
 * Server message that declares no fields of its own, so every field it receives ends up in the
 * extension object below and is written back on reserialization.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 公会占卜日志中的角色
	[global::System.Serializable, ProtoContract(Name = @"S2CDivineLogRole")]
  public partial class S2CDivineLogRole : IExtensible
  {
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
