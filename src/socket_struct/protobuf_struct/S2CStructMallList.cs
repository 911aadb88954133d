/*
 * Lists StructMall entries as repeated protobuf field 1, with each entry in its own
 * length-prefixed record. The getter-only list must be filled with Add rather than replaced.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructMallList")]
  public partial class S2CStructMallList : IExtensible
  {
		
		private readonly List<StructMall> _mallList = new List<StructMall>();
		[ProtoMember(1, Name = @"mallList", DataFormat = DataFormat.Default)]
		public List<StructMall> mallList
		{
			get { return _mallList; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
