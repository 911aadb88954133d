/*
 * Describes a garden: three required seed counts, two optional StructSeed messages for flower and
 * grass, and a repeated StructLand list. Nested messages default to null and are left out of the
 * output when null. A decoded garden can therefore have a null flower or grass, and callers must
 * check for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 花园
	[global::System.Serializable, ProtoContract(Name = @"StructGarden")]
  public partial class StructGarden : IExtensible
  {
		private int _flower_seeds;
		[ProtoMember(1, IsRequired = true, Name = @"flower_seeds", DataFormat = DataFormat.TwosComplement)]
		public int flower_seeds
		{
			get { return _flower_seeds; }
			set { _flower_seeds = value; }
		}
		private int _grass_seeds;
		[ProtoMember(2, IsRequired = true, Name = @"grass_seeds", DataFormat = DataFormat.TwosComplement)]
		public int grass_seeds
		{
			get { return _grass_seeds; }
			set { _grass_seeds = value; }
		}
		private int _spirit_seeds;
		[ProtoMember(3, IsRequired = true, Name = @"spirit_seeds", DataFormat = DataFormat.TwosComplement)]
		public int spirit_seeds
		{
			get { return _spirit_seeds; }
			set { _spirit_seeds = value; }
		}
		/// <summary>
		/// Only written when non-null. If the tag is absent on decoding, the property stays null.
		/// </summary>
		private StructSeed _flower = null;
		[ProtoMember(4, IsRequired = false, Name = @"flower", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructSeed flower
		{
			get { return _flower; }
			set { _flower = value; }
		}
		private StructSeed _grass = null;
		[ProtoMember(5, IsRequired = false, Name = @"grass", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public StructSeed grass
		{
			get { return _grass; }
			set { _grass = value; }
		}
		/// <summary>
		/// Unlike the other lists in these types, it is not readonly and has a setter, so a caller
		/// may swap in a whole new list. Whatever list the property holds at write time is the one
		/// that gets serialized.
		/// </summary>
		private List<StructLand> _lands = new List<StructLand>();
		[ProtoMember(6, Name = @"lands", DataFormat = DataFormat.Default)]
		public List<StructLand> lands
		{
			get { return _lands; }
			set { _lands = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
