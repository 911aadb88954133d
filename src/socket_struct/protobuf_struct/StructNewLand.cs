/*
 * Carries the state of one land entry as a protobuf message: an id and state, a long for the
 * occupying union and one for remaining seconds, plus two repeated lists, long union ids and text
 * records. The lists are exposed read-only, so protobuf-net appends decoded elements into the
 * instances created here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 领地
	[global::System.Serializable, ProtoContract(Name = @"StructNewLand")]
  public partial class StructNewLand : IExtensible
  {
		private int _landId;
		[ProtoMember(1, IsRequired = true, Name = @"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private int _state;
		[ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		/// <summary>
		/// Required longs are written even when 0; as varints a negative long takes ten bytes.
		/// </summary>
		private long _occupierUnion;
		[ProtoMember(3, IsRequired = true, Name = @"occupierUnion", DataFormat = DataFormat.TwosComplement)]
		public long occupierUnion
		{
			get { return _occupierUnion; }
			set { _occupierUnion = value; }
		}
		private long _leftSecond;
		[ProtoMember(4, IsRequired = true, Name = @"leftSecond", DataFormat = DataFormat.TwosComplement)]
		public long leftSecond
		{
			get { return _leftSecond; }
			set { _leftSecond = value; }
		}
		/// <summary>
		/// Repeated and not packed: each union id gets its own tag, so three ids cost three tag
		/// bytes plus three varints.
		/// </summary>
		private readonly List<long> _unionWars = new List<long>();
		[ProtoMember(5, Name = @"unionWars", DataFormat = DataFormat.TwosComplement)]
		public List<long> unionWars
		{
			get { return _unionWars; }
		}
		/// <summary>
		/// Each record is its own length-prefixed field 6 entry, and list order is kept as written.
		/// </summary>
		private readonly List<string> _records = new List<string>();
		[ProtoMember(6, Name = @"records", DataFormat = DataFormat.Default)]
		public List<string> records
		{
			get { return _records; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
