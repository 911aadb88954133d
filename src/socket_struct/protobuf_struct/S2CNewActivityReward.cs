/*
 * Server message carrying a repeated list of activity reward groups, using the same element type
 * as S2CActivitys.activityRewards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 新活动奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CNewActivityReward")]
  public partial class S2CNewActivityReward : IExtensible
  {
		/// <summary>
		/// This list uses tag 1 here but tag 2 in S2CActivitys, so the two messages are not
		/// byte-compatible even though the element type matches.
		/// </summary>
		private readonly List<StructActivityRewards> _newRewards = new List<StructActivityRewards>();
		[ProtoMember(1, Name = @"newRewards", DataFormat = DataFormat.Default)]
		public List<StructActivityRewards> newRewards
		{
			get { return _newRewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
