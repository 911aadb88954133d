/*
 * Defines a protobuf-net message for a timed mall activity: an id, a display name, start and end
 * times carried both as strings and as 64-bit integers, and a list of StructMallActivityItem
 * entries. protobuf-net reads and writes each property by its field number and nests every item as
 * its own sub-message under field 7. Fields it does not recognise are kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 商城限时活动
	[global::System.Serializable, ProtoContract(Name = @"StructMallActivity")]
  public partial class StructMallActivity : IExtensible
  {
		/// <summary>
		/// Field 1 is required, so protobuf-net writes it even when it is 0; as a plain varint a
		/// negative id takes ten bytes.
		/// </summary>
		private int _activityId;
		[ProtoMember(1, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		/// <summary>
		/// Optional with default "": an empty name is left off the wire, and a message without
		/// field 2 reads back as this "" rather than null.
		/// </summary>
		private string _activityName = "";
		[ProtoMember(2, IsRequired = false, Name = @"activityName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string activityName
		{
			get { return _activityName; }
			set { _activityName = value; }
		}
		private string _beginTime = "";
		[ProtoMember(3, IsRequired = false, Name = @"beginTime", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string beginTime
		{
			get { return _beginTime; }
			set { _beginTime = value; }
		}
		private string _endTime = "";
		[ProtoMember(4, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		/// <summary>
		/// The long start and end times travel beside the string forms in fields 3 and 4; nothing
		/// in this class derives one from the other, so the sender sets both.
		/// </summary>
		private long _longBeginTime;
		[ProtoMember(5, IsRequired = true, Name = @"longBeginTime", DataFormat = DataFormat.TwosComplement)]
		public long longBeginTime
		{
			get { return _longBeginTime; }
			set { _longBeginTime = value; }
		}
		private long _longEndTime;
		[ProtoMember(6, IsRequired = true, Name = @"longEndTime", DataFormat = DataFormat.TwosComplement)]
		public long longEndTime
		{
			get { return _longEndTime; }
			set { _longEndTime = value; }
		}
		/// <summary>
		/// Getter-only and readonly: protobuf-net adds decoded items into this same list, and
		/// callers fill it with items.Add; an empty list writes no field 7 at all.
		/// </summary>
		private readonly List<StructMallActivityItem> _items = new List<StructMallActivityItem>();
		[ProtoMember(7, Name = @"items", DataFormat = DataFormat.Default)]
		public List<StructMallActivityItem> items
		{
			get { return _items; }
		}
		/// <summary>
		/// Holds fields with unknown numbers seen while reading, so they are written back out on
		/// re-serialisation instead of being dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Creates the extension store through the ref only when createIfMissing is true; with
		/// false it returns null if nothing unknown was read.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
