/*
 * State after a tree shake: seven required int fields on tags 1 to 7 and a repeated StructApple
 * list on tag 8.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 摇金苹果树
	[global::System.Serializable, ProtoContract(Name = @"S2CStructGoldenApple")]
  public partial class S2CStructGoldenApple : IExtensible
  {
		private int _money;
		/// <summary>
		/// All seven ints are required varints, each written even when 0; money 1000, for example,
		/// encodes as key 0x08 followed by 0xE8 0x07.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"money", DataFormat = DataFormat.TwosComplement)]
		public int money
		{
			get { return _money; }
			set { _money = value; }
		}
		private int _exploit;
		[ProtoMember(2, IsRequired = true, Name = @"exploit", DataFormat = DataFormat.TwosComplement)]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}
		private int _money_use_count;
		/// <summary>
		/// Use counts and remaining free counts are kept per resource, money on tags 3 and 5 and
		/// exploit on tags 4 and 6, so each pair is read independently.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"money_use_count", DataFormat = DataFormat.TwosComplement)]
		public int money_use_count
		{
			get { return _money_use_count; }
			set { _money_use_count = value; }
		}
		private int _exploit_use_count;
		[ProtoMember(4, IsRequired = true, Name = @"exploit_use_count", DataFormat = DataFormat.TwosComplement)]
		public int exploit_use_count
		{
			get { return _exploit_use_count; }
			set { _exploit_use_count = value; }
		}
		private int _left_free_money;
		[ProtoMember(5, IsRequired = true, Name = @"left_free_money", DataFormat = DataFormat.TwosComplement)]
		public int left_free_money
		{
			get { return _left_free_money; }
			set { _left_free_money = value; }
		}
		private int _left_free_exploit;
		[ProtoMember(6, IsRequired = true, Name = @"left_free_exploit", DataFormat = DataFormat.TwosComplement)]
		public int left_free_exploit
		{
			get { return _left_free_exploit; }
			set { _left_free_exploit = value; }
		}
		private int _max_count;
		/// <summary>
		/// Tag 7 has key byte 0x38; the value is a plain int with no range enforced by this class.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = @"max_count", DataFormat = DataFormat.TwosComplement)]
		public int max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}
		private readonly List<StructApple> _critInfo = new List<StructApple>();
		/// <summary>
		/// Repeated StructApple records on tag 8 with key 0x42; decoding appends, and an empty list
		/// writes no bytes.
		/// </summary>
		[ProtoMember(8, Name = @"critInfo", DataFormat = DataFormat.Default)]
		public List<StructApple> critInfo
		{
			get { return _critInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
