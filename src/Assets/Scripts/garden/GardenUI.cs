/*
 * Runs a garden panel of nine plots held in grand_tudi: it builds each plot's look from the land
 * list in Game, reacts to server events for planting, harvesting, upgrading, seed buying and
 * cooldown resets, and counts every plot's cooldown down in Update. Each Gardentudi carries a
 * Type, which decides what a click does in DianJiTuDi, and a PlantType from 0 to 3, which picks
 * its background sprite and upgrade cost column. Cooldowns live in nine parallel sets of fields
 * (CDTimeN, iiN, CDMoneyN). CreatCDTime selects a set by Tudi_id, Update drives it, and the reset
 * dialog reads its price. A planting finishes only once both the slider and the server reply have
 * arrived, whichever comes second, through GardenPlant2 and PlantTypeOk.
 */
using UnityEngine;
using System;
using socket_struct;

/// <summary>
/// Type codes used here: 0 shows a message on click; -2 offers an upgrade; -1 or 5 offer a paid
/// cooldown reset; 6, 7 and 8 mean planted with seed 1, 2 or 3 and open the harvest panel; any
/// other value, such as 1 to 3 for an idle plot, opens the seed type chooser.
/// </summary>
public class GardenUI : MonoBehaviour {
    /// <summary>
    /// Instantiated under PrefabgardenParent by CreatPerfab_LeiXing each time a plot falls into the
    /// chooser branch of DianJiTuDi.
    /// </summary>
    public GameObject garden_leixing;
    public GameObject garden_zhongzhi;
    /// <summary>
    /// Instantiated under PrefabZhongzhiParent1 as the harvest panel when a planted plot is
    /// clicked. The same parent is handed to the chooser buttons and also holds GameShows.
    /// </summary>
    public GameObject garden_SeedReceive;
    public GameObject PrefabgardenParent;
    public GameObject PrefabZhongzhiParent1;
    public GameObject PrefabGameShows;
    /// <summary>
    /// These three labels are rewritten as localized text plus "x", a color tag and the count
    /// whenever the matching seed count changes.
    /// </summary>
    public UILabel TaiYangLabel;
    public UILabel GongXunLabel;
    public UILabel MoHunLabel;
    /// <summary>
    /// A copy is added under the plot's Effect object on every harvest reply.
    /// </summary>
    public GameObject D_ZhuEffect;
    /// <summary>
    /// The floating tip for a bought seed is placed on this button's GameObject.
    /// </summary>
    public UIImageButton GouMai;
    /// <summary>
    /// CreatGardenTuDi hides this button when plot 8 has PlantType 3.
    /// </summary>
    public UIImageButton shengji_bt;
    /// <summary>
    /// The three seed counts are loaded from Game.GardenMgr in CreatGardenTuDi and then kept
    /// locally. FlowerSeed rises by one on each buy event, and each count drops by one when a
    /// planting of that seed completes. BuySeeds refuses any purchase once FlowerSeed is 8 or more.
    /// </summary>
    public int FlowerSeed;             // 现在的小花种子数量
    public int GongXunSeed;            // 现在的功勋种子数量
    public int MoHunSeed;              // 现在的魔魂种子数量

    /// <summary>
    /// The code treats positions 0 to 8 as plots 0 to 8. Update and CreatGardenTuDi index up to 8,
    /// so the array needs at least nine entries. Some methods index by position and others match on
    /// Tudi_id, so element i must have Tudi_id i.
    /// </summary>
    public Gardentudi[] grand_tudi;    //保存地块的数组

    /// <summary>
    /// Refreshed from the daily counter just before each purchase check in BuySeeds.
    /// </summary>
    int Garden_BuySeed;           //购买的种子的次数

    //传递当前的土地
    GameObject DangQianTD;

    //加的特效
    GameObject effect;

    /// <summary>
    /// Set by GardenPlant. PlantTypeOk hides this object's grandparent, the chooser panel, when the
    /// planting completes.
    /// </summary>
    GameObject ClickPlant;

    /// <summary>
    /// The write cursor into grand_tudi while CreatGardenTuDi walks the land list.
    /// </summary>
    int index = 0;

    /// <summary>
    /// Set to 0 only in Start, and raised by CreatGardenTuDi after the first type-0 plot is marked
    /// -2. Start runs once per instance, so later rebuilds mark no plot -2 by this route.
    /// </summary>
    int HuangId = 0;

    //cd时间
    int CDTime0 = -1;
    /// <summary>
    /// Together with CDTime0, these hold one flag per plot: -1 means idle and 0 means counting down
    /// in Update. CreatCDTime sets a flag to 0 to start or -1 to stop, and Update puts it back to
    /// -1 when the time runs out.
    /// </summary>
    int CDTime1 = -1;
    int CDTime2 = -1;
    int CDTime3 = -1;
    int CDTime4 = -1;
    int CDTime5 = -1;
    int CDTime6 = -1;
    int CDTime7 = -1;
    int CDTime8 = -1;

    /// <summary>
    /// Seconds left on each plot's cooldown. They are doubles so that Time.deltaTime can be taken
    /// off every frame, and they are read only while the plot's flag is 0.
    /// </summary>
    double ii0 = 0;
    double ii1 = 0;
    double ii2 = 0;
    double ii3 = 0;
    double ii4 = 0;
    double ii5 = 0;
    double ii6 = 0;
    double ii7 = 0; 
    double ii8 = 0;

    //每分钟消耗的金额
    int CDmoneyTime = 15;
    /// <summary>
    /// The reset price is CDmoney per started block of CDmoneyTime minutes of time left. CDMoneyN
    /// holds each plot's current price, which Update recomputes every frame and the reset dialog
    /// shows.
    /// </summary>
    int CDmoney = 1;
    int CDMoney0, CDMoney1, CDMoney2, CDMoney3, CDMoney4, CDMoney5, CDMoney6, CDMoney7, CDMoney8;

    /// <summary>
    /// The current seed's cooldown length, in seconds (ii) and in milliseconds (CDTime). CDTimeMuch
    /// sets both. Their starting values equal the seed-1 case of 6 hours.
    /// </summary>
    int ii = 21600;
    int CDTime = 21600000;

    //create 2 s
    GameObject GameShows;

    /// <summary>
    /// UpTudi sets this to the PlantType of plot 0 and uses it to decide which plot to upgrade
    /// next.
    /// </summary>
    int tuditype;
    /// <summary>
    /// The last price computed by PlantType or BuySeeds, used only as the number in the confirm
    /// dialog text.
    /// </summary>
    int costmoney;
    // Use this for initialization
    void Start()
    {
        HuangId = 0;
        // Unity runs OnEnable before Start, so the handlers attached there already exist when this
        // request for the land list goes out.
        GameSendMsg.SendGardenTudiType();
    }
    void OnEnable()
    {
        // Every handler attached here is removed in OnDisable. While the panel is disabled it
        // misses garden events, and re-enabling it does not subscribe twice.
        Singleton<Game>.Instance.GardenCreateEvt += CreatGardenTuDi;
        Singleton<Game>.Instance.GardenUpGodEvt += UpGod;
        Singleton<Game>.Instance.GardenPlantTypeEvt += PlantTypeOk;
        Singleton<Game>.Instance.GardenBuySeedEvt += SeedNumber;
        Singleton<Game>.Instance.GardenHarvestEvt += PlantHarvest;
        Singleton<Game>.Instance.GardenResetLandCDTimeEvt += Reset_LandCD;
    }
    void OnDisable()
    {
        Singleton<Game>.Instance.GardenCreateEvt -= CreatGardenTuDi;
        Singleton<Game>.Instance.GardenUpGodEvt -= UpGod;
        Singleton<Game>.Instance.GardenPlantTypeEvt -= PlantTypeOk;
        Singleton<Game>.Instance.GardenBuySeedEvt -= SeedNumber;
        Singleton<Game>.Instance.GardenHarvestEvt -= PlantHarvest;
        Singleton<Game>.Instance.GardenResetLandCDTimeEvt -= Reset_LandCD;
    }
    void Update()
    {
        // Each of the nine blocks below runs the same countdown for one plot and is active only
        // while its flag is 0.
        if (CDTime0 == 0)
        {
            Gardentudi tudi8 = grand_tudi[0].GetComponent<Gardentudi>();
            // Math.Floor turns the remaining seconds into whole seconds. For example, 3725.6 gives
            // 3725.
            ii0 -= Time.deltaTime;
            int CDTime1Math = (int)Math.Floor(ii0);
            // When the time runs out, the plot's cooldown UI is hidden and Type goes back to
            // PlantType, so the next click treats the plot as idle. The flag becomes -1 and the
            // reset price 0.
            if (CDTime1Math <= 0)
            {
                tudi8.CD_Label.text = " ";
                tudi8.CD_Bg.gameObject.SetActive(false);
                tudi8.uiSli.gameObject.SetActive(false);
                tudi8.Type = tudi8.PlantType;
                CDTime0 = -1;
                CDMoney0 = 0;
            }
            else
            {
                tudi8.CD_Label.gameObject.SetActive(true);
                tudi8.CD_Bg.gameObject.SetActive(true);
                tudi8.uiSli.gameObject.SetActive(false);
                // The format text receives hours, minutes and seconds. For 3725 seconds that is 1,
                // 2 and 5.
                tudi8.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime1Math / 3600), ((CDTime1Math % 3600) / 60), ((CDTime1Math % 3600) % 60));
                // The price counts started 15-minute blocks. For 3725 seconds, 3725 / 900 = 4 with
                // remainder 125, so the price becomes (4 + 1) * CDmoney = 5.
                CDMoney0 = CDTime1Math / (CDmoneyTime * 60);
                if (CDTime1Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney0 = (CDMoney0 + 1) * CDmoney;
                }
            }
        }

        // Same countdown for grand_tudi[1], using CDTime1, ii1 and CDMoney1.
        if (CDTime1 == 0)
        {
            Gardentudi tudi1 = grand_tudi[1].GetComponent<Gardentudi>();
            ii1 -= Time.deltaTime;
            int CDTime1Math = (int)Math.Floor(ii1);
            if (CDTime1Math <= 0)
            {
                tudi1.CD_Label.text = " ";
                tudi1.CD_Bg.gameObject.SetActive(false);
                tudi1.uiSli.gameObject.SetActive(false);
                tudi1.Type = tudi1.PlantType;
                CDTime1 = -1;
                CDMoney1 = 0;
            }
            else
            {
                tudi1.CD_Label.gameObject.SetActive(true);
                tudi1.CD_Bg.gameObject.SetActive(true);
                tudi1.uiSli.gameObject.SetActive(false);
                tudi1.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime1Math / 3600), ((CDTime1Math % 3600) / 60), ((CDTime1Math % 3600) % 60));
                CDMoney1 = CDTime1Math / (CDmoneyTime * 60);
                if (CDTime1Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney1 = (CDMoney1 + 1) * CDmoney;
                }
            }
        }

        // Same countdown for grand_tudi[2], using CDTime2, ii2 and CDMoney2.
        if (CDTime2 == 0)
        {
            Gardentudi tudi2 = grand_tudi[2].GetComponent<Gardentudi>();
            ii2 -= Time.deltaTime;
            int CDTime2Math = (int)Math.Floor(ii2);
            if (CDTime2Math <= 0)
            {
                tudi2.CD_Label.text = " ";
                tudi2.CD_Bg.gameObject.SetActive(false);
                tudi2.uiSli.gameObject.SetActive(false);
                tudi2.Type = tudi2.PlantType;
                CDTime2 = -1;
                CDMoney2 = 0;
            }
            else
            {
                tudi2.CD_Label.gameObject.SetActive(true);
                tudi2.CD_Bg.gameObject.SetActive(true);
                tudi2.uiSli.gameObject.SetActive(false);
                tudi2.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime2Math / 3600), ((CDTime2Math % 3600) / 60), ((CDTime2Math % 3600) % 60));
                CDMoney2 = CDTime2Math / (CDmoneyTime*60);
                if (CDTime2Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney2 = (CDMoney2 + 1) * CDmoney;
                }
            }
        }

        // Same countdown for grand_tudi[3].
        if (CDTime3 == 0)
        {
            Gardentudi tudi3 = grand_tudi[3].GetComponent<Gardentudi>();
            ii3 -= Time.deltaTime;
            int CDTime3Math = (int)Math.Floor(ii3);
            if (CDTime3Math <= 0)
            {
                tudi3.CD_Label.text = " ";
                tudi3.CD_Bg.gameObject.SetActive(false);
                tudi3.uiSli.gameObject.SetActive(false);
                tudi3.Type = tudi3.PlantType;
                CDTime3 = -1;
                CDMoney3 = 0;
            }
            else
            {
                tudi3.CD_Label.gameObject.SetActive(true);
                tudi3.CD_Bg.gameObject.SetActive(true);
                tudi3.uiSli.gameObject.SetActive(false);
                tudi3.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime3Math / 3600), ((CDTime3Math % 3600) / 60), ((CDTime3Math % 3600) % 60));
                CDMoney3 = CDTime3Math / (CDmoneyTime * 60);
                if (CDTime3Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney3 = (CDMoney3 + 1) * CDmoney;
                }
            }
        }

        // Same countdown for grand_tudi[4].
        if (CDTime4 == 0)
        {
            Gardentudi tudi4 = grand_tudi[4].GetComponent<Gardentudi>();
            ii4 -= Time.deltaTime;
            int CDTime4Math = (int)Math.Floor(ii4);
            if (CDTime4Math <= 0)
            {
                tudi4.CD_Label.text = " ";
                tudi4.CD_Bg.gameObject.SetActive(false);
                tudi4.uiSli.gameObject.SetActive(false);
                tudi4.Type = tudi4.PlantType;
                CDTime4 = -1;
                CDMoney4 = 0;
            }
            else
            {
                tudi4.CD_Label.gameObject.SetActive(true);
                tudi4.CD_Bg.gameObject.SetActive(true);
                tudi4.uiSli.gameObject.SetActive(false);
                tudi4.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime4Math / 3600), ((CDTime4Math % 3600) / 60), ((CDTime4Math % 3600) % 60));
                CDMoney4 = CDTime4Math / (CDmoneyTime * 60);
                if (CDTime4Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney4 = (CDMoney4 + 1) * CDmoney;
                }
            }
        }

        // Same countdown for grand_tudi[5].
        if (CDTime5 == 0)
        {
            Gardentudi tudi5 = grand_tudi[5].GetComponent<Gardentudi>();
            ii5 -= Time.deltaTime;
            int CDTime5Math = (int)Math.Floor(ii5);
            if (CDTime5Math <= 0)
            {
                tudi5.CD_Label.text = " ";
                tudi5.CD_Bg.gameObject.SetActive(false);
                tudi5.uiSli.gameObject.SetActive(false);
                tudi5.Type = tudi5.PlantType;
                CDTime5 = -1;
                CDMoney5 = 0;
            }
            else
            {
                tudi5.CD_Label.gameObject.SetActive(true);
                tudi5.CD_Bg.gameObject.SetActive(true);
                tudi5.uiSli.gameObject.SetActive(false);
                tudi5.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime5Math / 3600), ((CDTime5Math % 3600) / 60), ((CDTime5Math % 3600) % 60));
                CDMoney5 = CDTime5Math / (CDmoneyTime * 60);
                if (CDTime5Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney5 = (CDMoney5 + 1) * CDmoney;
                }
            }
        }

        // Same countdown for grand_tudi[6].
        if (CDTime6 == 0)
        {
            Gardentudi tudi6 = grand_tudi[6].GetComponent<Gardentudi>();
            ii6 -= Time.deltaTime;
            int CDTime6Math = (int)Math.Floor(ii6);
            if (CDTime6Math <= 0)
            {
                tudi6.CD_Label.text = " ";
                tudi6.CD_Bg.gameObject.SetActive(false);
                tudi6.uiSli.gameObject.SetActive(false);
                tudi6.Type = tudi6.PlantType;
                CDTime6 = -1;
                CDMoney6 = 0;
            }
            else
            {
                tudi6.CD_Label.gameObject.SetActive(true);
                tudi6.CD_Bg.gameObject.SetActive(true);
                tudi6.uiSli.gameObject.SetActive(false);
                tudi6.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime6Math / 3600), ((CDTime6Math % 3600) / 60), ((CDTime6Math % 3600) % 60));
                CDMoney6 = CDTime6Math / (CDmoneyTime * 60);
                if (CDTime6Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney6 = (CDMoney6 + 1) * CDmoney;
                }
            }
        }
        // Same countdown for grand_tudi[7].
        if (CDTime7 == 0)
        {
            Gardentudi tudi7 = grand_tudi[7].GetComponent<Gardentudi>();
            ii7 -= Time.deltaTime;
            int CDTime7Math = (int)Math.Floor(ii7);
            if (CDTime7Math <= 0)
            {
                tudi7.CD_Label.text = " ";
                tudi7.CD_Bg.gameObject.SetActive(false);
                tudi7.uiSli.gameObject.SetActive(false);
                tudi7.Type = tudi7.PlantType;
                CDTime7 = -1;
                CDMoney7 = 0;
            }
            else
            {
                tudi7.CD_Label.gameObject.SetActive(true);
                tudi7.CD_Bg.gameObject.SetActive(true);
                tudi7.uiSli.gameObject.SetActive(false);
                tudi7.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime7Math / 3600), ((CDTime7Math % 3600) / 60), ((CDTime7Math % 3600) % 60));
                CDMoney7 = CDTime7Math / (CDmoneyTime * 60);
                if (CDTime7Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney7 = (CDMoney7 + 1) * CDmoney;
                }
            }
        }
        // Same countdown for grand_tudi[8].
        if (CDTime8 == 0)
        {
            Gardentudi tudi8 = grand_tudi[8].GetComponent<Gardentudi>();
            ii8 -= Time.deltaTime;
            int CDTime8Math = (int)Math.Floor(ii8);
            if (CDTime8Math <= 0)
            {
                tudi8.CD_Label.text = " ";
                tudi8.CD_Bg.gameObject.SetActive(false);
                tudi8.uiSli.gameObject.SetActive(false);
                tudi8.Type = tudi8.PlantType;
                CDTime8 = -1;
                CDMoney8 = 0;
            }
            else
            {
                tudi8.CD_Label.gameObject.SetActive(true);
                tudi8.CD_Bg.gameObject.SetActive(true);
                tudi8.uiSli.gameObject.SetActive(false);
                tudi8.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), (CDTime8Math / 3600), ((CDTime8Math % 3600)/60), ((CDTime8Math % 3600) % 60));
                CDMoney8 = CDTime8Math / (CDmoneyTime * 60);
                if (CDTime8Math % (CDmoneyTime * 60) > 0)
                {
                    CDMoney8 = (CDMoney8 + 1) * CDmoney;
                }
            }
        }
    }
    #region 载入界面
    /// <summary>
    /// 重置CD时间
    /// </summary>
    void Reset_LandCD(int TudiID)
    {
        // Runs when the server confirms a paid reset. Mode 2 of CreatCDTime stops the plot's
        // countdown at once, and Type is restored from PlantType. Because CreatCDTime runs
        // CDTimeMuch with the default seed type 1, ii and CDTime are also set back to the 6-hour
        // values.
        Gardentudi tudi1 = grand_tudi[TudiID].GetComponent<Gardentudi>();

        tudi1.CD_Label.text = " ";
        tudi1.CD_Bg.gameObject.SetActive(false);
        tudi1.uiSli.gameObject.SetActive(false);
        CreatCDTime(tudi1, 2, 0);

        // A PlantType of 0 matches none of these branches, so Type keeps whatever it held.
        if (tudi1.PlantType == 1)
        {
            tudi1.Background.spriteName = "ui_texture_42";
            tudi1.Type = 1;
        }
        if (tudi1.PlantType == 2)
        {
            tudi1.Background.spriteName = "ui_texture_41";
            tudi1.Type = 2;
        }
        if (tudi1.PlantType == 3)
        {
            tudi1.Background.spriteName = "ui_texture_40";
            tudi1.Type = 3;
        }
    }

    /// <summary>
    /// 增加种子数量
    /// </summary>
    void SeedNumber()
    {
        // Each buy-seed event adds exactly one flower seed. The count changes only here, after the
        // server event, and not when the purchase is confirmed in BuySeeds.
        FlowerSeed++;
        TaiYangLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9115) + "x [fff600]" + FlowerSeed;
        SetTextTipSeed(GouMai.gameObject);
    }
    void SetTextTipSeed(GameObject TextTips)
    {
        // Shows a green floating tip 20 units above the given object.
        TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), Color.green, new Vector3(0, 20, 0));
    }

    //升华
    void UpGod(int PlantId)
    {
        // PlantId is the plot just upgraded. The plot after it (PlantId + 1), if still Type 0,
        // becomes the next upgrade candidate: Type -2, with a taller background raised by 15.
        foreach (Gardentudi tudi in grand_tudi)
        {
            if ((tudi.Tudi_id == (PlantId + 1)) && (tudi.Type == 0))
            {
                tudi.Background.spriteName = "ui_texture_046";
                tudi.Background.transform.localPosition = new Vector3(0, 15, 0);
                tudi.Background.transform.localScale = new Vector3(216, 145, 1);
                tudi.Type = -2;
            }
            else
            {

            }
        }

        // The upgraded plot gets its background's normal position and scale back, and its Type
        // moves up one step: -2 to 1, 1 to 2, 2 to 3. PlantType follows. A plot whose Type is
        // anything else, such as -1 while cooling down or 6 to 8 while planted, keeps its Type and
        // sprite here.
        foreach (Gardentudi tudi in grand_tudi)
        {
            if (tudi.Tudi_id == PlantId)
            {
                tudi.Background.transform.localPosition = new Vector3(0, 0, 0);
                tudi.Background.transform.localScale = new Vector3(216, 123, 1);
                if (tudi.Type == -2)
                {
                    tudi.Background.spriteName = "ui_texture_42";
                    tudi.Type = 1;
                    tudi.PlantType = 1;
                }
                else if (tudi.Type == 1)
                {
                    tudi.Background.spriteName = "ui_texture_41";
                    tudi.Type = 2;
                    tudi.PlantType = 2;
                }
                else if (tudi.Type == 2)
                {
                    tudi.Background.spriteName = "ui_texture_40";
                    tudi.Type = 3;
                    tudi.PlantType = 3;
                }
                else
                {

                }
            }
        }
    }
    #endregion

    //生成地块
    public void CreatGardenTuDi()
    {
        // Handles GardenCreateEvt. It reloads the three seed counts, then walks
        // Game.GardenTypelist in order, filling one plot per entry. State 1 gives a plain plot
        // shown by its type, state 2 a planted plot with its seed sprite, and state 3 a plot whose
        // countdown resumes from the server time.
        FlowerSeed = Game.GardenMgr.FlowerSeeds;
        GongXunSeed = Game.GardenMgr.GongXunSeeds;
        MoHunSeed = Game.GardenMgr.MoHunSeeds;
        TaiYangLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9115) + "x [fff600]" + FlowerSeed;
        GongXunLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9116) + "x [fff600]" + GongXunSeed;
        MoHunLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9113) + "x [fff600]" + MoHunSeed;
        // The cursor restarts at 0 so that a repeat event rebuilds from the first plot.
        index = 0;
        foreach (StructLand item in Singleton<Game>.Instance.GardenTypelist)
        {
            //普通土地
            if (item.state == 1)
            {
                Gardentudi tudi = grand_tudi[index].GetComponent<Gardentudi>();
                tudi.CD_Label.text = " ";
                tudi.CD_Bg.gameObject.SetActive(false);
                tudi.uiSli.gameObject.SetActive(false);
                tudi.SpriteZhongzi.gameObject.SetActive(false);
                // With type 0, only the first such plot since Start becomes the -2 upgrade
                // candidate. Other type-0 plots get Type 0, whose click only shows a message.
                if (item.type == 0)
                {
                    if (HuangId == 0)
                    {
                        tudi.Background.spriteName = "ui_texture_046";
                        tudi.Background.transform.localPosition = new Vector3(0, 15, 0);
                        tudi.Background.transform.localScale = new Vector3(216, 145, 1);
                        tudi.Type = -2;
                        HuangId++;
                    }
                    else
                    {
                        tudi.Background.spriteName = "ui_texture_43";
                        tudi.Type = 0;
                    }
                    tudi.PlantType = 0;
                    // index advances only inside a branch that matches the entry's type. An entry
                    // with an unmatched type, or with a state other than 1 to 3, leaves index
                    // where it is, so the next entry fills the same plot.
                    index++;
                }
                if (item.type == 1)
                {
                    tudi.Background.spriteName = "ui_texture_42";
                    tudi.PlantType = 1;
                    tudi.Type = 1;
                    index++;
                }
                if (item.type == 2)
                {
                    tudi.Background.spriteName = "ui_texture_41";
                    tudi.PlantType = 2;
                    tudi.Type = 2;
                    index++;
                }
                if (item.type == 3)
                {
                    tudi.Background.spriteName = "ui_texture_40";
                    tudi.PlantType = 3;
                    tudi.Type = 3;
                    index++;
                }
            }

            //是否种了种子
            if (item.state == 2)
            {
                Gardentudi tudi = grand_tudi[index].GetComponent<Gardentudi>();
                // A planted plot gets a taller collider. PlantHarvest sets it back to the smaller
                // size.
                BoxCollider boxCollider = grand_tudi[index].GetComponent<BoxCollider>();
                boxCollider.center = new Vector3(0, 50, 0);
                boxCollider.size = new Vector3(140, 150, 0);

                tudi.CD_Label.text = " ";
                tudi.CD_Bg.gameObject.SetActive(false);
                tudi.uiSli.gameObject.SetActive(false);

                // The seed type picks the sprite and Type 6, 7 or 8, and PlantType is copied from
                // the land type. Only land types 1 to 3 move index below.
                if (item.seed.type == 1)
                {
                    if (!tudi.SpriteZhongzi.gameObject.active)
                    {
                        tudi.SpriteZhongzi.gameObject.SetActive(true);
                    }
                    tudi.SpriteZhongzi.spriteName = "shu";
                    tudi.Type = 6;
                    tudi.PlantType = item.type;
                }
                if (item.seed.type == 2)
                {
                    if (!tudi.SpriteZhongzi.gameObject.active)
                    {
                        tudi.SpriteZhongzi.gameObject.SetActive(true);
                    }
                    tudi.SpriteZhongzi.spriteName = "shu-1";
                    tudi.Type = 7;
                    tudi.PlantType = item.type;
                }
                if (item.seed.type == 3)
                {
                    if (!tudi.SpriteZhongzi.gameObject.active)
                    {
                        tudi.SpriteZhongzi.gameObject.SetActive(true);
                    }
                    tudi.SpriteZhongzi.spriteName = "mohunshu_1";
                    tudi.Type = 8;
                    tudi.PlantType = item.type;
                }
                if (item.type == 1)
                {
                    tudi.Background.spriteName = "ui_texture_42";
                    index++;
                }
                if (item.type == 2)
                {
                    tudi.Background.spriteName = "ui_texture_41";
                    index++;
                }
                if (item.type == 3)
                {
                    tudi.Background.spriteName = "ui_texture_40";
                    index++;
                }
            }
            //cd时间
            if (item.state == 3)
            {
                Gardentudi tudi = grand_tudi[index].GetComponent<Gardentudi>();
                tudi.SpriteZhongzi.gameObject.SetActive(false);
                // Mode 1 works out the time left from the server clock and item.cd_time, with a
                // duration chosen by item.cdType.
                CreatCDTime(tudi, 1, item.cd_time, item.cdType);
                if (item.type == 1)
                {
                    tudi.Background.spriteName = "ui_texture_42";
                    tudi.PlantType = 1;
                    tudi.Type = -1;
                    index++;
                }
                if (item.type == 2)
                {
                    tudi.Background.spriteName = "ui_texture_41";
                    tudi.PlantType = 2;
                    tudi.Type = -1;
                    index++;
                }
                if (item.type == 3)
                {
                    tudi.Background.spriteName = "ui_texture_40";
                    tudi.PlantType = 3;
                    tudi.Type = -1;
                    index++;
                }
            }
        }
        // Reads grand_tudi[8] directly, so at least nine plots must exist even if the list was
        // shorter.
        Gardentudi tudi8 = grand_tudi[8].GetComponent<Gardentudi>();
        if (tudi8.PlantType == 3)
        {
            shengji_bt.gameObject.SetActive(false);
        }
    }
    //点击种子
    void DianJiTuDi(GameObject tudi)
    {
        // Remembers the clicked plot for the later steps, then branches on its Type as listed on
        // the class.
        DangQianTD = tudi;
        Gardentudi tudity = tudi.GetComponent<Gardentudi>();
        int type = tudity.Type;
        if (type == 0)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9126);
        }

        //cd时间
        else if (type == 5 || type == -1)
        {
            // Each branch shows that plot's current reset price in a confirm dialog, and the
            // confirm sends only the reset request. The plot's UI changes later, in Reset_LandCD,
            // when GardenResetLandCDTimeEvt fires.
            if (tudity.Tudi_id == 0)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney0)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 1)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney1)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 2)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney2)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 3)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney3)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 4)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney4)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 5)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney5)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 6)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney6)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 7)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney7)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
            if (tudity.Tudi_id == 8)
            {
                MessageBox open3 = new MessageBox();
                open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), (CDMoney8)), this.gameObject, delegate
                {
                    //地块编号
                    GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                });
            }
        }
        //收获
        else if (type == 6 || type == 7 || type == 8)
        {
            // The harvest panel shows the same icon three times: one for seed 6 and a different
            // one each for 7 and 8.
            string Sprite = "jinbi";
            GameObject garden_zhongzhiEquipPerfabZhongzhi = NGUITools.AddChild(PrefabZhongzhiParent1, garden_SeedReceive);
            GardenSeedReceive perfabgarden = garden_zhongzhiEquipPerfabZhongzhi.GetComponent<GardenSeedReceive>();
            perfabgarden.GardenUI = this.gameObject;
            if (type == 6)
            {
                //太阳花
                perfabgarden.Name.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9739).ToString();
                Sprite = "jinbi";
            }
            else if (type == 7)
            {
                //新月花
                perfabgarden.Name.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9740).ToString();
                Sprite = "gongxun_2";
            }
            else if (type == 8)
            {
                //魔魂花
                perfabgarden.Name.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9741).ToString();
                Sprite = "mohun_1";
            }
            else
            {
                perfabgarden.Name.text = string.Empty;
            }
            perfabgarden.SprOne.spriteName = Sprite;
            perfabgarden.SprTwo.spriteName = Sprite;
            perfabgarden.SprThree.spriteName = Sprite;

            // Scans the Garden table by index from 1 to the row count inclusive, skipping null
            // rows. Only rows whose Type matches the seed and whose Level equals the role's level
            // fill the panel, so if several rows match, the last one sets the numbers.
            for (int i = 1; i <= ExlDataMgr.Garden.GetRowCount(); i++)
            {
                ExlRow_bw line = ExlDataMgr.Garden.GetRowByIndex(i);
                if (line != null)
                {
                    //太阳花
                    if (((int)line.GetRowField(ExlField_Garden.Type) == 1) && ((int)line.GetRowField(ExlField_Garden.Level) == Game.ClientRoleInfo.role_level) && type == 6)
                    {
                        HarvestHowMuch(perfabgarden, line, tudity);
                    }
                    //新月花
                    else if (((int)line.GetRowField(ExlField_Garden.Type) == 2) && ((int)line.GetRowField(ExlField_Garden.Level) == Game.ClientRoleInfo.role_level) && type == 7)
                    {
                        HarvestHowMuch(perfabgarden, line, tudity);
                    }
                    //魔花
                    else if (((int)line.GetRowField(ExlField_Garden.Type) == 3) && ((int)line.GetRowField(ExlField_Garden.Level) == Game.ClientRoleInfo.role_level) && type == 8)
                    {
                        HarvestHowMuch(perfabgarden, line, tudity);
                    }
                }
            }
        }

        //升华
        else if (type == -2)
        {
            // A -2 plot asks to move up one level. For example, Tudi_id 3 with PlantType 0 calls
            // PlantType(1, 4), which reads cost row 4 and, on confirm, sends plot 3.
            PlantType(tudity.PlantType + 1, tudity.Tudi_id + 1);
        }

        //种子载入界面
        else
        {
            // Covers Types 1 to 3 and any value not handled above.
            CreatPerfab_LeiXing();
        }
    }

    void HarvestHowMuch(GardenSeedReceive seedReceive, ExlRow_bw line, Gardentudi tudity)
    {
        // Lv_1 is the base amount, scaled by land level and then by 1, 1.3 and 2 for the three
        // choices, truncated to int. With a base of 100: level 1 gives 100, 130, 200; level 2
        // gives 120, 156, 240; level 3 gives 150, 195, 300. Any other PlantType leaves all three
        // at 0.
        int first = (int)line.GetRowField(ExlField_Garden.Lv_1);
        int one = 0, two = 0, three = 0;
        if (tudity.PlantType == 1)
        {
            //土地等级为1
            one = first;
            two = (int)(first * 1.3);
            three = first * 2;
        }
        else if (tudity.PlantType == 2)
        {
            //土地等级为2
            one = (int)(first * 1.2);
            two = (int)((first * 1.2) * 1.3);
            three = (int)((first * 1.2) * 2);
        }
        else if (tudity.PlantType == 3)
        {
            //土地等级为3
            one = (int)(first * 1.5d);
            two = (int)((first * 1.5d) * 1.3);
            three = (int)((first * 1.5d) * 2);
        }
        seedReceive.Addone.text = MoneyWan.CreatWanMoney(one);
        seedReceive.Addtwo.text = MoneyWan.CreatWanMoney(two);
        seedReceive.Addthree.text = MoneyWan.CreatWanMoney(three);
    }

    #region 收获
    public void GardenHarvest(int TuDiId, int t = 1)
    {
        // TuDiId indexes grand_tudi, but the request carries that plot's Tudi_id. t defaults to 1
        // and is passed through unchanged.
        Gardentudi tudi = grand_tudi[TuDiId].GetComponent<Gardentudi>();
        GameSendMsg.SendGardenHarvest(tudi.Tudi_id, t);
    }

    //s2c协议返回
    public void HarvesFrom(int t)
    {
        // Handles the harvest reply for the plot stored in DangQianTD, so that plot must still be
        // the one the harvest came from.
        int crystal = (int)Game.ClientRoleInfo.crystal;
        Gardentudi tudi = DangQianTD.GetComponent<Gardentudi>();
        BoxCollider boxCollider = DangQianTD.GetComponent<BoxCollider>();
        // With t 2 the collider is re-enabled only when crystal is below 3, and with t 3 only when
        // it is below 15. Otherwise, for those t values, the collider is left as it was. Any other
        // t disables it.
        if (t == 2)
        {
            if (crystal < 3)
            {
                boxCollider.enabled = true;
            }
        }
        else if (t == 3)
        {
            if (crystal < 15)
            {
                boxCollider.enabled = true;
            }
        }
        else
        {
            boxCollider.enabled = false;
        }

        // The plot's slider restarts from 0, and GardenSlider.GHarvest takes over with the same t.
        tudi.uiSli.gameObject.SetActive(true);
        tudi.uiSli.sliderValue = 0;
        GardenSlider slider = tudi.uiSli.gameObject.GetComponent<GardenSlider>();
        slider.GHarvest(t);
    }

    #endregion

    #region 选择种植类型
    void CreatPerfab_LeiXing()
    {
        // A new chooser is added on every call. All three buttons get the same plot, UI object and
        // parent, so whichever one is picked reports back to this instance for DangQianTD.
        GameObject garden_leixingPerfabgarden = NGUITools.AddChild(PrefabgardenParent, garden_leixing);

        if (garden_leixingPerfabgarden != null && PrefabgardenParent != null)
        {
            GardenLeixing gardenLeixing = garden_leixingPerfabgarden.GetComponent<GardenLeixing>();
            GardenCreatperfab Perfabgarden = gardenLeixing.Taiyang.GetComponent<GardenCreatperfab>();
            Perfabgarden.TuDi = DangQianTD;
            Perfabgarden.gardenui = this.gameObject;
            Perfabgarden.PrefabZhongzhiParent = PrefabZhongzhiParent1;

            GardenCreatperfab Perfabgarden2 = gardenLeixing.XinYunCao.GetComponent<GardenCreatperfab>();
            Perfabgarden2.TuDi = DangQianTD;
            Perfabgarden2.gardenui = this.gameObject;
            Perfabgarden2.PrefabZhongzhiParent = PrefabZhongzhiParent1;

            GardenCreatperfab Perfabgarden3 = gardenLeixing.MoHun.GetComponent<GardenCreatperfab>();
            Perfabgarden3.TuDi = DangQianTD;
            Perfabgarden3.gardenui = this.gameObject;
            Perfabgarden3.PrefabZhongzhiParent = PrefabZhongzhiParent1;
        }
    }



    #endregion

    #region 点击2s的玩法

    void ClickGameShows()
    {

        // Created only once and kept in GameShows. Later calls do nothing while the object
        // reference is non-null.
        if (GameShows == null)
        {
            GameShows = NGUITools.AddChild(PrefabZhongzhiParent1, PrefabGameShows);
            GameShows.transform.localPosition = new Vector3(30, -150, 0);
        }
    }

    #endregion

    #region 升级地块
    void UpTudi()
    {
        // index1 is a 1-based plot number. add and add1 turn to 0 after the first plot that is
        // either upgraded or refused, so at most one upgrade prompt or message comes from the
        // loop.
        int index1 = 0;
        int add = -1;
        int add1 = -1;
        foreach (Gardentudi tudi in grand_tudi)
        {
            index1++;
            // The level of plot 0 decides the search. Level 1 looks for the -2 candidate. Level 2
            // or 3 looks for the first plot one level lower and upgrades it to plot 0's level.
            if (index1 == 1)
            {
                tuditype = tudi.PlantType;
            }
            if (tuditype == 1)
            {
                if (tudi.Type == -2 && add == -1)
                {
                    PlantType(tuditype, index1);
                    add++;
                    add1++;
                }
            }
            else if (tuditype == 2)
            {
                if (tudi.PlantType == 1 && add == -1)
                {
                    // A lower plot whose Type is -1, 6 or 7 is refused with a message, and the
                    // search still stops there.
                    if (tudi.Type == -1 || tudi.Type == 6 || tudi.Type == 7)
                    {
                        Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
                        add++;
                        add1++;
                    }
                    else
                    {
                        PlantType(tuditype, index1);
                        add++;
                        add1++;
                    }
                }
            }
            else if (tuditype == 3)
            {
                if (tudi.PlantType == 2 && add == -1)
                {
                    if (tudi.Type == -1 || tudi.Type == 6 || tudi.Type == 7)
                    {
                        Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
                        add++;
                        add1++;
                    }
                    else
                    {
                        PlantType(tuditype, index1);
                        add++;
                        add1++;
                    }
                }
            }
        }
        // When no plot matched, the next level is started from plot 0. For example, if all plots
        // are level 2 and plot 0 is idle, the call is PlantType(3, 1). A plot 0 of level 3 or more
        // only gets the message.
        if (add1 == -1)
        {
            int MaxTuDi = tuditype;
            if (MaxTuDi < 3)
            {
                if (grand_tudi[0].Type == -1 || grand_tudi[0].Type == 6 || grand_tudi[0].Type == 7)
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
                }
                else
                {
                    PlantType(tuditype + 1, 1);
                }
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
            }
        }
    }
    void PlantType(int tuditype, int index1)
    {
        // index1 is both the 1-based cost row and the plot number plus one. A missing row ends the
        // call with no dialog.
        ExlRow_bw line = ExlDataMgr.GardenLandCost.GetRowByIndex(index1);
        if (line == null)
        {
            return;
        } 

        // The parameter tuditype chooses the cost column from LandCost_1 to LandCost_3. Any other
        // level falls back to level * index1 * 100, for example 4 and 2 give 800.
        if (tuditype == 1)
        {
            costmoney = (int)line.GetRowField(ExlField_GardenLandCost.LandCost_1);
        }
        else if (tuditype == 2)
        {
            costmoney = (int)line.GetRowField(ExlField_GardenLandCost.LandCost_2);
        }
        else if (tuditype == 3)
        {
            costmoney = (int)line.GetRowField(ExlField_GardenLandCost.LandCost_3);
        }
        else
        {
            costmoney = tuditype * index1 * 100;
        }

        MessageBox open3 = new MessageBox();
        open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9127), (costmoney), (index1)), this.gameObject, delegate
        {
            // Converts back to the 0-based plot id when the upgrade is confirmed.
            GameSendMsg.SendGardenUpTuDi(index1 - 1);
        });
    }
    #endregion

    #region 购买种子
    void BuySeeds()
    {
        int vip = Game.VipMgr.Vip.Level;
        // The VIP table is read at row Level + 1, and its Buy_6 field is the most purchases
        // allowed per day.
        ExlRow_bw line = ExlDataMgr.Vip.GetRowByIndex(vip + 1);
        int buycoper = (int)line.GetRowField(ExlField_Vip.Buy_6);
        //大于8粒时直接不能购买
        if (FlowerSeed >= 8)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9178);
        }
        else
        {
            // The daily count is read fresh, and buying stops once it reaches the allowance.
            Garden_BuySeed = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyGardenSeed);
            if (buycoper <= Garden_BuySeed)
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9230);
                return;
            }
            // Each purchase costs 2 more than the one before. With 2 bought today, the next costs
            // 2 * 3 = 6 and is shown as purchase 3.
            costmoney = 2 * (Garden_BuySeed + 1);
            MessageBox open3 = new MessageBox();
            open3.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9129), (costmoney), (Garden_BuySeed + 1)), this.gameObject, delegate
            {
                GameSendMsg.SendGardenBuySeed();
            });
        }
    }
    #endregion

    #region 种植
    void GardenPlant(GameObject ClickTuDi)
    {
        // The order matters. The request is sent and the collider disabled in GardenPlant1 before
        // the chooser is hidden, and the slider animation starts last.
        ClickPlant = ClickTuDi;
        Gardentudi tudi = DangQianTD.GetComponent<Gardentudi>();
        tudi.uiSli.gameObject.SetActive(true);
        tudi.uiSli.sliderValue = 0;
        GardenSlider slider = tudi.uiSli.gameObject.GetComponent<GardenSlider>();
        GardenPlant1(ClickTuDi);

        ClickPlant.transform.parent.parent.gameObject.SetActive(false);
        slider.GPlant(ClickTuDi);
    }
    //种植
    public void GardenPlant1(GameObject ClickTuDi)
    {
        // The chooser's seed id comes from the clicked button's grandparent: 1, 2 or 3.
        GardenZhongzhi zhongzhi = ClickTuDi.transform.parent.parent.GetComponent<GardenZhongzhi>();
        //判断种子类型 1：小花 2：功勋  3：魔魂
        Gardentudi tudi = DangQianTD.GetComponent<Gardentudi>();
        // Ids 1 and 2 call a GardenMgr method with 1. Id 3 makes no such call.
        if (zhongzhi.ZhongZiId == 1)
        {
            Game.GardenMgr.FlowerLv(1);
        }
        if (zhongzhi.ZhongZiId == 2)
        {
            Game.GardenMgr.GrassLV(1);
        }

        BoxCollider boxCollider = DangQianTD.GetComponent<BoxCollider>();
        boxCollider.center = new Vector3(0, 50, 0);
        boxCollider.size = new Vector3(140, 150, 0);
        // The plot cannot be clicked again until PlantTypeOk re-enables the collider.
        boxCollider.enabled = false;
        GameSendMsg.SendGardenPlant(zhongzhi.ZhongZiId, tudi.Tudi_id);
    }

    //slider返回种植地块
    public void GardenPlant2(int TudiIdz)
    {
        // Called when the slider finishes. If the server reply already arrived (s2cType 1),
        // planting completes now. Otherwise PlantTypeOk completes it when the reply comes.
        Gardentudi tudi = grand_tudi[TudiIdz].GetComponent<Gardentudi>();
        tudi.sliderType = 1;
        if (tudi.s2cType == 1)
        {
            PlantTypeOk(tudi.ZhongZhiType, tudi.Tudi_id);
        }
    }

    //s2c返回种植地块
    void PlantTypeOk(int ZhongZhiType, int TudiId)
    {
        // Records the reply on the plot. It finishes only if the slider is already done
        // (sliderType 1), and otherwise waits for GardenPlant2 to call back.
        Gardentudi tudi = grand_tudi[TudiId].GetComponent<Gardentudi>();
        tudi.ZhongZhiType = ZhongZhiType;
        tudi.s2cType = 1;
        if (tudi.sliderType == 1)
        {
            // The local seed count drops by one only here, so the counts stay in step with
            // completed plantings.
            if (ZhongZhiType == 1)
            {
                //减种子
                FlowerSeed = FlowerSeed - 1;
                TaiYangLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9115) + "x [fff600]" + FlowerSeed;
            }
            else if (ZhongZhiType == 2)
            {
                //减种子
                GongXunSeed = GongXunSeed - 1;
                GongXunLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9116) + "x [fff600]" + GongXunSeed;
            }
            else if (ZhongZhiType == 3)
            {
                MoHunSeed = MoHunSeed - 1;
                MoHunLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9113) + "x [fff600]" + MoHunSeed;
            }
            // Uses ClickPlant from GardenPlant, so a planting must have started through
            // GardenPlant first.
            ClickPlant.transform.parent.parent.gameObject.SetActive(false);
            if (!tudi.SpriteZhongzi.gameObject.active)
            {
                tudi.SpriteZhongzi.gameObject.SetActive(true);
            }
            // Both flags are cleared so the plot's next planting needs both signals again.
            tudi.s2cType = 0;
            tudi.sliderType = 0;
            if (ZhongZhiType == 1)
            {
                tudi.SpriteZhongzi.spriteName = "shu";
                //种植了种子的土地
                tudi.Type = 6;
            }
            else if (ZhongZhiType == 2)
            {
                tudi.SpriteZhongzi.spriteName = "shu-1";
                //种植了种子的土地
                tudi.Type = 7;
            }
            else if (ZhongZhiType == 3)
            {
                tudi.SpriteZhongzi.spriteName = "mohunshu_1";
                //种植了种子的土地
                tudi.Type = 8;
            }
            BoxCollider boxCollider = grand_tudi[TudiId].GetComponent<BoxCollider>();
            boxCollider.enabled = true;
        }
    }

    #endregion

    #region 收获返回
    void PlantHarvest(int seedType, int award, int TudiId)
    {
        Gardentudi tudi = grand_tudi[TudiId].GetComponent<Gardentudi>();
        // A new copy of D_ZhuEffect is added per harvest. The field keeps only the latest one.
        effect = NGUITools.AddChild(tudi.Effect, D_ZhuEffect);

        tudi.SpriteZhongzi.gameObject.SetActive(false);
        BoxCollider boxCollider = grand_tudi[TudiId].GetComponent<BoxCollider>();
        boxCollider.enabled = true;
        // Back to the smaller collider used before planting.
        boxCollider.center = new Vector3(0, 4, 0);
        boxCollider.size = new Vector3(140, 73, 0);
        // Mode 0 starts a full cooldown, with the length chosen by the harvested seed type, and
        // Type -1 makes the next click offer a paid reset. A PlantType outside 1 to 3 gets no
        // cooldown and keeps its Type.
        if (tudi.PlantType == 1)
        {
            tudi.Background.spriteName = "ui_texture_42";
            CreatCDTime(tudi, 0, 0, seedType);
            tudi.Type = -1;
        }
        if (tudi.PlantType == 2)
        {
            tudi.Background.spriteName = "ui_texture_41";
            CreatCDTime(tudi, 0, 0, seedType);
            tudi.Type = -1;
        }
        if (tudi.PlantType == 3)
        {
            tudi.Background.spriteName = "ui_texture_40";
            CreatCDTime(tudi, 0, 0, seedType);
            tudi.Type = -1;
        }
        // The floating tip shows the award with the seed's text.
        SetTextTip(tudi.gameObject, seedType, award);
    }
    void SetTextTip(GameObject TextTips,int seedType,int award)
    {
        // Seed types 1 to 3 each get their own text before "+award". Any other type shows no tip.
        if (seedType == 1)
        {
            //太阳花
            TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + "+" + award, Color.green, new Vector3(0, 20, 0));
        }
        if (seedType == 2)
        {
            //新月花
            TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005) + "+" + award, Color.green, new Vector3(0, 20, 0));
        }
        if (seedType == 3)
        {
            //魔魂
            TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9743) + "+" + award, Color.green, new Vector3(0, 20, 0));
        }
    }
    #endregion

    void CDTimeMuch(int seedsType)
    {
        // Seed 1 lasts 6 hours (21600 s), seed 2 lasts 2 hours (7200 s) and seed 3 lasts 3 hours
        // (10800 s). Any other type leaves ii and CDTime at the values from the previous call.
        if (seedsType == 1)
        {
            ii = 60 * 60 * 6;
            CDTime = 1000 * ii;
        }
        else if (seedsType == 2)
        {
            ii = 60 * 60 * 2;
            CDTime = 1000 * ii;
        }
        else if (seedsType == 3)
        {
            ii = 60 * 60 * 3;
            CDTime = 1000 * ii;
        }
    }

    #region 创建CD时间
    void CreatCDTime(Gardentudi tudi, int CreatCD,long ResCDTime, int seedType = 1)
    {
        // CreatCD selects the mode: 0 starts a full countdown of ii seconds, 1 resumes from a
        // server timestamp, and 2 stops the plot. Only the fields of the plot whose Tudi_id
        // matches change, and an id outside 0 to 8 changes nothing but ii and CDTime.
        CDTimeMuch(seedType);
        if (tudi.Tudi_id == 0 && CreatCD == 0)
        {
            CDTime0 = 0;
            ii0 = ii;
        }
        else if (tudi.Tudi_id == 0 && CreatCD == 1)
        {
            CDTime0 = 0;
            // The time left is the duration minus the milliseconds passed since ResCDTime, divided
            // by 1000 as a whole number. For example, 21600000 - 600000 = 21000000 gives 21000
            // seconds. A result of zero or less ends the countdown on the next frame in Update.
            ii0 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 0 && CreatCD == 2)
        {
            CDTime0 = -1;
        }
        if (tudi.Tudi_id == 1 && CreatCD == 0)
        {
            CDTime1 = 0;
            ii1 = ii;
        }
        else if (tudi.Tudi_id == 1 && CreatCD == 1)
        {
            CDTime1 = 0;
            ii1 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 1 && CreatCD == 2)
        {
            CDTime1 = -1;
        }
        if (tudi.Tudi_id == 2 && CreatCD == 0)
        {
            CDTime2 = 0;
            ii2 = ii;
        }
        else if (tudi.Tudi_id == 2 && CreatCD == 1)
        {
            CDTime2 = 0;
            ii2 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 2 && CreatCD == 2)
        {
            CDTime2 = -1;
        }
        if (tudi.Tudi_id == 3 && CreatCD == 0)
        {
            CDTime3 = 0;
            ii3 = ii;
        }
        else if (tudi.Tudi_id == 3 && CreatCD == 1)
        {
            CDTime3 = 0;
            ii3 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 3 && CreatCD == 2)
        {
            CDTime3 = -1;
        }
        if (tudi.Tudi_id == 4 && CreatCD == 0)
        {
            CDTime4 = 0;
            ii4 = ii;
        }
        else if (tudi.Tudi_id == 4 && CreatCD == 1)
        {
            CDTime4 = 0;
            ii4 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 4 && CreatCD == 2)
        {
            CDTime4 = -1;
        }
        if (tudi.Tudi_id == 5 && CreatCD == 0)
        {
            CDTime5 = 0;
            ii5 = ii;
        }
        else if (tudi.Tudi_id == 5 && CreatCD == 1)
        {
            CDTime5 = 0;
            ii5 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 5 && CreatCD == 2)
        {
            CDTime5 = -1;
        }
        if (tudi.Tudi_id == 6 && CreatCD == 0)
        {
            CDTime6 = 0;
            ii6 = ii;
        }
        else if (tudi.Tudi_id == 6 && CreatCD == 1)
        {
            CDTime6 = 0;
            ii6 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 6 && CreatCD == 2)
        {
            CDTime6 = -1;
        }
        if (tudi.Tudi_id == 7 && CreatCD == 0)
        {
            CDTime7 = 0;
            ii7 = ii;
        }
        else if (tudi.Tudi_id == 7 && CreatCD == 1)
        {
            CDTime7 = 0;
            ii7 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 7 && CreatCD == 2)
        {
            CDTime7 = -1;
        }
        if (tudi.Tudi_id == 8 && CreatCD == 0)
        {
            CDTime8 = 0;
            ii8 = ii;
        }
        else if (tudi.Tudi_id == 8 && CreatCD == 1)
        {
            CDTime8 = 0;
            ii8 = (CDTime - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 8 && CreatCD == 2)
        {
            CDTime8 = -1;
        }
    }
    #endregion
}
