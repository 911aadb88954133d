/*
 * Message contract listing S2CStructBagAddItem entries under repeated tag 1; the readonly list is
 * never null, so a message with no items decodes to Count 0, and each element is written with key
 * byte 0x0A.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 背包
	[global::System.Serializable, ProtoContract(Name = @"S2CStructBag")]
  public partial class S2CStructBag : IExtensible
  {
		private readonly List<S2CStructBagAddItem> _items = new List<S2CStructBagAddItem>();
		[ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
		public List<S2CStructBagAddItem> items
		{
			get { return _items; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
