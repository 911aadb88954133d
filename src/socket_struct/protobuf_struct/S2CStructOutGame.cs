/*
 * Sends only a repeated StructGateInfo list under tag 1, the same shape as S2CStructGates. With an
 * empty list and no extension data, the message body is zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructOutGame")]
  public partial class S2CStructOutGame : IExtensible
  {
		
		private readonly List<StructGateInfo> _gates = new List<StructGateInfo>();
		[ProtoMember(1, Name = @"gates", DataFormat = DataFormat.Default)]
		public List<StructGateInfo> gates
		{
			get { return _gates; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
