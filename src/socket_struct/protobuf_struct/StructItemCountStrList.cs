/*
 * Wraps a repeated list of StructItemCountStr under tag 1. Each element is written as its own
 * length-prefixed nested message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 好友商店物品列表
	[global::System.Serializable, ProtoContract(Name = @"StructItemCountStrList")]
  public partial class StructItemCountStrList : IExtensible
  {
		/// <summary>
		/// Readonly and getter-only, so it is filled by adding. Decoding into an existing instance
		/// appends to its entries.
		/// </summary>
		private readonly List<StructItemCountStr> _items = new List<StructItemCountStr>();
		[ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
		public List<StructItemCountStr> items
		{
			get { return _items; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
