/*
 * Describes a device push entry: two required ints for push_type and count, then two optional
 * strings. protobuf-net omits a field whose value equals its DefaultValue, so an empty content or
 * param1 never reaches the wire and decodes back as empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 本地推送
	[global::System.Serializable, ProtoContract(Name = @"StructDevicePush")]
  public partial class StructDevicePush : IExtensible
  {
		private int _push_type;
		[ProtoMember(1, IsRequired = true, Name = @"push_type", DataFormat = DataFormat.TwosComplement)]
		public int push_type
		{
			get { return _push_type; }
			set { _push_type = value; }
		}
		private int _count;
		[ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		/// <summary>
		/// Starts empty rather than null, so a reader gets a usable string without a null check
		/// even when the field was absent.
		/// </summary>
		private string _content = "";
		[ProtoMember(3, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private string _param1 = "";
		[ProtoMember(4, IsRequired = false, Name = @"param1", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string param1
		{
			get { return _param1; }
			set { _param1 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
