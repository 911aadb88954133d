/*
 * Server message carrying the mail list as one repeated field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 邮件列表
	[global::System.Serializable, ProtoContract(Name = @"S2CMailList")]
  public partial class S2CMailList : IExtensible
  {
		/// <summary>
		/// The list is created with the object and is never null; decoding adds each tag-1 record
		/// to it in wire order.
		/// </summary>
		private readonly List<StructMail> _mails = new List<StructMail>();
		[ProtoMember(1, Name = @"mails", DataFormat = DataFormat.Default)]
		public List<StructMail> mails
		{
			get { return _mails; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
