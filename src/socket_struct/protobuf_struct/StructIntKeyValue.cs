/*
 * Pairs an int key with an int value, both required varints. Nothing here enforces unique keys, so
 * in a list of these, duplicate keys survive as separate entries.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// int键值
	[global::System.Serializable, ProtoContract(Name = @"StructIntKeyValue")]
  public partial class StructIntKeyValue : IExtensible
  {
		private int _key;
		[ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.TwosComplement)]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		private int _value;
		[ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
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
