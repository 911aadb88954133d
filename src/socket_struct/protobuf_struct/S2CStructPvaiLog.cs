/*
 * Carries one repeated field of StructPvaiLog entries, encoded by protobuf-net under field number
 * 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 竞技场记录
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvaiLog")]
  public partial class S2CStructPvaiLog : IExtensible
  {
		/// <summary>
		/// Decoding adds entries to the existing list instead of replacing it, which is why no
		/// setter is needed. The list is never null, and zero entries produce zero bytes for this
		/// field.
		/// </summary>
		private readonly List<StructPvaiLog> _pvaiLogs = new List<StructPvaiLog>();
		[ProtoMember(1, Name = @"pvaiLogs", DataFormat = DataFormat.Default)]
		public List<StructPvaiLog> pvaiLogs
		{
			get { return _pvaiLogs; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
