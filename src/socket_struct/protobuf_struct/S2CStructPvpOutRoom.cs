/*
 * Carries two 64-bit ids, role_id and owner_id, as required protobuf fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 离开PVP房间
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvpOutRoom")]
  public partial class S2CStructPvpOutRoom : IExtensible
  {
		private long _role_id;
		/// <summary>
		/// Both ids are written even when they are 0. The code does not check whether role_id
		/// equals owner_id; the two are serialized independently under field numbers 1 and 2.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private long _owner_id;
		/// <summary>
		/// As a plain varint, an id such as 1000 takes two bytes. A negative id takes ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"owner_id", DataFormat = DataFormat.TwosComplement)]
		public long owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
