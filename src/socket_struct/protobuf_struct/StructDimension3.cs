/*
 * Holds an x, y, z point as three required floats. FixedSize makes each one a 4-byte fixed32
 * field, so the body is always 15 bytes: three one-byte keys plus three 4-byte values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 三维坐标
	[global::System.Serializable, ProtoContract(Name = @"StructDimension3")]
  public partial class StructDimension3 : IExtensible
  {
		/// <summary>
		/// Floats keep only about seven significant digits, so large coordinates lose fine detail.
		/// </summary>
		private float _x;
		[ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = DataFormat.FixedSize)]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		private float _y;
		[ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		private float _z;
		[ProtoMember(3, IsRequired = true, Name = @"z", DataFormat = DataFormat.FixedSize)]
		public float z
		{
			get { return _z; }
			set { _z = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
