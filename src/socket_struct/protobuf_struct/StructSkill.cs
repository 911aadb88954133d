/*
 * Describes one skill as three required ints, id, level and location, and is the element type of
 * StructPlayerInfo.skills.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 技能
	[global::System.Serializable, ProtoContract(Name = @"StructSkill")]
  public partial class StructSkill : IExtensible
  {
		private int _skill_id;
		[ProtoMember(1, IsRequired = true, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
		public int skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private int _level;
		[ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// As with the other two fields, a zero location is written explicitly rather than omitted,
		/// so a decoded message always has field 3 from the sender.
		/// </summary>
		private int _location;
		[ProtoMember(3, IsRequired = true, Name = @"location", DataFormat = DataFormat.TwosComplement)]
		public int location
		{
			get { return _location; }
			set { _location = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
