/*
 * Message contract for a repeated StructLifeStoneEquip list on tag 1; the get-only list starts
 * empty, protobuf-net appends each decoded record into it, and writing emits one length-delimited
 * record per element with key 0x0A.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 炼金装备
	[global::System.Serializable, ProtoContract(Name = @"S2CStructLifeStoneEquip")]
  public partial class S2CStructLifeStoneEquip : IExtensible
  {
		private readonly List<StructLifeStoneEquip> _lifestone_equips = new List<StructLifeStoneEquip>();
		[ProtoMember(1, Name = @"lifestone_equips", DataFormat = DataFormat.Default)]
		public List<StructLifeStoneEquip> lifestone_equips
		{
			get { return _lifestone_equips; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
