/*
 * Merge result: four required int fields on tags 1 to 4 and an optional StructLifeStoneMove on tag
 * 5.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 炼金合成
	[global::System.Serializable, ProtoContract(Name = @"S2CStructLifeStoneMerge")]
  public partial class S2CStructLifeStoneMerge : IExtensible
  {
		private int _big_stone;
		/// <summary>
		/// Required varints, sent even when 0; e.g. big_stone 2 encodes as 0x08 0x02 and
		/// small_stone 2 as 0x10 0x02.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"big_stone", DataFormat = DataFormat.TwosComplement)]
		public int big_stone
		{
			get { return _big_stone; }
			set { _big_stone = value; }
		}
		private int _small_stone;
		[ProtoMember(2, IsRequired = true, Name = @"small_stone", DataFormat = DataFormat.TwosComplement)]
		public int small_stone
		{
			get { return _small_stone; }
			set { _small_stone = value; }
		}
		private int _exp;
		/// <summary>
		/// Tags 3 and 4 use keys 0x18 and 0x20; renumbering any tag breaks decoding on the other
		/// side of the connection.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _level;
		[ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private StructLifeStoneMove _move_arg = null;
		/// <summary>
		/// Length-delimited under key 0x2A when set; null is not written, and a missing field reads
		/// back as null.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = @"move_arg", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructLifeStoneMove move_arg
		{
			get { return _move_arg; }
			set { _move_arg = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
