/*
 * Pairs a long key with a long value, both required varints. A large id such as 5,000,000,000 is
 * above the int range and cannot be held by StructIntKeyValue, but it fits here.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// long键值
	[global::System.Serializable, ProtoContract(Name = @"StructKeyValue")]
  public partial class StructKeyValue : IExtensible
  {
		private long _key;
		[ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.TwosComplement)]
		public long key
		{
			get { return _key; }
			set { _key = value; }
		}
		private long _value;
		[ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
		public long value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// Keeps unknown tagged fields from the wire so they are written back out. The store is
		/// created only when asked for.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
