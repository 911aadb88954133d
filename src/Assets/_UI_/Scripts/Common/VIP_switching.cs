/*
 * Tab button for the VIP panel. Its own name field, "Daily" or "Up", decides which gift page to
 * show and which to hide.
 */
using UnityEngine;
public class VIP_switching : MonoBehaviour
{
       public GameObject VipUI;
       public GameObject Daily_gift;
       public GameObject Up_gift;
       public string name;
       public UILabel vip_leveUp;				      //升级说明
       public UILabel vipLevelup_Label;		  	  //还需支付金额
       int viplevel;
     void Start()
     {
         
     }
     void OnClick()
     {
         if (name == "Daily")
         {
             if (!Daily_gift.active)
             {
                 Daily_gift.SetActive(true);
             }
             Up_gift.SetActive(false);

             viplevel = Game.VipMgr.Vip.Level;
             // This is the same cap of 12 that VIP uses; at or above it the level-up labels are
             // hidden.
             if (viplevel >= 12)
             {
                 vip_leveUp.gameObject.SetActive(false);
                 vipLevelup_Label.gameObject.SetActive(false);
             }
         }
         if(name == "Up")
         {
             if (!Up_gift.active)
             {
                 Up_gift.SetActive(true);
                 // Sent only when the upgrade page goes from hidden to shown, so that
                 // VIP.UpgiftTrue jumps the pager to the player's level.
                 VipUI.SendMessage("UpgiftTrue",SendMessageOptions.DontRequireReceiver);

             }
             Daily_gift.SetActive(false);
         }
     }
}
