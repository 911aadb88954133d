/*
 * Client harvest request identifying a land slot and an integer type, both required varints.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 花园收获
	[global::System.Serializable, ProtoContract(Name = @"C2SStructGardenHarvest")]
  public partial class C2SStructGardenHarvest : IExtensible
  {
		private int _landId;
		/// <summary>
		/// The wire name is the camelCase landId, while other messages use land_id; only tools that
		/// read names see this difference, since the binary form carries only tag 1.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private int _type;
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
