/*
 * A protobuf message with two required ints, an id and a type, and two optional strings for name
 * and tip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 体力奖励
	[global::System.Serializable, ProtoContract(Name = @"StructTiming")]
  public partial class StructTiming : IExtensible
  {
		private int _timing_id;
		[ProtoMember(1, IsRequired = true, Name = @"timing_id", DataFormat = DataFormat.TwosComplement)]
		public int timing_id
		{
			get { return _timing_id; }
			set { _timing_id = value; }
		}
		/// <summary>
		/// timing_type is a raw int; the class does not map it to any set of kinds.
		/// </summary>
		private int _timing_type;
		[ProtoMember(2, IsRequired = true, Name = @"timing_type", DataFormat = DataFormat.TwosComplement)]
		public int timing_type
		{
			get { return _timing_type; }
			set { _timing_type = value; }
		}
		/// <summary>
		/// Both strings default to "" and are omitted when empty, so a reader that gets no name or
		/// tip sees "" rather than null.
		/// </summary>
		private string _timing_name = "";
		[ProtoMember(3, IsRequired = false, Name = @"timing_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string timing_name
		{
			get { return _timing_name; }
			set { _timing_name = value; }
		}
		private string _timing_tip = "";
		[ProtoMember(4, IsRequired = false, Name = @"timing_tip", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string timing_tip
		{
			get { return _timing_tip; }
			set { _timing_tip = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
