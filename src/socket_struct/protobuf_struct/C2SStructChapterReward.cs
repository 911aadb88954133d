/*
 * Client request holding a single chapter id for protobuf-net serialization; the contract name and
 * the tag numbers define the wire format, not the C# member names.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领取章节奖励
	[global::System.Serializable, ProtoContract(Name = @"C2SStructChapterReward")]
  public partial class C2SStructChapterReward : IExtensible
  {
		private int _chapter_id;
		/// <summary>
		/// IsRequired makes protobuf-net write tag 1 even when the id is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"chapter_id", DataFormat = DataFormat.TwosComplement)]
		public int chapter_id
		{
			get { return _chapter_id; }
			set { _chapter_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
