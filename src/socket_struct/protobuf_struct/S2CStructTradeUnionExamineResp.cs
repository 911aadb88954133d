/*
 * Returns a repeated member list of StructTradeUnionMember under tag 1. The list is created with
 * the object and cannot be replaced, so reading into an existing instance appends members.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTradeUnionExamineResp")]
  public partial class S2CStructTradeUnionExamineResp : IExtensible
  {
		
		private readonly List<StructTradeUnionMember> _member = new List<StructTradeUnionMember>();
		[ProtoMember(1, Name = @"member", DataFormat = DataFormat.Default)]
		public List<StructTradeUnionMember> member
		{
			get { return _member; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
