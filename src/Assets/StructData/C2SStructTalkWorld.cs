/*
 * Encodes one required string, content, as a protobuf-net message at tag 1; text of 10 ASCII
 * characters encodes as 12 bytes, with the tag and the length first.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructTalkWorld")]
  public partial class C2SStructTalkWorld : IExtensible
  {
    private string _content;
    [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
