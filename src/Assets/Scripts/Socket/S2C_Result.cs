/*
 * Defines the protobuf-net message contracts that the client decodes from server replies and
 * broadcasts: rooms, combat stages, spawned units, login roles and town presence. The types carry
 * no logic. Each class keeps private backing fields behind properties tagged with ProtoMember
 * numbers, and protobuf-net reads and writes those members by number. Repeated members are
 * getter-only lists that the serializer fills in place. Every class also implements IExtensible,
 * so fields it does not declare are kept in its extensionObject rather than dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct {
	/// <summary>
	/// Wire compatibility rests on the ProtoMember numbers and field types, since protobuf-net
	/// matches fields by number. Renaming a C# property is harmless, but renumbering or retyping
	/// one breaks decoding of messages sent by the other side.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2CStructBroadcastAchieve")]
	public class S2CStructBroadcastAchieve : IExtensible
	{
		/// <summary>
		/// Nested message written length-delimited. Its key byte for tag 1 is (1&lt;&lt;3)|2 = 10,
		/// followed by the encoded length of the StructAchieve body.
		/// </summary>
		private StructAchieve _achieve;
		private string _role_name;
		private int _message_type;
		/// <summary>
		/// Holds fields the decoder met but this class does not declare, so decoding and
		/// re-encoding keeps them. It stays null until protobuf-net asks for it with
		/// createIfMissing true.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// The parameterless constructor lets protobuf-net create an empty instance before setting
		/// members from the stream.
		/// </summary>
		public S2CStructBroadcastAchieve() {}

		[ProtoMember(1, IsRequired = true, Name=@"achieve", DataFormat = DataFormat.Default)]
		public StructAchieve achieve
		{
			get { return _achieve; }
			set { _achieve = value; }
		}

		/// <summary>
		/// Strings travel as a length prefix followed by UTF-8 bytes under wire type 2.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}

		/// <summary>
		/// TwosComplement means a plain varint with no zigzag step. A message_type of 300 takes two
		/// bytes, but a negative value is sign-extended to 64 bits and always takes ten.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"message_type", DataFormat = DataFormat.TwosComplement)]
		public int message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		/// <summary>
		/// Explicit interface implementation, so the extension store is reached only through
		/// IExtensible. Extensible.GetExtensionObject returns the existing store, creates one when
		/// createIfMissing is true, and otherwise returns null while none exists.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveRoomList")]
	public class S2CStructPveRoomList : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// Readonly with no setter, so protobuf-net adds decoded items to this existing list.
		/// Merging into an instance that already holds rooms appends after them. An empty list
		/// writes no bytes, so an empty list and an absent field read back the same.
		/// </summary>
		private readonly List<StructPveBattleRoom> _rooms = new List<StructPveBattleRoom>();
		[ProtoMember(1, Name=@"rooms", DataFormat = DataFormat.Default)]
		public List<StructPveBattleRoom> rooms
		{
			get { return _rooms; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveRoomCreate")]
	public class S2CStructPveRoomCreate : IExtensible
	{
		private int _room_id;
		private string _room_name;
		private int _copy_id;
		private string _owner_name;
		private IExtension extensionObject;

		public S2CStructPveRoomCreate() {}

		/// <summary>
		/// IsRequired true makes the serializer write room_id even when it is 0, instead of
		/// skipping the default. Every required member in these classes behaves the same way.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"room_name", DataFormat = DataFormat.Default)]
		public string room_name
		{
			get { return _room_name; }
			set { _room_name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"owner_name", DataFormat = DataFormat.Default)]
		public string owner_name
		{
			get { return _owner_name; }
			set { _owner_name = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declaration order differs from tag order here: room_places is tag 2 and copy_id is tag 3.
	/// Bytes follow tag numbers, not the order of members in the class.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2CStructPveRoomEnter")]
	public class S2CStructPveRoomEnter : IExtensible
	{
		private int _room_id;
		/// <summary>
		/// This initialiser matches the DefaultValue below, so when copy_id is absent from the
		/// message it reads back as 0.
		/// </summary>
		private int _copy_id = default(int);
		private IExtension extensionObject;
		/// <summary>
		/// Each StructPveBattleRoomPlace is written as its own tag-2 entry. Decoding appends
		/// entries in the order they arrive.
		/// </summary>
		private readonly List<StructPveBattleRoomPlace> _room_places = new List<StructPveBattleRoomPlace>();

		public S2CStructPveRoomEnter() {}

		[ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		[ProtoMember(2, Name=@"room_places", DataFormat = DataFormat.Default)]
		public List<StructPveBattleRoomPlace> room_places
		{
			get { return _room_places; }
		}

		/// <summary>
		/// With IsRequired false and DefaultValue 0, a copy_id of 0 is not written at all, so a
		/// reader cannot tell 0 apart from a missing field.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveEnterRoomPlace")]
	public class S2CStructPveEnterRoomPlace : IExtensible
	{
		private int _room_id;
		/// <summary>
		/// Unlike S2CStructPveRoomEnter, which carries a list of places, this message holds a
		/// single place under tag 2. It starts null until tag 2 is decoded.
		/// </summary>
		private StructPveBattleRoomPlace _room_place;
		private IExtension extensionObject;

		public S2CStructPveEnterRoomPlace() {}

		[ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"room_place", DataFormat = DataFormat.Default)]
		public StructPveBattleRoomPlace room_place
		{
			get { return _room_place; }
			set { _room_place = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveOperateRoomPlace")]
	public class S2CStructPveOperateRoomPlace : IExtensible
	{
		private int _room_id;
		private int _place_id;
		private int _state;
		private IExtension extensionObject;

		public S2CStructPveOperateRoomPlace() {}

		[ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"place_id", DataFormat = DataFormat.TwosComplement)]
		public int place_id
		{
			get { return _place_id; }
			set { _place_id = value; }
		}

		/// <summary>
		/// All three members are required varints, so even a zero state still costs two bytes: the
		/// key (3&lt;&lt;3)|0 = 24 and a value byte of 0.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveRoomStart")]
	public class S2CStructPveRoomStart : IExtensible
	{
		private int _room_id;
		private int _copy_id;
		private IExtension extensionObject;
		/// <summary>
		/// Tag 3 follows the two required ints. An empty player list adds nothing to the message.
		/// </summary>
		private readonly List<StructPlayerInfo> _player_attrs = new List<StructPlayerInfo>();

		public S2CStructPveRoomStart() {}

		[ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}

		[ProtoMember(3, Name=@"player_attrs", DataFormat = DataFormat.Default)]
		public List<StructPlayerInfo> player_attrs
		{
			get { return _player_attrs; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The whole message is one required string under tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2CStructPveLoadCopyConfig")]
	public class S2CStructPveLoadCopyConfig : IExtensible
	{
		private string _copy_name;
		private IExtension extensionObject;

		public S2CStructPveLoadCopyConfig() {}

		[ProtoMember(1, IsRequired = true, Name=@"copy_name", DataFormat = DataFormat.Default)]
		public string copy_name
		{
			get { return _copy_name; }
			set { _copy_name = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveBeforeInit")]
	public class S2CStructPveBeforeInit : IExtensible
	{
		private int _type;
		private int _id;
		/// <summary>
		/// Long varint using seven bits per byte. A session of 1,000,000 needs 20 bits, so it takes
		/// three bytes, while values up to 127 take one.
		/// </summary>
		private long _session;
		private int _order_id;
		/// <summary>
		/// Starts null. Decoding tag 5 creates the StructDimension3 and fills it from the nested
		/// bytes.
		/// </summary>
		private StructDimension3 _location;
		private int _out_type;
		private int _dir;
		/// <summary>
		/// FixedSize makes the float use wire type 5, always four bytes whatever the value. Its key
		/// for tag 8 is (8&lt;&lt;3)|5 = 69.
		/// </summary>
		private float _zoom;
		private int _next_copy;
		private IExtension extensionObject;

		public S2CStructPveBeforeInit() {}

		[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
		public long session
		{
			get { return _session; }
			set { _session = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
		public int order_id
		{
			get { return _order_id; }
			set { _order_id = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"location", DataFormat = DataFormat.Default)]
		public StructDimension3 location
		{
			get { return _location; }
			set { _location = value; }
		}

		[ProtoMember(6, IsRequired = true, Name=@"out_type", DataFormat = DataFormat.TwosComplement)]
		public int out_type
		{
			get { return _out_type; }
			set { _out_type = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
		public int dir
		{
			get { return _dir; }
			set { _dir = value; }
		}

		[ProtoMember(8, IsRequired = true, Name=@"zoom", DataFormat = DataFormat.FixedSize)]
		public float zoom
		{
			get { return _zoom; }
			set { _zoom = value; }
		}

		[ProtoMember(9, IsRequired = true, Name=@"next_copy", DataFormat = DataFormat.TwosComplement)]
		public int next_copy
		{
			get { return _next_copy; }
			set { _next_copy = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The fields match S2CStructPveBeforeInit's layout, shifted down one tag because type is
	/// absent. The two layouts are therefore not interchangeable: decoding one as the other puts
	/// values under the wrong members.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2CStructPveVia")]
	public class S2CStructPveVia : IExtensible
	{
		private int _id;
		private long _session;
		private int _order_id;
		private StructDimension3 _location;
		private int _out_type;
		private int _dir;
		/// <summary>
		/// Fixed four-byte float under tag 7, with key (7&lt;&lt;3)|5 = 61.
		/// </summary>
		private float _vidicon;
		/// <summary>
		/// The final required varint, tag 8. A count of 0 is still written.
		/// </summary>
		private int _count;
		private IExtension extensionObject;

		public S2CStructPveVia() {}

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
		public long session
		{
			get { return _session; }
			set { _session = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
		public int order_id
		{
			get { return _order_id; }
			set { _order_id = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"location", DataFormat = DataFormat.Default)]
		public StructDimension3 location
		{
			get { return _location; }
			set { _location = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"out_type", DataFormat = DataFormat.TwosComplement)]
		public int out_type
		{
			get { return _out_type; }
			set { _out_type = value; }
		}

		[ProtoMember(6, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
		public int dir
		{
			get { return _dir; }
			set { _dir = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"vidicon", DataFormat = DataFormat.FixedSize)]
		public float vidicon
		{
			get { return _vidicon; }
			set { _vidicon = value; }
		}

		[ProtoMember(8, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveLocation")]
	public class S2CStructPveLocation : IExtensible
	{
		/// <summary>
		/// Tag 1 carries the session as a varint long. Tag 2 carries copy_id before the nested
		/// location under tag 3.
		/// </summary>
		private long _session;
		private int _copy_id;
		private StructDimension3 _location;
		private IExtension extensionObject;

		public S2CStructPveLocation() {}

		[ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
		public long session
		{
			get { return _session; }
			set { _session = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"location", DataFormat = DataFormat.Default)]
		public StructDimension3 location
		{
			get { return _location; }
			set { _location = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveClearVia")]
	public class S2CStructPveClearVia : IExtensible
	{
		private int _id;
		private long _session;
		/// <summary>
		/// Both sessions are required longs written as varints. A target_session of 0 is still sent
		/// and costs two bytes.
		/// </summary>
		private long _target_session;
		private IExtension extensionObject;

		public S2CStructPveClearVia() {}

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
		public long session
		{
			get { return _session; }
			set { _session = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"target_session", DataFormat = DataFormat.TwosComplement)]
		public long target_session
		{
			get { return _target_session; }
			set { _target_session = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveGameInitCopy")]
	public class S2CStructPveGameInitCopy : IExtensible
	{
		/// <summary>
		/// The entire message is this one required order_id, so an order_id of 0 still yields a
		/// two-byte message.
		/// </summary>
		private int _order_id;
		private IExtension extensionObject;

		public S2CStructPveGameInitCopy() {}

		[ProtoMember(1, IsRequired = true, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
		public int order_id
		{
			get { return _order_id; }
			set { _order_id = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveGameCopyMainAi")]
	public class S2CStructPveGameCopyMainAi : IExtensible
	{
		/// <summary>
		/// Two required varints: main_ai under tag 1 and curr_order under tag 2.
		/// </summary>
		private int _main_ai;
		private int _curr_order;
		private IExtension extensionObject;

		public S2CStructPveGameCopyMainAi() {}

		[ProtoMember(1, IsRequired = true, Name=@"main_ai", DataFormat = DataFormat.TwosComplement)]
		public int main_ai
		{
			get { return _main_ai; }
			set { _main_ai = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"curr_order", DataFormat = DataFormat.TwosComplement)]
		public int curr_order
		{
			get { return _curr_order; }
			set { _curr_order = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveAddMonster")]
	public class S2CStructPveAddMonster : IExtensible
	{
		private long _session;
		private int _model_id;
		private int _order_id;
		private long _target_session;
		private int _dir;
		/// <summary>
		/// Nested location under tag 6 sits between the varint dir and brush_monster_index. It
		/// starts null until decoded.
		/// </summary>
		private StructDimension3 _location;
		/// <summary>
		/// Required, so an index of 0 is always written under tag 7.
		/// </summary>
		private int _brush_monster_index;
		private IExtension extensionObject;

		public S2CStructPveAddMonster() {}

		[ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
		public long session
		{
			get { return _session; }
			set { _session = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"model_id", DataFormat = DataFormat.TwosComplement)]
		public int model_id
		{
			get { return _model_id; }
			set { _model_id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
		public int order_id
		{
			get { return _order_id; }
			set { _order_id = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"target_session", DataFormat = DataFormat.TwosComplement)]
		public long target_session
		{
			get { return _target_session; }
			set { _target_session = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
		public int dir
		{
			get { return _dir; }
			set { _dir = value; }
		}

		[ProtoMember(6, IsRequired = true, Name=@"location", DataFormat = DataFormat.Default)]
		public StructDimension3 location
		{
			get { return _location; }
			set { _location = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"brush_monster_index", DataFormat = DataFormat.TwosComplement)]
		public int brush_monster_index
		{
			get { return _brush_monster_index; }
			set { _brush_monster_index = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPvePlayerDead")]
	public class S2CStructPvePlayerDead : IExtensible
	{
		/// <summary>
		/// Role id as a varint long under tag 1, followed by the required dead_type under tag 2.
		/// </summary>
		private long _role_id;
		private int _dead_type;
		private IExtension extensionObject;

		public S2CStructPvePlayerDead() {}

		[ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"dead_type", DataFormat = DataFormat.TwosComplement)]
		public int dead_type
		{
			get { return _dead_type; }
			set { _dead_type = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructPveGameCopyOrderStart")]
	public class S2CStructPveGameCopyOrderStart : IExtensible
	{
		/// <summary>
		/// Single required varint, written even when the order is 0.
		/// </summary>
		private int _copy_order;
		private IExtension extensionObject;

		public S2CStructPveGameCopyOrderStart() {}

		[ProtoMember(1, IsRequired = true, Name=@"copy_order", DataFormat = DataFormat.TwosComplement)]
		public int copy_order
		{
			get { return _copy_order; }
			set { _copy_order = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No constructor is declared. The implicit public parameterless one lets protobuf-net create
	/// the instance.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2CStructPveEnd")]
	public class S2CStructPveEnd : IExtensible
	{
		/// <summary>
		/// These three initialisers match their DefaultValue attributes, so a member missing from
		/// the message reads back as 0.
		/// </summary>
		private int _time = default(int);
		private int _death_monster = default(int);
		private int _star = default(int);
		private int _result;
		private IExtension extensionObject;

		/// <summary>
		/// Optional with default 0, so a time of 0 is skipped when writing. The same holds for
		/// death_monster and star below.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"death_monster", DataFormat = DataFormat.TwosComplement)]
		public int death_monster
		{
			get { return _death_monster; }
			set { _death_monster = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		/// <summary>
		/// The only required member here. A message whose other fields are all 0 still contains tag
		/// 4: two bytes, key 32 and value 0 when result is 0.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructDragonBall")]
	public class S2CStructDragonBall : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// Getter-only list filled in place by protobuf-net. Its Name string is not written in the
		/// binary form; only tag 1 goes on the wire.
		/// </summary>
		private readonly List<StructDragonBall> _dragonBalls = new List<StructDragonBall>();
		[ProtoMember(1, Name=@"dragonBalls", DataFormat = DataFormat.Default)]
		public List<StructDragonBall> dragonBalls
		{
			get { return _dragonBalls; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CAuth")]
	public class S2CAuth : IExtensible
	{
		private long _user_id;
		private IExtension extensionObject;
		/// <summary>
		/// Roles are appended in the order the tag-2 entries arrive. An account with no roles sends
		/// only user_id.
		/// </summary>
		private readonly List<StructRoleSchema> _roles = new List<StructRoleSchema>();

		public S2CAuth() {}

		[ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}

		[ProtoMember(2, Name=@"roles", DataFormat = DataFormat.Default)]
		public List<StructRoleSchema> roles
		{
			get { return _roles; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructTownEnterNotify")]
	public class S2CStructTownEnterNotify : IExtensible
	{
		/// <summary>
		/// Optional sub-message with DefaultValue null: a null player_attr is skipped on write, and
		/// a message without tag 1 leaves it null, so readers must check for null.
		/// </summary>
		private StructPlayerInfo _player_attr = default(StructPlayerInfo);
		private IExtension extensionObject;

		public S2CStructTownEnterNotify() {}

		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"player_attr", DataFormat = DataFormat.Default)]
		public StructPlayerInfo player_attr
		{
			get { return _player_attr; }
			set { _player_attr = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructTownEnter")]
	public class S2CStructTownEnter : IExtensible
	{
		private int _town_id;
		/// <summary>
		/// Optional like player_attr above. When tag 3 is absent, location stays null rather than
		/// holding a zeroed position.
		/// </summary>
		private StructDimension3 _location = default(StructDimension3);
		private IExtension extensionObject;
		private readonly List<StructPlayerInfo> _players = new List<StructPlayerInfo>();

		public S2CStructTownEnter() {}

		[ProtoMember(1, IsRequired = true, Name=@"town_id", DataFormat = DataFormat.TwosComplement)]
		public int town_id
		{
			get { return _town_id; }
			set { _town_id = value; }
		}

		/// <summary>
		/// Tag 2 is declared before the optional location at tag 3. Players arrive as repeated
		/// entries and are appended to this list.
		/// </summary>
		[ProtoMember(2, Name=@"players", DataFormat = DataFormat.Default)]
		public List<StructPlayerInfo> players
		{
			get { return _players; }
		}

		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"location", DataFormat = DataFormat.Default)]
		public StructDimension3 location
		{
			get { return _location; }
			set { _location = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2CStructTownQuitNotify")]
	public class S2CStructTownQuitNotify : IExtensible
	{
		/// <summary>
		/// Single required varint long under tag 1, written even when it is 0.
		/// </summary>
		private long _role_id;
		private IExtension extensionObject;

		public S2CStructTownQuitNotify() {}

		[ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
