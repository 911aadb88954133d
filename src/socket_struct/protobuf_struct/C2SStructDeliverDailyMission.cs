/*
 * Client request naming a daily mission and how it is finished, both as required integers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 提交日常任务
	[global::System.Serializable, ProtoContract(Name = @"C2SStructDeliverDailyMission")]
  public partial class C2SStructDeliverDailyMission : IExtensible
  {
		private int _missionId;
		[ProtoMember(1, IsRequired = true, Name = @"missionId", DataFormat = DataFormat.TwosComplement)]
		public int missionId
		{
			get { return _missionId; }
			set { _missionId = value; }
		}
		private int _finishType;
		/// <summary>
		/// Because of IsRequired, finishType is written even when it is 0, so the receiver always
		/// sees an explicit value rather than a missing field.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"finishType", DataFormat = DataFormat.TwosComplement)]
		public int finishType
		{
			get { return _finishType; }
			set { _finishType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
