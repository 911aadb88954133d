/*
 * A garden seed panel that shows the player's portrait and the current seed-quality tier, from 1
 * to 5, for a flower seed or a grass seed, with the yield or cost read from the Garden table.
 * Awake fills in the role info. Start sets whether the max-tier button is visible from the VIP
 * table, then draws the starting tier. While the panel is enabled, GardenLvEvt sends a new tier to
 * GardenNDB and GardenFullLvEvt forces tier 5. GardenNDB reports the tier to GardenMgr, finds the
 * table row for the seed type and the role's level, and passes it to PinZhi, which lights one of
 * five frames and fills the labels. ManJi and ShuaXin ask for confirmation and then send requests.
 */
using UnityEngine;
using System;

public class GardenZhongzhi : MonoBehaviour
{
    public UISprite m_HalfRole;
    public UILabel gardenName;
    public UILabel name;
    public UILabel leve;
    public UILabel person_pinzhiName;
    public UILabel person_moneyNumber;
    public UILabel person_money;
    public UIButtonMessage zhongzhi;
    public UIButtonMessage Manji;
    public UIButtonMessage ShuaXinBt;
    public GameObject panel_kuang1;
    public GameObject panel_kuang2;
    public GameObject panel_kuang3;
    public GameObject panel_kuang4;
    public GameObject panel_kuang5;

    public GameObject DqTudi;

    /// <summary>
    /// Every branch in this class checks this value, and any value other than 1 or 2 makes
    /// GardenNDB and PinZhi change nothing.
    /// </summary>
    public int ZhongZiId;        //1为花种子   2为草种子

    public int Flower = 1;        //花品质，默认1
    public int Grass = 1;         //草品质，默认1

    public int MoHun = 1;

    /// <summary>
    /// GardenNDB stores the same 1 to 5 tier here that it passes to PinZhi.
    /// </summary>
    public int ZhongZiLv;         //种子的品质%

    /// <summary>
    /// ShuaXin reloads this from the daily counter each time, so the price is always based on the
    /// current count.
    /// </summary>
    private int RefeshNum ;        //当天已刷新次数

    private void Awake()
    {
        // The portrait is optional, but name and leve are used without a check and must be
        // assigned.
        if (m_HalfRole != null)
        {
            GetTextureByOccupation(Game.ClientRoleInfo.profession);
        }

        name.text = Game.ClientRoleInfo.role_name;

        leve.text = Game.ClientRoleInfo.role_level.ToString();

    }

    void Start()
    {
        // VIP row indexes are one above the VIP level, so VIP 0 reads row 1, and a zero in
        // Function_6 hides the max-tier button.
        int vipLevel = Game.VipMgr.Vip.Level;
        ExlRow_bw vipLine = ExlDataMgr.Vip.GetRowByIndex(vipLevel + 1);
        if ((int)vipLine.GetRowField(ExlField_Vip.Function_6) == 0)
        {
            Manji.gameObject.SetActive(false);
        }
        else
        {
            Manji.gameObject.SetActive(true);
        }

        // Flower and Grass hold the starting tiers and both default to 1.
        if (ZhongZiId == 1)
        {
            GardenNDB(Flower);
        }

        if (ZhongZiId == 2)
        {
            GardenNDB(Grass);
        }

    }

    private void OnEnable()
    {
        // These handlers are removed again in OnDisable, so a disabled panel gets no tier updates.
        Singleton<Game>.Instance.GardenLvEvt += GardenNDB;
        Singleton<Game>.Instance.GardenFullLvEvt += GardenFull;
    }

    private void OnDisable()
    {
        Singleton<Game>.Instance.GardenLvEvt -= GardenNDB;
        Singleton<Game>.Instance.GardenFullLvEvt -= GardenFull;
    }

    void GetTextureByOccupation(int occupation)
    {
        // Professions 0 to 2 each choose a portrait sprite, while any other value leaves the
        // sprite as it was; the depth is set in every case.
        if (occupation == 0)
        {
            m_HalfRole.spriteName = "role0";
        }
        else if (occupation == 1)
        {
            m_HalfRole.spriteName = "role1";
        }
        else if (occupation == 2)
        {
            m_HalfRole.spriteName = "role2";
        }

        m_HalfRole.depth = 14;
    }

    /// <summary>
    /// 品质初始化
    /// </summary>
    private void PzInit()
    {
        // Turns off the glow on all five frames so that only the frame PinZhi turns on afterwards
        // stays lit.
        GardenPanelkuang m_Panelkuang1 = panel_kuang1.GetComponent<GardenPanelkuang>();

        m_Panelkuang1.faguang.gameObject.SetActive(false);

        GardenPanelkuang m_Panelkuang2 = panel_kuang2.GetComponent<GardenPanelkuang>();

        m_Panelkuang2.faguang.gameObject.SetActive(false);

        GardenPanelkuang m_Panelkuang3 = panel_kuang3.GetComponent<GardenPanelkuang>();

        m_Panelkuang3.faguang.gameObject.SetActive(false);

        GardenPanelkuang m_Panelkuang4 = panel_kuang4.GetComponent<GardenPanelkuang>();

        m_Panelkuang4.faguang.gameObject.SetActive(false);

        GardenPanelkuang m_Panelkuang5 = panel_kuang5.GetComponent<GardenPanelkuang>();

        m_Panelkuang5.faguang.gameObject.SetActive(false);
    }

    private void GardenFull()
    {
        // Same path as a normal tier change, with the tier fixed at 5.
        GardenNDB(5);//直接满级
    }

    private void GardenNDB(int Pzid)
    {
        // The manager is told the new tier before the table lookup, so it is updated even when no
        // row matches.
        if (ZhongZiId == 1)
        {
            Game.GardenMgr.FlowerLv(Pzid);
        }
        if (ZhongZiId == 2)
        {
            Game.GardenMgr.GrassLV(Pzid);
        }
        // At tier 5 the max-tier and refresh buttons are hidden; this method never shows them
        // again for lower tiers.
        if (Pzid == 5)
        {
            Manji.gameObject.SetActive(false);
            ShuaXinBt.gameObject.SetActive(false);
        }
        // Table rows start at 1, and rows that come back null are skipped. A row is used when its
        // Type equals the seed kind and its Level equals the role level; for example, a grass seed
        // with a level 30 role uses the Type 2, Level 30 row. If no row matches, ZhongZiLv and the
        // labels keep their old values, and if several match, the last one wins.
        for (int i = 1; i <= ExlDataMgr.Garden.GetRowCount(); i++)
        {
            ExlRow_bw line = ExlDataMgr.Garden.GetRowByIndex(i);
            if (line != null)
            {
                if ((int)line.GetRowField(ExlField_Garden.Type) == 1 && (int)line.GetRowField(ExlField_Garden.Level) == Game.ClientRoleInfo.role_level && ZhongZiId == 1)
                {
                    ZhongZiLv = Pzid;
                    PinZhi(Pzid, line);
                }
                if ((int)line.GetRowField(ExlField_Garden.Type) == 2 && (int)line.GetRowField(ExlField_Garden.Level) == Game.ClientRoleInfo.role_level && ZhongZiId == 2)
                {
                    ZhongZiLv = Pzid;
                    PinZhi(Pzid, line);
                }
            }
        }
    }

    /// <summary>
    /// The tier chooses the lit frame, the Lv_1 to Lv_5 column and the color tag. ZhongZiId chooses
    /// the currency text and the quality name. The PlantType of the plot chooses the suffix text.
    /// For example, tier 3, a flower seed, PlantType 2 and an Lv_3 value of 120 give "[0070dd]120"
    /// followed by text 9228 and "[-]". A tier outside 1 to 5 changes nothing.
    /// </summary>
    private void PinZhi(int Pzid, ExlRow_bw line)
    {
        // The PlantType of the selected plot, from 1 to 3, picks the suffix; any other value
        // leaves person_moneyNumber unchanged while the other labels still update.
        Gardentudi m_GardenTudi = DqTudi.GetComponent<Gardentudi>();
        if (Pzid == 1)//白色 
        {
            // Clearing all frames first means that switching down from a higher tier does not
            // leave its frame glowing.
            PzInit();

            GardenPanelkuang m_Panelkuang1 = panel_kuang1.GetComponent<GardenPanelkuang>();

            m_Panelkuang1.faguang.gameObject.SetActive(true);

            if (ZhongZiId == 1)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);   //金钱图标                  
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9148); //白

                // Tier 1 writes the number with no color tag, unlike tiers 2 to 5.
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227);     //花1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228);        //花4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229);        //花8小时
                }
            }
            else if (ZhongZiId == 2)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);   //魔魂图标

                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9153);  //白
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227);     //草1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228);        //草4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229);        //草8小时
                }
            }
        }

        // Same layout as tier 1, but reading the Lv_2 column and wrapping the text in an NGUI
        // color tag that "[-]" closes.
        if (Pzid == 2)//绿色
        {
            PzInit();

            GardenPanelkuang m_Panelkuang2 = panel_kuang2.GetComponent<GardenPanelkuang>();

            m_Panelkuang2.faguang.gameObject.SetActive(true);

            if (ZhongZiId == 1)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9149);
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //花1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //花4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //花8小时
                }
            }
            else if (ZhongZiId == 2)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9154);
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //草1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //草4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //草8小时
                }
            }
        }

        // Tier 3 reads the Lv_3 column and uses its own color tag.
        if (Pzid == 3)//蓝色
        {
            PzInit();

            GardenPanelkuang m_Panelkuang3 = panel_kuang3.GetComponent<GardenPanelkuang>();

            m_Panelkuang3.faguang.gameObject.SetActive(true);

            if (ZhongZiId == 1)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9150);//蓝
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //花1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //花4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //花8小时
                }
            }
            else if (ZhongZiId == 2)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9155);
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //草1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //草4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //草8小时
                }
            }
        }

        // Tier 4 reads the Lv_4 column and uses its own color tag.
        if (Pzid == 4)//紫色  
        {
            PzInit();

            GardenPanelkuang m_Panelkuang4 = panel_kuang4.GetComponent<GardenPanelkuang>();

            m_Panelkuang4.faguang.gameObject.SetActive(true);

            if (ZhongZiId == 1)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9151); //紫色
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //花1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //花4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //花8小时
                }
            }
            else if (ZhongZiId == 2)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9156); //紫色
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //草1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //草4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //草8小时
                }
            }
        }

        // Tier 5 reads the Lv_5 column and uses its own color tag.
        if (Pzid == 5)//橙色 满级 
        {
            PzInit();

            GardenPanelkuang m_Panelkuang5 = panel_kuang5.GetComponent<GardenPanelkuang>();

            m_Panelkuang5.faguang.gameObject.SetActive(true);

            if (ZhongZiId == 1)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9152);//橙色满级
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //花1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //花4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //花8小时
                }
            }
            else if (ZhongZiId == 2)
            {
                person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9157);//橙色满级
                if (m_GardenTudi.PlantType == 1)
                {
                    person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";     //草1小时
                }
                if (m_GardenTudi.PlantType == 2)
                {
                    person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";        //草4小时
                }
                if (m_GardenTudi.PlantType == 3)
                {
                    person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";        //草8小时
                }
            }
        }
    }

    /// <summary>
    /// 满级按钮
    /// </summary>
    private void ManJi()
    {
        MessageBox messagebox = new MessageBox();
        // The prompt is formatted with a fixed 200, unlike ShuaXin, whose price depends on use.
        string str = String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9158), (200)); 
        messagebox.Show(str, gameObject, delegate()
        {
            // The request is sent only if the player confirms, and it names which seed kind to
            // raise to the top tier.
            GameSendMsg.SendGardenFullLv(ZhongZiId);

        }, null, -99999);
    }

    /// <summary>
    /// 刷新种子
    /// </summary>
    private void ShuaXin()
    {
        // The number of refreshes already used today sets the price.
        RefeshNum = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_GardenRefresh);

        MessageBox messagebox = new MessageBox();

        // The price is 2 times (count + 1), so the first refresh of the day costs 2 and one made
        // after three refreshes costs 8.
        string str = String.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9181), (2 * (RefeshNum + 1))); 

        messagebox.Show(str, gameObject, delegate()
        {
            // Only ZhongZiId is sent.
            GameSendMsg.SendGardenRefresh(ZhongZiId);//需要刷新货币


        }, null, -99999);

    }

}
