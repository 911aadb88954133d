/*
 * protobuf-net message carrying a repeated field 1 of StructSkill entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 技能列表
	[global::System.Serializable, ProtoContract(Name = @"S2CStructSkills")]
  public partial class S2CStructSkills : IExtensible
  {
		/// <summary>
		/// Decoding fills this readonly list in place. An empty message yields an empty list rather
		/// than null.
		/// </summary>
		private readonly List<StructSkill> _skills = new List<StructSkill>();
		[ProtoMember(1, Name = @"skills", DataFormat = DataFormat.Default)]
		public List<StructSkill> skills
		{
			get { return _skills; }
		}
		/// <summary>
		/// Keeps unknown fields for re-encoding.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
