/*
 * Records a cleared copy id and its star type as a two-field protobuf message, both required ints
 * written on every serialisation.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 通关信息
	[global::System.Serializable, ProtoContract(Name = @"StructPassCopyInfo")]
  public partial class StructPassCopyInfo : IExtensible
  {
		private int _copy_id;
		[ProtoMember(1, IsRequired = true, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}
		/// <summary>
		/// Any int value round-trips unchanged; the class does not limit star_type to a set of
		/// values.
		/// </summary>
		private int _star_type;
		[ProtoMember(2, IsRequired = true, Name = @"star_type", DataFormat = DataFormat.TwosComplement)]
		public int star_type
		{
			get { return _star_type; }
			set { _star_type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
