/*
 * Describes one mail: required mailId and state ints, then title, content and time as optional
 * strings under tags 3 to 5. Each string is omitted when empty, so a mail with no title still
 * decodes with title empty, not null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 邮件
	[global::System.Serializable, ProtoContract(Name = @"StructMail")]
  public partial class StructMail : IExtensible
  {
		private int _mailId;
		[ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		/// <summary>
		/// state is a plain int, and the values it can take are not limited here.
		/// </summary>
		private int _state;
		[ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private string _title = "";
		[ProtoMember(3, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _content = "";
		[ProtoMember(4, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		/// <summary>
		/// time is a string, not a number, so no date parsing happens here. Sorting mails by it
		/// compares text, not moments.
		/// </summary>
		private string _time = "";
		[ProtoMember(5, IsRequired = false, Name = @"time", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string time
		{
			get { return _time; }
			set { _time = value; }
		}
		/// <summary>
		/// Unknown tagged fields are stored here and written back on the next serialize.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
