/*
 * Server result for claiming an activity reward, naming the activity, the reward and an integer
 * state.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领取活动奖励结果
	[global::System.Serializable, ProtoContract(Name = @"S2CGetActivityReward")]
  public partial class S2CGetActivityReward : IExtensible
  {
		private int _activityId;
		/// <summary>
		/// activityId and rewardId together identify the claimed entry; both are required varints.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private int _rewardId;
		[ProtoMember(2, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
		public int rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		private int _state;
		/// <summary>
		/// state is a plain int with no values defined here; it is always written, so 0 is sent
		/// explicitly rather than left absent.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
