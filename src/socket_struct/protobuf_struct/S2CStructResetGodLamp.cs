/*
 * Bundles an optional S2CStructGodLampInfo with an optional StructLongs under fields 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 神灯重置
	[global::System.Serializable, ProtoContract(Name = @"S2CStructResetGodLamp")]
  public partial class S2CStructResetGodLamp : IExtensible
  {
		private S2CStructGodLampInfo _lamp_info = null;
		/// <summary>
		/// lamp_info defaults to null and is skipped when null. After decoding, it is non-null only
		/// if field 1 was present.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"lamp_info", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public S2CStructGodLampInfo lamp_info
		{
			get { return _lamp_info; }
			set { _lamp_info = value; }
		}
		private StructLongs _role_ids = null;
		/// <summary>
		/// role_ids is also optional and independent of lamp_info. Neither field is filled from the
		/// other, and either or both may be null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"role_ids", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructLongs role_ids
		{
			get { return _role_ids; }
			set { _role_ids = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
