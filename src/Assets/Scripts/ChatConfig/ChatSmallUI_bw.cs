/*
 * Compact chat box that shows the two newest entries from Game.ChatContents. OnEnable subscribes
 * OnShowChatMsg to the game's chat event and rebuilds the display through Init, and OnDisable
 * removes the handler. Init and OnShowChatMsg both clear every slot, then hand the newest entries
 * to AppendMsg. AppendMsg picks the name text, colour and target player for each channel before
 * calling RefreshChatInfo on the slot. Slot 1 holds the newest message and slot 0 the one before
 * it.
 */
using System.Collections;
using System;
using UnityEngine;

using socket_struct;

//簡易チャットボックな
/// <summary>
/// 簡易聊天框接收聊天广播并简单显示在聊天框内
/// </summary>
public class ChatSmallUI_bw : MonoBehaviour {
    
    public GameObject m_FacePrefab;
   
    public ChatMsgMgr_bw[] ChatList;//内容表示エリアプレハブ
    public ChatUI_bw MainUI;

    int m_topId = 0;
    bool m_bBottom = false;
    bool m_bInit = false;
    string m_lastStr = string.Empty;

    //注册聊天事件并初始化显示
    void OnEnable()
    {
		Singleton<Game>.Instance.ChatInfoEvt += new Game.ChatContentDelegate( OnShowChatMsg );
        Init();
        // Face dictionary setup runs once per component; on the first enable, Init has already run
        // before it.
        if (m_bInit)
            return;
       Singleton<ChatConfig_bw>.Instance.InitFaceKeyDictList(m_FacePrefab.GetComponent<UIAtlas>());
        m_bInit = true;
    }
	
	void OnDisable()
	{		
		// Removing a new delegate instance works because delegates compare equal by target and
		// method.
		Singleton<Game>.Instance.ChatInfoEvt -= new Game.ChatContentDelegate( OnShowChatMsg );
	}
    /// <summary>
    /// 根据聊天类型组装数据
    /// </summary>
    /// <param name="msgItem">聊天项目</param>
    /// <param name="chat"> 聊天数据 </param>
    void AppendMsg(ChatMsgMgr_bw msgItem, ChatCellData chatdata)
    {
        S2CStructTalkMessage chat = chatdata.chat;
        switch (chat.msg_type)
        {
            case ExlConst_Chat.ChannelPublic:
            case ExlConst_Chat.ChannelPlatform:
                {
                    string nameStr = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_32),chat.send_role_name );
                    // The VIP table row used is the sender's VIP level plus one.
                    ExlRow_bw rowExl = ExlDataMgr.Vip.GetRowByIndex(chat.send_role_vip + 1);
                    string vipColor = string.Empty;
                    if (rowExl != null){  vipColor = rowExl.GetRowField(ExlField_Vip.Color_1).ToString(); }
                    // A table value of "0" gives no colour; any other value is wrapped in brackets
                    // as an NGUI colour tag.
                    if (vipColor != "0")
                        vipColor = "[" + vipColor + "]";
                    else
                        vipColor = string.Empty;
                    msgItem.RefreshChatInfo(nameStr, chat.message, (int)chat.msg_type, chat.send_role_name, chat.send_role_id,vipColor);
                    break;
                }
            case ExlConst_Chat.ChannelPrivate:
                {                    
                   // Private entries always name the other party. Incoming messages show the
                   // sender with one text and outgoing ones show the receiver with another, and
                   // the stored id follows, so a name click targets that player.
                   if (chat.send_role_id != Game.ClientRoleInfo.role_id)
                    {
                        string playerSend = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_30), chat.send_role_name );
                        msgItem.RefreshChatInfo(playerSend, chat.message, (int)ExlConst_Chat.ChannelPrivate, chat.send_role_name, chat.send_role_id);
                    }
                    else
                    {
                        string playerReceive = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_31), chat.receive_role_name );
                        msgItem.RefreshChatInfo(playerReceive, chat.message, (int)ExlConst_Chat.ChannelPrivate, chat.receive_role_name, chat.receive_role_id);
                    }
                    break;
                }
            case ExlConst_Chat.ChannelSystem:  //通告频道 系统,
                {
                    // An empty name sends RefreshChatInfo down its system-message path, with id
                    // -1.
                    msgItem.RefreshChatInfo(System.String.Empty, chat.message, (int)ExlConst_Chat.ChannelSystem, string.Empty, -1);
                    break;
                }
            // Other message types leave the slot empty, since it was cleared beforehand.
            default:
                break;
        }
    }
    //显示最新的两条聊天信息
    void Init()
    {
        

        for (int i = 0; i < ChatList.Length; i++)
        {
            ChatList[i].clear();
            // Single-line mode persists on the slots; OnShowChatMsg does not set it again.
            ChatList[i].SetMiltiline(false);          
        }
        

        System.Collections.ArrayList allList = Game.ChatContents;
        // With two or more messages, ChatList needs at least two slots; with one message it goes
        // to slot 0 and slot 1 stays empty.
        if (allList.Count > 1)
        {
            AppendMsg(ChatList[1], (ChatCellData)allList[allList.Count - 1]);
            AppendMsg(ChatList[0], (ChatCellData)allList[allList.Count - 2]);
        }
        else if (allList.Count == 1)
        {
            AppendMsg(ChatList[0], (ChatCellData)allList[0]);
        }
    }

    //刷新聊天信息
    void OnShowChatMsg(int channel, string str,int color)
    {
        for (int i = 0; i < ChatList.Length; i++)
        {
            ChatList[i].clear();
        }
        // The display is rebuilt from Game.ChatContents, so it matches what Init produces for the
        // same list.
        System.Collections.ArrayList allList = Game.ChatContents;
        
        if (allList.Count > 1)
        {
            AppendMsg(ChatList[1], (ChatCellData)allList[allList.Count - 1]);
            AppendMsg(ChatList[0], (ChatCellData)allList[allList.Count - 2]);
        }
        else if (allList.Count == 1)
        {
            AppendMsg(ChatList[0], (ChatCellData)allList[0]);
        }
    }
}
