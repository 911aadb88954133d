/*
 * Result of claiming a daily reward: two required ints, a repeated StructReward list and an
 * optional nested S2CStructDailyReward, on tags 1 to 4 in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领取每日奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CStructDrawDailyReward")]
  public partial class S2CStructDrawDailyReward : IExtensible
  {
		private int _reward_type;
		/// <summary>
		/// Both ints are required and varint-encoded; a value of 0 is still written with its key
		/// byte, 0x08 here and 0x10 for pvai_rank.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"reward_type", DataFormat = DataFormat.TwosComplement)]
		public int reward_type
		{
			get { return _reward_type; }
			set { _reward_type = value; }
		}
		private int _pvai_rank;
		[ProtoMember(2, IsRequired = true, Name = @"pvai_rank", DataFormat = DataFormat.TwosComplement)]
		public int pvai_rank
		{
			get { return _pvai_rank; }
			set { _pvai_rank = value; }
		}
		private readonly List<StructReward> _rewards = new List<StructReward>();
		[ProtoMember(3, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructReward> rewards
		{
			get { return _rewards; }
		}
		private S2CStructDailyReward _daily_reward = null;
		/// <summary>
		/// Nested message, length-delimited under key 0x22; null means the field was absent and is
		/// not written.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"daily_reward", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public S2CStructDailyReward daily_reward
		{
			get { return _daily_reward; }
			set { _daily_reward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
