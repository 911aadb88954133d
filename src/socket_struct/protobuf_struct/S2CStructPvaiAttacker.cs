/*
 * Identifies one challenger by a required 64-bit id on tag 1 and an optional name string on tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 竞技场挑战者
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvaiAttacker")]
  public partial class S2CStructPvaiAttacker : IExtensible
  {
		private long _attacker_id;
		/// <summary>
		/// Varint of the 64-bit value, written even when 0; a negative id takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"attacker_id", DataFormat = DataFormat.TwosComplement)]
		public long attacker_id
		{
			get { return _attacker_id; }
			set { _attacker_id = value; }
		}
		private string _attacker_name = "";
		/// <summary>
		/// An empty name is skipped on write, and an absent field reads back as "".
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"attacker_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string attacker_name
		{
			get { return _attacker_name; }
			set { _attacker_name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
