/*
 * protobuf-net message for a broadcast. It carries a required int type and message id and an
 * optional byte payload, plus extension storage for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 城镇广播(转发给同场景玩家的消息)
	[global::System.Serializable, ProtoContract(Name = @"C2SStructBroadcast")]
  public partial class C2SStructBroadcast : IExtensible
  {
		private int _broadcast_type;
		/// <summary>
		/// The required fields are always written, so a 0 here is still sent.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"broadcast_type", DataFormat = DataFormat.TwosComplement)]
		public int broadcast_type
		{
			get { return _broadcast_type; }
			set { _broadcast_type = value; }
		}
		private int _message_id;
		[ProtoMember(2, IsRequired = true, Name = @"message_id", DataFormat = DataFormat.TwosComplement)]
		public int message_id
		{
			get { return _message_id; }
			set { _message_id = value; }
		}
		/// <summary>
		/// A null payload is omitted on the wire, so readers must handle data being null.
		/// </summary>
		private byte[] _data = null;
		[ProtoMember(3, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] data
		{
			get { return _data; }
			set { _data = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Lazily creates the extension storage when asked to.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
