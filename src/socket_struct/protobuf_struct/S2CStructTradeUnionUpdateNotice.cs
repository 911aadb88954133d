/*
 * Carries two required strings, notice on tag 1 and roleName on tag 2, each written as a length
 * prefix plus UTF-8 bytes.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTradeUnionUpdateNotice")]
  public partial class S2CStructTradeUnionUpdateNotice : IExtensible
  {
		
		/// <summary>
		/// A notice of 200 ASCII characters needs a two-byte length prefix, since lengths of 128 or
		/// more take a second varint byte.
		/// </summary>
		private string _notice;
		[ProtoMember(1, IsRequired = true, Name = @"notice", DataFormat = DataFormat.Default)]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		private string _roleName;
		[ProtoMember(2, IsRequired = true, Name = @"roleName", DataFormat = DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
