/*
 * Pairs a required rewardId with a required int rewardState.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 活动奖励状态
	[global::System.Serializable, ProtoContract(Name = @"StructActivityReward")]
  public partial class StructActivityReward : IExtensible
  {
		private int _rewardId;
		/// <summary>
		/// Both fields are always written, so a state of 0 is sent explicitly. No code here
		/// interprets rewardState values.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
		public int rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		private int _rewardState;
		/// <summary>
		/// rewardState is a plain varint. A negative state would take ten bytes; values 0 to 127
		/// take one.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"rewardState", DataFormat = DataFormat.TwosComplement)]
		public int rewardState
		{
			get { return _rewardState; }
			set { _rewardState = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
