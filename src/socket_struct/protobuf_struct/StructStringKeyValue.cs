/*
 * One string key and one string value as an optional two-field protobuf message, used as the entry
 * type of StructStringMap.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// string键值
	[global::System.Serializable, ProtoContract(Name = @"StructStringKeyValue")]
  public partial class StructStringKeyValue : IExtensible
  {
		/// <summary>
		/// Both fields default to "" and are skipped when empty, so an entry with an empty key
		/// looks the same on the wire as one with no key.
		/// </summary>
		private string _key = "";
		[ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		private string _value = "";
		[ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
