/*
 * Declares protobuf-net message contracts, each a plain class whose properties carry a
 * `ProtoMember` tag number, and protobuf-net encodes and decodes by those tags. No class calls
 * another, and none holds logic beyond storing values. Optional members skip the wire when they
 * equal their declared default, and required members are written every time. Each class also keeps
 * a lazily created extension object, where fields with undeclared tags are held on read. Tag
 * numbers and data formats must match what the other side of the socket expects, so renaming a C#
 * property is harmless but renumbering a tag is not.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace socket_struct
{

    /// <summary>
    /// All three members are optional with zero defaults, so an instance left untouched serializes
    /// to zero bytes. For example, item_id = 5, glyphs_hole = 0 and type = 2 puts only tags 1 and 3
    /// on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SStructGlyphsOpenAttr")]
    public class C2SStructGlyphsOpenAttr : IExtensible
    {
        private long _item_id;
		/// <summary>
		/// Because `DefaultValue` equals default(long), a value of 0 is omitted when written. A
		/// missing tag reads back as 0, so a receiver cannot tell "sent as zero" from "not sent".
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _glyphs_hole;
		/// <summary>
		/// `TwosComplement` writes the int as a plain varint. Non-negative values take 1 to 5
		/// bytes, while a negative value is sign-extended and always takes 10.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"glyphs_hole", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int glyphs_hole
		{
			get { return _glyphs_hole; }
			set { _glyphs_hole = value; }
		}
		private int _type;
		[ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Holds any fields whose tag numbers this class does not declare, so they survive a read
		/// followed by a re-write. It stays null until protobuf-net or a caller asks for it with
		/// createIfMissing set to true.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Delegates to protobuf-net's helper, which creates the backing object through the ref
		/// parameter only when createIfMissing is true. Otherwise it returns whatever is already
		/// stored, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    /// <summary>
    /// Shares tags 1 and 2 with the glyph open and refresh messages, but puts attr_id at 3,
    /// lock_flag at 4 and type at 5. A type value therefore lands under a different tag here than
    /// in those classes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SStructGlyphsLockAttr")]
    public class C2SStructGlyphsLockAttr : IExtensible
    {
        private long _item_id;
		[ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _glyphs_hole;
		[ProtoMember(2, IsRequired = false, Name=@"glyphs_hole", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int glyphs_hole
		{
			get { return _glyphs_hole; }
			set { _glyphs_hole = value; }
		}
		private int _attr_id;
		[ProtoMember(3, IsRequired = false, Name=@"attr_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int attr_id
		{
			get { return _attr_id; }
			set { _attr_id = value; }
		}
		private int _lock_flag;
		/// <summary>
		/// Any int is accepted and sent as is, and 0 is omitted like every other optional member in
		/// this class. The receiver sees a zero lock_flag exactly as if it were never set.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"lock_flag", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lock_flag
		{
			get { return _lock_flag; }
			set { _lock_flag = value; }
		}
		private int _type;
		[ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    /// <summary>
    /// Has the same tag numbers, types and defaults as `C2SStructGlyphsOpenAttr`, so the bytes of
    /// one decode cleanly as the other. Only which message the receiver expects tells them apart.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SStructGlyphsRefressAttr")]
    public class C2SStructGlyphsRefressAttr : IExtensible
    {
        private long _item_id;
		[ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _glyphs_hole;
		[ProtoMember(2, IsRequired = false, Name=@"glyphs_hole", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int glyphs_hole
		{
			get { return _glyphs_hole; }
			set { _glyphs_hole = value; }
		}
		private int _type;
		[ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    /// <summary>
    /// Both ids are required, so each is written even when 0. An instance with scroll_id = 0 and
    /// equip_id = 7 still emits a tag-1 key followed by a single zero byte.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SStructMakeEquipImmediate")]
    public class C2SStructMakeEquipImmediate : IExtensible
    {
        private long _scroll_id;
		/// <summary>
		/// There is no `DefaultValue` here, because `IsRequired` = true makes protobuf-net emit the
		/// field regardless of its value.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"scroll_id", DataFormat = DataFormat.TwosComplement)]
		public long scroll_id
		{
			get { return _scroll_id; }
			set { _scroll_id = value; }
		}
		private long _equip_id;
		[ProtoMember(2, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
		public long equip_id
		{
			get { return _equip_id; }
			set { _equip_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    [Serializable, ProtoContract(Name=@"C2SStructGoldenApple")]
    public class C2SStructGoldenApple : IExtensible
    {
        /// <summary>
        /// The single required count is always written. A count of 0 still produces a two-byte
        /// message: the tag-1 key and a zero varint.
        /// </summary>
        private int _count;
		[ProtoMember(1, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    [Serializable, ProtoContract(Name=@"C2SStructCreateTradeUnion")]
    public class C2SStructCreateTradeUnion : IExtensible
    {
        /// <summary>
        /// There is no initializer, so name is null until assigned, unlike the optional string
        /// members elsewhere in this file that start at string.Empty. It is encoded as a
        /// length-prefixed UTF-8 string under tag 1.
        /// </summary>
        private string _name;
		[ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    [Serializable, ProtoContract(Name=@"C2SStructDismissTradeUnion")]
    public class C2SStructDismissTradeUnion : IExtensible
    {
        /// <summary>
        /// This is a 64-bit id sent as a varint under tag 1. It has the same layout as the sole
        /// field of the join-request message further down, though that class adds a flag at tag 2.
        /// </summary>
        private long _tradeId;
		[ProtoMember(1, IsRequired = true, Name=@"tradeId", DataFormat = DataFormat.TwosComplement)]
		public long tradeId
		{
			get { return _tradeId; }
			set { _tradeId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    [Serializable, ProtoContract(Name=@"C2SStructApplyTradeUnion")]
    public class C2SStructApplyTradeUnion : IExtensible
    {
        private long _tradeId;
		[ProtoMember(1, IsRequired = true, Name=@"tradeId", DataFormat = DataFormat.TwosComplement)]
		public long tradeId
		{
			get { return _tradeId; }
			set { _tradeId = value; }
		}
		/// <summary>
		/// flag is required, so its value, including 0, always accompanies tradeId.
		/// </summary>
		private int _flag;
		[ProtoMember(2, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    [Serializable, ProtoContract(Name=@"C2SStructOperateTradeUnion")]
    public class C2SStructOperateTradeUnion : IExtensible
    {
        /// <summary>
        /// optType is the only required member and is always written. roleId, roleName, notice and
        /// content are optional, so the message carries only those that differ from their defaults.
        /// </summary>
        private int _optType;
		[ProtoMember(1, IsRequired = true, Name=@"optType", DataFormat = DataFormat.TwosComplement)]
		public int optType
		{
			get { return _optType; }
			set { _optType = value; }
		}
		private long _roleId;
		/// <summary>
		/// An optional id whose default is 0. Leaving it unset and setting it to 0 produce
		/// identical bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		/// <summary>
		/// Starting at string.Empty matches `DefaultValue("")`, so untouched string members are
		/// skipped on write and read back as "" rather than null. Assigning "" explicitly also
		/// omits the field.
		/// </summary>
		private string _roleName = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"roleName", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private string _notice = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"notice", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		/// <summary>
		/// Behaves the same as roleName and notice: omitted when equal to "", and written as a
		/// length-prefixed UTF-8 string under tag 5 otherwise.
		/// </summary>
		private string _content = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	    
    [Serializable, ProtoContract(Name=@"C2SStructAcceptJoinTradeUnion")]
    public class C2SStructAcceptJoinTradeUnion : IExtensible
    {
        /// <summary>
        /// All three members of this class are required and written in tag order 1, 2, 3.
        /// </summary>
        private long _tradeId;
		[ProtoMember(1, IsRequired = true, Name=@"tradeId", DataFormat = DataFormat.TwosComplement)]
		public long tradeId
		{
			get { return _tradeId; }
			set { _tradeId = value; }
		}
		/// <summary>
		/// This is required but has no initializer, so it starts null. This differs from the
		/// optional roleName in `C2SStructOperateTradeUnion`, which starts at "".
		/// </summary>
		private string _roleName;
		[ProtoMember(2, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private int _flag;
		[ProtoMember(3, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    [Serializable, ProtoContract(Name=@"C2SStructRoleTraining")]
    public class C2SStructRoleTraining : IExtensible
    {
        /// <summary>
        /// A single required int; any value, including 0 and negatives, is written under tag 1.
        /// </summary>
        private int _type;
		[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    [Serializable, ProtoContract(Name=@"C2SStructWalkStop")]
    public class C2SStructWalkStop : IExtensible
    {
        /// <summary>
        /// Uses `DataFormat.Default`, so its encoding is whatever protobuf-net applies to
        /// `StructDimension3`. Being required, it is written together with direct on every send.
        /// </summary>
        private StructDimension3 _location;
		[ProtoMember(1, IsRequired = true, Name=@"location", DataFormat = DataFormat.Default)]
		public StructDimension3 location
		{
			get { return _location; }
			set { _location = value; }
		}
		private int _direct;
		/// <summary>
		/// A required int sent as a varint right after location. A negative direct costs 10 bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"direct", DataFormat = DataFormat.TwosComplement)]
		public int direct
		{
			get { return _direct; }
			set { _direct = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// Both ids are required ints, so a reward request always carries tags 1 and 2, even when
    /// either is 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SGetActivityReward")]
    public class C2SGetActivityReward : IExtensible
    {
        private int _activityId;
		[ProtoMember(1, IsRequired = true, Name=@"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private int _rewardId;
		[ProtoMember(2, IsRequired = true, Name=@"rewardId", DataFormat = DataFormat.TwosComplement)]
		public int rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
	
    /// <summary>
    /// opponent is a 64-bit varint and type a 32-bit one. Both are required and always written.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SPvaiBegin")]
    public class C2SPvaiBegin : IExtensible
    {
        private long _opponent;
		[ProtoMember(1, IsRequired = true, Name=@"opponent", DataFormat = DataFormat.TwosComplement)]
		public long opponent
		{
			get { return _opponent; }
			set { _opponent = value; }
		}
		private int _type;
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// Both members are optional strings defaulting to "". A request with only order_id set carries
    /// tag 2 alone.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SAppStoreBook")]
    public class C2SAppStoreBook : IExtensible
    {
        private string _book_id = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"book_id", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string book_id
		{
			get { return _book_id; }
			set { _book_id = value; }
		}
		private string _order_id = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string order_id
		{
			get { return _order_id; }
			set { _order_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// landId is 32-bit and price is 64-bit, and both are required. price values beyond the int
    /// range, such as 5000000000, fit here and would not fit in landId.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarBid")]
    public class C2SUnionWarBid : IExtensible
    {
        private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		/// <summary>
		/// A long varint, so any value from 0 up to long.MaxValue takes at most 9 bytes, while
		/// negatives take 10.
		/// </summary>
		private long _price;
		[ProtoMember(2, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
		public long price
		{
			get { return _price; }
			set { _price = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// The three required fields are written in tag order. voteType is passed through as a raw int,
    /// with no range enforced by this class.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarVote")]
    public class C2SUnionWarVote : IExtensible
    {
        private long _unionId;
		[ProtoMember(1, IsRequired = true, Name=@"unionId", DataFormat = DataFormat.TwosComplement)]
		public long unionId
		{
			get { return _unionId; }
			set { _unionId = value; }
		}
		private int _landId;
		[ProtoMember(2, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private int _voteType;
		[ProtoMember(3, IsRequired = true, Name=@"voteType", DataFormat = DataFormat.TwosComplement)]
		public int voteType
		{
			get { return _voteType; }
			set { _voteType = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// The smallest message in this group: one required landId under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarOut")]
    public class C2SUnionWarOut : IExtensible
    {
        private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// Both role ids are required, so a missing player must still be sent as some long value. Zero
    /// is written explicitly rather than omitted.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarTeamPlayers")]
    public class C2SUnionWarTeamPlayers : IExtensible
    {
        private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private long _roleId1;
		[ProtoMember(2, IsRequired = true, Name=@"roleId1", DataFormat = DataFormat.TwosComplement)]
		public long roleId1
		{
			get { return _roleId1; }
			set { _roleId1 = value; }
		}
		private long _roleId2;
		[ProtoMember(3, IsRequired = true, Name=@"roleId2", DataFormat = DataFormat.TwosComplement)]
		public long roleId2
		{
			get { return _roleId2; }
			set { _roleId2 = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// landId and teamId are both required ints under tags 1 and 2. The same pair opens the PvP
    /// result message below, so the first two tags line up between them.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarTeamLoaded")]
    public class C2SUnionWarTeamLoaded : IExtensible
    {
        private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private int _teamId;
		[ProtoMember(2, IsRequired = true, Name=@"teamId", DataFormat = DataFormat.TwosComplement)]
		public int teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// This extends the landId and teamId pair with loster at tag 3 and leftBlood at tag 4. All
    /// four are required and always present.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarTeamPvPResult")]
    public class C2SUnionWarTeamPvPResult : IExtensible
    {
        private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private int _teamId;
		[ProtoMember(2, IsRequired = true, Name=@"teamId", DataFormat = DataFormat.TwosComplement)]
		public int teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private long _loster;
		[ProtoMember(3, IsRequired = true, Name=@"loster", DataFormat = DataFormat.TwosComplement)]
		public long loster
		{
			get { return _loster; }
			set { _loster = value; }
		}
		/// <summary>
		/// A required int; a value of 0 is still written, unlike the optional zeros elsewhere in
		/// this file.
		/// </summary>
		private int _leftBlood;
		[ProtoMember(4, IsRequired = true, Name=@"leftBlood", DataFormat = DataFormat.TwosComplement)]
		public int leftBlood
		{
			get { return _leftBlood; }
			set { _leftBlood = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// Reuses landId at tag 1 but moves leftBlood to tag 2. It cannot be decoded as the PvP result
    /// message, where tag 2 is teamId.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarUpdateBlood")]
    public class C2SUnionWarUpdateBlood : IExtensible
    {
        private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private int _leftBlood;
		[ProtoMember(2, IsRequired = true, Name=@"leftBlood", DataFormat = DataFormat.TwosComplement)]
		public int leftBlood
		{
			get { return _leftBlood; }
			set { _leftBlood = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// Carries a 32-bit landId and a 64-bit roleId, both required.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SUnionWarKick")]
    public class C2SUnionWarKick : IExtensible
    {
        private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private long _roleId;
		[ProtoMember(2, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// Pairs a required type with a repeated list of ids. The list has no `IsRequired` flag, so an
    /// empty list adds nothing to the message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SKnockEgg")]
    public class C2SKnockEgg : IExtensible
    {
        private int _type;
		[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// The list is created once and exposed through a getter only. Callers fill it with Add,
		/// and deserialization appends into this same instance rather than replacing it. It is not
		/// marked packed, so each id is written as its own tag-2 entry; three ids give three keys,
		/// each with a varint.
		/// </summary>
		private readonly List<long> _egg_ids = new List<long>();
		[ProtoMember(2, Name=@"egg_ids", DataFormat = DataFormat.TwosComplement)]
		public List<long> egg_ids
		{
			get { return _egg_ids; }
		}
		  
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// rewardType and rewardId are both required ints written under tags 1 and 2, even when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SStructCopyActivityGetReward")]
    public class C2SStructCopyActivityGetReward : IExtensible
    {
        private int _rewardType;
		[ProtoMember(1, IsRequired = true, Name=@"rewardType", DataFormat = DataFormat.TwosComplement)]
		public int rewardType
		{
			get { return _rewardType; }
			set { _rewardType = value; }
		}
		private int _rewardId;
		[ProtoMember(2, IsRequired = true, Name=@"rewardId", DataFormat = DataFormat.TwosComplement)]
		public int rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// timing_type and timing_id are required ints, always written in tag order 1 then 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SStructTimingReward")]
    public class C2SStructTimingReward : IExtensible
    {
        private int _timing_type;
		[ProtoMember(1, IsRequired = true, Name=@"timing_type", DataFormat = DataFormat.TwosComplement)]
		public int timing_type
		{
			get { return _timing_type; }
			set { _timing_type = value; }
		}
		private int _timing_id;
		/// <summary>
		/// A required int with no range enforced by this class; the receiver sees exactly the value
		/// set here, including 0 or negatives.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"timing_id", DataFormat = DataFormat.TwosComplement)]
		public int timing_id
		{
			get { return _timing_id; }
			set { _timing_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
