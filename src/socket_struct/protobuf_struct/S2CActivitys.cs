/*
 * Server message listing activities and their reward groups as two independent repeated fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// 活动列表
	[global::System.Serializable, ProtoContract(Name = @"S2CActivitys")]
  public partial class S2CActivitys : IExtensible
  {
		/// <summary>
		/// Neither list has a setter, and protobuf-net fills both through the getters. A missing
		/// field decodes as an empty list, never null. Nothing here links an entry in activitys to
		/// an entry in activityRewards by position.
		/// </summary>
		private readonly List<StructActivityInfo> _activitys = new List<StructActivityInfo>();
		[ProtoMember(1, Name = @"activitys", DataFormat = DataFormat.Default)]
		public List<StructActivityInfo> activitys
		{
			get { return _activitys; }
		}
		private readonly List<StructActivityRewards> _activityRewards = new List<StructActivityRewards>();
		[ProtoMember(2, Name = @"activityRewards", DataFormat = DataFormat.Default)]
		public List<StructActivityRewards> activityRewards
		{
			get { return _activityRewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
