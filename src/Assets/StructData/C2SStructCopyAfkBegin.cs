/*
 * Holds one protobuf-net message with three integers that are written on every encode, even at
 * zero, plus a list of StructCount entries that is written once per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructCopyAfkBegin")]
  public partial class C2SStructCopyAfkBegin : IExtensible
  {
    private int _copy_id;
    /// <summary>
    /// Tag numbers, not property names, identify fields on the wire, so renumbering tag 1 breaks
    /// compatibility with the other side.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
    public int copy_id
    {
      get { return _copy_id; }
      set { _copy_id = value; }
    }
    private int _total_count;
    [ProtoMember(2, IsRequired = true, Name = @"total_count", DataFormat = DataFormat.TwosComplement)]
    public int total_count
    {
      get { return _total_count; }
      set { _total_count = value; }
    }
    private int _auto_sell;
    [ProtoMember(3, IsRequired = true, Name = @"auto_sell", DataFormat = DataFormat.TwosComplement)]
    public int auto_sell
    {
      get { return _auto_sell; }
      set { _auto_sell = value; }
    }
    /// <summary>
    /// Readonly and getter-only, so the list is never null; decoding adds entries to it, and an
    /// empty list writes nothing at all.
    /// </summary>
    private readonly System.Collections.Generic.List<StructCount> _monster = new System.Collections.Generic.List<StructCount>();
    [ProtoMember(4, Name = @"monster", DataFormat = DataFormat.Default)]
    public List<StructCount> monster
    {
      get { return _monster; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
