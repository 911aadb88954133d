/*
 * Server message pairing two 64-bit role ids under one integer team id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地战PVP对阵
	[global::System.Serializable, ProtoContract(Name = @"S2CPvpTeam")]
  public partial class S2CPvpTeam : IExtensible
  {
		private int _teamId;
		/// <summary>
		/// teamId is an int, while both role ids are longs.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"teamId", DataFormat = DataFormat.TwosComplement)]
		public int teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private long _roleId1;
		/// <summary>
		/// roleId1 and roleId2 go out as tags 2 and 3; tags rather than names carry the meaning, so
		/// swapping the numbers would swap the two sides on decode.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"roleId1", DataFormat = DataFormat.TwosComplement)]
		public long roleId1
		{
			get { return _roleId1; }
			set { _roleId1 = value; }
		}
		private long _roleId2;
		[ProtoMember(3, IsRequired = true, Name = @"roleId2", DataFormat = DataFormat.TwosComplement)]
		public long roleId2
		{
			get { return _roleId2; }
			set { _roleId2 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
