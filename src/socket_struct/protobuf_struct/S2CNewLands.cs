/*
 * Server message holding a repeated list of land records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 赛伦领域领地列表
	[global::System.Serializable, ProtoContract(Name = @"S2CNewLands")]
  public partial class S2CNewLands : IExtensible
  {
		/// <summary>
		/// protobuf-net fills this getter-only list in place; a missing tag 1 leaves it empty
		/// rather than null.
		/// </summary>
		private readonly List<StructNewLand> _newLands = new List<StructNewLand>();
		[ProtoMember(1, Name = @"newLands", DataFormat = DataFormat.Default)]
		public List<StructNewLand> newLands
		{
			get { return _newLands; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
