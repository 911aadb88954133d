/*
 * Friend search panel with two inputs. InputLab takes a numeric code that is sent to
 * FriendSearch_bw, and InputHaoYouLab takes a role name that is sent as a friend request.
 * ClickFangDaJingSucc shows the invite rewards once a code succeeds.
 */
using UnityEngine;

public class FindFriends : MonoBehaviour {

    public UILabel lab_text;
    public UIInput InputLab;
    public GameObject SetTextTip;
    public UIInput InputHaoYouLab;
    public GameObject YaoQingPanel;

	void Start () {
        InputLab.text = string.Empty;
	}

       //检测/领取邀请码
     public  void ClickFangDaJingSucc(System.Collections.Generic.List<socket_struct.StructReward> fInviteReward,GameObject obj)
	 {
       // Shows the rewards under the GC_Text_9636 caption, sets invite_key_number to 1 and hides
       // YaoQingPanel.
       string Caption = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9636).ToString();
       RewardList.CreatMessageBox(Caption, obj, fInviteReward, -500);
	  Game.ClientRoleInfo.invite_key_number = 1;
        YaoQingPanel.SetActive(false);
	  }
    //放大镜查找好友
     private void ClickFangDaJing()
     {
         if (InputLab.text != null && InputLab.text != string.Empty)
         {
             int code = 0;
             // Only input that parses as an int is sent; anything else shows GC_Text_9645. The
             // field is cleared in both cases.
             bool IsInput= int.TryParse(InputLab.text, out code);
             if (IsInput)
             {
                int invitCode = int.Parse(InputLab.text);
                GameSendMsg.FriendSearch_bw(invitCode);
                InputLab.text = string.Empty ;
             }else{
             
                 string info = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9645).ToString();
                 Game.ShowSystemText(GCGameText_bw.GC_Text_9645);

                 InputLab.text = string.Empty;
             }
        } 
     }
	
	void ClickFindFriend()
	{
		// Empty input is ignored; any other text is sent as it is and then cleared.
		if( InputHaoYouLab.text != null && InputHaoYouLab.text != string.Empty )
		{
			GameSendMsg.FriendAddition_bw(InputHaoYouLab.text);
			InputHaoYouLab.text = string.Empty ;
		}
	}
    //提示弹出框赋值
    private void SetTextTipInfo_bw()
    {
        TextTip.Add("PrefabN/UI/TextTip", SetTextTip, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9617), Color.green, new Vector3(0, 20, 0));

    }
    private void ClickInoutPanel()
    {
        lab_text.gameObject.SetActive(false);
    }
}
