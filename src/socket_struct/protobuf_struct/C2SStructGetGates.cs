/*
 * Client request for the gate list that identifies the user by a 64-bit id, a user type and a
 * channel number.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 请求服务器列表
	[global::System.Serializable, ProtoContract(Name = @"C2SStructGetGates")]
  public partial class C2SStructGetGates : IExtensible
  {
		private long _user_id;
		/// <summary>
		/// user_id is a long and the other two fields are ints; all three are required, so each is
		/// serialized even at zero.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private int _user_type;
		[ProtoMember(2, IsRequired = true, Name = @"user_type", DataFormat = DataFormat.TwosComplement)]
		public int user_type
		{
			get { return _user_type; }
			set { _user_type = value; }
		}
		private int _channel;
		[ProtoMember(3, IsRequired = true, Name = @"channel", DataFormat = DataFormat.TwosComplement)]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		/// <summary>
		/// Holds any wire fields that match no tag here, so they are kept and written back when the
		/// object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
