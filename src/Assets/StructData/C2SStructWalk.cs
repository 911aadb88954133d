/*
 * Encodes location, direct and speed as a protobuf-net message: two StructDimension3 values and a
 * float, all three required and always written.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructWalk")]
  public partial class C2SStructWalk : IExtensible
  {
    private StructDimension3 _location;
    [ProtoMember(1, IsRequired = true, Name = @"location", DataFormat = DataFormat.Default)]
    public StructDimension3 location
    {
      get { return _location; }
      set { _location = value; }
    }
    /// <summary>
    /// Uses the same type as location but takes tag 2; swapping the two tags would make the
    /// receiver read the values reversed.
    /// </summary>
    private StructDimension3 _direct;
    [ProtoMember(2, IsRequired = true, Name = @"direct", DataFormat = DataFormat.Default)]
    public StructDimension3 direct
    {
      get { return _direct; }
      set { _direct = value; }
    }
    /// <summary>
    /// FixedSize makes the float a 4-byte fixed32 value, so every speed costs five bytes with its
    /// tag, whatever its value.
    /// </summary>
    private float _speed;
    [ProtoMember(3, IsRequired = true, Name = @"speed", DataFormat = DataFormat.FixedSize)]
    public float speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
