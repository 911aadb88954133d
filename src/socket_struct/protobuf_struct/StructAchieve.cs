/*
 * Declares a message with no fields of its own, so it encodes to nothing beyond any unknown fields
 * kept in extensionObject.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 成就
	[global::System.Serializable, ProtoContract(Name = @"StructAchieve")]
  public partial class StructAchieve : IExtensible
  {
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
