/*
 * Client request to open a PVP room, with an optional name and password and three required
 * integers for room type, PVP type and level.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 创建PVP房间
	[global::System.Serializable, ProtoContract(Name = @"C2SStructPvpRoomOpen")]
  public partial class C2SStructPvpRoomOpen : IExtensible
  {
		private string _room_name = "";
		/// <summary>
		/// Both strings default to empty and are dropped from the wire when empty, so a room with
		/// an empty password sends no tag 2 at all.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"room_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string room_name
		{
			get { return _room_name; }
			set { _room_name = value; }
		}
		private string _password = "";
		[ProtoMember(2, IsRequired = false, Name = @"password", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		private int _room_type;
		/// <summary>
		/// room_type, pvp_type and level are always serialized in TwosComplement varint form, even
		/// when they are 0.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"room_type", DataFormat = DataFormat.TwosComplement)]
		public int room_type
		{
			get { return _room_type; }
			set { _room_type = value; }
		}
		private int _pvp_type;
		[ProtoMember(4, IsRequired = true, Name = @"pvp_type", DataFormat = DataFormat.TwosComplement)]
		public int pvp_type
		{
			get { return _pvp_type; }
			set { _pvp_type = value; }
		}
		private int _level;
		[ProtoMember(5, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
