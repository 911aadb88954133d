/*
 * protobuf-net message for submitting a problem report. It has a required int type, optional title
 * and content strings that default to empty, and extension storage for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 提交问题
	[global::System.Serializable, ProtoContract(Name = @"C2SStructBug")]
  public partial class C2SStructBug : IExtensible
  {
		private int _type;
		/// <summary>
		/// Tag 1 is required, so the type is written even when it is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private string _title = "";
		/// <summary>
		/// An empty title equals the declared default and is skipped on write, and a reader then
		/// sees "".
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _content = "";
		[ProtoMember(3, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Lazily creates the extension storage when asked to.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
