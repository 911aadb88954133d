/*
 * Client planting request giving a seed type and a land id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 花园播种
	[global::System.Serializable, ProtoContract(Name = @"C2SStructLandSeed")]
  public partial class C2SStructLandSeed : IExtensible
  {
		private int _seed_type;
		/// <summary>
		/// Here tag 1 is seed_type and tag 2 is land_id, the reverse of the order in S2CGardenGrow;
		/// tags are matched by number, so moving values between the two classes needs care.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"seed_type", DataFormat = DataFormat.TwosComplement)]
		public int seed_type
		{
			get { return _seed_type; }
			set { _seed_type = value; }
		}
		private int _land_id;
		[ProtoMember(2, IsRequired = true, Name = @"land_id", DataFormat = DataFormat.TwosComplement)]
		public int land_id
		{
			get { return _land_id; }
			set { _land_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
