/*
 * Packs a list of StructDamageInfo records into one protobuf-net message, one wire entry per
 * element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructDamageInfo")]
  public partial class C2SStructDamageInfo : IExtensible
  {
    private readonly System.Collections.Generic.List<StructDamageInfo> _damageInfo = new System.Collections.Generic.List<StructDamageInfo>();
    [ProtoMember(1, Name = @"damageInfo", DataFormat = DataFormat.Default)]
    public List<StructDamageInfo> damageInfo
    {
      get { return _damageInfo; }
    }
    /// <summary>
    /// Extensible creates this lazily, and only when createIfMissing is true; it holds unknown
    /// fields, so re-encoding keeps them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
