/*
 * Sends a repeated list of StructTowerAttr under tag 1. The list has no setter, so deserialisation
 * and callers alike fill the one instance created with the object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTowerInfo")]
  public partial class S2CStructTowerInfo : IExtensible
  {
		
		private readonly List<StructTowerAttr> _towerAttrs = new List<StructTowerAttr>();
		[ProtoMember(1, Name = @"towerAttrs", DataFormat = DataFormat.Default)]
		public List<StructTowerAttr> towerAttrs
		{
			get { return _towerAttrs; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
