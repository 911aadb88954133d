/*
 * Marquee message: an optional string on tag 1, a required int on tag 2 and a repeated string list
 * on tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 跑马灯
	[global::System.Serializable, ProtoContract(Name = @"S2CStructMarquee")]
  public partial class S2CStructMarquee : IExtensible
  {
		private string _role_name = "";
		/// <summary>
		/// Not written when equal to its "" default, and reads back as "" when absent, so the
		/// property is non-null unless assigned null.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private int _type;
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private readonly List<string> _args = new List<string>();
		/// <summary>
		/// Strings keep their order; each is a length-delimited record keyed 0x1A.
		/// </summary>
		[ProtoMember(3, Name = @"args", DataFormat = DataFormat.Default)]
		public List<string> args
		{
			get { return _args; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
