/*
 * Reports a cleared copy: an optional StructPassCopyInfo, a repeated StructReward list, a required
 * int flag and a required float, on tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 通关
	[global::System.Serializable, ProtoContract(Name = @"S2CStructCopyPassed")]
  public partial class S2CStructCopyPassed : IExtensible
  {
		private StructPassCopyInfo _pass_copy_info = null;
		/// <summary>
		/// Optional; skipped on write while null, and null after reading a message that lacks it.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"pass_copy_info", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructPassCopyInfo pass_copy_info
		{
			get { return _pass_copy_info; }
			set { _pass_copy_info = value; }
		}
		private readonly List<StructReward> _copyRewards = new List<StructReward>();
		[ProtoMember(2, Name = @"copyRewards", DataFormat = DataFormat.Default)]
		public List<StructReward> copyRewards
		{
			get { return _copyRewards; }
		}
		private int _is_reward;
		/// <summary>
		/// Required int, varint-encoded and written even when 0.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"is_reward", DataFormat = DataFormat.TwosComplement)]
		public int is_reward
		{
			get { return _is_reward; }
			set { _is_reward = value; }
		}
		private float _extra;
		/// <summary>
		/// FixedSize stores the float as four little-endian bytes after key 0x25, not as a varint;
		/// because it is required, 0.0 is still sent.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"extra", DataFormat = DataFormat.FixedSize)]
		public float extra
		{
			get { return _extra; }
			set { _extra = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
