/*
 * Popup menu for one chosen friend. Each action either sends a request or hands off to
 * FriendUIMgr_bw on _MainUIPanel for the ID set by SetPlayerId_bw, then hides the menu. Start sets
 * the send-energy and get-energy labels and switches their BoxColliders on or off from that
 * friend's entry in Game.FriendInfoList. The colliders decide whether NGUI lets the labels be
 * clicked.
 */
using UnityEngine;
using socket_struct;
public class SmallMenuMgr_bw : MonoBehaviour 
{
    public UILabel tiliLab;
    public UILabel getTiliLab;
    public GameObject _BGSprite;
	public GameObject _OptionLineSprite;
    public GameObject _MainUIPanel;
    public GameObject[] _BtnList;
    public GameObject _MainBtn;
    private long _ChooseId;
    private BoxCollider box;
    private BoxCollider box1;
    private Vector2 _Size = Vector2.zero;

    /// <summary>
    /// Looks for the friend whose roleId equals _FriendMgr.TiliroleId; if none matches, the labels
    /// keep their current text and colliders, and if several match, the last one wins.
    /// </summary>
    void Start()
    {
        box = tiliLab.transform.parent.gameObject.GetComponent<BoxCollider>();
        box1 = getTiliLab.transform.parent.gameObject.GetComponent<BoxCollider>();

        foreach (var item in Game.FriendInfoList.friends)
        {
            if (item.roleId == Singleton<Game>.Instance._FriendMgr.TiliroleId)
            {
                // Sending is clickable only when canSend and is_online are both 1; an offline
                // friend gets the same text inside a color tag.
                if (item.canSend == 1)
                {
                    if (item.is_online == 1)
                    {
                        tiliLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9619);
                        box.enabled = true;
                    }
                    else
                    { 
                        tiliLab.text = "[666666]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9619) + "[-]";
                        box.enabled = false;
                    }
                }
                else
                {
                    tiliLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9620);
                    box.enabled = false;
                }
                
                // got_energy 1 and 0 each pick their own text, and only 0 enables the collider;
                // any other value shows the text for 0 inside a color tag and cannot be clicked.
                if (item.got_energy == 1)
                {
                    getTiliLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9640);
                    box1.enabled = false;
                }
                else if (item.got_energy == 0)
                {
                    getTiliLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9639);
                    box1.enabled = true;
                }
                else
                {
                    getTiliLab.text = "[666666]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9639) + "[-]";
                    box1.enabled = false;
                }
            }
        }
    }

	/* 显示好友详细信息 */
    public void ShowFriendEquipInfo_bw (GameObject go)
    {
        gameObject.SetActiveRecursively(false);
        _MainUIPanel.GetComponent<FriendUIMgr_bw>().ShowFriendEquip_bw(_ChooseId);
    }

    /* 设置好友id */
    public void SetPlayerId_bw(long id)
    {
        _ChooseId = id;
    }

    /* 设置主界面 */
    public void OnSetMainUIPanel_bw (GameObject obj)
    {
        _MainUIPanel = obj;
    }

	/* 好友聊天点击按钮 */
    public void OnFriendChat_bw ()
    {
        gameObject.SetActiveRecursively(false);
        _MainUIPanel.GetComponent<FriendUIMgr_bw>().OnFriendPrivateChat_bw();
    }

	/* 删除好友 */
    public void OnDeleteFriend_bw ()
    {
        FriendUIMgr_bw fumb = _MainUIPanel.GetComponent<FriendUIMgr_bw>();
        MessageBox msgBox = new MessageBox();
        // The box is parented to this menu's parent, so it stays visible after the menu is
        // deactivated below; the delete request is sent only when the user confirms.
        msgBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9656),fumb._CurRoleName), this.gameObject.transform.parent.gameObject, delegate()
        { 
			GameSendMsg.FriendDelete_bw(_ChooseId);
			gameObject.SetActiveRecursively(false);
        }, null, -50);
        this.gameObject.SetActive(false);
    }

    private void OnInviteFriendBless_bw()
    {
        GameSendMsg.SendLampCallFriendWish(_ChooseId);
        gameObject.SetActiveRecursively(false);
    }
    
    private void OnTiliFriend_bw ()
    {
        GameSendMsg.FriendsSendEnergy_bw(_ChooseId);
        this.gameObject.SetActive(false);
    }

    private void OnGetTiliFriend_bw ()
    {
        GameSendMsg.FriendsGotEnergy_bw(_ChooseId);
        this.gameObject.SetActive(false);
    }

}
