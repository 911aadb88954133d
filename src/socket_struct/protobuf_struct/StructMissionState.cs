/*
 * protobuf-net message for a mission's state: mission id, state code and level, each required.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 任务状态
	[global::System.Serializable, ProtoContract(Name = @"StructMissionState")]
  public partial class StructMissionState : IExtensible
  {
		private int _mission_id;
		/// <summary>
		/// Key byte 0x08. Mission id 1000 takes two varint bytes after it.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"mission_id", DataFormat = DataFormat.TwosComplement)]
		public int mission_id
		{
			get { return _mission_id; }
			set { _mission_id = value; }
		}
		private int _state;
		/// <summary>
		/// State code 0 is still sent, because IsRequired turns off default-skipping.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _level;
		[ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Fields not declared here are kept for a later write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
