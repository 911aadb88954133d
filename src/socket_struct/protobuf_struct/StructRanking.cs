/*
 * Models one leaderboard: a name, a list of column headings and a list of StructRankingInfo rows,
 * each carrying its own datas strings. Both lists are getter-only and filled in place during
 * decoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 一个排行榜
	[global::System.Serializable, ProtoContract(Name = @"StructRanking")]
  public partial class StructRanking : IExtensible
  {
		private string _rankingName = "";
		[ProtoMember(1, IsRequired = false, Name = @"rankingName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string rankingName
		{
			get { return _rankingName; }
			set { _rankingName = value; }
		}
		/// <summary>
		/// Column order is kept as sent; the class does not check that each row's datas has as many
		/// entries as columns.
		/// </summary>
		private readonly List<string> _columns = new List<string>();
		[ProtoMember(2, Name = @"columns", DataFormat = DataFormat.Default)]
		public List<string> columns
		{
			get { return _columns; }
		}
		private readonly List<StructRankingInfo> _rankingDatas = new List<StructRankingInfo>();
		[ProtoMember(3, Name = @"rankingDatas", DataFormat = DataFormat.Default)]
		public List<StructRankingInfo> rankingDatas
		{
			get { return _rankingDatas; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
