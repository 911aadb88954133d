/*
 * Wraps a single int under tag 1 so a bare number can be sent as a message. The field is required,
 * so even a zero writes two bytes: the key and a zero varint.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// int
	[global::System.Serializable, ProtoContract(Name = @"StructInt")]
  public partial class StructInt : IExtensible
  {
		private int _value;
		[ProtoMember(1, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
