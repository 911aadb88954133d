/*
 * Summarises one PVP room as a protobuf message: an id, an optional name, and required ints for
 * level, state, size and playerCount. The class stores these as given and does not compare
 * playerCount against size.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// PVP房间
	[global::System.Serializable, ProtoContract(Name = @"StructPvpBattleRoom")]
  public partial class StructPvpBattleRoom : IExtensible
  {
		private int _room_id;
		[ProtoMember(1, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		/// <summary>
		/// An empty name is the default and is not written; a missing field reads back as this "".
		/// </summary>
		private string _room_name = "";
		[ProtoMember(2, IsRequired = false, Name = @"room_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string room_name
		{
			get { return _room_name; }
			set { _room_name = value; }
		}
		private int _room_level;
		[ProtoMember(3, IsRequired = true, Name = @"room_level", DataFormat = DataFormat.TwosComplement)]
		public int room_level
		{
			get { return _room_level; }
			set { _room_level = value; }
		}
		private int _state;
		[ProtoMember(4, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		/// <summary>
		/// size and playerCount are independent fields; a room whose playerCount exceeds size still
		/// serialises without error.
		/// </summary>
		private int _size;
		[ProtoMember(5, IsRequired = true, Name = @"size", DataFormat = DataFormat.TwosComplement)]
		public int size
		{
			get { return _size; }
			set { _size = value; }
		}
		private int _playerCount;
		[ProtoMember(6, IsRequired = true, Name = @"playerCount", DataFormat = DataFormat.TwosComplement)]
		public int playerCount
		{
			get { return _playerCount; }
			set { _playerCount = value; }
		}
		/// <summary>
		/// Lazily filled store for fields this class has no property for.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
