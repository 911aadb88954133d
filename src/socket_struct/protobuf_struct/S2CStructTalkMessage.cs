/*
 * protobuf-net chat message: type, sender id, name and VIP level, receiver id and name, and text.
 * The numeric fields are required, while the three strings are optional and default to empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 聊天消息
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTalkMessage")]
  public partial class S2CStructTalkMessage : IExtensible
  {
		private TalkMessageEnum _msg_type;
		/// <summary>
		/// The enum is written as its numeric varint value, so PRIVATE goes on the wire as 3.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"msg_type", DataFormat = DataFormat.TwosComplement)]
		public TalkMessageEnum msg_type
		{
			get { return _msg_type; }
			set { _msg_type = value; }
		}
		private long _send_role_id;
		[ProtoMember(2, IsRequired = true, Name = @"send_role_id", DataFormat = DataFormat.TwosComplement)]
		public long send_role_id
		{
			get { return _send_role_id; }
			set { _send_role_id = value; }
		}
		/// <summary>
		/// An optional string whose default matches the initializer. A value equal to "" is not
		/// written, and a missing field leaves "" rather than null.
		/// </summary>
		private string _send_role_name = "";
		[ProtoMember(3, IsRequired = false, Name = @"send_role_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string send_role_name
		{
			get { return _send_role_name; }
			set { _send_role_name = value; }
		}
		private int _send_role_vip;
		/// <summary>
		/// A required varint, written even when the VIP level is 0.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"send_role_vip", DataFormat = DataFormat.TwosComplement)]
		public int send_role_vip
		{
			get { return _send_role_vip; }
			set { _send_role_vip = value; }
		}
		private long _receive_role_id;
		[ProtoMember(5, IsRequired = true, Name = @"receive_role_id", DataFormat = DataFormat.TwosComplement)]
		public long receive_role_id
		{
			get { return _receive_role_id; }
			set { _receive_role_id = value; }
		}
		/// <summary>
		/// Optional like the sender name: an empty receiver name is omitted on the wire and reads
		/// back as "".
		/// </summary>
		private string _receive_role_name = "";
		[ProtoMember(6, IsRequired = false, Name = @"receive_role_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string receive_role_name
		{
			get { return _receive_role_name; }
			set { _receive_role_name = value; }
		}
		/// <summary>
		/// An empty message text is not sent; when absent it decodes as "".
		/// </summary>
		private string _message = "";
		[ProtoMember(7, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}
		/// <summary>
		/// Only the four names carrying ProtoEnum attributes are mapped by name, with values 0 to
		/// 3.
		/// </summary>
		[ProtoContract(Name = @"TalkMessageEnum")]
		public enum TalkMessageEnum
		{
			[ProtoEnum(Name = @"SYSTEM")] SYSTEM = 0,
			[ProtoEnum(Name = @"WORLD")] WORLD = 1,
			[ProtoEnum(Name = @"TRADEUNION")] TRADEUNION = 2,
			[ProtoEnum(Name = @"PRIVATE")] PRIVATE = 3,
			/// <summary>
			/// An alias with the same value 0 as SYSTEM, so the two compare equal.
			/// </summary>
			System = SYSTEM
		}
		/// <summary>
		/// Unknown fields from the wire are stored here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
