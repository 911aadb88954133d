/*
 * Encodes five required integers in tags 1 to 5 of one protobuf-net message: src_id, dest_id, pre,
 * suf and group_type. Every field is always written, so an all-zero message still carries five
 * tag-value pairs of two bytes each, ten bytes in all.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructMerge")]
  public partial class C2SStructMerge : IExtensible
  {
    /// <summary>
    /// Tags 1 and 2 hold the two ids; the class does no validation, so equal or negative values
    /// encode as given.
    /// </summary>
    private int _src_id;
    [ProtoMember(1, IsRequired = true, Name = @"src_id", DataFormat = DataFormat.TwosComplement)]
    public int src_id
    {
      get { return _src_id; }
      set { _src_id = value; }
    }
    private int _dest_id;
    [ProtoMember(2, IsRequired = true, Name = @"dest_id", DataFormat = DataFormat.TwosComplement)]
    public int dest_id
    {
      get { return _dest_id; }
      set { _dest_id = value; }
    }
    private int _pre;
    [ProtoMember(3, IsRequired = true, Name = @"pre", DataFormat = DataFormat.TwosComplement)]
    public int pre
    {
      get { return _pre; }
      set { _pre = value; }
    }
    private int _suf;
    [ProtoMember(4, IsRequired = true, Name = @"suf", DataFormat = DataFormat.TwosComplement)]
    public int suf
    {
      get { return _suf; }
      set { _suf = value; }
    }
    private int _group_type;
    [ProtoMember(5, IsRequired = true, Name = @"group_type", DataFormat = DataFormat.TwosComplement)]
    public int group_type
    {
      get { return _group_type; }
      set { _group_type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
