/*
 * Carries a single repeated field of StructPvaiPlayer entries for protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 竞技场对手
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvaiInit")]
  public partial class S2CStructPvaiInit : IExtensible
  {
		/// <summary>
		/// The list is read-only and has no setter, so protobuf-net appends decoded entries into
		/// this same instance. An empty list writes nothing, and a message without field 1 leaves
		/// it empty rather than null.
		/// </summary>
		private readonly List<StructPvaiPlayer> _opponents = new List<StructPvaiPlayer>();
		[ProtoMember(1, Name = @"opponents", DataFormat = DataFormat.Default)]
		public List<StructPvaiPlayer> opponents
		{
			get { return _opponents; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
