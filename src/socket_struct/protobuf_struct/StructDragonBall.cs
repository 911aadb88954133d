/*
 * Sends a ball_type int and a repeated light_ball list of ints. The list is not packed, so each
 * int gets its own tag 2 entry: a list of three values writes three key and value pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 星座
	[global::System.Serializable, ProtoContract(Name = @"StructDragonBall")]
  public partial class StructDragonBall : IExtensible
  {
		private int _ball_type;
		[ProtoMember(1, IsRequired = true, Name = @"ball_type", DataFormat = DataFormat.TwosComplement)]
		public int ball_type
		{
			get { return _ball_type; }
			set { _ball_type = value; }
		}
		/// <summary>
		/// Readonly, so the list cannot be replaced. Callers fill it by adding.
		/// </summary>
		private readonly List<int> _light_ball = new List<int>();
		[ProtoMember(2, Name = @"light_ball", DataFormat = DataFormat.TwosComplement)]
		public List<int> light_ball
		{
			get { return _light_ball; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
