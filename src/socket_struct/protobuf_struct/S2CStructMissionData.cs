/*
 * Carries a repeated StructMissionRequire list on tag 1; decoding adds each record to the get-only
 * list in wire order, and encoding writes one length-delimited record per element, or nothing when
 * the list is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 任务条件数据
	[global::System.Serializable, ProtoContract(Name = @"S2CStructMissionData")]
  public partial class S2CStructMissionData : IExtensible
  {
		private readonly List<StructMissionRequire> _missionRequires = new List<StructMissionRequire>();
		[ProtoMember(1, Name = @"missionRequires", DataFormat = DataFormat.Default)]
		public List<StructMissionRequire> missionRequires
		{
			get { return _missionRequires; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
