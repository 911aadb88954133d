/*
 * Sends vipLevel and totalAccount as two required 32-bit integers on tags 1 and 2, written even
 * when they are zero.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructVip")]
  public partial class S2CStructVip : IExtensible
  {
		
		private int _vipLevel;
		[ProtoMember(1, IsRequired = true, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
		public int vipLevel
		{
			get { return _vipLevel; }
			set { _vipLevel = value; }
		}
		/// <summary>
		/// This is a plain varint: 1000 fits in two bytes, but any negative total would take ten.
		/// </summary>
		private int _totalAccount;
		[ProtoMember(2, IsRequired = true, Name = @"totalAccount", DataFormat = DataFormat.TwosComplement)]
		public int totalAccount
		{
			get { return _totalAccount; }
			set { _totalAccount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
