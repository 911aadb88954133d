/*
 * Gathers one role's profile as a protobuf message: required roleId, roleName, profession, level,
 * statge and keyNum, plus optional bag, attribute and three tradeUnion fields. Optional members
 * carry defaults, so unset ones are skipped when writing and keep those defaults after reading.
 * Tags 1 to 11 each fit a one-byte field key.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructFriendEquipInfo")]
  public partial class S2CStructFriendEquipInfo : IExtensible
  {
		
		/// <summary>
		/// This is a 64-bit varint: an id below 128 takes one byte, and larger ones grow by one
		/// byte per seven bits, up to ten bytes.
		/// </summary>
		private long _roleId;
		[ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private string _roleName;
		[ProtoMember(2, IsRequired = true, Name = @"roleName", DataFormat = DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private int _profession;
		[ProtoMember(3, IsRequired = true, Name = @"profession", DataFormat = DataFormat.TwosComplement)]
		public int profession
		{
			get { return _profession; }
			set { _profession = value; }
		}
		private int _level;
		[ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// This optional nested S2CStructBag starts null and stays null after reading when the
		/// sender left it out, so callers must check it before use.
		/// </summary>
		private S2CStructBag _bag = null;
		[ProtoMember(5, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public S2CStructBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
		/// <summary>
		/// The same rule as bag applies: null means the attribute block was not received.
		/// </summary>
		private StructFightAttribute _attribute = null;
		[ProtoMember(6, IsRequired = false, Name = @"attribute", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructFightAttribute attribute
		{
			get { return _attribute; }
			set { _attribute = value; }
		}
		private int _statge;
		[ProtoMember(7, IsRequired = true, Name = @"statge", DataFormat = DataFormat.TwosComplement)]
		public int statge
		{
			get { return _statge; }
			set { _statge = value; }
		}
		/// <summary>
		/// An optional 0 cannot be told apart from an unsent value, since 0 is the default and is
		/// not written.
		/// </summary>
		private int _tradeUnionLevel = default(int);
		[ProtoMember(8, IsRequired = false, Name = @"tradeUnionLevel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tradeUnionLevel
		{
			get { return _tradeUnionLevel; }
			set { _tradeUnionLevel = value; }
		}
		/// <summary>
		/// This starts as an empty string and stays empty when the field is absent. Setting it to
		/// an empty string keeps it off the wire.
		/// </summary>
		private string _tradeUnionName = "";
		[ProtoMember(9, IsRequired = false, Name = @"tradeUnionName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string tradeUnionName
		{
			get { return _tradeUnionName; }
			set { _tradeUnionName = value; }
		}
		private int _tradeUnionProfession = default(int);
		[ProtoMember(10, IsRequired = false, Name = @"tradeUnionProfession", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tradeUnionProfession
		{
			get { return _tradeUnionProfession; }
			set { _tradeUnionProfession = value; }
		}
		/// <summary>
		/// This is required, so even 0 is written, unlike the optional integers around it.
		/// </summary>
		private int _keyNum;
		[ProtoMember(11, IsRequired = true, Name = @"keyNum", DataFormat = DataFormat.TwosComplement)]
		public int keyNum
		{
			get { return _keyNum; }
			set { _keyNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
