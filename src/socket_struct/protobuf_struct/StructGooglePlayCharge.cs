/*
 * Carries three optional strings, good_id, token and pack_name, under tags 1 to 3. None is
 * required, so an empty value is simply omitted and comes back empty. A receiver cannot tell an
 * empty string from a missing one.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// GooglePlay充值
	[global::System.Serializable, ProtoContract(Name = @"StructGooglePlayCharge")]
  public partial class StructGooglePlayCharge : IExtensible
  {
		private string _good_id = "";
		[ProtoMember(1, IsRequired = false, Name = @"good_id", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string good_id
		{
			get { return _good_id; }
			set { _good_id = value; }
		}
		/// <summary>
		/// Strings are written as UTF-8 with a length prefix, so a token of any length fits and
		/// there is no fixed size limit in this type.
		/// </summary>
		private string _token = "";
		[ProtoMember(2, IsRequired = false, Name = @"token", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private string _pack_name = "";
		[ProtoMember(3, IsRequired = false, Name = @"pack_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string pack_name
		{
			get { return _pack_name; }
			set { _pack_name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
