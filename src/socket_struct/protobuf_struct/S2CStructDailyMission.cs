/*
 * Message contract with one repeated field, tag 1, of StructMissionState; an empty message gives
 * an empty list, and nothing is written for the field when the list has no entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 日常任务列表
	[global::System.Serializable, ProtoContract(Name = @"S2CStructDailyMission")]
  public partial class S2CStructDailyMission : IExtensible
  {
		private readonly List<StructMissionState> _mission = new List<StructMissionState>();
		[ProtoMember(1, Name = @"mission", DataFormat = DataFormat.Default)]
		public List<StructMissionState> mission
		{
			get { return _mission; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
