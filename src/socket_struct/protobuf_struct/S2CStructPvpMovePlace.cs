/*
 * Pairs a 64-bit player value with an int place. Both are required protobuf fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// PVP房间换位
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvpMovePlace")]
  public partial class S2CStructPvpMovePlace : IExtensible
  {
		private long _player;
		/// <summary>
		/// Required means a zero player or zero place is still written, so the receiver can tell
		/// "0" from "not sent". Renumbering fields 1 or 2 breaks decoding against the other side.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"player", DataFormat = DataFormat.TwosComplement)]
		public long player
		{
			get { return _player; }
			set { _player = value; }
		}
		private int _place;
		/// <summary>
		/// place is encoded as a plain varint, so values 0 to 127 fit in one byte. Any negative
		/// place takes ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"place", DataFormat = DataFormat.TwosComplement)]
		public int place
		{
			get { return _place; }
			set { _place = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
