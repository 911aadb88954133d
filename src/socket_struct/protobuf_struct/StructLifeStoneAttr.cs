/*
 * Describes one stone entry: five required ints, stoneId, experience, level, group and pos, under
 * tags 1 to 5. All five are always written, so an all-zero entry still takes ten bytes: a one-byte
 * key and a one-byte zero for each field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 炼金石属性
	[global::System.Serializable, ProtoContract(Name = @"StructLifeStoneAttr")]
  public partial class StructLifeStoneAttr : IExtensible
  {
		private int _stoneId;
		[ProtoMember(1, IsRequired = true, Name = @"stoneId", DataFormat = DataFormat.TwosComplement)]
		public int stoneId
		{
			get { return _stoneId; }
			set { _stoneId = value; }
		}
		/// <summary>
		/// experience and level are stored separately, and nothing here recomputes level from
		/// experience.
		/// </summary>
		private int _experience;
		[ProtoMember(2, IsRequired = true, Name = @"experience", DataFormat = DataFormat.TwosComplement)]
		public int experience
		{
			get { return _experience; }
			set { _experience = value; }
		}
		private int _level;
		[ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _group;
		[ProtoMember(4, IsRequired = true, Name = @"group", DataFormat = DataFormat.TwosComplement)]
		public int group
		{
			get { return _group; }
			set { _group = value; }
		}
		/// <summary>
		/// Nothing here checks that group and pos pairs are unique across several stones.
		/// </summary>
		private int _pos;
		[ProtoMember(5, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
