/*
 * Wraps a single long under tag 1. Being required, it is sent even at zero, and a negative value
 * costs ten bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// long
	[global::System.Serializable, ProtoContract(Name = @"StructLong")]
  public partial class StructLong : IExtensible
  {
		private long _value;
		[ProtoMember(1, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
		public long value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// Unknown fields read from the wire are kept here for re-writing.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
