using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 排行信息
	[global::System.Serializable, ProtoContract(Name = @"StructRankingInfo")]
  public partial class StructRankingInfo : IExtensible
  {
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
