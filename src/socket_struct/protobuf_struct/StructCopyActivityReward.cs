/*
 * Describes one reward entry as a protobuf-net message: four required ints under tags 1 to 4 and a
 * repeated StructReward list under tag 5. Because every int is IsRequired, zero values are still
 * written, so a reader always receives all four tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 副本冲榜奖励
	[global::System.Serializable, ProtoContract(Name = @"StructCopyActivityReward")]
  public partial class StructCopyActivityReward : IExtensible
  {
		private int _reward_id;
		[ProtoMember(1, IsRequired = true, Name = @"reward_id", DataFormat = DataFormat.TwosComplement)]
		public int reward_id
		{
			get { return _reward_id; }
			set { _reward_id = value; }
		}
		private int _limit1;
		[ProtoMember(2, IsRequired = true, Name = @"limit1", DataFormat = DataFormat.TwosComplement)]
		public int limit1
		{
			get { return _limit1; }
			set { _limit1 = value; }
		}
		private int _limit2;
		[ProtoMember(3, IsRequired = true, Name = @"limit2", DataFormat = DataFormat.TwosComplement)]
		public int limit2
		{
			get { return _limit2; }
			set { _limit2 = value; }
		}
		private int _is_reward;
		[ProtoMember(4, IsRequired = true, Name = @"is_reward", DataFormat = DataFormat.TwosComplement)]
		public int is_reward
		{
			get { return _is_reward; }
			set { _is_reward = value; }
		}
		/// <summary>
		/// Read-only list filled in place by the deserializer. Each StructReward element is written
		/// as its own tag 5 field, and an empty list writes nothing at all.
		/// </summary>
		private readonly List<StructReward> _rewards = new List<StructReward>();
		[ProtoMember(5, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructReward> rewards
		{
			get { return _rewards; }
		}
		/// <summary>
		/// Keeps fields with unknown tags so they survive a read and re-write. It is created only
		/// when asked for with createIfMissing.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
