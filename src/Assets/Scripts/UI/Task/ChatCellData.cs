/*
 * Wraps one received talk message in a class instance.
 */
using UnityEngine;

public class ChatCellData
{
    public socket_struct.S2CStructTalkMessage chat;

    public ChatCellData(socket_struct.S2CStructTalkMessage chat)
    {
        this.chat = chat;
    }
}
