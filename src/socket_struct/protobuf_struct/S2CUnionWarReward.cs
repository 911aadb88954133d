/*
 * Declares a message with no fields; an instance carries only whatever unknown fields are kept in
 * extensionObject.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CUnionWarReward")]
  public partial class S2CUnionWarReward : IExtensible
  {
		/// <summary>
		/// On decode, protobuf-net stores any unrecognized fields here, so they can be written back
		/// out unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
