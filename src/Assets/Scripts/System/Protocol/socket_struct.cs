/*
 * Defines the protobuf-net message contracts that protobuf-net encodes and decodes. Each class is
 * a plain data holder: a public parameterless constructor, one backing field per member, a
 * property tagged with a wire number, and an extension slot for unknown tags. Apart from the
 * extension accessor, the classes contain only field-backed properties. The attributes decide
 * which tag each value is written under, whether a default value is left off the wire, and how
 * integers and strings are encoded. Some contracts nest others: StructGateInfo lists
 * StructServerInfo, StructAssistantAttr lists StructAssistant and StructAssistantReward, and
 * several room and ranking rows carry a StructPlayerInfo.
 */
namespace socket_struct
{
    /// <summary>
    /// Serializable also lets the type go through .NET runtime serialization. The ProtoContract
    /// Name is the message name used in schema output. It has no effect on the binary bytes, which
    /// are keyed only by the ProtoMember numbers below, so renaming a property is harmless but
    /// changing a number breaks compatibility with existing encoded data.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructTradeUnionApply")]
    public class StructTradeUnionApply : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// None of these backing fields has an initializer. Before anything is set or read, the
        /// numeric fields hold 0 and _roleName holds null.
        /// </summary>
        private long _roleId;
        private string _roleName;
        private int _level;
        private int _order;
        private long _applyTime;
        private long _fight_capacity;
        /// <summary>
        /// Holds decoded fields whose tag numbers this class does not declare, so a message from a
        /// wider schema can be read and written back without dropping them. It stays null until the
        /// serializer or a caller asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The serializer needs a public parameterless constructor so it can create an instance
        /// before filling its members from the stream.
        /// </summary>
        public StructTradeUnionApply()
        {
        }

        /// <summary>
        /// Implemented explicitly, so the method is reachable only through an IExtensible reference
        /// and does not appear on the class's public surface.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject creates the store on demand when createIfMissing is
            // true and stores it back through the ref parameter. With false it returns the current
            // value, which is null if no unknown fields were met.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement is a plain varint. For tag 1 the key byte is (1 &lt;&lt; 3) | 0 = 0x08,
        /// so a roleId of 300 is written as 0x08 0xAC 0x02. A negative value takes the full ten
        /// varint bytes. IsRequired true makes the field written even when it equals 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Strings use the length-delimited wire type: the key is (2 &lt;&lt; 3) | 2 = 0x12,
        /// followed by the UTF-8 byte count and the bytes. Because the field is required, a value
        /// is expected here even though the backing field starts out null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// applyTime is a 64-bit long, so a value above int.MaxValue (2147483647) survives the
        /// round trip, unlike the int members of this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "applyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long applyTime
        {
            get { return _applyTime; }
            set { _applyTime = value; }
        }

        /// <summary>
        /// The only optional member of this contract. With IsRequired false and DefaultValue 0L, a
        /// value of 0 is left off the wire. A message without tag 6 leaves the property at its
        /// field's initial 0, so a reader cannot tell an explicit 0 from an absent one. The 0L
        /// literal matches the property's long type.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "fight_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fight_capacity
        {
            get { return _fight_capacity; }
            set { _fight_capacity = value; }
        }
    }

    /// <summary>
    /// Three required ints under tags 1 to 3. Each is written even when zero, so an all-zero
    /// instance still encodes to six bytes: one key byte and one value byte per field.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructRoleTraining")]
    public class StructRoleTraining : global::ProtoBuf.IExtensible
    {
        private int _attr0;
        private int _attr1;
        private int _attr2;
        private global::ProtoBuf.IExtension extensionObject;

        public StructRoleTraining()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "attr0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr0
        {
            get { return _attr0; }
            set { _attr0 = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "attr1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr1
        {
            get { return _attr1; }
            set { _attr1 = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "attr2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr2
        {
            get { return _attr2; }
            set { _attr2 = value; }
        }
    }

    /// <summary>
    /// Pairs a required star_count with a repeated list of StructReward entries.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructChapterReward")]
    public class StructChapterReward : global::ProtoBuf.IExtensible
    {
        private int _star_count;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created inline and readonly, so the list is never null and can't be replaced. With no
        /// setter on the property, protobuf-net fills it by adding items, so decoding into an
        /// instance that already holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<StructReward> _rewards = new global::System.Collections.Generic.List<StructReward>();

        public StructChapterReward()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "star_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star_count
        {
            get { return _star_count; }
            set { _star_count = value; }
        }

        /// <summary>
        /// IsRequired is not set because a repeated member has no single presence. Each
        /// StructReward is written as its own tag 2 length-delimited entry, in list order, and an
        /// empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StructReward> rewards
        {
            get { return _rewards; }
        }
    }

    /// <summary>
    /// Ten members: tags 1 to 9 are required and are always written, while type under tag 10 is
    /// optional and omitted when 0.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructMall")]
    public class StructMall : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _item_id;
        private int _count;
        private int _mall_type;
        private int _mall_tex;
        private int _discount;
        private long _start_time;
        private long _end_time;
        private int _order;
        private int _type;
        private global::ProtoBuf.IExtension extensionObject;

        public StructMall()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "mall_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mall_type
        {
            get { return _mall_type; }
            set { _mall_type = value; }
        }

        /// <summary>
        /// mall_tex is carried as a plain varint int like its neighbours; nothing in this class
        /// constrains its range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "mall_tex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mall_tex
        {
            get { return _mall_tex; }
            set { _mall_tex = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int discount
        {
            get { return _discount; }
            set { _discount = value; }
        }

        /// <summary>
        /// start_time and end_time are 64-bit varints under tags 7 and 8. Both are written even
        /// when 0, and the class does not check that start_time is not after end_time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// The key for tag 10 is (10 &lt;&lt; 3) | 0 = 80, which is 0x50. That still fits in one
        /// byte, since tags up to 15 take a single key byte. The value is left out entirely when it
        /// equals 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    /// <summary>
    /// Four required ints followed by an optional order. An order of 0 is not written, and a
    /// missing tag 5 reads back as 0.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructAssistant")]
    public class StructAssistant : global::ProtoBuf.IExtensible
    {
        private int _type;
        private int _used;
        private int _max;
        private int _can_find;
        private int _order;
        private global::ProtoBuf.IExtension extensionObject;

        public StructAssistant()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "used", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int used
        {
            get { return _used; }
            set { _used = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// can_find is an int rather than a bool, so its wire form is a varint of whatever integer
        /// is set, not a one-byte flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "can_find", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int can_find
        {
            get { return _can_find; }
            set { _can_find = value; }
        }

        [global::System.ComponentModel.DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }
    }

    /// <summary>
    /// Two required ints. is_reward is an int, so any integer value is encoded as given rather than
    /// being narrowed to true or false.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructAssistantReward")]
    public class StructAssistantReward : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _is_reward;
        private global::ProtoBuf.IExtension extensionObject;

        public StructAssistantReward()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "is_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_reward
        {
            get { return _is_reward; }
            set { _is_reward = value; }
        }
    }

    /// <summary>
    /// Mixes repeated and single members: assistants under tag 1, liveness under tag 2, rewards
    /// under tag 3 and the optional day under tag 4. The wire layout follows these tag numbers, not
    /// the order of the field declarations.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructAssistantAttr")]
    public class StructAssistantAttr : global::ProtoBuf.IExtensible
    {
        private int _liveness;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Both lists are inline and readonly, so they are never null. Decoding appends to whatever
        /// entries they already hold.
        /// </summary>
        private readonly global::System.Collections.Generic.List<StructAssistant> _assistants = new global::System.Collections.Generic.List<StructAssistant>();
        private readonly global::System.Collections.Generic.List<StructAssistantReward> _rewards = new global::System.Collections.Generic.List<StructAssistantReward>();
        /// <summary>
        /// Initialized to "" to equal its DefaultValue. A new instance, or a decoded one without
        /// tag 4, reads as an empty string rather than null, and an empty day is not written.
        /// </summary>
        private string _day = "";

        public StructAssistantAttr()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, Name = "assistants", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StructAssistant> assistants
        {
            get { return _assistants; }
        }

        /// <summary>
        /// liveness is required even though it sits between two repeated members, so it is written
        /// even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "liveness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int liveness
        {
            get { return _liveness; }
            set { _liveness = value; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = "rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StructAssistantReward> rewards
        {
            get { return _rewards; }
        }

        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "day", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string day
        {
            get { return _day; }
            set { _day = value; }
        }
    }

    /// <summary>
    /// Three required ints under tags 1 to 3. Nothing in the class ties current_floor to max_floor;
    /// any pair of values is encoded as given.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructTowerAttr")]
    public class StructTowerAttr : global::ProtoBuf.IExtensible
    {
        private int _level;
        private int _current_floor;
        private int _max_floor;
        private global::ProtoBuf.IExtension extensionObject;

        public StructTowerAttr()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "current_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current_floor
        {
            get { return _current_floor; }
            set { _current_floor = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "max_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_floor
        {
            get { return _max_floor; }
            set { _max_floor = value; }
        }
    }

    /// <summary>
    /// Optional and required members are interleaved here: desc (tag 6) and conn_ID (tag 8) are
    /// optional, while recommend (tag 7) is required. Encoding order follows the tag numbers, not
    /// the order in which the members appear in source.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructServerInfo")]
    public class StructServerInfo : global::ProtoBuf.IExtensible
    {
        private int _server_id;
        /// <summary>
        /// server_name and server_ip start null and have no default, unlike desc and conn_ID below.
        /// </summary>
        private string _server_name;
        private string _server_ip;
        private int _state;
        private int _roles;
        private int _recommend;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// _desc and _conn_ID start as "" to match their DefaultValue(""). An unset instance
        /// therefore omits both fields, and a decoded message missing tag 6 or 8 yields "" rather
        /// than null.
        /// </summary>
        private string _desc = "";
        private string _conn_ID = "";

        public StructServerInfo()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "server_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string server_name
        {
            get { return _server_name; }
            set { _server_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "server_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string server_ip
        {
            get { return _server_ip; }
            set { _server_ip = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// roles is optional, so a count of 0 is not sent and reads back as 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "roles", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roles
        {
            get { return _roles; }
            set { _roles = value; }
        }

        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        /// <summary>
        /// Required despite being declared after the optional desc. It is written under tag 7 even
        /// when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "recommend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recommend
        {
            get { return _recommend; }
            set { _recommend = value; }
        }

        /// <summary>
        /// The order of the two attributes on a member does not matter. This member behaves like
        /// desc: it is omitted when it equals "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "conn_ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string conn_ID
        {
            get { return _conn_ID; }
            set { _conn_ID = value; }
        }
    }

    /// <summary>
    /// Wraps a list of StructServerInfo entries with its own id, name and a required newServer int
    /// under tag 4.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructGateInfo")]
    public class StructGateInfo : global::ProtoBuf.IExtensible
    {
        private int _gate_id;
        private string _gate_name;
        private int _newServer;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and created inline, so it is never null. Each nested StructServerInfo is
        /// written as a length-delimited tag 3 entry, and decoding appends to the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<StructServerInfo> _servers = new global::System.Collections.Generic.List<StructServerInfo>();

        public StructGateInfo()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "gate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gate_id
        {
            get { return _gate_id; }
            set { _gate_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "gate_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gate_name
        {
            get { return _gate_name; }
            set { _gate_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = "servers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StructServerInfo> servers
        {
            get { return _servers; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "newServer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int newServer
        {
            get { return _newServer; }
            set { _newServer = value; }
        }
    }

    /// <summary>
    /// Contains one repeated member and nothing else. An empty list encodes to zero bytes, and
    /// decoding zero bytes gives back an instance with an empty, non-null list.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructMonsters")]
    public class StructMonsters : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<StructMonsterCount> _monsters = new global::System.Collections.Generic.List<StructMonsterCount>();

        public StructMonsters()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, Name = "monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StructMonsterCount> monsters
        {
            get { return _monsters; }
        }
    }

    /// <summary>
    /// item_id and count are required, while state is optional with default 0. A state of 0 is not
    /// written, and an absent tag 3 reads back as 0.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructItemCount")]
    public class StructItemCount : global::ProtoBuf.IExtensible
    {
        private int _item_id;
        private int _count;
        private int _state;
        private global::ProtoBuf.IExtension extensionObject;

        public StructItemCount()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
    }

    /// <summary>
    /// Wraps a single repeated list of StructItemCount under tag 1. As with the other list
    /// wrappers, an empty list produces an empty message.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructItemCountList")]
    public class StructItemCountList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<StructItemCount> _itemList = new global::System.Collections.Generic.List<StructItemCount>();

        public StructItemCountList()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, Name = "itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StructItemCount> itemList
        {
            get { return _itemList; }
        }
    }

    /// <summary>
    /// Four required ints under tags 1 to 4. All four are written even when zero, and no relation
    /// between them is enforced here.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructEggItemCount")]
    public class StructEggItemCount : global::ProtoBuf.IExtensible
    {
        private int _index;
        private int _item_id;
        private int _count;
        private int _times;
        private global::ProtoBuf.IExtension extensionObject;

        public StructEggItemCount()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
    }

    /// <summary>
    /// Seven required members. room_name and ownerName are strings whose backing fields start null,
    /// so a caller fills them before encoding.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructPveBattleRoom")]
    public class StructPveBattleRoom : global::ProtoBuf.IExtensible
    {
        private int _room_id;
        private string _room_name;
        private int _copy_id;
        private int _state;
        /// <summary>
        /// size and playerCount are independent ints; the class does not keep playerCount within
        /// size.
        /// </summary>
        private int _size;
        private int _playerCount;
        private string _ownerName;
        private global::ProtoBuf.IExtension extensionObject;

        public StructPveBattleRoom()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int room_id
        {
            get { return _room_id; }
            set { _room_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "room_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string room_name
        {
            get { return _room_name; }
            set { _room_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "copy_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int copy_id
        {
            get { return _copy_id; }
            set { _copy_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "playerCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerCount
        {
            get { return _playerCount; }
            set { _playerCount = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "ownerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ownerName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }
    }

    /// <summary>
    /// The player slot is an optional nested message, so a place with no player can be encoded;
    /// order, status and isMaster are required ints.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructPveBattleRoomPlace")]
    public class StructPveBattleRoomPlace : global::ProtoBuf.IExtensible
    {
        private StructPlayerInfo _player;
        private int _order;
        private int _status;
        private int _isMaster;
        private global::ProtoBuf.IExtension extensionObject;

        public StructPveBattleRoomPlace()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// With IsRequired false and DefaultValue(null), a null player is omitted from the output.
        /// When present it is written under key (1 &lt;&lt; 3) | 2 = 0x0A with a length prefix and
        /// the StructPlayerInfo bytes. A message without tag 1 leaves player null, so readers need
        /// to check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public StructPlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// isMaster is carried as an int, so any integer is encoded as given rather than as a
        /// one-byte flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "isMaster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isMaster
        {
            get { return _isMaster; }
            set { _isMaster = value; }
        }
    }

    /// <summary>
    /// Unlike StructPveBattleRoomPlace, the nested player here is declared required, so the
    /// contract expects a player in every entry.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructBattleRoomPlayer")]
    public class StructBattleRoomPlayer : global::ProtoBuf.IExtensible
    {
        private StructPlayerInfo _player;
        private int _place;
        private int _isOwner;
        private int _isReday;
        private global::ProtoBuf.IExtension extensionObject;

        public StructBattleRoomPlayer()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public StructPlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int place
        {
            get { return _place; }
            set { _place = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "isOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isOwner
        {
            get { return _isOwner; }
            set { _isOwner = value; }
        }

        /// <summary>
        /// isReday is an int like isOwner and is written under tag 4 even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "isReday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isReday
        {
            get { return _isReday; }
            set { _isReday = value; }
        }
    }

    /// <summary>
    /// Pairs a required rank with a required nested StructPlayerInfo written under tag 2 as a
    /// length-delimited sub-message.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructPvaiPlayer")]
    public class StructPvaiPlayer : global::ProtoBuf.IExtensible
    {
        private int _rank;
        private StructPlayerInfo _playerInfo;
        private global::ProtoBuf.IExtension extensionObject;

        public StructPvaiPlayer()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public StructPlayerInfo playerInfo
        {
            get { return _playerInfo; }
            set { _playerInfo = value; }
        }
    }

    /// <summary>
    /// Five required members. opponent is a string whose backing field starts null, so a caller
    /// sets it before encoding.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "StructPvaiLog")]
    public class StructPvaiLog : global::ProtoBuf.IExtensible
    {
        private int _type;
        /// <summary>
        /// logTime is a 32-bit int, unlike the long time fields elsewhere in this namespace, so it
        /// holds values only up to 2147483647.
        /// </summary>
        private int _logTime;
        private string _opponent;
        private int _rank;
        private int _before_rank;
        private global::ProtoBuf.IExtension extensionObject;

        public StructPvaiLog()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "logTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int logTime
        {
            get { return _logTime; }
            set { _logTime = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string opponent
        {
            get { return _opponent; }
            set { _opponent = value; }
        }

        /// <summary>
        /// rank and before_rank are both sent in every entry; the class does not derive one from
        /// the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "before_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int before_rank
        {
            get { return _before_rank; }
            set { _before_rank = value; }
        }
    }
}
