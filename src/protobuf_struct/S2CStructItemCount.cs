/*
 * Wraps a repeated list of StructItemCount entries under protobuf tag 1. An empty list puts no
 * bytes on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructItemCount")]
  public partial class S2CStructItemCount : IExtensible
  {
		
		/// <summary>
		/// This has no setter, so readers fill this same list and callers add or clear items in
		/// place.
		/// </summary>
		private readonly List<StructItemCount> _itemCounts = new List<StructItemCount>();
		[ProtoMember(1, Name = @"itemCounts", DataFormat = DataFormat.Default)]
		public List<StructItemCount> itemCounts
		{
			get { return _itemCounts; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
