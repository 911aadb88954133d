/*
 * Batch result with a required int on tag 1 and an optional S2CStructlifeStoneFurnaces value on
 * tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 批量炼金结果
	[global::System.Serializable, ProtoContract(Name = @"S2CStructLifeStoneBatchRefineResp")]
  public partial class S2CStructLifeStoneBatchRefineResp : IExtensible
  {
		private int _result;
		/// <summary>
		/// Required, written even when 0, with key byte 0x08.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private S2CStructlifeStoneFurnaces _stones = null;
		/// <summary>
		/// Optional nested message; stays null when the reply omits it, so readers must null-check
		/// before reading it.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"stones", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public S2CStructlifeStoneFurnaces stones
		{
			get { return _stones; }
			set { _stones = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
