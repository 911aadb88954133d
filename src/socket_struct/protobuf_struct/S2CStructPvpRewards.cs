/*
 * Wraps a single optional StructReward under field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// PVP奖励
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvpRewards")]
  public partial class S2CStructPvpRewards : IExtensible
  {
		private StructReward _reward = null;
		/// <summary>
		/// With IsRequired false and DefaultValue null, protobuf-net skips the field while reward
		/// is null. reward stays null when the incoming message lacks field 1, so readers must
		/// check for null before use.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructReward reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
