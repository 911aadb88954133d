/*
 * Defines the message classes that protobuf-net reads from and writes to the socket connection's
 * binary format. Each public property is bound to a numbered protobuf field by its ProtoMember
 * tag, and the tag number, not the property name, decides where the value goes on the wire. Some
 * classes hold lists of other message types, and those lists are written as repeated embedded
 * messages, so an outer object and its items serialize in one pass. Members marked IsRequired are
 * always written. Optional members that carry a DefaultValue are dropped whenever they equal that
 * default. Every class also keeps a private extension slot through IExtensible, so fields with
 * undeclared tags survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
    /// <summary>
    /// The contract Name is the message name protobuf-net reports for this type. Encoding is keyed
    /// by the numeric tags, so renaming a property leaves the bytes unchanged, while renumbering a
    /// tag breaks compatibility with existing payloads.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructLifeStoneEquip")]
    public class StructLifeStoneEquip : IExtensible
    {
        private int _open_size;
        /// <summary>
        /// TwosComplement is a plain varint. Tag 1 gets the key byte (1&lt;&lt;3)|0 = 0x08,
        /// followed by the value, so open_size 300 encodes as 08 AC 02. A negative int is
        /// sign-extended and always takes ten bytes. Because the member is required, a value of 0
        /// is still written as 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"open_size", DataFormat = DataFormat.TwosComplement)]
        public int open_size
        {
            get { return _open_size; }
            set { _open_size = value; }
        }
        private int _group_type;
        [ProtoMember(2, IsRequired = true, Name = @"group_type", DataFormat = DataFormat.TwosComplement)]
        public int group_type
        {
            get { return _group_type; }
            set { _group_type = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so it is never null and protobuf-net fills
        /// it by adding each decoded item. An empty list writes nothing. Merging a second payload
        /// into the same instance appends its items instead of replacing the existing ones.
        /// </summary>
        private readonly List<StructLifeStoneAttr> _lifeStoneAttr = new List<StructLifeStoneAttr>();
        /// <summary>
        /// Each element becomes its own length-delimited record under key (3&lt;&lt;3)|2 = 0x1A,
        /// followed by the element's byte length and body. Two attributes therefore produce two
        /// 0x1A records, kept in list order.
        /// </summary>
        [ProtoMember(3, Name = @"lifeStoneAttr", DataFormat = DataFormat.Default)]
        public List<StructLifeStoneAttr> lifeStoneAttr
        {
            get { return _lifeStoneAttr; }
        }
        /// <summary>
        /// Stores the raw bytes of any tags this class does not declare, and those bytes are
        /// written back out on the next serialization. It stays null until protobuf-net asks for it
        /// with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This explicit interface implementation is only reachable through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the store on demand when
        /// createIfMissing is true. Otherwise it returns whatever the field already holds, which
        /// can be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are required, so even a fresh instance serializes as four bytes: 08 00 10 00.
    /// Those are the keys for tags 1 and 2, each followed by a zero varint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructLifeStoneEquipOpenSize")]
    public class StructLifeStoneEquipOpenSize : IExtensible
    {
        private int _group;
        [ProtoMember(1, IsRequired = true, Name = @"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        private int _open_size;
        [ProtoMember(2, IsRequired = true, Name = @"open_size", DataFormat = DataFormat.TwosComplement)]
        public int open_size
        {
            get { return _open_size; }
            set { _open_size = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All five int members are required and written in tag order 1 through 5, with keys 0x08,
    /// 0x10, 0x18, 0x20 and 0x28. A reader matches each value by its tag, not by its position in
    /// the stream.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructLifeStoneMove")]
    public class StructLifeStoneMove : IExtensible
    {
        private int _src_item_id;
        [ProtoMember(1, IsRequired = true, Name = @"src_item_id", DataFormat = DataFormat.TwosComplement)]
        public int src_item_id
        {
            get { return _src_item_id; }
            set { _src_item_id = value; }
        }
        private int _dest_item_id;
        [ProtoMember(2, IsRequired = true, Name = @"dest_item_id", DataFormat = DataFormat.TwosComplement)]
        public int dest_item_id
        {
            get { return _dest_item_id; }
            set { _dest_item_id = value; }
        }
        private int _pre;
        [ProtoMember(3, IsRequired = true, Name = @"pre", DataFormat = DataFormat.TwosComplement)]
        public int pre
        {
            get { return _pre; }
            set { _pre = value; }
        }
        private int _suf;
        [ProtoMember(4, IsRequired = true, Name = @"suf", DataFormat = DataFormat.TwosComplement)]
        public int suf
        {
            get { return _suf; }
            set { _suf = value; }
        }
        private int _group_type;
        [ProtoMember(5, IsRequired = true, Name = @"group_type", DataFormat = DataFormat.TwosComplement)]
        public int group_type
        {
            get { return _group_type; }
            set { _group_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required counters. With win_times 3 and lose_times 1, the complete message is the four
    /// bytes 08 03 10 01.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructPvpVictoryInfo")]
    public class StructPvpVictoryInfo : IExtensible
    {
        private int _win_times;
        [ProtoMember(1, IsRequired = true, Name = @"win_times", DataFormat = DataFormat.TwosComplement)]
        public int win_times
        {
            get { return _win_times; }
            set { _win_times = value; }
        }
        private int _lose_times;
        [ProtoMember(2, IsRequired = true, Name = @"lose_times", DataFormat = DataFormat.TwosComplement)]
        public int lose_times
        {
            get { return _lose_times; }
            set { _lose_times = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"StructRoleSchema")]
    public class StructRoleSchema : IExtensible
    {
        /// <summary>
        /// Both ids are 64-bit but still varint-encoded, so small values stay short: an id of 1
        /// costs a single byte after the key, while a negative long costs ten.
        /// </summary>
        private long _role_id;
        [ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private long _user_id;
        [ProtoMember(2, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// This string has no initializer, unlike the strings in StructFriend. If incoming bytes
        /// lack tag 3, the property stays null. When present, it is written as key 0x1A, a length
        /// varint, and the UTF-8 bytes.
        /// </summary>
        private string _role_name;
        [ProtoMember(3, IsRequired = true, Name = @"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private int _role_level;
        [ProtoMember(4, IsRequired = true, Name = @"role_level", DataFormat = DataFormat.TwosComplement)]
        public int role_level
        {
            get { return _role_level; }
            set { _role_level = value; }
        }
        private int _profession;
        [ProtoMember(5, IsRequired = true, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        private int _crystal;
        [ProtoMember(6, IsRequired = true, Name = @"crystal", DataFormat = DataFormat.TwosComplement)]
        public int crystal
        {
            get { return _crystal; }
            set { _crystal = value; }
        }
        private int _weapon;
        /// <summary>
        /// weapon, body and fashion are optional with default 0, so a zero value is not written. A
        /// role with weapon 5 and the other two at 0 adds only 38 05 for tag 7. Reading a payload
        /// without these tags leaves the fields at 0, which matches the declared default.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"weapon", DataFormat = DataFormat.TwosComplement)]
        public int weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }
        private int _body;
        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"body", DataFormat = DataFormat.TwosComplement)]
        public int body
        {
            get { return _body; }
            set { _body = value; }
        }
        private int _fashion;
        /// <summary>
        /// The order of the attributes has no effect. fashion behaves exactly like weapon and body,
        /// and is written under key 0x48 only when it is non-zero.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"fashion", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int fashion
        {
            get { return _fashion; }
            set { _fashion = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"StructAfkReward")]
    public class StructAfkReward : IExtensible
    {
        private int _afk_call_index;
        [ProtoMember(1, IsRequired = true, Name = @"afk_call_index", DataFormat = DataFormat.TwosComplement)]
        public int afk_call_index
        {
            get { return _afk_call_index; }
            set { _afk_call_index = value; }
        }
        /// <summary>
        /// rewards repeats tag 2 as embedded messages with key 0x12 for each item. Since the list
        /// is created here, a payload with no rewards yields an empty list rather than null.
        /// </summary>
        private readonly List<StructReward> _rewards = new List<StructReward>();
        [ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<StructReward> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This class has the same two required varint fields at tags 1 and 2 as StructCount, so bytes
    /// written for either type decode into the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructDayCount")]
    public class StructDayCount : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _count;
        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"StructCount")]
    public class StructCount : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _count;
        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Six required ints, so every instance writes all six keys, 0x08 through 0x30, even when the
    /// values are zero. An all-zero message is therefore twelve bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructBuffer")]
    public class StructBuffer : IExtensible
    {
        private int _effect_Id;
        [ProtoMember(1, IsRequired = true, Name = @"effect_Id", DataFormat = DataFormat.TwosComplement)]
        public int effect_Id
        {
            get { return _effect_Id; }
            set { _effect_Id = value; }
        }
        private int _arg1;
        [ProtoMember(2, IsRequired = true, Name = @"arg1", DataFormat = DataFormat.TwosComplement)]
        public int arg1
        {
            get { return _arg1; }
            set { _arg1 = value; }
        }
        private int _arg2;
        [ProtoMember(3, IsRequired = true, Name = @"arg2", DataFormat = DataFormat.TwosComplement)]
        public int arg2
        {
            get { return _arg2; }
            set { _arg2 = value; }
        }
        private int _arg3;
        [ProtoMember(4, IsRequired = true, Name = @"arg3", DataFormat = DataFormat.TwosComplement)]
        public int arg3
        {
            get { return _arg3; }
            set { _arg3 = value; }
        }
        private int _buffer_level;
        [ProtoMember(5, IsRequired = true, Name = @"buffer_level", DataFormat = DataFormat.TwosComplement)]
        public int buffer_level
        {
            get { return _buffer_level; }
            set { _buffer_level = value; }
        }
        private int _buffer_time;
        [ProtoMember(6, IsRequired = true, Name = @"buffer_time", DataFormat = DataFormat.TwosComplement)]
        public int buffer_time
        {
            get { return _buffer_time; }
            set { _buffer_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// ball_id is always written, but light_pro is written only when it is non-zero. A ball with
    /// light_pro 0 serializes as just 08 followed by the id varint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructBall")]
    public class StructBall : IExtensible
    {
        private int _ball_id;
        [ProtoMember(1, IsRequired = true, Name = @"ball_id", DataFormat = DataFormat.TwosComplement)]
        public int ball_id
        {
            get { return _ball_id; }
            set { _ball_id = value; }
        }
        private int _light_pro;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"light_pro", DataFormat = DataFormat.TwosComplement)]
        public int light_pro
        {
            get { return _light_pro; }
            set { _light_pro = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only roleId is required. The twelve other members are optional and dropped when they equal
    /// their defaults, so a friend with only roleId set writes nothing but key 0x08 and the id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructFriend")]
    public class StructFriend : IExtensible
    {
        private long _roleId;
        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// Starts as string.Empty, the same value as its DefaultValue. A payload without tag 2
        /// therefore leaves the property non-null, unlike the uninitialized strings in the other
        /// classes.
        /// </summary>
        private string _role_name = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private int _level;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _profession;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        private int _is_online;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"is_online", DataFormat = DataFormat.TwosComplement)]
        public int is_online
        {
            get { return _is_online; }
            set { _is_online = value; }
        }
        private int _can_bless;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"can_bless", DataFormat = DataFormat.TwosComplement)]
        public int can_bless
        {
            get { return _can_bless; }
            set { _can_bless = value; }
        }
        private long _fight_capacity;
        /// <summary>
        /// This is an optional 64-bit field: it is omitted when 0 and otherwise written as key 0x38
        /// plus a varint. For example, 1000 becomes 38 E8 07.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(7, IsRequired = false, Name = @"fight_capacity", DataFormat = DataFormat.TwosComplement)]
        public long fight_capacity
        {
            get { return _fight_capacity; }
            set { _fight_capacity = value; }
        }
        /// <summary>
        /// Like role_name, it starts as string.Empty so that a payload missing tag 8 still leaves a
        /// non-null string.
        /// </summary>
        private string _sign_state = string.Empty;
        [ProtoMember(8, IsRequired = false, Name = @"sign_state", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sign_state
        {
            get { return _sign_state; }
            set { _sign_state = value; }
        }
        private int _state;
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _key_number;
        /// <summary>
        /// Field numbers up to 15 still fit a one-byte key, so tags 10 through 13 cost no more than
        /// the lower tags. The key for key_number is (10&lt;&lt;3)|0 = 0x50.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = @"key_number", DataFormat = DataFormat.TwosComplement)]
        public int key_number
        {
            get { return _key_number; }
            set { _key_number = value; }
        }
        private int _canSend;
        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = @"canSend", DataFormat = DataFormat.TwosComplement)]
        public int canSend
        {
            get { return _canSend; }
            set { _canSend = value; }
        }
        private int _got_energy;
        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = @"got_energy", DataFormat = DataFormat.TwosComplement)]
        public int got_energy
        {
            get { return _got_energy; }
            set { _got_energy = value; }
        }
        private int _got_energy_state;
        [DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = @"got_energy_state", DataFormat = DataFormat.TwosComplement)]
        public int got_energy_state
        {
            get { return _got_energy_state; }
            set { _got_energy_state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Every member is optional with default 0, so an all-zero entry serializes to zero bytes.
    /// Inside StructGlyphsHole's list, such an entry appears as just the key 0x1A and a length of
    /// 00.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructGlyphsInfo")]
    public class StructGlyphsInfo : IExtensible
    {
        private int _infoId;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId; }
            set { _infoId = value; }
        }
        private int _effect;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"effect", DataFormat = DataFormat.TwosComplement)]
        public int effect
        {
            get { return _effect; }
            set { _effect = value; }
        }
        /// <summary>
        /// The property is itself named value, but inside the setter the name value refers to the
        /// implicit parameter. The assignment below therefore stores the incoming argument into
        /// _value.
        /// </summary>
        private int _value;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private int _is_locked;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"is_locked", DataFormat = DataFormat.TwosComplement)]
        public int is_locked
        {
            get { return _is_locked; }
            set { _is_locked = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"StructGlyphsHole")]
    public class StructGlyphsHole : IExtensible
    {
        private int _hole;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"hole", DataFormat = DataFormat.TwosComplement)]
        public int hole
        {
            get { return _hole; }
            set { _hole = value; }
        }
        private int _glyphsId;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"glyphsId", DataFormat = DataFormat.TwosComplement)]
        public int glyphsId
        {
            get { return _glyphsId; }
            set { _glyphsId = value; }
        }
        /// <summary>
        /// Each StructGlyphsInfo is written as its own length-prefixed record under tag 3, and the
        /// items are read back in the order they were written.
        /// </summary>
        private readonly List<StructGlyphsInfo> _glyphs_infos = new List<StructGlyphsInfo>();
        [ProtoMember(3, Name = @"glyphs_infos", DataFormat = DataFormat.Default)]
        public List<StructGlyphsInfo> glyphs_infos
        {
            get { return _glyphs_infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tags 1 through 8 are required and written every time, even when zero or empty. Tags 9 to 11
    /// are optional and are skipped while they hold zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructTradeUnionMember")]
    public class StructTradeUnionMember : IExtensible
    {
        private long _tradeId;
        [ProtoMember(1, IsRequired = true, Name = @"tradeId", DataFormat = DataFormat.TwosComplement)]
        public long tradeId
        {
            get { return _tradeId; }
            set { _tradeId = value; }
        }
        private long _roleId;
        [ProtoMember(2, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// This string has no initializer, so the property stays null when the incoming bytes lack
        /// tag 3.
        /// </summary>
        private string _name;
        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _roleLevel;
        [ProtoMember(4, IsRequired = true, Name = @"roleLevel", DataFormat = DataFormat.TwosComplement)]
        public int roleLevel
        {
            get { return _roleLevel; }
            set { _roleLevel = value; }
        }
        private int _officialType;
        [ProtoMember(5, IsRequired = true, Name = @"officialType", DataFormat = DataFormat.TwosComplement)]
        public int officialType
        {
            get { return _officialType; }
            set { _officialType = value; }
        }
        private long _contribution;
        [ProtoMember(6, IsRequired = true, Name = @"contribution", DataFormat = DataFormat.TwosComplement)]
        public long contribution
        {
            get { return _contribution; }
            set { _contribution = value; }
        }
        private long _loginTime;
        [ProtoMember(7, IsRequired = true, Name = @"loginTime", DataFormat = DataFormat.TwosComplement)]
        public long loginTime
        {
            get { return _loginTime; }
            set { _loginTime = value; }
        }
        private int _isOnline;
        [ProtoMember(8, IsRequired = true, Name = @"isOnline", DataFormat = DataFormat.TwosComplement)]
        public int isOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }
        private int _profession;
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        private long _left_contribution;
        [DefaultValue(0L)]
        [ProtoMember(10, IsRequired = false, Name = @"left_contribution", DataFormat = DataFormat.TwosComplement)]
        public long left_contribution
        {
            get { return _left_contribution; }
            set { _left_contribution = value; }
        }
        /// <summary>
        /// fight_capacity is an int here, while StructFriend and StructTradeUnion declare it as a
        /// long. Both use varint encoding, so values within int range produce identical bytes under
        /// either declaration.
        /// </summary>
        private int _fight_capacity;
        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = @"fight_capacity", DataFormat = DataFormat.TwosComplement)]
        public int fight_capacity
        {
            get { return _fight_capacity; }
            set { _fight_capacity = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Required scalars and strings sit alongside a nested member list at tag 10, placed between
    /// required tags 9 and 11. Decoding goes by tag, so where a member sits in the class has no
    /// effect on the bytes it reads.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StructTradeUnion")]
    public class StructTradeUnion : IExtensible
    {
        private long _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _notice;
        [ProtoMember(3, IsRequired = true, Name = @"notice", DataFormat = DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        private long _roleId;
        [ProtoMember(4, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private string _roleName;
        [ProtoMember(5, IsRequired = true, Name = @"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        private int _level;
        [ProtoMember(6, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private long _exp;
        [ProtoMember(7, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _currentCount;
        [ProtoMember(8, IsRequired = true, Name = @"currentCount", DataFormat = DataFormat.TwosComplement)]
        public int currentCount
        {
            get { return _currentCount; }
            set { _currentCount = value; }
        }
        /// <summary>
        /// createTime is carried as a length-prefixed string rather than a varint, and nothing in
        /// this class parses it.
        /// </summary>
        private string _createTime;
        [ProtoMember(9, IsRequired = true, Name = @"createTime", DataFormat = DataFormat.Default)]
        public string createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// Each member record is keyed (10&lt;&lt;3)|2 = 0x52. A union with three members writes
        /// three 0x52 records, each holding a complete StructTradeUnionMember with that member's
        /// own required fields.
        /// </summary>
        private readonly List<StructTradeUnionMember> _tradeUnionMember = new List<StructTradeUnionMember>();
        [ProtoMember(10, Name = @"tradeUnionMember", DataFormat = DataFormat.Default)]
        public List<StructTradeUnionMember> tradeUnionMember
        {
            get { return _tradeUnionMember; }
        }
        private int _isApplied;
        [ProtoMember(11, IsRequired = true, Name = @"isApplied", DataFormat = DataFormat.TwosComplement)]
        public int isApplied
        {
            get { return _isApplied; }
            set { _isApplied = value; }
        }
        private long _contribution;
        [ProtoMember(12, IsRequired = true, Name = @"contribution", DataFormat = DataFormat.TwosComplement)]
        public long contribution
        {
            get { return _contribution; }
            set { _contribution = value; }
        }
        private long _fight_capacity;
        /// <summary>
        /// This is the only optional member of the union. It is written under key (13&lt;&lt;3)|0 =
        /// 0x68 only when it is non-zero.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(13, IsRequired = false, Name = @"fight_capacity", DataFormat = DataFormat.TwosComplement)]
        public long fight_capacity
        {
            get { return _fight_capacity; }
            set { _fight_capacity = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
