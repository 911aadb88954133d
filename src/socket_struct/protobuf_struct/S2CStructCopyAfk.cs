/*
 * Message contract for a copy's idle-run state: five required int counters on tags 1 to 5,
 * followed by two repeated lists of StructMonsterCount and StructAfkReward on tags 6 and 7.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 副本挂机
	[global::System.Serializable, ProtoContract(Name = @"S2CStructCopyAfk")]
  public partial class S2CStructCopyAfk : IExtensible
  {
		private int _copy_id;
		/// <summary>
		/// All five int fields are required and varint-encoded, so each is sent even at 0; for
		/// example a copy_id of 300 takes two bytes after its key byte 0x08.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}
		private int _left_time;
		[ProtoMember(2, IsRequired = true, Name = @"left_time", DataFormat = DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private int _interval;
		[ProtoMember(3, IsRequired = true, Name = @"interval", DataFormat = DataFormat.TwosComplement)]
		public int interval
		{
			get { return _interval; }
			set { _interval = value; }
		}
		private int _total_count;
		[ProtoMember(4, IsRequired = true, Name = @"total_count", DataFormat = DataFormat.TwosComplement)]
		public int total_count
		{
			get { return _total_count; }
			set { _total_count = value; }
		}
		private int _call_result_count;
		[ProtoMember(5, IsRequired = true, Name = @"call_result_count", DataFormat = DataFormat.TwosComplement)]
		public int call_result_count
		{
			get { return _call_result_count; }
			set { _call_result_count = value; }
		}
		/// <summary>
		/// Repeated and not packed: each StructMonsterCount is written as a separate
		/// length-delimited record keyed 0x32, and decoding appends into this list.
		/// </summary>
		private readonly List<StructMonsterCount> _monster = new List<StructMonsterCount>();
		[ProtoMember(6, Name = @"monster", DataFormat = DataFormat.Default)]
		public List<StructMonsterCount> monster
		{
			get { return _monster; }
		}
		/// <summary>
		/// Same layout under tag 7 with key 0x3A; both lists start empty and are never null.
		/// </summary>
		private readonly List<StructAfkReward> _rewards = new List<StructAfkReward>();
		[ProtoMember(7, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructAfkReward> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
