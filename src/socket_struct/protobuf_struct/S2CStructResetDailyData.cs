/*
 * Carries two optional nested messages: an S2CStructDailyReward and a StructDayCountList.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 每日数据重置
	[global::System.Serializable, ProtoContract(Name = @"S2CStructResetDailyData")]
  public partial class S2CStructResetDailyData : IExtensible
  {
		private S2CStructDailyReward _daily_reward = null;
		/// <summary>
		/// Either field can be null on its own. protobuf-net omits a null field and leaves it null
		/// when the message lacks it, so a receiver may get a day_count with no daily_reward.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"daily_reward", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public S2CStructDailyReward daily_reward
		{
			get { return _daily_reward; }
			set { _daily_reward = value; }
		}
		private StructDayCountList _day_count = null;
		/// <summary>
		/// When present, the nested message is written under field 2 as a length-prefixed block,
		/// even if all of its own fields are empty.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"day_count", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructDayCountList day_count
		{
			get { return _day_count; }
			set { _day_count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
