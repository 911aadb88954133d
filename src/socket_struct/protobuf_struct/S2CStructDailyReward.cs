/*
 * Wraps a repeated StructKeyValue list on tag 1; it is also nested inside S2CStructDrawDailyReward
 * as that message's optional tag 4, so changes here alter that message's wire form too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 每日奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CStructDailyReward")]
  public partial class S2CStructDailyReward : IExtensible
  {
		private readonly List<StructKeyValue> _reward_type = new List<StructKeyValue>();
		[ProtoMember(1, Name = @"reward_type", DataFormat = DataFormat.Default)]
		public List<StructKeyValue> reward_type
		{
			get { return _reward_type; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
