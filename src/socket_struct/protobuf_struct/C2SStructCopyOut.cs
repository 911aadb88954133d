/*
 * Client message sent when leaving a copy. It carries nine required integers plus a repeated list
 * of monster counts. Every scalar is marked IsRequired, so protobuf-net writes all nine even when
 * they are zero, each as a TwosComplement varint. The monsters list has no setter, so callers and
 * the deserializer both fill the same list instance through its getter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 离开副本(结算)
	[global::System.Serializable, ProtoContract(Name = @"C2SStructCopyOut")]
  public partial class C2SStructCopyOut : IExtensible
  {
		private int _copy_id;
		/// <summary>
		/// Tag numbers 1 to 10 are the wire identity of each field; renumbering or reusing one
		/// breaks decoding on the other side.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}
		private int _type;
		/// <summary>
		/// type is a plain int with no mapped meaning here; any value, negatives included, is
		/// encoded as a varint, and a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _is_pass;
		[ProtoMember(3, IsRequired = true, Name = @"is_pass", DataFormat = DataFormat.TwosComplement)]
		public int is_pass
		{
			get { return _is_pass; }
			set { _is_pass = value; }
		}
		private int _user_time;
		[ProtoMember(4, IsRequired = true, Name = @"user_time", DataFormat = DataFormat.TwosComplement)]
		public int user_time
		{
			get { return _user_time; }
			set { _user_time = value; }
		}
		private int _max_strike;
		[ProtoMember(5, IsRequired = true, Name = @"max_strike", DataFormat = DataFormat.TwosComplement)]
		public int max_strike
		{
			get { return _max_strike; }
			set { _max_strike = value; }
		}
		private int _star;
		[ProtoMember(6, IsRequired = true, Name = @"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private int _gold;
		[ProtoMember(7, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private int _boss_id;
		[ProtoMember(8, IsRequired = true, Name = @"boss_id", DataFormat = DataFormat.TwosComplement)]
		public int boss_id
		{
			get { return _boss_id; }
			set { _boss_id = value; }
		}
		private int _pass_score;
		[ProtoMember(9, IsRequired = true, Name = @"pass_score", DataFormat = DataFormat.TwosComplement)]
		public int pass_score
		{
			get { return _pass_score; }
			set { _pass_score = value; }
		}
		private readonly List<StructMonsterCount> _monsters = new List<StructMonsterCount>();
		/// <summary>
		/// Each monster entry is written as its own length-delimited tag-10 record, and an empty
		/// list writes nothing. Deserializing into an existing instance appends to whatever the
		/// list already holds.
		/// </summary>
		[ProtoMember(10, Name = @"monsters", DataFormat = DataFormat.Default)]
		public List<StructMonsterCount> monsters
		{
			get { return _monsters; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
