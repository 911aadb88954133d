/*
 * Wraps a single repeated list of StructCount entries as a protobuf-net message, so an empty list
 * encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructCopyAfkOffline")]
  public partial class C2SStructCopyAfkOffline : IExtensible
  {
    /// <summary>
    /// There is no setter, so callers fill the list with Add rather than replacing it.
    /// </summary>
    private readonly System.Collections.Generic.List<StructCount> _monster = new System.Collections.Generic.List<StructCount>();
    [ProtoMember(1, Name = @"monster", DataFormat = DataFormat.Default)]
    public List<StructCount> monster
    {
      get { return _monster; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
