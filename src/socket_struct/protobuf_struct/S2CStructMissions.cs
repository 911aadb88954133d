/*
 * Holds a repeated StructMissionState list on tag 1, the same element type S2CStructDailyMission
 * uses under tag 1, so both messages share one record layout and differ only in contract name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 任务状态列表
	[global::System.Serializable, ProtoContract(Name = @"S2CStructMissions")]
  public partial class S2CStructMissions : IExtensible
  {
		private readonly List<StructMissionState> _missions = new List<StructMissionState>();
		[ProtoMember(1, Name = @"missions", DataFormat = DataFormat.Default)]
		public List<StructMissionState> missions
		{
			get { return _missions; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
