/*
 * Pairs a required int landID with an optional record string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地战记录
	[global::System.Serializable, ProtoContract(Name = @"S2CUnionWarRecord")]
  public partial class S2CUnionWarRecord : IExtensible
  {
		private int _landID;
		/// <summary>
		/// Always written, so landID 0 is sent explicitly rather than treated as missing.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"landID", DataFormat = DataFormat.TwosComplement)]
		public int landID
		{
			get { return _landID; }
			set { _landID = value; }
		}
		private string _record = "";
		/// <summary>
		/// The record text is not parsed here. An empty record is left out of the output because it
		/// equals the declared default "".
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"record", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string record
		{
			get { return _record; }
			set { _record = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
