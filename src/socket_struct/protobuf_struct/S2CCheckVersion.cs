/*
 * Server reply carrying one required integer version number.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 版本检查
	[global::System.Serializable, ProtoContract(Name = @"S2CCheckVersion")]
  public partial class S2CCheckVersion : IExtensible
  {
		private int _version;
		/// <summary>
		/// Because the field is required, a version of 0 is still sent explicitly as tag 1 with a
		/// zero varint.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"version", DataFormat = DataFormat.TwosComplement)]
		public int version
		{
			get { return _version; }
			set { _version = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
