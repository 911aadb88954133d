/*
 * Describes one compensation entry: a required compensate_id and two optional strings,
 * compensate_name and reward_tip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 补偿
	[global::System.Serializable, ProtoContract(Name = @"StructCompensate")]
  public partial class StructCompensate : IExtensible
  {
		private int _compensate_id;
		/// <summary>
		/// Required, so compensate_id 0 is still written and distinct from an unset field.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"compensate_id", DataFormat = DataFormat.TwosComplement)]
		public int compensate_id
		{
			get { return _compensate_id; }
			set { _compensate_id = value; }
		}
		private string _compensate_name = "";
		/// <summary>
		/// Both strings start as "" and share DefaultValue "". An empty name or tip is left off the
		/// wire and comes back as "", so absent and empty cannot be told apart.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"compensate_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string compensate_name
		{
			get { return _compensate_name; }
			set { _compensate_name = value; }
		}
		private string _reward_tip = "";
		/// <summary>
		/// reward_tip is plain text under field 3. Nothing here builds it from or checks it against
		/// any reward data.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"reward_tip", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string reward_tip
		{
			get { return _reward_tip; }
			set { _reward_tip = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
