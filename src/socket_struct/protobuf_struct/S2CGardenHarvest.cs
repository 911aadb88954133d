/*
 * Server harvest result pairing a land id and a seed type with an integer reward.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 花园收获结果
	[global::System.Serializable, ProtoContract(Name = @"S2CGardenHarvest")]
  public partial class S2CGardenHarvest : IExtensible
  {
		private int _land_id;
		[ProtoMember(1, IsRequired = true, Name = @"land_id", DataFormat = DataFormat.TwosComplement)]
		public int land_id
		{
			get { return _land_id; }
			set { _land_id = value; }
		}
		private int _seed_type;
		[ProtoMember(2, IsRequired = true, Name = @"seed_type", DataFormat = DataFormat.TwosComplement)]
		public int seed_type
		{
			get { return _seed_type; }
			set { _seed_type = value; }
		}
		private int _reward;
		/// <summary>
		/// reward is a single required integer at tag 3, placed after the same land_id and
		/// seed_type tags that S2CGardenGrow uses.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"reward", DataFormat = DataFormat.TwosComplement)]
		public int reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// Unknown wire fields are stored here so they survive a decode-then-encode round trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
