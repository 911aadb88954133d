/*
 * Describes another player as a protobuf message: required ids, level, ranking and equipment
 * numbers, an optional name, a ranking list of StructIntKeyValue pairs, optional nested position,
 * fight attribute and pet messages, and a list of StructSkill. Scalars marked required are written
 * every time. The three nested messages are written only when non-null, so a reader sees null for
 * any the sender left out. StructUnionWarPlayer embeds this class as its attr field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 玩家信息
	[global::System.Serializable, ProtoContract(Name = @"StructPlayerInfo")]
  public partial class StructPlayerInfo : IExtensible
  {
		/// <summary>
		/// Long role id, the same width as StructRankingInfo.roleId and
		/// StructUnionWarPlayer.roleId.
		/// </summary>
		private long _role_id;
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// An empty name equals the default and is left off the wire; the reader then keeps this ""
		/// value.
		/// </summary>
		private string _role_name = "";
		[ProtoMember(2, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private int _profession;
		[ProtoMember(3, IsRequired = true, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
		public int profession
		{
			get { return _profession; }
			set { _profession = value; }
		}
		private int _role_level;
		[ProtoMember(4, IsRequired = true, Name = @"role_level", DataFormat = DataFormat.TwosComplement)]
		public int role_level
		{
			get { return _role_level; }
			set { _role_level = value; }
		}
		private int _vip_level;
		[ProtoMember(5, IsRequired = true, Name = @"vip_level", DataFormat = DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		private int _honor;
		[ProtoMember(6, IsRequired = true, Name = @"honor", DataFormat = DataFormat.TwosComplement)]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		/// <summary>
		/// rangking_no (field 7) sits next to the ranking_nos list (field 8); both are sent, and
		/// nothing here keeps them consistent.
		/// </summary>
		private int _rangking_no;
		[ProtoMember(7, IsRequired = true, Name = @"rangking_no", DataFormat = DataFormat.TwosComplement)]
		public int rangking_no
		{
			get { return _rangking_no; }
			set { _rangking_no = value; }
		}
		/// <summary>
		/// Unlike the other lists this one has a setter and is not readonly, so callers can swap in
		/// a whole list; decoded pairs go into the list the property holds at read time.
		/// </summary>
		private List<StructIntKeyValue> _ranking_nos = new List<StructIntKeyValue>();
		[ProtoMember(8, Name = @"ranking_nos", DataFormat = DataFormat.Default)]
		public List<StructIntKeyValue> ranking_nos
		{
			get { return _ranking_nos; }
			set { _ranking_nos = value; }
		}
		/// <summary>
		/// fight_capacity is 64-bit while the surrounding numbers are 32-bit.
		/// </summary>
		private long _fight_capacity;
		[ProtoMember(9, IsRequired = true, Name = @"fight_capacity", DataFormat = DataFormat.TwosComplement)]
		public long fight_capacity
		{
			get { return _fight_capacity; }
			set { _fight_capacity = value; }
		}
		private int _body;
		[ProtoMember(10, IsRequired = true, Name = @"body", DataFormat = DataFormat.TwosComplement)]
		public int body
		{
			get { return _body; }
			set { _body = value; }
		}
		private int _weapon;
		[ProtoMember(11, IsRequired = true, Name = @"weapon", DataFormat = DataFormat.TwosComplement)]
		public int weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}
		private int _fashion_id;
		[ProtoMember(12, IsRequired = true, Name = @"fashion_id", DataFormat = DataFormat.TwosComplement)]
		public int fashion_id
		{
			get { return _fashion_id; }
			set { _fashion_id = value; }
		}
		/// <summary>
		/// Optional nested message: null by default and skipped when null, so check for null before
		/// reading through it.
		/// </summary>
		private StructDimension3 _townLocation = null;
		[ProtoMember(13, IsRequired = false, Name = @"townLocation", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructDimension3 townLocation
		{
			get { return _townLocation; }
			set { _townLocation = value; }
		}
		private StructFightAttribute _fightAttr = null;
		[ProtoMember(14, IsRequired = false, Name = @"fightAttr", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructFightAttribute fightAttr
		{
			get { return _fightAttr; }
			set { _fightAttr = value; }
		}
		/// <summary>
		/// Read-only list filled in place; each skill is a separate length-prefixed entry under
		/// field 15.
		/// </summary>
		private readonly List<StructSkill> _skills = new List<StructSkill>();
		[ProtoMember(15, Name = @"skills", DataFormat = DataFormat.Default)]
		public List<StructSkill> skills
		{
			get { return _skills; }
		}
		/// <summary>
		/// Same StructPetInformation type that StructRoleInfo carries as its field 31.
		/// </summary>
		private StructPetInformation _beast = null;
		[ProtoMember(16, IsRequired = false, Name = @"beast", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructPetInformation beast
		{
			get { return _beast; }
			set { _beast = value; }
		}
		/// <summary>
		/// Unknown fields from the stream are kept here and written back on re-serialisation.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
