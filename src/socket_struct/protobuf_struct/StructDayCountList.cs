/*
 * Wraps a single repeated list of StructDayCount messages under tag 1, so the whole list can
 * travel as one message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 每日次数列表
	[global::System.Serializable, ProtoContract(Name = @"StructDayCountList")]
  public partial class StructDayCountList : IExtensible
  {
		/// <summary>
		/// Getter-only and readonly. Decoding into an existing instance appends to the entries it
		/// already holds.
		/// </summary>
		private readonly List<StructDayCount> _day_count = new List<StructDayCount>();
		[ProtoMember(1, Name = @"day_count", DataFormat = DataFormat.Default)]
		public List<StructDayCount> day_count
		{
			get { return _day_count; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
