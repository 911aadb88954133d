/*
 * protobuf-net message for a PVP death: the role id and a death type code, both required varints.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// PVP玩家死亡
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvpPlayerDead")]
  public partial class S2CStructPvpPlayerDead : IExtensible
  {
		private long _role_id;
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private int _dead_type;
		/// <summary>
		/// dead_type is written even when it is 0. Negative codes would cost ten bytes under
		/// TwosComplement.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"dead_type", DataFormat = DataFormat.TwosComplement)]
		public int dead_type
		{
			get { return _dead_type; }
			set { _dead_type = value; }
		}
		/// <summary>
		/// Holds any fields not declared here so they round-trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
