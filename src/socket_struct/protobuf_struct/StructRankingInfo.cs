/*
 * One leaderboard row: a required long role id, an optional role name and a repeated list of
 * strings, decoded into StructRanking.rankingDatas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 排行信息
	[global::System.Serializable, ProtoContract(Name = @"StructRankingInfo")]
  public partial class StructRankingInfo : IExtensible
  {
		private long _roleId;
		[ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private string _roleName = "";
		[ProtoMember(2, IsRequired = false, Name = @"roleName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		/// <summary>
		/// Values are plain strings in the order sent; an empty list writes nothing for field 3,
		/// while empty strings inside a non-empty list are still written as entries.
		/// </summary>
		private readonly List<string> _datas = new List<string>();
		[ProtoMember(3, Name = @"datas", DataFormat = DataFormat.Default)]
		public List<string> datas
		{
			get { return _datas; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
