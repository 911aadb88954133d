/*
 * Carries one repeated field of StructUnionWarPlayer entries for protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地战玩家
	[global::System.Serializable, ProtoContract(Name = @"S2CUnionWarPlayers")]
  public partial class S2CUnionWarPlayers : IExtensible
  {
		private readonly List<StructUnionWarPlayer> _unionWarPlayers = new List<StructUnionWarPlayer>();
		/// <summary>
		/// Read-only and filled in place on decode. An empty list sends nothing, and an incoming
		/// message without field 1 leaves it empty rather than null.
		/// </summary>
		[ProtoMember(1, Name = @"unionWarPlayers", DataFormat = DataFormat.Default)]
		public List<StructUnionWarPlayer> unionWarPlayers
		{
			get { return _unionWarPlayers; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
