/*
 * Entry state holding two required int counts and an optional StructPvpVictoryInfo, each on a
 * fixed protobuf tag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 竞技场进入信息
	[global::System.Serializable, ProtoContract(Name = @"S2CStructEnterInfo")]
  public partial class S2CStructEnterInfo : IExtensible
  {
		private int _pvp_count;
		/// <summary>
		/// Required, so a count of 0 is still sent; varint encoding fits values up to 127 in one
		/// byte, e.g. 5 is written as key 0x08 then 0x05.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"pvp_count", DataFormat = DataFormat.TwosComplement)]
		public int pvp_count
		{
			get { return _pvp_count; }
			set { _pvp_count = value; }
		}
		private int _pvai_count;
		[ProtoMember(2, IsRequired = true, Name = @"pvai_count", DataFormat = DataFormat.TwosComplement)]
		public int pvai_count
		{
			get { return _pvai_count; }
			set { _pvai_count = value; }
		}
		private StructPvpVictoryInfo _pvp_victory_info = null;
		/// <summary>
		/// When absent from the message this stays null, so callers must null-check it before use.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"pvp_victory_info", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructPvpVictoryInfo pvp_victory_info
		{
			get { return _pvp_victory_info; }
			set { _pvp_victory_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
