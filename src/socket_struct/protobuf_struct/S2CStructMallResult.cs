/*
 * Reports mall_id and mall_count as two required integers on tags 1 and 2, written even when they
 * are zero.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructMallResult")]
  public partial class S2CStructMallResult : IExtensible
  {
		
		private int _mall_id;
		[ProtoMember(1, IsRequired = true, Name = @"mall_id", DataFormat = DataFormat.TwosComplement)]
		public int mall_id
		{
			get { return _mall_id; }
			set { _mall_id = value; }
		}
		/// <summary>
		/// This is a plain varint: a count of 1 costs one byte, but a negative count would cost
		/// ten.
		/// </summary>
		private int _mall_count;
		[ProtoMember(2, IsRequired = true, Name = @"mall_count", DataFormat = DataFormat.TwosComplement)]
		public int mall_count
		{
			get { return _mall_count; }
			set { _mall_count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
