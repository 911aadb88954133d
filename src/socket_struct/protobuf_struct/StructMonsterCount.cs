/*
 * Pairs a monster id with a count as a two-field protobuf message; both are required ints, so both
 * are written on every serialisation even when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 杀怪数
	[global::System.Serializable, ProtoContract(Name = @"StructMonsterCount")]
  public partial class StructMonsterCount : IExtensible
  {
		private int _monster_id;
		[ProtoMember(1, IsRequired = true, Name = @"monster_id", DataFormat = DataFormat.TwosComplement)]
		public int monster_id
		{
			get { return _monster_id; }
			set { _monster_id = value; }
		}
		/// <summary>
		/// No range check: whatever the stream carries is stored, negative values included.
		/// </summary>
		private int _count;
		[ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
