/*
 * Sends a room_id and a room_size as required ints, followed by a repeated list of
 * StructBattleRoomPlayer entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// PVP房间玩家
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvpRoomPlayerInfos")]
  public partial class S2CStructPvpRoomPlayerInfos : IExtensible
  {
		private int _room_id;
		/// <summary>
		/// Required, so a room_id of 0 is still written and cannot be confused with a missing
		/// field.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		private int _room_size;
		/// <summary>
		/// room_size is its own field. Nothing here checks it against players.Count. For example,
		/// room_size 4 may arrive with 2 players and both values are kept as received.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"room_size", DataFormat = DataFormat.TwosComplement)]
		public int room_size
		{
			get { return _room_size; }
			set { _room_size = value; }
		}
		/// <summary>
		/// A getter-only list filled in place on decode. Zero players writes no bytes for field 3,
		/// and the list then stays empty, not null.
		/// </summary>
		private readonly List<StructBattleRoomPlayer> _players = new List<StructBattleRoomPlayer>();
		[ProtoMember(3, Name = @"players", DataFormat = DataFormat.Default)]
		public List<StructBattleRoomPlayer> players
		{
			get { return _players; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
