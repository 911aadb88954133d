/*
 * Encodes npc_id and dialog_id as a two-field protobuf-net message; both are required and always
 * written.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [Serializable, ProtoContract(Name = @"C2SStructNpcDialog")]
  public partial class C2SStructNpcDialog : IExtensible
  {
    private int _npc_id;
    [ProtoMember(1, IsRequired = true, Name = @"npc_id", DataFormat = DataFormat.TwosComplement)]
    public int npc_id
    {
      get { return _npc_id; }
      set { _npc_id = value; }
    }
    /// <summary>
    /// Tag 2; a negative dialog id would encode as a ten-byte varint, because TwosComplement does
    /// not zigzag.
    /// </summary>
    private int _dialog_id;
    [ProtoMember(2, IsRequired = true, Name = @"dialog_id", DataFormat = DataFormat.TwosComplement)]
    public int dialog_id
    {
      get { return _dialog_id; }
      set { _dialog_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
