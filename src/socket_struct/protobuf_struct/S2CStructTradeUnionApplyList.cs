/*
 * Returns the applies list of StructTradeUnionApply entries as repeated tag 1. An empty list sends
 * nothing and reads back as an empty, non-null list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTradeUnionApplyList")]
  public partial class S2CStructTradeUnionApplyList : IExtensible
  {
		
		private readonly List<StructTradeUnionApply> _applies = new List<StructTradeUnionApply>();
		[ProtoMember(1, Name = @"applies", DataFormat = DataFormat.Default)]
		public List<StructTradeUnionApply> applies
		{
			get { return _applies; }
		}
  
		/// <summary>
		/// Holds unread fields and is created on first request.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
