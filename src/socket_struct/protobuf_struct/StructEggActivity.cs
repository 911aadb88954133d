/*
 * Describes one activity window: required activity_id, begin_time and end_time ints, then an
 * optional icon string that is omitted when empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 砸蛋活动
	[global::System.Serializable, ProtoContract(Name = @"StructEggActivity")]
  public partial class StructEggActivity : IExtensible
  {
		private int _activity_id;
		[ProtoMember(1, IsRequired = true, Name = @"activity_id", DataFormat = DataFormat.TwosComplement)]
		public int activity_id
		{
			get { return _activity_id; }
			set { _activity_id = value; }
		}
		/// <summary>
		/// The times are plain 32-bit ints, and nothing here checks that end_time comes after
		/// begin_time.
		/// </summary>
		private int _begin_time;
		[ProtoMember(2, IsRequired = true, Name = @"begin_time", DataFormat = DataFormat.TwosComplement)]
		public int begin_time
		{
			get { return _begin_time; }
			set { _begin_time = value; }
		}
		private int _end_time;
		[ProtoMember(3, IsRequired = true, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		/// <summary>
		/// Empty by default, so an icon that was never set is not written and comes back as empty,
		/// not null, after decoding.
		/// </summary>
		private string _icon = "";
		[ProtoMember(4, IsRequired = false, Name = @"icon", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
