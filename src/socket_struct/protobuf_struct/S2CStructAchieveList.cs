/*
 * Message contract with a single repeated field, tag 1, of S2CStructAchieveInfo; protobuf-net
 * appends each decoded entry into the get-only list and writes each entry as its own
 * length-delimited record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 成就列表
	[global::System.Serializable, ProtoContract(Name = @"S2CStructAchieveList")]
  public partial class S2CStructAchieveList : IExtensible
  {
		private readonly List<S2CStructAchieveInfo> _achieveInfo = new List<S2CStructAchieveInfo>();
		[ProtoMember(1, Name = @"achieveInfo", DataFormat = DataFormat.Default)]
		public List<S2CStructAchieveInfo> achieveInfo
		{
			get { return _achieveInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
