/*
 * Client request to enter a room by integer id, with an optional password string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 进入房间
	[global::System.Serializable, ProtoContract(Name = @"C2SStructRoomEnter")]
  public partial class C2SStructRoomEnter : IExtensible
  {
		private int _room_id;
		[ProtoMember(1, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		private string _pass = "";
		/// <summary>
		/// On the wire this field is named pass, unlike password in C2SStructPvpRoomOpen. An empty
		/// value is not written, so entering with no password sends only tag 1.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"pass", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string pass
		{
			get { return _pass; }
			set { _pass = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
