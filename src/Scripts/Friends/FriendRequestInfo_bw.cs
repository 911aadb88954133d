/*
 * Shows one incoming friend request row and handles accepting or rejecting it. SetFriendInfo_bw
 * fills the labels and greys them for offline senders. Either button first closes an open
 * AddFriendsYoN box, found by its clone name, and then replies with FriendAgree_bw, using 0 to
 * reject and 1 to accept. Rejecting always removes the row, while accepting removes it only when
 * FriendsNum finds that the friend count differs from the VIP cap.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendRequestInfo_bw : MonoBehaviour
{
    private int friendAllNum;
	private int friendlistNum;
	private List<socket_struct.StructFriend> _FriendList;

	public UISprite _Black;	
	
	public int _Index;
	public UILabel		_NameLabel;
	public UILabel		_CareerLabel;
	public UILabel 	_LevelLabel;
	public UILabel _IDInfoLab;
	public UILabel _IDLab;
	public UISprite		_HeadIcon;
	public GameObject _OkBtn;
	public GameObject _NoBtn;
	
	private string _RoleName;
	private long _RoleId;
	private bool _Online;
	
	private bool FriendsNum()
	{
		// The cap comes from the VIP table row at index Level + 1, field Function_14; if that row
		// is missing, the cap keeps its previous value, which is 0 on first use. Only friends with
		// state 1 are counted; for example, a cap of 20 with 20 such friends returns true.
		int curLv = Game.VipMgr.Vip.Level;
		ExlRow_bw vipTable = ExlDataMgr.Vip.GetRowByIndex(curLv + 1);				
		if (vipTable != null)
		{
			friendAllNum = (int)vipTable.GetRowField(ExlField_Vip.Function_14);
		}
		
		_FriendList = Singleton<Game>.Instance._FriendMgr.GetSortFriendList();
		if (_FriendList == null)
		{
			friendlistNum = 0;
		}
		else
		{
			int goodFriend = 0;
			foreach (socket_struct.StructFriend item in _FriendList)
			{
				if (item.state == 1)
				{
					goodFriend = goodFriend + 1;
				}
			}
			friendlistNum = goodFriend;
		}
		
		if (friendAllNum == friendlistNum)
		{
			return true;
		}
		return false;
	}
	
	private void OnClickNoBtn()
	{
		GameObject FriendRequestBox = GameObject.Find("AddFriendsYoN(Clone)");
		if (FriendRequestBox != null)
		{
			AddFriendsYoN addFriendsYon = FriendRequestBox.GetComponent<AddFriendsYoN>();
			addFriendsYon.OtherPlacesDestroy();
		}
		// The grid is fetched before the row is destroyed because the parent can no longer be
		// reached afterwards, and DestroyImmediate removes the child at once so Reposition closes
		// the gap in the same frame.
		UIGrid grid = this.gameObject.transform.parent.gameObject.GetComponent<UIGrid>();
		GameObject.DestroyImmediate(this.gameObject);
		grid.Reposition();
		GameSendMsg.FriendAgree_bw(_RoleName, 0);	
	}
	
	private void OnClickOkBtn()
	{	
		GameObject FriendRequestBox = GameObject.Find("AddFriendsYoN(Clone)");
		if (FriendRequestBox != null)
		{
			AddFriendsYoN addFriendsYon = FriendRequestBox.GetComponent<AddFriendsYoN>();
			addFriendsYon.OtherPlacesDestroy();
		}		
		// At the cap the row stays in place, yet the accept is still sent.
		if (FriendsNum())
		{
			GameSendMsg.FriendAgree_bw(_RoleName, 1);
		}
		else
		{
			UIGrid grid = this.gameObject.transform.parent.gameObject.GetComponent<UIGrid>();
			GameObject.DestroyImmediate(this.gameObject);
			grid.Reposition();
			GameSendMsg.FriendAgree_bw(_RoleName, 1);
		}
	}

	//设置数据
	public void SetFriendInfo_bw(long roleid, string name,  int Profession,int canWish, int Level,int isOnline, long fcapacity,int keyNumber) 
	{
		string prefix = "[666666]";

        if (isOnline == 1)  //已登录
        {
		    prefix = string.Empty;
			_Black.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
		else	//已离线
		{		
			prefix = "[666666]";
			_Black.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
		}
		
		_RoleName = name; 
		_RoleId = roleid;
		_NameLabel.text = prefix + name;
		_LevelLabel.text = prefix + "Lv: " + Level.ToString();
        long fight_capacityData = fcapacity; 
        _CareerLabel.text = prefix + ExlDataMgr.GetText(9607)+ fight_capacityData.ToString();
        _IDLab.text = prefix + ExlDataMgr.GetText(9602);
		_IDInfoLab.text=prefix + keyNumber.ToString();
		_HeadIcon.spriteName = "role" + Profession;				
	}
}
