/*
 * Room listing: a required int on tag 1 and a repeated StructPvpBattleRoom list on tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// PVP房间列表
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPVPRoomList")]
  public partial class S2CStructPVPRoomList : IExtensible
  {
		private int _index;
		/// <summary>
		/// Required varint, written even at 0, with key byte 0x08.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private readonly List<StructPvpBattleRoom> _rooms = new List<StructPvpBattleRoom>();
		/// <summary>
		/// Appended to on decode; each room is a length-delimited record keyed 0x12, in the order
		/// sent.
		/// </summary>
		[ProtoMember(2, Name = @"rooms", DataFormat = DataFormat.Default)]
		public List<StructPvpBattleRoom> rooms
		{
			get { return _rooms; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
