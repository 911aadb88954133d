/*
 * Describes one chapter's rewards as a protobuf message: a required chapterId, a repeated
 * chapterReward list and an optional hasReward integer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructChapterReward")]
  public partial class S2CStructChapterReward : IExtensible
  {
		
		private int _chapterId;
		[ProtoMember(1, IsRequired = true, Name = @"chapterId", DataFormat = DataFormat.TwosComplement)]
		public int chapterId
		{
			get { return _chapterId; }
			set { _chapterId = value; }
		}
		/// <summary>
		/// The reference is read-only, so deserialising into an existing instance appends to this
		/// list instead of replacing it.
		/// </summary>
		private readonly List<StructChapterReward> _chapterReward = new List<StructChapterReward>();
		[ProtoMember(2, Name = @"chapterReward", DataFormat = DataFormat.Default)]
		public List<StructChapterReward> chapterReward
		{
			get { return _chapterReward; }
		}
  
		/// <summary>
		/// This is optional with a default of 0, so a value of 0 is left off the wire and a reader
		/// keeps the initial 0. Any other value, such as 1, is sent.
		/// </summary>
		private int _hasReward = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"hasReward", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int hasReward
		{
			get { return _hasReward; }
			set { _hasReward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
