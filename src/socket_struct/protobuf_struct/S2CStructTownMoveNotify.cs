/*
 * Pairs a required 64-bit role_id with an optional StructDimension3 location.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 城镇移动
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTownMoveNotify")]
  public partial class S2CStructTownMoveNotify : IExtensible
  {
		private long _role_id;
		/// <summary>
		/// Required, so role_id is always present on the wire, even when 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private StructDimension3 _location = null;
		/// <summary>
		/// location is null by default and is skipped when null. A decoded message may therefore
		/// carry a role_id with no location, and readers must check for null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"location", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructDimension3 location
		{
			get { return _location; }
			set { _location = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
