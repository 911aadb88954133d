/*
 * Pairs a long role_id with an int damage, both required varints, so every encoded message holds
 * exactly these two fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 伤害
	[global::System.Serializable, ProtoContract(Name = @"StructDamageInfo")]
  public partial class StructDamageInfo : IExtensible
  {
		private long _role_id;
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// TwosComplement varint: a small positive value such as 150 takes two bytes, while any
		/// negative damage takes ten.
		/// </summary>
		private int _damage;
		[ProtoMember(2, IsRequired = true, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
		public int damage
		{
			get { return _damage; }
			set { _damage = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
