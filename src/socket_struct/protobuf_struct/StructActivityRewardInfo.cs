/*
 * Describes one activity reward: a required rewardId, an optional desc string, and a repeated list
 * of StructReward items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 活动奖励内容
	[global::System.Serializable, ProtoContract(Name = @"StructActivityRewardInfo")]
  public partial class StructActivityRewardInfo : IExtensible
  {
		private int _rewardId;
		/// <summary>
		/// Required, so rewardId is present even when 0. The class has no other key field.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
		public int rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		private string _desc = "";
		/// <summary>
		/// An empty desc is not written because it matches DefaultValue "". A missing field 2
		/// decodes back to "".
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		private readonly List<StructReward> _rewards = new List<StructReward>();
		/// <summary>
		/// Read-only and filled in place by protobuf-net. An entry with no items keeps an empty
		/// list rather than null, so callers can iterate without a null check.
		/// </summary>
		[ProtoMember(3, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructReward> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
