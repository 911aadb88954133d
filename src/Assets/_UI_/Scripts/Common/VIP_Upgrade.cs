/*
 * Fills one VIP level page with up to seven rewards. VIP calls VIPAward with the page's level.
 * VIPAward writes the cost label from MoneyCoust and reads seven reward triples (type,
 * description, amount) from the VipReward row whose index equals that level. vipTe picks an ID or
 * amount from each description, and CreatItem draws it into the matching Itemplu slot. Currency
 * types get an icon plus an amount label, type 3 gets a full item cell, and type -1 leaves the
 * slot untouched.
 */
using System;
using UnityEngine;
public class VIP_Upgrade : MonoBehaviour
{
       /// <summary>
       /// VIP sets this before VIPAward runs, and VIPAward prints it through text 9529.
       /// </summary>
       public int MoneyCoust;
       public UILabel MoneyCoustLab;       //领取需要钱的数量
       public GameObject FistBt;
       public UISlicedSprite Background;
       public UILabel label;
       public UISprite VIP;
       public UILabel VIP_leve;
       public UILabel vipLevelup_Label;
       public UILabel function_Label1;
       public GameObject TextTips;
       public BattleItemCell[] Itemplu;
       /// <summary>
       /// Reward triple for each slot: an Encourage_bw type, a comma-separated description, and an
       /// amount. VIPAward reads slots 1 to 7.
       /// </summary>
       private int  V_1;
       private string V_1_1;
       private int V_1_2;
       private int V_2;
       private string V_2_1;
       private int V_2_2;
       private int V_3;
       private string V_3_1;
       private int V_3_2;
       private int V_4;
       private string V_4_1;
       private int V_4_2;
       private int V_5;
       private string V_5_1;
       private int V_5_2;
       private int V_6;
       private string V_6_1;
       private int V_6_2;
       private int V_7;
       private string V_7_1;
       private int V_7_2;
       private int V_8;
       private string V_8_1;
       private int V_8_2;
       private int V_9;
       private string V_9_1;
       private int V_9_2;
       private int V_10;
       private string V_10_1;
       private int V_10_2;

       /// <summary>
       /// Up to three integers parsed from one description; when the second is non-zero they are
       /// per-profession choices.
       /// </summary>
       private int v_x_1;
       private int v_x_2;
       private int v_x_3;

       /// <summary>
       /// The value chosen for the current slot: an item ID for type 3, or the amount shown for
       /// currency types.
       /// </summary>
       private int ItemId;
       /// <summary>
       /// Icon path chosen by TexturePath. It is kept between slots, so a type without a case
       /// reuses the previous slot's icon.
       /// </summary>
       string img = "Textures/UI/Icon/Icon_goods_2";
       void Start()
       {
           
       }
       void Update()
       {
           
       }

       /// <summary>
       /// Splits the description on commas and parses the first three parts as integers; any later
       /// parts are ignored. Example: "101,102,103" with profession 1 gives ItemId 102, while "500"
       /// or "500,0" gives 500 for every profession.
       /// </summary>
       void vipTe(int i,int V_x, string Vip_Desc, int V_xx_2) 
       {
           string[] strArray = Vip_Desc.Split(',');
           v_x_1 = 0;
           v_x_2 = 0;
           v_x_3 = 0;

           int i1 = 0;
           foreach (string s in strArray)
           {
               if (i1 == 0)
               {
                   v_x_1 =Int32.Parse(s.ToString());
               }
               if (i1 == 1)
               {
                   v_x_2 = Int32.Parse(s.ToString());
               }
               if (i1 == 2)
               {
                   v_x_3 = Int32.Parse(s.ToString());
               }
               i1++;
           }
           // A non-zero second value means per-profession choices: professions 0, 1 and 2 take the
           // first, second and third values.
           if (v_x_2 != 0)
           {
               if (Game.ClientRoleInfo.profession == 0)
               {
                   ItemId = v_x_1;
                   v_x_1 = 0;
               }
               else if (Game.ClientRoleInfo.profession == 1)
               {
                   ItemId = v_x_2;
                   v_x_2 = 0;
               }
               else if (Game.ClientRoleInfo.profession == 2)
               {
                   ItemId = v_x_3;
                   v_x_3 = 0;
               }
           }
           else
           {
               ItemId = v_x_1;
           }

           CreatItem(i,V_x, V_xx_2, ItemId);
       }
       /// <summary>
       /// Types other than 3 and -1 are treated as currencies, with the icon from TexturePath and
       /// the amount from ItemId. Type 3 builds a ClientItem from the Item table and shows V_x_2 as
       /// the count. Type -1 draws nothing.
       /// </summary>
       void CreatItem(int i,int V_x, int V_x_2, int ItemId)
       {
           if (V_x != 3 && V_x != -1)
           {

               TexturePath(V_x);

               // If the chosen icon is not found in Resources, the gold icon path is used instead.
               Texture texture = Resources.Load(img) as Texture;
               if (texture == null)
               {
                   img = "Textures/UI/Icon/Icon_goods_2";
               }
               UITexture _texture = Itemplu[i].GetComponentInChildren<UITexture>();
               _texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(img, _texture, true);

               // The icon sits at depth 1025 and the amount label at 1026, so the amount draws on
               // top.
               _texture.depth = 1025;
               // Numbers with five or more digits are shown in units of ten thousand through text
               // 5208, using integer division: 50000 shows 5 and 123456 shows 12.
               if (ItemId.ToString().Length >= 5)
               {

                   ItemId = ItemId / 10000;
                   Itemplu[i].GetComponentInChildren<UILabel>().text = string.Format(Game.GetText(5208), ItemId);
               }
               else
               {
                   Itemplu[i].GetComponentInChildren<UILabel>().text = ItemId.ToString();
               }
               Itemplu[i].GetComponentInChildren<UILabel>().depth = 1026;
           }
           else if(V_x == 3 && V_x != -1)
           {
               // If the Item row is missing, the slot is left unchanged.
               ExlRow_bw item = ExlDataMgr.Item.GetRowByIndex(ItemId);    //道具神域ID
               if (item != null)
               {
                   ClientItem _item = new ClientItem();
                   _item.Init(ItemId, 0, 0,string.Empty, true);
                   _item._SellMallType = 1;
                   Itemplu[i].SetItem(_item);

                   if (V_x_2.ToString().Length >=5)
                   {
                       
                       V_x_2 = V_x_2 / 10000;
                       Itemplu[i].GetComponentInChildren<UILabel>().text = string.Format(Game.GetText(5208), V_x_2);
                   }
                   else
                   {
                       Itemplu[i].GetComponentInChildren<UILabel>().text = V_x_2.ToString();
                   }
                   Itemplu[i].GetComponentInChildren<UILabel>().depth = 1026;
               }
           }
       }

       /// <summary>
       /// Maps an Encourage_bw type to an icon path. Types without a case, such as Item or Debris,
       /// log a message and leave img unchanged.
       /// </summary>
       void TexturePath(int V_x)
       {
           switch ((Encourage_bw)V_x)
           {
               case Encourage_bw.Experience:
                   img = "Textures/UI/Icon/Icon_goods_4";
                   break;
               case Encourage_bw.Gold:
                   img = "Textures/UI/Icon/Icon_goods_2";
                   break;
               case Encourage_bw.RongYu:
                   img = "Textures/UI/Icon/Icon_goods_1";
                   break;
               case Encourage_bw.Stone:
                   img = "Textures/UI/Icon/Icon_goods_3";
                   break;
               case Encourage_bw.Crystal:
                   img = "Textures/UI/Icon/Icon_Item_105";
                   break;
               case Encourage_bw.GongXun:
                   img = "Textures/UI/Icon/Icon_goods_9";
                   break;
               case Encourage_bw.Tili:
                   img = "Textures/UI/Icon/Icon_goods_7";
                   break;
               case Encourage_bw.Ticket:
                   img = "Textures/UI/Icon/Icon_goods_5";
                   break;
               case Encourage_bw.Friendship:
                   img = "Textures/UI/Icon/Icon_Item_106";
                   break;
               default:
                   Debug.Log("V_x  is Null");
                   break;
           }

       }

       /// <summary>
       /// index is the page's level. Only the VipReward row with that index is used, and its seven
       /// triples fill slots 0 to 6, so Itemplu must hold at least seven cells.
       /// </summary>
       public void VIPAward(int index)
       {
           // The cost is formatted before the loop, so MoneyCoust must already be assigned.
           MoneyCoustLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9529), MoneyCoust);
           for (int ii = 1; ii <= ExlDataMgr.VipReward.GetRowCount(); ii++)
           {
               
               ExlRow_bw row = ExlDataMgr.VipReward.GetRowByIndex(ii);
               if (row != null && ii == index)
               {
                   V_1 =       (int)row.GetRowField(ExlField_VipReward.RewardType_1);
                   V_1_1 =     (string)row.GetRowField(ExlField_VipReward.Reward_1_1);
                   V_1_2 =     (int)row.GetRowField(ExlField_VipReward.Reward_1_2);
                   vipTe(0,V_1, V_1_1, V_1_2);
                   V_2 =       (int)row.GetRowField(ExlField_VipReward.RewardType_2);
                   V_2_1 =     (string)row.GetRowField(ExlField_VipReward.Reward_2_1);
                   V_2_2 =     (int)row.GetRowField(ExlField_VipReward.Reward_2_2);
                   vipTe(1,V_2, V_2_1, V_2_2);
                   V_3 =       (int)row.GetRowField(ExlField_VipReward.RewardType_3);
                   V_3_1 =     (string)row.GetRowField(ExlField_VipReward.Reward_3_1);
                   V_3_2 =     (int)row.GetRowField(ExlField_VipReward.Reward_3_2);
                   vipTe(2,V_3, V_3_1, V_3_2);
                   V_4 =       (int)row.GetRowField(ExlField_VipReward.RewardType_4);
                   V_4_1 =     (string)row.GetRowField(ExlField_VipReward.Reward_4_1);
                   V_4_2 =     (int)row.GetRowField(ExlField_VipReward.Reward_4_2);
                   vipTe(3,V_4, V_4_1, V_4_2);
                   V_5 =       (int)row.GetRowField(ExlField_VipReward.RewardType_5);
                   V_5_1 =     (string)row.GetRowField(ExlField_VipReward.Reward_5_1);
                   V_5_2 =     (int)row.GetRowField(ExlField_VipReward.Reward_5_2);
                   vipTe(4,V_5, V_5_1, V_5_2);
                   V_6 =       (int)row.GetRowField(ExlField_VipReward.RewardType_6);
                   V_6_1 =     (string)row.GetRowField(ExlField_VipReward.Reward_6_1);
                   V_6_2 =     (int)row.GetRowField(ExlField_VipReward.Reward_6_2);
                   vipTe(5,V_6, V_6_1, V_6_2);
                   V_7 =       (int)row.GetRowField(ExlField_VipReward.RewardType_7);
                   V_7_1 =     (string)row.GetRowField(ExlField_VipReward.Reward_7_1);
                   V_7_2 =     (int)row.GetRowField(ExlField_VipReward.Reward_7_2);
                   vipTe(6,V_7, V_7_1, V_7_2);
               }

           }
       }
}
