/*
 * Error reply: a required int code on tag 1 and a repeated list of string arguments on tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 错误码
	[global::System.Serializable, ProtoContract(Name = @"S2CStructErrorCode")]
  public partial class S2CStructErrorCode : IExtensible
  {
		private int _code;
		[ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.TwosComplement)]
		public int code
		{
			get { return _code; }
			set { _code = value; }
		}
		/// <summary>
		/// Each string is a separate UTF-8 length-delimited record keyed 0x12, kept in order, so a
		/// list index matches the argument's position in the message.
		/// </summary>
		private readonly List<string> _arguments = new List<string>();
		[ProtoMember(2, Name = @"arguments", DataFormat = DataFormat.Default)]
		public List<string> arguments
		{
			get { return _arguments; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
