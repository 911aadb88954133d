/*
 * Claim result with a required int level on tag 1 and a repeated StructReward list on tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 成长基金奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CStructGotFundReward")]
  public partial class S2CStructGotFundReward : IExtensible
  {
		private int _level;
		/// <summary>
		/// Required, so level 0 is still written as key 0x08 plus one zero byte.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private readonly List<StructReward> _rewards = new List<StructReward>();
		/// <summary>
		/// Get-only; entries are added during decoding rather than assigned.
		/// </summary>
		[ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructReward> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
