/*
 * Holds the StructReward entries under tag 1; an absent field decodes as an empty list rather than
 * null, since the list is created with the object and only read through its getter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 成就奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CStructAchieveReward")]
  public partial class S2CStructAchieveReward : IExtensible
  {
		private readonly List<StructReward> _reward = new List<StructReward>();
		[ProtoMember(1, Name = @"reward", DataFormat = DataFormat.Default)]
		public List<StructReward> reward
		{
			get { return _reward; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
