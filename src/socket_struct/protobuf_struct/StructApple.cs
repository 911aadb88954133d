/*
 * Holds two required ints, gain_value and crit_value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 金苹果
	[global::System.Serializable, ProtoContract(Name = @"StructApple")]
  public partial class StructApple : IExtensible
  {
		private int _gain_value;
		/// <summary>
		/// Both values are always written, so 0 is sent explicitly.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"gain_value", DataFormat = DataFormat.TwosComplement)]
		public int gain_value
		{
			get { return _gain_value; }
			set { _gain_value = value; }
		}
		private int _crit_value;
		/// <summary>
		/// crit_value is a separate field. The class does not combine it with gain_value or compute
		/// any total from the two.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"crit_value", DataFormat = DataFormat.TwosComplement)]
		public int crit_value
		{
			get { return _crit_value; }
			set { _crit_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
