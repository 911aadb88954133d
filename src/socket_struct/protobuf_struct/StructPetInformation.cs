/*
 * Holds a pet's owning role as a 64-bit id and three ints for level, state and blessing, each a
 * required protobuf field. StructPlayerInfo and StructRoleInfo both nest it as their optional
 * beast sub-message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 宠物
	[global::System.Serializable, ProtoContract(Name = @"StructPetInformation")]
  public partial class StructPetInformation : IExtensible
  {
		/// <summary>
		/// role is 64-bit, matching the long role_id in StructPlayerInfo and StructRoleInfo, while
		/// the other three fields are 32-bit.
		/// </summary>
		private long _role;
		[ProtoMember(1, IsRequired = true, Name = @"role", DataFormat = DataFormat.TwosComplement)]
		public long role
		{
			get { return _role; }
			set { _role = value; }
		}
		private int _petLevel;
		[ProtoMember(2, IsRequired = true, Name = @"petLevel", DataFormat = DataFormat.TwosComplement)]
		public int petLevel
		{
			get { return _petLevel; }
			set { _petLevel = value; }
		}
		private int _petState;
		[ProtoMember(3, IsRequired = true, Name = @"petState", DataFormat = DataFormat.TwosComplement)]
		public int petState
		{
			get { return _petState; }
			set { _petState = value; }
		}
		private int _petBlessing;
		[ProtoMember(4, IsRequired = true, Name = @"petBlessing", DataFormat = DataFormat.TwosComplement)]
		public int petBlessing
		{
			get { return _petBlessing; }
			set { _petBlessing = value; }
		}
		/// <summary>
		/// Keeps unknown fields, so a pet record that is read and then written again still carries
		/// them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
