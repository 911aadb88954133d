/*
 * A two-field protobuf message pairing a seed type with a quality, both required ints written on
 * every serialisation.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 种子
	[global::System.Serializable, ProtoContract(Name = @"StructSeed")]
  public partial class StructSeed : IExtensible
  {
		private int _type;
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// quality is stored as any int; no range or enum check happens here.
		/// </summary>
		private int _quality;
		[ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
