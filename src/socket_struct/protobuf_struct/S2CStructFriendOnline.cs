/*
 * Status update for one friend: a 64-bit id and three ints, all required, on tags 1 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 好友上下线
	[global::System.Serializable, ProtoContract(Name = @"S2CStructFriendOnline")]
  public partial class S2CStructFriendOnline : IExtensible
  {
		private long _friend_id;
		/// <summary>
		/// Encoded as a varint of the 64-bit value; ids below 128 take one byte, while a negative
		/// id takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"friend_id", DataFormat = DataFormat.TwosComplement)]
		public long friend_id
		{
			get { return _friend_id; }
			set { _friend_id = value; }
		}
		private int _friend_state;
		/// <summary>
		/// Required like the other ints, so a state or level of 0 is sent explicitly rather than
		/// left out.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"friend_state", DataFormat = DataFormat.TwosComplement)]
		public int friend_state
		{
			get { return _friend_state; }
			set { _friend_state = value; }
		}
		private int _friend_level;
		[ProtoMember(3, IsRequired = true, Name = @"friend_level", DataFormat = DataFormat.TwosComplement)]
		public int friend_level
		{
			get { return _friend_level; }
			set { _friend_level = value; }
		}
		private int _can_bless;
		/// <summary>
		/// Int on tag 4, written as a varint with key byte 0x20.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"can_bless", DataFormat = DataFormat.TwosComplement)]
		public int can_bless
		{
			get { return _can_bless; }
			set { _can_bless = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
