/*
 * Sends LoginNum and RewardState as two required varints. RewardState is an int rather than a
 * bool, so it can carry more than two states; which values it takes is up to the code that uses
 * it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 登录奖励
	[global::System.Serializable, ProtoContract(Name = @"StructLoginRewards")]
  public partial class StructLoginRewards : IExtensible
  {
		private int _LoginNum;
		[ProtoMember(1, IsRequired = true, Name = @"LoginNum", DataFormat = DataFormat.TwosComplement)]
		public int LoginNum
		{
			get { return _LoginNum; }
			set { _LoginNum = value; }
		}
		private int _RewardState;
		[ProtoMember(2, IsRequired = true, Name = @"RewardState", DataFormat = DataFormat.TwosComplement)]
		public int RewardState
		{
			get { return _RewardState; }
			set { _RewardState = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
