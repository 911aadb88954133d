/*
 * Describes one player in a union war: required role and union ids, required ints for state and
 * lifes, and an optional StructPlayerInfo carried as attr. The nested player info brings its own
 * skills, pet and attribute sub-messages, so attr can nest several levels deep.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地战玩家
	[global::System.Serializable, ProtoContract(Name = @"StructUnionWarPlayer")]
  public partial class StructUnionWarPlayer : IExtensible
  {
		private long _roleId;
		[ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		/// <summary>
		/// unionId is a long, the same width as StructNewLand.occupierUnion and its unionWars
		/// entries.
		/// </summary>
		private long _unionId;
		[ProtoMember(2, IsRequired = true, Name = @"unionId", DataFormat = DataFormat.TwosComplement)]
		public long unionId
		{
			get { return _unionId; }
			set { _unionId = value; }
		}
		private int _state;
		[ProtoMember(3, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _lifes;
		[ProtoMember(4, IsRequired = true, Name = @"lifes", DataFormat = DataFormat.TwosComplement)]
		public int lifes
		{
			get { return _lifes; }
			set { _lifes = value; }
		}
		/// <summary>
		/// Null by default and omitted when null; check for null before reading through attr.
		/// </summary>
		private StructPlayerInfo _attr = null;
		[ProtoMember(5, IsRequired = false, Name = @"attr", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructPlayerInfo attr
		{
			get { return _attr; }
			set { _attr = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
