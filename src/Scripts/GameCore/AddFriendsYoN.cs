/*
 * Answer popup for an incoming friend request. StructFriend must store the request first; then OK
 * or No sends the answer, reports the request as handled to the friend manager, resets the guide
 * message display and destroys the popup.
 */
using UnityEngine;
using socket_struct;
public class AddFriendsYoN : MonoBehaviour {

    private StructFriend reqFriend;
    public UILabel roleName;
    public UITexture TexRoleIcon;

	void Start () {
	}
	
   public void StructFriend(StructFriend req){
       reqFriend = req;
   }
   
    /// <summary>
    /// 点击是 add friend
    /// </summary>
   private void OnClickOkBtn() {
       // The second argument is 1 to accept; the No button sends 0 for the same name.
       GameSendMsg.FriendAgree_bw( reqFriend.role_name, 1);
       Singleton<Game>.Instance._FriendMgr.OnFriendApplyDeal(reqFriend);

       Game.GuideMgr.ResetGlobalMessageShow();
       Destroy(this.gameObject);
   }
   
   /// <summary>
   /// 点击否  不加好友
   /// </summary>
   private void OnClickNoBtn() {
       GameSendMsg.FriendAgree_bw( reqFriend.role_name, 0);
       Singleton<Game>.Instance._FriendMgr.OnFriendApplyDeal(reqFriend);

       Game.GuideMgr.ResetGlobalMessageShow();
       Destroy(this.gameObject);
   }

   //被异地登陆
  public void OtherPlacesDestroy(){
       Singleton<Game>.Instance._FriendMgr.OnFriendApplyDeal(reqFriend);

       Game.GuideMgr.ResetGlobalMessageShow();

       Destroy(this.gameObject);
   }
}
