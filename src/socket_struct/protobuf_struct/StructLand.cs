/*
 * Describes one plot of land: required type, state and cdType ints, a long cd_time, then an
 * optional StructSeed. A plot with no seed is serialized without tag 5 and decodes with seed left
 * null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 花园土地
	[global::System.Serializable, ProtoContract(Name = @"StructLand")]
  public partial class StructLand : IExtensible
  {
		private int _type;
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _state;
		[ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _cdType;
		[ProtoMember(3, IsRequired = true, Name = @"cdType", DataFormat = DataFormat.TwosComplement)]
		public int cdType
		{
			get { return _cdType; }
			set { _cdType = value; }
		}
		/// <summary>
		/// A long, unlike the other numbers here. Nothing in this type ties cd_time to cdType or
		/// state.
		/// </summary>
		private long _cd_time;
		[ProtoMember(4, IsRequired = true, Name = @"cd_time", DataFormat = DataFormat.TwosComplement)]
		public long cd_time
		{
			get { return _cd_time; }
			set { _cd_time = value; }
		}
		/// <summary>
		/// Null by default and only written when set. Check for null before use, because an absent
		/// field leaves it null.
		/// </summary>
		private StructSeed _seed = null;
		[ProtoMember(5, IsRequired = false, Name = @"seed", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructSeed seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
