/*
 * Server message carrying one required 64-bit role id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 离开领地战场的玩家
	[global::System.Serializable, ProtoContract(Name = @"S2COuterUnionWar")]
  public partial class S2COuterUnionWar : IExtensible
  {
		private long _roleId;
		/// <summary>
		/// The role id is a long, written as a varint of up to ten bytes, and it is always present
		/// on the wire, even when 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
