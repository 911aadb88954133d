/*
 * Server message with a string id and an integer cost.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 消费信息(确认支付)
	[global::System.Serializable, ProtoContract(Name = @"S2CConsumeInfo")]
  public partial class S2CConsumeInfo : IExtensible
  {
		private string _otherId = "";
		/// <summary>
		/// An empty otherId is not written and decodes back as empty.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"otherId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string otherId
		{
			get { return _otherId; }
			set { _otherId = value; }
		}
		private int _cost;
		/// <summary>
		/// cost is required and signed; a value of 0 is still written, and a negative value takes
		/// ten varint bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
