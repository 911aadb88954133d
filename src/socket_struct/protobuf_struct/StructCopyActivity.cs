/*
 * Describes one event: four optional display strings, a required cost, required long begin, end
 * and reward times, string forms of those three times, and two lists of StructCopyActivityReward.
 * protobuf-net encodes every member by its field number, from 1 to 13. Each long time and its
 * string form are independent fields. No method here formats, parses or orders them, so a
 * maintainer filling one must set the other too if both are needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 副本冲榜活动
	[global::System.Serializable, ProtoContract(Name = @"StructCopyActivity")]
  public partial class StructCopyActivity : IExtensible
  {
		private string _activity_name = "";
		/// <summary>
		/// The four display strings default to "". Each is omitted when empty and decodes to ""
		/// when absent, never to null.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"activity_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string activity_name
		{
			get { return _activity_name; }
			set { _activity_name = value; }
		}
		private string _activity_title = "";
		[ProtoMember(2, IsRequired = false, Name = @"activity_title", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string activity_title
		{
			get { return _activity_title; }
			set { _activity_title = value; }
		}
		private string _activity_content = "";
		[ProtoMember(3, IsRequired = false, Name = @"activity_content", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string activity_content
		{
			get { return _activity_content; }
			set { _activity_content = value; }
		}
		private string _icon_name = "";
		[ProtoMember(4, IsRequired = false, Name = @"icon_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string icon_name
		{
			get { return _icon_name; }
			set { _icon_name = value; }
		}
		private int _cost;
		/// <summary>
		/// Required, so cost 0 is still written. As a plain varint, a negative cost takes ten
		/// bytes.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		private long _begin_time;
		/// <summary>
		/// begin_time, end_time and reward_time are required longs, written even when 0. No code
		/// here checks that begin_time is before end_time or where reward_time falls.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name = @"begin_time", DataFormat = DataFormat.TwosComplement)]
		public long begin_time
		{
			get { return _begin_time; }
			set { _begin_time = value; }
		}
		private long _end_time;
		[ProtoMember(7, IsRequired = true, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
		public long end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		private long _reward_time;
		[ProtoMember(8, IsRequired = true, Name = @"reward_time", DataFormat = DataFormat.TwosComplement)]
		public long reward_time
		{
			get { return _reward_time; }
			set { _reward_time = value; }
		}
		private string _str_begin_time = "";
		/// <summary>
		/// str_begin_time, str_end_time and str_reward_time are plain text under fields 9 to 11.
		/// They are not derived from the long fields above.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name = @"str_begin_time", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string str_begin_time
		{
			get { return _str_begin_time; }
			set { _str_begin_time = value; }
		}
		private string _str_end_time = "";
		[ProtoMember(10, IsRequired = false, Name = @"str_end_time", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string str_end_time
		{
			get { return _str_end_time; }
			set { _str_end_time = value; }
		}
		private string _str_reward_time = "";
		[ProtoMember(11, IsRequired = false, Name = @"str_reward_time", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string str_reward_time
		{
			get { return _str_reward_time; }
			set { _str_reward_time = value; }
		}
		/// <summary>
		/// Read-only and filled in place on decode. An empty list writes nothing for field 12.
		/// </summary>
		private readonly List<StructCopyActivityReward> _scoreRewards = new List<StructCopyActivityReward>();
		[ProtoMember(12, Name = @"scoreRewards", DataFormat = DataFormat.Default)]
		public List<StructCopyActivityReward> scoreRewards
		{
			get { return _scoreRewards; }
		}
		/// <summary>
		/// Uses the same element type as scoreRewards but a different field number, 13. Entries
		/// decoded from field 13 land only here, so swapping the numbers would mix the two lists.
		/// </summary>
		private readonly List<StructCopyActivityReward> _rankingRewards = new List<StructCopyActivityReward>();
		[ProtoMember(13, Name = @"rankingRewards", DataFormat = DataFormat.Default)]
		public List<StructCopyActivityReward> rankingRewards
		{
			get { return _rankingRewards; }
		}
		/// <summary>
		/// Preserves unrecognized fields across a decode and re-encode. It is created on first
		/// demand through GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
