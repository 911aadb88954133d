/*
 * Carries a repeated StructReward list on tag 1, the same shape as S2CStructAchieveReward but
 * under its own contract name, so the two are distinct types for serialization though their bytes
 * are laid out alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 神灯奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CStructGodLampRewards")]
  public partial class S2CStructGodLampRewards : IExtensible
  {
		private readonly List<StructReward> _rewards = new List<StructReward>();
		[ProtoMember(1, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructReward> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
