/*
 * Client request carrying an integer type and a hole index, both required.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 解除冷却
	[global::System.Serializable, ProtoContract(Name = @"C2SStructUnfreezeCD")]
  public partial class C2SStructUnfreezeCD : IExtensible
  {
		private int _type;
		/// <summary>
		/// Neither field is range-checked here; any int is encoded, including negatives, which take
		/// ten varint bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _hole;
		[ProtoMember(2, IsRequired = true, Name = @"hole", DataFormat = DataFormat.TwosComplement)]
		public int hole
		{
			get { return _hole; }
			set { _hole = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
