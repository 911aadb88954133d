/*
 * Represents a string map as a repeated list of StructStringKeyValue entries under field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// string键值表
	[global::System.Serializable, ProtoContract(Name = @"StructStringMap")]
  public partial class StructStringMap : IExtensible
  {
		/// <summary>
		/// A plain list, not a dictionary: duplicate keys and their order are kept exactly as sent,
		/// and a lookup has to scan the entries.
		/// </summary>
		private readonly List<StructStringKeyValue> _entry = new List<StructStringKeyValue>();
		[ProtoMember(1, Name = @"entry", DataFormat = DataFormat.Default)]
		public List<StructStringKeyValue> entry
		{
			get { return _entry; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
