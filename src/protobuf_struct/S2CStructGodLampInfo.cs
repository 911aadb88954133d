/*
 * Packs cdTime, exp and money into one protobuf message with tags 1 to 3, all required. exp
 * travels as a length-prefixed UTF-8 string, not as a number.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructGodLampInfo")]
  public partial class S2CStructGodLampInfo : IExtensible
  {
		
		private int _cdTime;
		[ProtoMember(1, IsRequired = true, Name = @"cdTime", DataFormat = DataFormat.TwosComplement)]
		public int cdTime
		{
			get { return _cdTime; }
			set { _cdTime = value; }
		}
		private string _exp;
		[ProtoMember(2, IsRequired = true, Name = @"exp", DataFormat = DataFormat.Default)]
		public string exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Encoded as a plain varint, so a negative amount such as -1 takes ten bytes while 300
		/// takes two.
		/// </summary>
		private long _money;
		[ProtoMember(3, IsRequired = true, Name = @"money", DataFormat = DataFormat.TwosComplement)]
		public long money
		{
			get { return _money; }
			set { _money = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
