/*
 * Popup menu for a clicked player, offering a friend request, an equipment view and a private
 * chat. SetPlayer must run first: it stores the target's name and id and highlights the name
 * inside the menu label. OnDisable restores the label text saved at that point, and each action
 * hides the menu after acting.
 */
using System;
using UnityEngine;

public class ChatPopMenu_bw : MonoBehaviour
{
    public GameObject[] BtnS;
    public GameObject MainBtn;
    public GameObject BackGround;
    public GameObject MainOptionLine;
    private UnityEngine.Vector2 size = UnityEngine.Vector2.zero;
    private long _lPlayerID;
    private string _sPlayerName;
    public GameObject _objMainUI;
    public UILabel _playerName;
    private string oldColorName = string.Empty;
    //添加好友事件
    public void AddFriendEvt()
    {
        this.gameObject.SetActiveRecursively(false);
        // The menu hides before the friend request is sent, and the request uses the name only.
        GameSendMsg.FriendAddition_bw(_sPlayerName);
    }

    //装备观摩
    public void ShowEquip()
    {
        // Equipment is requested only for other players; choosing yourself just closes the menu.
        if (_lPlayerID != Game.ClientRoleInfo.role_id)
        {
            //装备观摩
            GameSendMsg.GetOtherRoleEquipInfo(_lPlayerID);
        }

        this.gameObject.SetActiveRecursively(false);
    }

    //聊天
    public void OnChat()
    {
        if (_objMainUI != null)
        {
            _objMainUI.GetComponent<ChatUI_bw>().StartPrivateChannel(_sPlayerName, _lPlayerID);
        }
        this.gameObject.SetActiveRecursively(false);
    }

    //设置ui主界面
    public void OnSetMainUI(GameObject obj)
    {
        _objMainUI = obj;
    }
    
    //设置人物属性
    public void SetPlayer(string name, long id)
    {
        _lPlayerID = id;
        _sPlayerName = name;
        oldColorName = _playerName.text;
        // Every occurrence of the name in the label is wrapped in the fifth shared common colour
        // tag.
        _playerName.text = _playerName.text.Replace(_sPlayerName,"["+ChatConfig_bw._commonColorString[4]+"]"+_sPlayerName+"[-]");
    }

    public void SetTwoMenu()
    {

    }
    void OnDisable()
    {
        if(_playerName != null)
        {
            _playerName.text = oldColorName;
        }
    }
    void OnEnable()
    {
    }
}
