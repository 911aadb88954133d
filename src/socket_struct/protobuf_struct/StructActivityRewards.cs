/*
 * Groups a required activityId with a repeated list of StructActivityReward state entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 活动的奖励状态列表
	[global::System.Serializable, ProtoContract(Name = @"StructActivityRewards")]
  public partial class StructActivityRewards : IExtensible
  {
		private int _activityId;
		/// <summary>
		/// Always written, even when 0. It is the only field identifying which activity the state
		/// list belongs to.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private readonly List<StructActivityReward> _rewards = new List<StructActivityReward>();
		/// <summary>
		/// Decoded entries are appended to this existing list. Nothing here checks for duplicate
		/// rewardId values across entries; if the wire repeats an id, both entries are kept in the
		/// order read.
		/// </summary>
		[ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructActivityReward> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
