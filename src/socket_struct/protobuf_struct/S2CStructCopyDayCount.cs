/*
 * Carries per-copy daily counts as a repeated S2CStructCount field on tag 1; each decoded record
 * is appended to the get-only list, so merging a second message into the same instance leaves both
 * messages' entries in it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 副本每日次数
	[global::System.Serializable, ProtoContract(Name = @"S2CStructCopyDayCount")]
  public partial class S2CStructCopyDayCount : IExtensible
  {
		private readonly List<S2CStructCount> _copy_day_count = new List<S2CStructCount>();
		[ProtoMember(1, Name = @"copy_day_count", DataFormat = DataFormat.Default)]
		public List<S2CStructCount> copy_day_count
		{
			get { return _copy_day_count; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
