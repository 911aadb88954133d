/*
 * Wraps a repeated int list under tag 1. The list is not packed, so each value has its own key:
 * the list 5, 300 writes a key and one byte, then a key and two bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// int列表
	[global::System.Serializable, ProtoContract(Name = @"StructInts")]
  public partial class StructInts : IExtensible
  {
		private readonly List<int> _ids = new List<int>();
		[ProtoMember(1, Name = @"ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> ids
		{
			get { return _ids; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
