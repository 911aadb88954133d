/*
 * Carries a single required 64-bit winUnion value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地战结果
	[global::System.Serializable, ProtoContract(Name = @"S2CUnionWarResult")]
  public partial class S2CUnionWarResult : IExtensible
  {
		private long _winUnion;
		/// <summary>
		/// Required, so even winUnion 0 is written. A receiver can therefore tell an explicit 0
		/// from a message whose field 1 was never set.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"winUnion", DataFormat = DataFormat.TwosComplement)]
		public long winUnion
		{
			get { return _winUnion; }
			set { _winUnion = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
