/*
 * Wraps a single optional string as field 1 of a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// string
	[global::System.Serializable, ProtoContract(Name = @"StructString")]
  public partial class StructString : IExtensible
  {
		/// <summary>
		/// An empty value is not written, so with no extension data an empty StructString encodes
		/// to zero bytes and decodes back to this "".
		/// </summary>
		private string _value = "";
		[ProtoMember(1, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default)]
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
