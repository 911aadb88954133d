/*
 * Wraps a repeated list of StructArg3 entries under field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 参数列表
	[global::System.Serializable, ProtoContract(Name = @"StructArg3List")]
  public partial class StructArg3List : IExtensible
  {
		private readonly List<StructArg3> _args = new List<StructArg3>();
		/// <summary>
		/// Getter-only and filled in place on decode. An empty list writes no bytes and decodes to
		/// an empty list, not null.
		/// </summary>
		[ProtoMember(1, Name = @"args", DataFormat = DataFormat.Default)]
		public List<StructArg3> args
		{
			get { return _args; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
