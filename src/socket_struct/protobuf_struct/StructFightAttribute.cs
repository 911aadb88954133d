/*
 * Carries a full set of combat stats: eighteen float attributes under tags 1 to 18 and a long
 * fightCapacity under tag 19. Every field is IsRequired, so all nineteen are written even when
 * zero. Each FixedSize float takes a 4-byte value plus its key. Fifteen one-byte-key floats cost
 * 75 bytes, and three two-byte-key floats cost 18, so the floats total 93 bytes. fightCapacity
 * adds a two-byte key and a varint of one to ten bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 战斗属性
	[global::System.Serializable, ProtoContract(Name = @"StructFightAttribute")]
  public partial class StructFightAttribute : IExtensible
  {
		/// <summary>
		/// Every float here is fixed32, so it takes four bytes on the wire whatever its value, even
		/// zero.
		/// </summary>
		private float _power;
		[ProtoMember(1, IsRequired = true, Name = @"power", DataFormat = DataFormat.FixedSize)]
		public float power
		{
			get { return _power; }
			set { _power = value; }
		}
		private float _mentality;
		[ProtoMember(2, IsRequired = true, Name = @"mentality", DataFormat = DataFormat.FixedSize)]
		public float mentality
		{
			get { return _mentality; }
			set { _mentality = value; }
		}
		private float _trick;
		[ProtoMember(3, IsRequired = true, Name = @"trick", DataFormat = DataFormat.FixedSize)]
		public float trick
		{
			get { return _trick; }
			set { _trick = value; }
		}
		private float _common_fight;
		[ProtoMember(4, IsRequired = true, Name = @"common_fight", DataFormat = DataFormat.FixedSize)]
		public float common_fight
		{
			get { return _common_fight; }
			set { _common_fight = value; }
		}
		private float _sorcery_fight;
		[ProtoMember(5, IsRequired = true, Name = @"sorcery_fight", DataFormat = DataFormat.FixedSize)]
		public float sorcery_fight
		{
			get { return _sorcery_fight; }
			set { _sorcery_fight = value; }
		}
		private float _trick_fight;
		[ProtoMember(6, IsRequired = true, Name = @"trick_fight", DataFormat = DataFormat.FixedSize)]
		public float trick_fight
		{
			get { return _trick_fight; }
			set { _trick_fight = value; }
		}
		private float _common_defence;
		[ProtoMember(7, IsRequired = true, Name = @"common_defence", DataFormat = DataFormat.FixedSize)]
		public float common_defence
		{
			get { return _common_defence; }
			set { _common_defence = value; }
		}
		private float _sorcery_defence;
		[ProtoMember(8, IsRequired = true, Name = @"sorcery_defence", DataFormat = DataFormat.FixedSize)]
		public float sorcery_defence
		{
			get { return _sorcery_defence; }
			set { _sorcery_defence = value; }
		}
		private float _trick_defence;
		[ProtoMember(9, IsRequired = true, Name = @"trick_defence", DataFormat = DataFormat.FixedSize)]
		public float trick_defence
		{
			get { return _trick_defence; }
			set { _trick_defence = value; }
		}
		private float _blood;
		[ProtoMember(10, IsRequired = true, Name = @"blood", DataFormat = DataFormat.FixedSize)]
		public float blood
		{
			get { return _blood; }
			set { _blood = value; }
		}
		/// <summary>
		/// blood and leftBlood are independent fields, and nothing here keeps leftBlood at or below
		/// blood.
		/// </summary>
		private float _leftBlood;
		[ProtoMember(11, IsRequired = true, Name = @"leftBlood", DataFormat = DataFormat.FixedSize)]
		public float leftBlood
		{
			get { return _leftBlood; }
			set { _leftBlood = value; }
		}
		private float _damage;
		[ProtoMember(12, IsRequired = true, Name = @"damage", DataFormat = DataFormat.FixedSize)]
		public float damage
		{
			get { return _damage; }
			set { _damage = value; }
		}
		private float _hit;
		[ProtoMember(13, IsRequired = true, Name = @"hit", DataFormat = DataFormat.FixedSize)]
		public float hit
		{
			get { return _hit; }
			set { _hit = value; }
		}
		private float _dodge;
		[ProtoMember(14, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.FixedSize)]
		public float dodge
		{
			get { return _dodge; }
			set { _dodge = value; }
		}
		private float _crit;
		[ProtoMember(15, IsRequired = true, Name = @"crit", DataFormat = DataFormat.FixedSize)]
		public float crit
		{
			get { return _crit; }
			set { _crit = value; }
		}
		/// <summary>
		/// From tag 16 on, the field key no longer fits in one byte: 16 shifted left by three is
		/// 128, past the one-byte varint limit of 127. Tags 16 to 19 each therefore take a two-byte
		/// key.
		/// </summary>
		private float _toughness;
		[ProtoMember(16, IsRequired = true, Name = @"toughness", DataFormat = DataFormat.FixedSize)]
		public float toughness
		{
			get { return _toughness; }
			set { _toughness = value; }
		}
		private float _parry;
		[ProtoMember(17, IsRequired = true, Name = @"parry", DataFormat = DataFormat.FixedSize)]
		public float parry
		{
			get { return _parry; }
			set { _parry = value; }
		}
		private float _sunder_armor;
		[ProtoMember(18, IsRequired = true, Name = @"sunder_armor", DataFormat = DataFormat.FixedSize)]
		public float sunder_armor
		{
			get { return _sunder_armor; }
			set { _sunder_armor = value; }
		}
		/// <summary>
		/// The only integer among the stats. As a varint long it stays exact at any size, unlike
		/// the floats, and a value above the int range still encodes. A negative value takes ten
		/// bytes.
		/// </summary>
		private long _fightCapacity;
		[ProtoMember(19, IsRequired = true, Name = @"fightCapacity", DataFormat = DataFormat.TwosComplement)]
		public long fightCapacity
		{
			get { return _fightCapacity; }
			set { _fightCapacity = value; }
		}
		/// <summary>
		/// Unknown fields from the wire are stored here and written back on the next serialize. The
		/// store is created only on demand.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
