/*
 * Declares a message with no fields of its own; any meaning comes from receiving it, not from its
 * content.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地竞拍被超过
	[global::System.Serializable, ProtoContract(Name = @"S2CUnionWarBidOver")]
  public partial class S2CUnionWarBidOver : IExtensible
  {
		/// <summary>
		/// With no members to write, an encoded instance holds only unknown fields kept here, if
		/// any.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
