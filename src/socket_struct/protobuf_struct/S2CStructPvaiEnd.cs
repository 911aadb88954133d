/*
 * Defines the protobuf-net message that reports a Pvai result. It holds an integer result, an
 * opponent string, the rank after and before, and a list of StructReward entries. protobuf-net
 * reads and writes each backing field through its ProtoMember field number. No method here checks
 * or derives any value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 竞技场结束
	[global::System.Serializable, ProtoContract(Name = @"S2CStructPvaiEnd")]
  public partial class S2CStructPvaiEnd : IExtensible
  {
		private int _result;
		/// <summary>
		/// IsRequired makes protobuf-net write result even when it is 0, so field 1 is always on
		/// the wire. TwosComplement stores it as a plain varint, so a negative value takes ten
		/// bytes instead of one or two.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// The field starts as an empty string and is optional with DefaultValue "". An empty
		/// opponent is therefore never sent, and a message without field 2 decodes back to "".
		/// Absent and empty look the same to the reader.
		/// </summary>
		private string _opponent = "";
		[ProtoMember(2, IsRequired = false, Name = @"opponent", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string opponent
		{
			get { return _opponent; }
			set { _opponent = value; }
		}
		private int _rank;
		[ProtoMember(3, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		/// <summary>
		/// before_rank and rank are separate required fields. Nothing here compares them or
		/// computes a change between them.
		/// </summary>
		private int _before_rank;
		[ProtoMember(4, IsRequired = true, Name = @"before_rank", DataFormat = DataFormat.TwosComplement)]
		public int before_rank
		{
			get { return _before_rank; }
			set { _before_rank = value; }
		}
		/// <summary>
		/// Unlike the getter-only lists in the other messages, rewards has a setter. Assigning a
		/// new list replaces the instance, so code still holding the old list stops seeing later
		/// changes.
		/// </summary>
		private List<StructReward> _rewards = new List<StructReward>();
		[ProtoMember(5, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<StructReward> rewards
		{
			get { return _rewards; }
			set { _rewards = value; }
		}
		/// <summary>
		/// Keeps any fields the reader did not recognize. protobuf-net creates it on demand through
		/// GetExtensionObject and writes it back out on the next encode.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
