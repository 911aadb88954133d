/*
 * Server ranking message with an integer tab, an optional date string and a repeated list of
 * ranking entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 排行榜
	[global::System.Serializable, ProtoContract(Name = @"S2CRankingList")]
  public partial class S2CRankingList : IExtensible
  {
		private int _tab;
		[ProtoMember(1, IsRequired = true, Name = @"tab", DataFormat = DataFormat.TwosComplement)]
		public int tab
		{
			get { return _tab; }
			set { _tab = value; }
		}
		private string _rankingDate = "";
		/// <summary>
		/// rankingDate is carried as an unparsed string; an empty value is left off the wire and
		/// decodes back as empty.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"rankingDate", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string rankingDate
		{
			get { return _rankingDate; }
			set { _rankingDate = value; }
		}
		private readonly List<StructRanking> _list = new List<StructRanking>();
		/// <summary>
		/// Entries are decoded into the list in wire order, and nothing here sorts them.
		/// </summary>
		[ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
		public List<StructRanking> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
