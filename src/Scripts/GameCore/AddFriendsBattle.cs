/*
 * Confirmation popup for friendName: OK sends a friend request by name, and both buttons reset the
 * guide's global message display and destroy the popup.
 */
using UnityEngine;

//敌对战斗添加
public class AddFriendsBattle : MonoBehaviour {

    public UILabel roleName;
    public UITexture roleIcon;
    public string friendName;


	void Start () {
	}
	
    //确认添加好友
   private void OnClickOkBtn() {
       GameSendMsg.FriendAddition_bw(friendName);
       Game.GuideMgr.ResetGlobalMessageShow();
       Destroy(this.gameObject);
   }
   
   //取消添加好友
   private void OnClickNoBtn() {
       Game.GuideMgr.ResetGlobalMessageShow();
       Destroy(this.gameObject);
   }
}
