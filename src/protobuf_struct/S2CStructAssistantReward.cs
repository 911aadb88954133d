/*
 * Holds a protobuf reply made of two required integers, result on tag 1 and type on tag 2.
 * IsRequired makes both go on the wire even when they are zero.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructAssistantReward")]
  public partial class S2CStructAssistantReward : IExtensible
  {
		
		private int _result;
		[ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _type;
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Storage for fields with unknown tags is created lazily, so those fields survive a read
		/// and rewrite.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
