/*
 * Server message pairing a land id with a seed type, both required integers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 花园作物成长
	[global::System.Serializable, ProtoContract(Name = @"S2CGardenGrow")]
  public partial class S2CGardenGrow : IExtensible
  {
		private int _land_id;
		/// <summary>
		/// Tag order here is land_id then seed_type, matching the first two tags of
		/// S2CGardenHarvest, so the two classes share that part of their layout.
		/// </summary>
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
