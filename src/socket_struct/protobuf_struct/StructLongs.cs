/*
 * Wraps a repeated long list under tag 1. The list is not packed, so each id writes its own key: a
 * list of 1000 ids writes 1000 keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// long列表
	[global::System.Serializable, ProtoContract(Name = @"StructLongs")]
  public partial class StructLongs : IExtensible
  {
		/// <summary>
		/// Readonly. Decoding into a reused instance appends to the ids already present.
		/// </summary>
		private readonly List<long> _ids = new List<long>();
		[ProtoMember(1, Name = @"ids", DataFormat = DataFormat.TwosComplement)]
		public List<long> ids
		{
			get { return _ids; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
