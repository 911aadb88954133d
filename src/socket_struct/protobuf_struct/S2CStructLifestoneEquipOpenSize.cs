/*
 * Message contract for a repeated StructLifeStoneEquipOpenSize list on tag 1; no entries means the
 * field is absent from the bytes, and reading such a message yields an empty, non-null list
 * because the readonly list is created with the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 炼金装备开启格数
	[global::System.Serializable, ProtoContract(Name = @"S2CStructLifestoneEquipOpenSize")]
  public partial class S2CStructLifestoneEquipOpenSize : IExtensible
  {
		private readonly List<StructLifeStoneEquipOpenSize> _equipOpenSize = new List<StructLifeStoneEquipOpenSize>();
		[ProtoMember(1, Name = @"equipOpenSize", DataFormat = DataFormat.Default)]
		public List<StructLifeStoneEquipOpenSize> equipOpenSize
		{
			get { return _equipOpenSize; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
