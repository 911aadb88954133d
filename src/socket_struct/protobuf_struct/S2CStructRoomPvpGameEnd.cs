/*
 * protobuf-net message ending a PVP room: a required win value and a repeated list of StructReward
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// PVP结束
	[global::System.Serializable, ProtoContract(Name = @"S2CStructRoomPvpGameEnd")]
  public partial class S2CStructRoomPvpGameEnd : IExtensible
  {
		private int _win;
		/// <summary>
		/// win is always written, even when 0, as a varint after key byte 0x08.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"win", DataFormat = DataFormat.TwosComplement)]
		public int win
		{
			get { return _win; }
			set { _win = value; }
		}
		/// <summary>
		/// Getter-only, so decoding appends into the existing list. With no rewards it stays empty,
		/// never null.
		/// </summary>
		private readonly List<StructReward> _rewards = new List<StructReward>();
		[ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructReward> rewards
		{
			get { return _rewards; }
		}
		/// <summary>
		/// Preserves undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
