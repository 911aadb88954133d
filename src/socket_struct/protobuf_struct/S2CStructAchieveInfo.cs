/*
 * Server message describing one achievement: its id, two required booleans and a repeated integer
 * progress list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 成就信息
	[global::System.Serializable, ProtoContract(Name = @"S2CStructAchieveInfo")]
  public partial class S2CStructAchieveInfo : IExtensible
  {
		private int _achieve_id;
		[ProtoMember(1, IsRequired = true, Name = @"achieve_id", DataFormat = DataFormat.TwosComplement)]
		public int achieve_id
		{
			get { return _achieve_id; }
			set { _achieve_id = value; }
		}
		private bool _is_finished;
		/// <summary>
		/// Required bools are always written as a varint 0 or 1, so false is sent explicitly rather
		/// than omitted.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"is_finished", DataFormat = DataFormat.Default)]
		public bool is_finished
		{
			get { return _is_finished; }
			set { _is_finished = value; }
		}
		private bool _is_award_got;
		[ProtoMember(3, IsRequired = true, Name = @"is_award_got", DataFormat = DataFormat.Default)]
		public bool is_award_got
		{
			get { return _is_award_got; }
			set { _is_award_got = value; }
		}
		private readonly List<int> _progress = new List<int>();
		/// <summary>
		/// progress is not marked packed, so each value is written as its own tag-4 varint; three
		/// values such as 5, 0 and 12 produce three separate tag-plus-value pairs.
		/// </summary>
		[ProtoMember(4, Name = @"progress", DataFormat = DataFormat.TwosComplement)]
		public List<int> progress
		{
			get { return _progress; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
