/*
 * Holds three required ints, arg1, arg2 and arg3, under field numbers 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 三个参数
	[global::System.Serializable, ProtoContract(Name = @"StructArg3")]
  public partial class StructArg3 : IExtensible
  {
		private int _arg1;
		/// <summary>
		/// Every argument is written even when 0, so a receiver always gets all three. The class
		/// gives them no meaning and applies no range check.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"arg1", DataFormat = DataFormat.TwosComplement)]
		public int arg1
		{
			get { return _arg1; }
			set { _arg1 = value; }
		}
		private int _arg2;
		[ProtoMember(2, IsRequired = true, Name = @"arg2", DataFormat = DataFormat.TwosComplement)]
		public int arg2
		{
			get { return _arg2; }
			set { _arg2 = value; }
		}
		private int _arg3;
		/// <summary>
		/// As plain varints, values 0 to 127 take one byte each, and any negative value takes ten.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"arg3", DataFormat = DataFormat.TwosComplement)]
		public int arg3
		{
			get { return _arg3; }
			set { _arg3 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
