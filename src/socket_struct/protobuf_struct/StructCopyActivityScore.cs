/*
 * Carries a score and a ranking as two required varint ints under tags 1 and 2. Both are always
 * written, even when they are zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 副本冲榜积分
	[global::System.Serializable, ProtoContract(Name = @"StructCopyActivityScore")]
  public partial class StructCopyActivityScore : IExtensible
  {
		private int _score;
		[ProtoMember(1, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _ranking;
		[ProtoMember(2, IsRequired = true, Name = @"ranking", DataFormat = DataFormat.TwosComplement)]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		/// <summary>
		/// Fields read from the wire with tags this type does not know are kept here, so they can
		/// be written back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
