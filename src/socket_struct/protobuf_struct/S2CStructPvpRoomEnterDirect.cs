/*
 * Carries an optional StructPvpBattleRoom plus a repeated list of StructBattleRoomPlayer entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 快速进入PVP房间
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvpRoomEnterDirect")]
  public partial class S2CStructPvpRoomEnterDirect : IExtensible
  {
		private StructPvpBattleRoom _pvp_room = null;
		/// <summary>
		/// pvp_room is null until set or decoded, and a null room is omitted from the output. A
		/// message can therefore arrive with players but no room.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"pvp_room", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructPvpBattleRoom pvp_room
		{
			get { return _pvp_room; }
			set { _pvp_room = value; }
		}
		/// <summary>
		/// The read-only list is filled in place by protobuf-net during decoding. Nothing here ties
		/// its entries to pvp_room; the two fields are serialized independently.
		/// </summary>
		private readonly List<StructBattleRoomPlayer> _players = new List<StructBattleRoomPlayer>();
		[ProtoMember(2, Name = @"players", DataFormat = DataFormat.Default)]
		public List<StructBattleRoomPlayer> players
		{
			get { return _players; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
