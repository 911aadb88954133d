/*
 * Client message carrying a command string and an ordered list of string arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace socket_struct
{
	// GM命令
	[global::System.Serializable, ProtoContract(Name = @"C2SStructGM")]
  public partial class C2SStructGM : IExtensible
  {
		private string _command = "";
		[ProtoMember(1, IsRequired = false, Name = @"command", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string command
		{
			get { return _command; }
			set { _command = value; }
		}
		/// <summary>
		/// Arguments go out as repeated tag-2 strings in list order. The list cannot be replaced,
		/// only filled or cleared, and a reused instance keeps its old arguments until it is
		/// cleared.
		/// </summary>
		private readonly List<string> _command_args = new List<string>();
		[ProtoMember(2, Name = @"command_args", DataFormat = DataFormat.Default)]
		public List<string> command_args
		{
			get { return _command_args; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
