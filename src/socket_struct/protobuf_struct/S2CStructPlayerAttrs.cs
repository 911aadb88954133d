/*
 * Carries a repeated StructPlayerInfo list on tag 1; the property has a setter, so the whole list
 * can be replaced, and decoding adds records to the list the getter returns at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 玩家属性列表
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPlayerAttrs")]
  public partial class S2CStructPlayerAttrs : IExtensible
  {
		private List<StructPlayerInfo> _player_attrs = new List<StructPlayerInfo>();
		[ProtoMember(1, Name = @"player_attrs", DataFormat = DataFormat.Default)]
		public List<StructPlayerInfo> player_attrs
		{
			get { return _player_attrs; }
			set { _player_attrs = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
