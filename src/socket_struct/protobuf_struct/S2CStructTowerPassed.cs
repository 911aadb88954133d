/*
 * Combines a repeated copyRewards list with four required integers, is_rewarded, last_copy_id,
 * next_chapter_id and next_copy_id, in one protobuf message on tags 1 to 5.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name = @"S2CStructTowerPassed")]
  public partial class S2CStructTowerPassed : IExtensible
  {
		
		/// <summary>
		/// This list is getter-only: an empty list writes nothing and reads back empty, never null.
		/// </summary>
		private readonly List<StructReward> _copyRewards = new List<StructReward>();
		[ProtoMember(1, Name = @"copyRewards", DataFormat = DataFormat.Default)]
		public List<StructReward> copyRewards
		{
			get { return _copyRewards; }
		}
  
		/// <summary>
		/// This integer is required, so 0 is sent explicitly rather than omitted.
		/// </summary>
		private int _is_rewarded;
		[ProtoMember(2, IsRequired = true, Name = @"is_rewarded", DataFormat = DataFormat.TwosComplement)]
		public int is_rewarded
		{
			get { return _is_rewarded; }
			set { _is_rewarded = value; }
		}
		private int _last_copy_id;
		[ProtoMember(3, IsRequired = true, Name = @"last_copy_id", DataFormat = DataFormat.TwosComplement)]
		public int last_copy_id
		{
			get { return _last_copy_id; }
			set { _last_copy_id = value; }
		}
		/// <summary>
		/// This is sent even when 0, so a reader cannot tell 0 from a value the sender never set.
		/// All four integers share this rule.
		/// </summary>
		private int _next_chapter_id;
		[ProtoMember(4, IsRequired = true, Name = @"next_chapter_id", DataFormat = DataFormat.TwosComplement)]
		public int next_chapter_id
		{
			get { return _next_chapter_id; }
			set { _next_chapter_id = value; }
		}
		private int _next_copy_id;
		[ProtoMember(5, IsRequired = true, Name = @"next_copy_id", DataFormat = DataFormat.TwosComplement)]
		public int next_copy_id
		{
			get { return _next_copy_id; }
			set { _next_copy_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
