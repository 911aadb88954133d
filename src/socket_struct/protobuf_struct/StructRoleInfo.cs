/*
 * Holds the current player's own role as a protobuf message with 31 fields: identity, level and
 * experience, currency balances, bag and glyph sizes, key counts, a ranking number and list, four
 * free-form string fields and an optional pet. Required ints and longs are written on every
 * serialisation even when zero, while the strings and the beast sub-message are left out at their
 * defaults of "" and null. It shares field numbers 1 to 4 with StructPlayerInfo but diverges after
 * that (honor is 6 there and 10 here), so one cannot be decoded as the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 当前角色信息
	[global::System.Serializable, ProtoContract(Name = @"StructRoleInfo")]
  public partial class StructRoleInfo : IExtensible
  {
		/// <summary>
		/// Fields 1 to 4 use the same numbers and types as in StructPlayerInfo.
		/// </summary>
		private long _role_id;
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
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
		/// <summary>
		/// experience and the four balances after it are 64-bit; from honor onward the numeric
		/// fields are 32-bit ints.
		/// </summary>
		private long _experience;
		[ProtoMember(5, IsRequired = true, Name = @"experience", DataFormat = DataFormat.TwosComplement)]
		public long experience
		{
			get { return _experience; }
			set { _experience = value; }
		}
		/// <summary>
		/// Balances are stored as sent, with no lower bound; a negative value encodes as a ten-byte
		/// varint.
		/// </summary>
		private long _gold;
		[ProtoMember(6, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
		public long gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private long _crystal;
		[ProtoMember(7, IsRequired = true, Name = @"crystal", DataFormat = DataFormat.TwosComplement)]
		public long crystal
		{
			get { return _crystal; }
			set { _crystal = value; }
		}
		private long _ticket;
		[ProtoMember(8, IsRequired = true, Name = @"ticket", DataFormat = DataFormat.TwosComplement)]
		public long ticket
		{
			get { return _ticket; }
			set { _ticket = value; }
		}
		private long _friendship;
		[ProtoMember(9, IsRequired = true, Name = @"friendship", DataFormat = DataFormat.TwosComplement)]
		public long friendship
		{
			get { return _friendship; }
			set { _friendship = value; }
		}
		/// <summary>
		/// From here through field 25 every numeric field is a required int, written even when
		/// zero.
		/// </summary>
		private int _honor;
		[ProtoMember(10, IsRequired = true, Name = @"honor", DataFormat = DataFormat.TwosComplement)]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		private int _exploit;
		[ProtoMember(11, IsRequired = true, Name = @"exploit", DataFormat = DataFormat.TwosComplement)]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}
		private int _energy;
		[ProtoMember(12, IsRequired = true, Name = @"energy", DataFormat = DataFormat.TwosComplement)]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}
		private int _spirit;
		[ProtoMember(13, IsRequired = true, Name = @"spirit", DataFormat = DataFormat.TwosComplement)]
		public int spirit
		{
			get { return _spirit; }
			set { _spirit = value; }
		}
		private int _chip;
		[ProtoMember(14, IsRequired = true, Name = @"chip", DataFormat = DataFormat.TwosComplement)]
		public int chip
		{
			get { return _chip; }
			set { _chip = value; }
		}
		private int _fine_stone;
		[ProtoMember(15, IsRequired = true, Name = @"fine_stone", DataFormat = DataFormat.TwosComplement)]
		public int fine_stone
		{
			get { return _fine_stone; }
			set { _fine_stone = value; }
		}
		private int _magic_point;
		[ProtoMember(16, IsRequired = true, Name = @"magic_point", DataFormat = DataFormat.TwosComplement)]
		public int magic_point
		{
			get { return _magic_point; }
			set { _magic_point = value; }
		}
		private int _achieve_point;
		[ProtoMember(17, IsRequired = true, Name = @"achieve_point", DataFormat = DataFormat.TwosComplement)]
		public int achieve_point
		{
			get { return _achieve_point; }
			set { _achieve_point = value; }
		}
		private int _glyphs_stone;
		[ProtoMember(18, IsRequired = true, Name = @"glyphs_stone", DataFormat = DataFormat.TwosComplement)]
		public int glyphs_stone
		{
			get { return _glyphs_stone; }
			set { _glyphs_stone = value; }
		}
		/// <summary>
		/// glyphs_open_size and the three bag sizes are plain counts; nothing in this class ties
		/// them to any list length.
		/// </summary>
		private int _glyphs_open_size;
		[ProtoMember(19, IsRequired = true, Name = @"glyphs_open_size", DataFormat = DataFormat.TwosComplement)]
		public int glyphs_open_size
		{
			get { return _glyphs_open_size; }
			set { _glyphs_open_size = value; }
		}
		private int _main_bag_size;
		[ProtoMember(20, IsRequired = true, Name = @"main_bag_size", DataFormat = DataFormat.TwosComplement)]
		public int main_bag_size
		{
			get { return _main_bag_size; }
			set { _main_bag_size = value; }
		}
		private int _gem_bag_size;
		[ProtoMember(21, IsRequired = true, Name = @"gem_bag_size", DataFormat = DataFormat.TwosComplement)]
		public int gem_bag_size
		{
			get { return _gem_bag_size; }
			set { _gem_bag_size = value; }
		}
		private int _lifestone_bag_size;
		[ProtoMember(22, IsRequired = true, Name = @"lifestone_bag_size", DataFormat = DataFormat.TwosComplement)]
		public int lifestone_bag_size
		{
			get { return _lifestone_bag_size; }
			set { _lifestone_bag_size = value; }
		}
		private int _key_number;
		[ProtoMember(23, IsRequired = true, Name = @"key_number", DataFormat = DataFormat.TwosComplement)]
		public int key_number
		{
			get { return _key_number; }
			set { _key_number = value; }
		}
		private int _invite_key_number;
		[ProtoMember(24, IsRequired = true, Name = @"invite_key_number", DataFormat = DataFormat.TwosComplement)]
		public int invite_key_number
		{
			get { return _invite_key_number; }
			set { _invite_key_number = value; }
		}
		/// <summary>
		/// ranking_no (field 25) and the ranking_nos list (field 26) are both sent; the class does
		/// not keep them in agreement.
		/// </summary>
		private int _ranking_no;
		[ProtoMember(25, IsRequired = true, Name = @"ranking_no", DataFormat = DataFormat.TwosComplement)]
		public int ranking_no
		{
			get { return _ranking_no; }
			set { _ranking_no = value; }
		}
		/// <summary>
		/// Settable and not readonly, like the matching list in StructPlayerInfo; assigning a new
		/// list replaces the one that later decoded entries are added to.
		/// </summary>
		private List<StructIntKeyValue> _ranking_nos = new List<StructIntKeyValue>();
		[ProtoMember(26, Name = @"ranking_nos", DataFormat = DataFormat.Default)]
		public List<StructIntKeyValue> ranking_nos
		{
			get { return _ranking_nos; }
			set { _ranking_nos = value; }
		}
		/// <summary>
		/// Fields 27 to 30 carry state as text; this class does not parse their format, and each is
		/// omitted from the wire when empty.
		/// </summary>
		private string _sign_state = "";
		[ProtoMember(27, IsRequired = false, Name = @"sign_state", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string sign_state
		{
			get { return _sign_state; }
			set { _sign_state = value; }
		}
		private string _open_chapters = "";
		[ProtoMember(28, IsRequired = false, Name = @"open_chapters", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string open_chapters
		{
			get { return _open_chapters; }
			set { _open_chapters = value; }
		}
		private string _open_copies = "";
		[ProtoMember(29, IsRequired = false, Name = @"open_copies", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string open_copies
		{
			get { return _open_copies; }
			set { _open_copies = value; }
		}
		private string _chapter_reward = "";
		[ProtoMember(30, IsRequired = false, Name = @"chapter_reward", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string chapter_reward
		{
			get { return _chapter_reward; }
			set { _chapter_reward = value; }
		}
		/// <summary>
		/// Optional pet sub-message, left null when the stream has no field 31.
		/// </summary>
		private StructPetInformation _beast = null;
		[ProtoMember(31, IsRequired = false, Name = @"beast", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructPetInformation beast
		{
			get { return _beast; }
			set { _beast = value; }
		}
		/// <summary>
		/// Stores any fields numbered outside 1 to 31 that arrive, so they survive a
		/// read-then-write pass.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
