/*
 * Encodes two required strings, message and to_role_name, as a protobuf-net message; strings
 * travel as length-prefixed UTF-8.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructTalkPrivate")]
  public partial class C2SStructTalkPrivate : IExtensible
  {
    private string _message;
    [ProtoMember(1, IsRequired = true, Name = @"message", DataFormat = DataFormat.Default)]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    /// <summary>
    /// Tag 2; a name of three ASCII letters encodes as five bytes: the tag, the length 3, then the
    /// three letters.
    /// </summary>
    private string _to_role_name;
    [ProtoMember(2, IsRequired = true, Name = @"to_role_name", DataFormat = DataFormat.Default)]
    public string to_role_name
    {
      get { return _to_role_name; }
      set { _to_role_name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
