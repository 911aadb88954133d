/*
 * Describes one activity: a required activityId, five optional strings, required long begin and
 * end values, and a repeated list of StructActivityRewardInfo. protobuf-net encodes each member by
 * its field number, from 1 to 9. The string times and the long times are separate fields that
 * travel side by side. No method here converts one into the other or checks that the begin value
 * is before the end value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 活动信息
	[global::System.Serializable, ProtoContract(Name = @"StructActivityInfo")]
  public partial class StructActivityInfo : IExtensible
  {
		private int _activityId;
		/// <summary>
		/// Required, so activityId 0 is still written. It is the only required int in the message.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private string _activityName = "";
		/// <summary>
		/// Each optional string starts as "" and has DefaultValue "". Empty strings are therefore
		/// omitted on the wire, and fields 2 through 6 come back as "", not null, when they were
		/// absent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"activityName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string activityName
		{
			get { return _activityName; }
			set { _activityName = value; }
		}
		private string _title = "";
		[ProtoMember(3, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _content = "";
		[ProtoMember(4, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private string _beginTime = "";
		/// <summary>
		/// beginTime and endTime are free text. Nothing here parses them or keeps them in step with
		/// longBeginTime and longEndTime.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = @"beginTime", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string beginTime
		{
			get { return _beginTime; }
			set { _beginTime = value; }
		}
		private string _endTime = "";
		[ProtoMember(6, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private long _longBeginTime;
		/// <summary>
		/// The long times are required, so both are written even when 0. As plain varints, a
		/// negative value takes ten bytes.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = @"longBeginTime", DataFormat = DataFormat.TwosComplement)]
		public long longBeginTime
		{
			get { return _longBeginTime; }
			set { _longBeginTime = value; }
		}
		private long _longEndTime;
		[ProtoMember(8, IsRequired = true, Name = @"longEndTime", DataFormat = DataFormat.TwosComplement)]
		public long longEndTime
		{
			get { return _longEndTime; }
			set { _longEndTime = value; }
		}
		/// <summary>
		/// The read-only list is filled in place on decode, and zero entries writes nothing.
		/// Because each StructActivityRewardInfo carries its own rewardId, that id is how an entry
		/// can be told apart from the others.
		/// </summary>
		private readonly List<StructActivityRewardInfo> _activityRewards = new List<StructActivityRewardInfo>();
		[ProtoMember(9, Name = @"activityRewards", DataFormat = DataFormat.Default)]
		public List<StructActivityRewardInfo> activityRewards
		{
			get { return _activityRewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields from a newer peer are kept here and re-emitted on the next encode.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
