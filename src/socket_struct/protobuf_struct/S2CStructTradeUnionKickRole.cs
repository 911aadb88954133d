/*
 * Carries two required 64-bit ids, roleId and kickedRoleId, on tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTradeUnionKickRole")]
  public partial class S2CStructTradeUnionKickRole : IExtensible
  {
		
		private long _roleId;
		[ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		/// <summary>
		/// Readers match fields by tag number, so swapping tags 1 and 2 here would make a peer read
		/// each id as the other.
		/// </summary>
		private long _kickedRoleId;
		[ProtoMember(2, IsRequired = true, Name = @"kickedRoleId", DataFormat = DataFormat.TwosComplement)]
		public long kickedRoleId
		{
			get { return _kickedRoleId; }
			set { _kickedRoleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
