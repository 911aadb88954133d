/*
 * Server message holding a single repeated list of activity rewards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 每日在线奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CDayOnlineRewards")]
  public partial class S2CDayOnlineRewards : IExtensible
  {
		/// <summary>
		/// Each reward is a separate length-delimited tag-1 record; with no rewards and no kept
		/// unknown fields, the message serializes to zero bytes.
		/// </summary>
		private readonly List<StructActivityReward> _rewards = new List<StructActivityReward>();
		[ProtoMember(1, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructActivityReward> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
