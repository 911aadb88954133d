/*
 * Carries three required ints: missionId, level and result.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 日常任务升星
	[global::System.Serializable, ProtoContract(Name = @"S2cstructmissionUpStar")]
  public partial class S2cstructmissionUpStar : IExtensible
  {
		private int _missionId;
		/// <summary>
		/// All three fields are required, so zeros are still written, and each is a plain varint
		/// under field numbers 1 to 3.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"missionId", DataFormat = DataFormat.TwosComplement)]
		public int missionId
		{
			get { return _missionId; }
			set { _missionId = value; }
		}
		private int _level;
		[ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _result;
		/// <summary>
		/// result is stored as received. No code here maps its values to outcomes or checks level
		/// against missionId.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
