/*
 * Drives the VIP panel: the player's level, spend progress toward the next level, the privilege
 * text, and a pager of per-level reward pages in Vip_grade, browsed with left and right buttons.
 * Start fills every page from the Vip and VipReward tables and then calls VipInit, which also runs
 * on each ChangeDiamondEvt. A page can be claimed only when its level is reached and its bit in
 * the GC_Vip_Award_State counter is clear. Pages are matched to levels through the number in each
 * page's VIP_leve label.
 */
using System;
using UnityEngine;
public class VIP : MonoBehaviour
{
       /// <summary>
       /// This is the highest level. The Right button stops at page MaxVipLevl - 1, and VipInit
       /// hides the level-up text at or above this level.
       /// </summary>
       int MaxVipLevl = 12;
       public GameObject Daily_giftbag;           //每日奖励
       public GameObject Upgrade_giftbag;         //升级奖励
       public UILabel function_Label1;            //VIP特权1
       public UILabel function_Label2;            //VIP特权2
       public UILabel vip_leveNumber;              //VIP
       public UILabel vipLevelup_Label;		  	  //还需支付金额
       public UILabel vip_leveUp;				      //升级说明
       public UITexture vip_Texter2D;              //vip贴图
       public UISlider vip_Slider;                 //进度条
       public UIImageButton HuaDongBtnLift;        //左按键
       public UIImageButton HuaDongBtnRight;       //右按键
       public VIP_Upgrade[] Vip_grade;             //VIP等级

       int viplevel;
       int Cost;
       int CurCost;
       /// <summary>
       /// The zero-based page currently shown in the pager; page i holds level i + 1.
       /// </summary>
       int index =0;
       ExlRow_bw lineCost;

       /// <summary>
       /// Click handler for both arrows. The direction comes from the VIPHuaDongBtn's own name
       /// field, which hides the inherited Object.name. Example: at index 10, Right moves to 11,
       /// clamps there and disables Right.
       /// </summary>
       void HuaDongBtn(GameObject obj)
       {
            for (int i = 0; i < Vip_grade.Length; i++)
            {
                Vip_grade[i].function_Label1.transform.localPosition = new Vector3(0, 0, 0);
            }
            VIPHuaDongBtn bt = obj.GetComponent<VIPHuaDongBtn>();

            if (bt.name == "Lift")
            {
                index--;
                HuaDongBtnRight.enable = true;
                if (index <= 0)
                {
                    index = 0;
                    HuaDongBtnLift.enable = false;
                }
                for (int i = 0; i < Vip_grade.Length; i++)
                {
                    if (i == index)
                    {
                        Vip_grade[i].gameObject.SetActive(true);
                    }
                    else
                        Vip_grade[i].gameObject.SetActive(false);
                }
            }

            else if (bt.name == "Right")
            {
                index++;
                HuaDongBtnLift.enable = true;
                if (index >= (MaxVipLevl-1))
                {
                    index = (MaxVipLevl - 1);
                    HuaDongBtnRight.enable = false;
                }

                for (int i = 0; i < Vip_grade.Length; i++)
                {
                    if (i == index)
                    {
                        Vip_grade[i].gameObject.SetActive(true);
                    }
                    else
                        Vip_grade[i].gameObject.SetActive(false);
                }
            }

       }

       /// <summary>
       /// Reached through SendMessage from VIP_switching when the upgrade tab opens, and jumps the
       /// pager to the player's level. Example: level 5 shows page 4 with both arrows enabled;
       /// level 0 shows page 0 with Left disabled.
       /// </summary>
       void UpgiftTrue()
       {
           for (int i = 0; i < Vip_grade.Length; i++)
           {
               Vip_grade[i].gameObject.SetActive(false);
           }
           if (viplevel > 0)
           {
               Vip_grade[viplevel - 1].gameObject.SetActive(true);
               index = viplevel - 1;
               if (index == 0)
               {
                   HuaDongBtnLift.enable = false;
                   HuaDongBtnRight.enable = true;
               }
               else if (index == (MaxVipLevl - 1))
               {
                   HuaDongBtnLift.enable = true;
                   HuaDongBtnRight.enable = false;
               }
               else
               {
                   HuaDongBtnLift.enable = true;
                   HuaDongBtnRight.enable = true;
               }
           }
           else
           {
               Vip_grade[0].gameObject.SetActive(true);
               index = 0;
               HuaDongBtnLift.enable = false;
               HuaDongBtnRight.enable = true;
           }
       }

       /// <summary>
       /// For page i, Vip row i + 1 gives the privilege text and row i + 2 gives the Charge stored
       /// as MoneyCoust. MoneyCoust must be set before VIPAward(i + 1) formats it. A page with no
       /// row i + 1 is left unfilled.
       /// </summary>
       void CreatVipXiang()
       {
          
               for (int i = 0; i < Vip_grade.Length; i++)
               {

                   ExlRow_bw row1 = ExlDataMgr.Vip.GetRowByIndex(1 + i);
                   ExlRow_bw row2 = ExlDataMgr.Vip.GetRowByIndex(2 + i);
                   if (row1 != null)
                   {
                       VIP_Upgrade ob = Vip_grade[i].GetComponent<VIP_Upgrade>();
                       ob.function_Label1.text = (string)row1.GetRowField(ExlField_Vip.VipText);
                       if (row2 != null)
                       {
                           ob.MoneyCoust = (int)row2.GetRowField(ExlField_Vip.Charge);
                       }
                       
                       ob.VIPAward(i + 1);
                   }
               }
               // The panel opens on the daily tab, so the upgrade pages stay hidden until
               // VIP_switching opens them.
               Upgrade_giftbag.SetActive(false);

       }

       void Awake()
       {
           
       }

       /// <summary>
       /// Grade and CreatVipXiang fill the page contents once; VipInit runs here and again on every
       /// ChangeDiamondEvt.
       /// </summary>
       void Start()
       {
           Singleton<Game>.Instance.GainVIPAwardEvt += GoAwardVipGain;
           Singleton<Game>.Instance.ChangeDiamondEvt += VipInit;

           VipRewardInit();
           VipInit();
       }

        /// <summary>
        /// Unsubscribing both handlers keeps the game's events from calling a destroyed panel.
        /// </summary>
        void OnDestroy()
       {
           Singleton<Game>.Instance.GainVIPAwardEvt -= GoAwardVipGain;
           Singleton<Game>.Instance.ChangeDiamondEvt -= VipInit;
       }

       void VipRewardInit()    //每日领取奖励
       {
           Daily_giftbag.SetActive(true);
           for (int i = 0; i < Vip_grade.Length; i++)
           {
               // Every page's claim label starts as text 3030; Award_Vip and GoAwardVipGain later
               // change claimed pages to 3029.
               Vip_grade[i].label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3030);
           }
           HuaDongBtnLift.enable = false;
           Grade();
           CreatVipXiang();
       }

       /// <summary>
       /// Award_Vip is called after viplevel is read because it compares pages against that level.
       /// Below the cap, Cost comes from row viplevel + 2. Example: level 3 reads row 5; with
       /// CurCost 300 and Cost 1000 the slider shows 0.3 and the label asks for 700 more toward
       /// level 4.
       /// </summary>
       void VipInit()
       {
           CurCost = Game.VipMgr.CurCost;
           viplevel = Game.VipMgr.Vip.Level;
           Award_Vip();
           if (viplevel >=MaxVipLevl)
           {
               lineCost = ExlDataMgr.Vip.GetRowByIndex(MaxVipLevl-1);
               vip_leveUp.gameObject.SetActive(false);
               vipLevelup_Label.gameObject.SetActive(false);
           }
           else
           {
               lineCost = ExlDataMgr.Vip.GetRowByIndex(viplevel + 2);
           }
           
               Cost = (int)lineCost.GetRowField(ExlField_Vip.Charge);

           vip_leveNumber.text = " " + viplevel;

           vipLevelup_Label.text = string.Format(ExlDataMgr.GetText(9143), viplevel + 1);
           vip_leveUp.text = string.Format(ExlDataMgr.GetText(9075), Cost - CurCost, viplevel + 1);

           vip_Slider.sliderValue = ((float)CurCost) / ((float)Cost);

           vipTe();

       }

       /// <summary>
       /// Handles GainVIPAwardEvt. It finds the page whose VIP_leve label parses to the claimed
       /// level, greys it, disables its button collider, sets the claimed text and shows the
       /// message box.
       /// </summary>
       void GoAwardVipGain(int Viplevel)
       {             //领取VIP大礼包
           VIP_Upgrade[] other = Vip_grade;
           foreach (VIP_Upgrade t in other)
           {
               int level = Int32.Parse(t.VIP_leve.text.ToString());
               if (level == Viplevel)
               {
                   t.Background.spriteName = "huise";
                   BoxCollider Bc = t.FistBt.GetComponent<BoxCollider>();
                   Bc.enabled = false;
                   t.label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029);
                   CreatMsgBox(t);
               }
           }
       }

       /// <summary>
       /// The content text 9174 is formatted with the page's reward description, which Grade set.
       /// The panel's own object is passed as both GameObject arguments of Show.
       /// </summary>
       void CreatMsgBox(VIP_Upgrade Garade)
       {
           string s1 = string.Empty;
           string vipMsgTitle = ExlDataMgr.GetText(9175);
           string vipMsgContent = ExlDataMgr.GetText(9174);
           s1 = string.Format(vipMsgContent, Garade.vipLevelup_Label.text.ToString());

           GameObject ui = gameObject;
           AutoMessageBox GU = new AutoMessageBox();
           GU.Show(s1, vipMsgTitle, ui, ui);
       }

       void SetTextTip(GameObject TextTips)
       {
           TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9173), Color.green, new Vector3(0, 20, 0));
       }

       void Update()
       {
           
       }

       /// <summary>
       /// Shows item 30009's icon in vip_Texter2D and binds the child BattleItemCell to the same
       /// item. Nothing happens if the table row is missing.
       /// </summary>
       void CreatItem()
       {
           ExlRow_bw item = ExlDataMgr.Item.GetRowByIndex(30009);    //道具神域ID
           if (item != null)
           {
               string path = item.GetRowField(ExlField_Item.ItemIcon).ToString();
                UITexture _texture = vip_Texter2D;
                _texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(path, _texture, false);

                BattleItemCell ItemCell = base.gameObject.GetComponentInChildren<BattleItemCell>();
                ItemCell.SetItemProtoInfo_bw(30009);
           }
       }

       void vipTe()
       {
           // Reads row viplevel + 1, whose VipText holds privileges separated by '@'.
           ExlRow_bw line = ExlDataMgr.Vip.GetRowByIndex(viplevel+1);

           string Vip_Desc = (string)line.GetRowField(ExlField_Vip.VipText);

           // Only the first two parts are shown; if there is only one part, function_Label2 keeps
           // its previous text.
           string[] strArray = Vip_Desc.Split('@');

           int i = 0;
           foreach (string s in strArray)
           {
               if (i == 0)
               {
                   function_Label1.text = s.ToString();
               }
               if (i == 1)
               {
                   function_Label2.text = s.ToString();
               }
               
               i++;
           }

       }

       /// <summary>
       /// Sets each page's reward description from the VipReward row whose index is the number in
       /// that page's VIP_leve label. Int32.Parse throws if the label is not an integer.
       /// </summary>
       void Grade ()
       {
           VIP_Upgrade[] other = Vip_grade;
           foreach (VIP_Upgrade t in other)
           {                                                
               int ii = Int32.Parse(t.VIP_leve.text.ToString());
               ExlRow_bw row = ExlDataMgr.VipReward.GetRowByIndex(ii);
               t.vipLevelup_Label.text = (string)row.GetRowField(ExlField_VipReward.VipText);
           }


       }

       /// <summary>
       /// Sets every page's claim state from viplevel and the award bitmask. Bit i, counted from
       /// the least significant bit, marks page i (level i + 1) as claimed. Vip_grade must hold at
       /// least GetRowCount() - 1 pages.
       /// </summary>
       void Award_Vip()
       {
           int vipRewardState = Singleton<Game>.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Vip_Award_State);

           // The mask is turned into binary text; for example, 5 becomes "101". Pages 0 and 2 are
           // claimed, page 1 is not, and page 3 lies past the end of the string and counts as
           // unclaimed.
           string vipRewardStateBinStr = Convert.ToString(vipRewardState, 2);
           
          for(int i=0;i<ExlDataMgr.Vip.GetRowCount()-1;i++)
          {
              // A page whose level i + 1 is above viplevel cannot be clicked.
              if ((i + 1) > viplevel)
              {
                  Vip_grade[i].Background.spriteName = "huise";
                  BoxCollider Bc = Vip_grade[i].FistBt.GetComponent<BoxCollider>();
                  Bc.enabled = false;
              }
              else
              {
                      Vip_grade[i].Background.spriteName = "blueBtn";
                      BoxCollider Bc = Vip_grade[i].FistBt.GetComponent<BoxCollider>();
                      Bc.enabled = true;

                      bool rewardState = false;
                      if (i < vipRewardStateBinStr.Length)
                      {
                          // Reading the character at Length - i - 1 from the left gives bit i; '1'
                          // converts to true.
                          rewardState = Convert.ToBoolean(Convert.ToInt32(new string(vipRewardStateBinStr[vipRewardStateBinStr.Length - i - 1], 1)));
                      }

                      // A reached level whose bit is set is shown as claimed, the same way
                      // GoAwardVipGain marks it live.
                      if (rewardState)
                      {
                          Vip_grade[i].Background.spriteName = "huise";
                          BoxCollider Bc0 = Vip_grade[i].FistBt.GetComponent<BoxCollider>();
                          Bc0.enabled = false;
                          Vip_grade[i].label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029);
                      }
              }
          }

        }
}
