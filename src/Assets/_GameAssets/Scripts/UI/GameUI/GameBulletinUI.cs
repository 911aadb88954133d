/*
 * Drives an NGUI bulletin, activity and reward screen from data cached in the Game singleton and
 * its managers. Start subscribes to the server-reply events on Singleton<Game>.Instance, which
 * OnDestroy removes again, then builds the left-hand activity list and sends the daily award and
 * compensation list requests. Clicking a list entry redraws the detail pane and refills
 * GBActivity_List with reward rows whose GameObjects are kept in GBBullArray, and Paixu orders
 * those rows by their AwardType. Claim replies update the cached reward state, relabel the
 * matching row, show a popup under _CityHall and switch the Gbeffect glow. A separate gifts grid
 * is rebuilt from the compensation, Sns and timing lists, and Click_paixu adds the daily award
 * rows.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using socket_struct;

public class GameBulletinUI : MonoBehaviour
{
    /// <summary>
    /// Parent under which Awake instantiates one VipRewardChild; the instance is kept in VipUi.
    /// </summary>
    public GameObject GBVipRewardParent;
    public GameObject VipRewardChild;
    public GameObject GBFirstRewardParent;       //礼包界面
   /// <summary>
   /// Prefab that CreatFirstReward instantiates under GBFirstRewardParent after clearing that
   /// parent.
   /// </summary>
   public GameObject FirshChageRewardChild;
    /// <summary>
    /// Gifts grid. GetCompenStateOrSnsReward clears it and refills it with compensation, Sns and
    /// timing rows, and Click_paixu also adds its type 4 daily rows here.
    /// </summary>
    public GameObject GBGifts;      //礼包界面

    //公告
    public UILabel Label_Entry;    //公告输入列表
    public UILabel Update_Bulletin;//公告内容

    public UILabel Update_content; //公告活动面板左边内容
    //活动
    public UILabel Activity_name;    //活动标题
    public UILabel Activity_time;    //活动时间
    public UILabel Activity_rule;    //活动内容规则
    public UILabel Activity_intergrate;    //礼包内容
    public UILabel Activity_intergrateNum; //膜拜积分领取个数

    public GameObject GB_Entry;   //公告面板
    public GameObject GBAffiche_xiangqing;
    public GameObject GB_GameBulletinPrefab;    //公告简介面板

    //活动
    public GameObject GBActivity_xiangqing;
    /// <summary>
    /// Prefab for each entry in the left activity list; ExcitingActivities instantiates it under
    /// GBActivity_xiangqing.
    /// </summary>
    public GameObject GB_ExcitingActivitiesPrefab;
    /// <summary>
    /// Right-hand reward list container. Every detail view destroys its children before refilling
    /// it, and the click handlers reset its local position to (200, -25, 0).
    /// </summary>
    public GameObject GBActivity_List;//活动左边文字说明
    /// <summary>
    /// Row prefab for ordinary, online and login activity rewards.
    /// </summary>
    public GameObject GB_ActivityAwardPrefab;
	/// <summary>
	/// Row prefab for the battle copy score and ranking rewards.
	/// </summary>
	public GameObject BattleCopyActyRewardPrefab;
    /// <summary>
    /// Parent object passed to every AutoMessageBox and RewardList.CreatMessageBox popup raised in
    /// this class.
    /// </summary>
    public GameObject _CityHall;

    //奖励
    public GameObject GBAward_xiangqing; //礼包界面
    /// <summary>
    /// Row prefab shared by the daily award rows and by every gifts-grid row. It must carry
    /// GB_GiftPrefabUI, GB_GameBulletin, UIDragObject and a ReceiveBt with a UIButtonMessage.
    /// </summary>
    public GameObject GB_AwardPrefab;
    /// <summary>
    /// Glow object found by name in Start. NewActyEffect and ActivityEffevt switch it on when
    /// something is claimable, and ActivityEffevt or NewActyLoginEffect switch it off.
    /// </summary>
    public GameObject Gbeffect;
    public GameObject Award_New;
    /// <summary>
    /// Slots for the reward rows currently shown in GBActivity_List. Each list builder writes its
    /// rows from index 0 upward, and Paixu and the claim handlers scan the array.
    /// RemoveChildImmediate destroys the rows of an earlier list, and Unity's overloaded null
    /// comparison makes those destroyed slots test as null, so the null checks skip them. The array
    /// is never resized, so it needs as many slots as the longest reward list.
    /// </summary>
    public GameObject[] GBBullArray;  //公告GB面板集合
    /// <summary>
    /// Start deactivates every panel in this array and then shows only index 0.
    /// </summary>
    public GameObject[] GBPanel;  //公告GB面板集合
    public GameObject[] GBTab;
    public int GiftType = 1;//礼包类型;

    //数组列表
    ArrayList Gb_Bulletins = new ArrayList(); //公告列表存贮

    /// <summary>
    /// Every left-list entry created by ExcitingActivities. The click handlers walk this list to
    /// turn off the glow on entries whose Id differs from the clicked one.
    /// </summary>
    ArrayList Gb_Activitys = new ArrayList(); //活动列表存贮

    /// <summary>
    /// Daily award rows built by the latest Click_paixu call; each call replaces it with a new
    /// list.
    /// </summary>
    ArrayList Gb_AgiftList = new ArrayList(); //奖励列表存储;

    ArrayList Gb_CompensateList = new ArrayList(); //补偿奖励列表存储;
    /// <summary>
    /// Latest curaward list from Click_paixu. ActivityEffevt reads its Count, so it stays null
    /// until the first daily award event arrives.
    /// </summary>
    List<StructKeyValue> awardLidtzs;

    string Conentstr = null;//字符串组合

    GB_GameBulletin Gb_Buzs;  //GB 循环判断类 (公告与活动通用）
    UICommonCtrl _commCtrl;  //tab切换

    GameObject VipUi;

    GB_GameBulletin GbNewActy; //新每天任务
    GB_GameBulletin GbNewLoginActy; //新登录任务

    GB_GameBulletin BattleCopyActy; //竞技场活动
    GB_GameBulletin BattleCopyActyCharts; //竞技场活动

    /// <summary>
    /// Millisecond timestamps copied from the battle copy activity in ExcitingActivities. Its
    /// entries are listed only while server time is after the begin time and before the reward
    /// time.
    /// </summary>
    long battleBeginTime; //活动开始时间
    long battleEndTime;  //活动结束时间
    long battleRewardTime; //奖励领取时间
    /// <summary>
    /// Count of left-list entries created so far. Each new entry is placed at y = -80 times this
    /// value before the value is incremented, so entries stack 80 units apart.
    /// </summary>
    int GbActivitieNum = 0; //数组索引

    private GameObject GB_Activity;

    /// <summary>
    /// Login day count taken from the data-count entry with id 12 and capped at 7; DayLoginReward
    /// compares reward ids with it. It keeps its previous value when no such entry exists.
    /// </summary>
    private int LoginDayNum= 0;

    private GameObject GB_Award;

    /// <summary>
    /// Scratch reference that Paixu uses while repositioning rows.
    /// </summary>
    private GB_GameBulletin Gb_PaiXu;

    private S2CStructSnsReward OneSnsReward;

    /// <summary>
    /// Last timing entry matched by GetTimingSuccess; this is the value removed from
    /// EnergyRewardList.
    /// </summary>
    private StructTiming OnStructTiming;

    /// <summary>
    /// Last compensation entry matched by GetCompenSateSuccess, which is then removed from
    /// CompenSatelist.
    /// </summary>
    private StructCompensate Onecopmensate;
    private GameObject GB_TimingReward;
    /// <summary>
    /// Slot counters for the gifts grid. GetCompenStateOrSnsReward seeds them so that Sns rows
    /// start after the compensation rows (cNum) and timing rows start after the Sns rows (tNum).
    /// The row builders then advance them once per row.
    /// </summary>
    private int tNum;
    private GameObject GB_SnsReward;
    private int cNum;
    private GameObject GB_CompenSate;
    private GameObject GB_DailyAward;
    /// <summary>
    /// Runs before Start, so the VIP child exists before any event handler or tab switch touches
    /// the panel.
    /// </summary>
    void Awake()
    {
        CreatVipPanel();

    }
    void Start()
    {
        // Gbeffect is looked up by name and may be null, which is why every later use of it is
        // null-checked.
        Gbeffect = GameObject.Find("EffectGb");
        Award_New = GameObject.Find("Award_New");
        // The handlers are attached here, before the requests sent below, so a reply raised
        // through these events finds its handler in place. Three events (CompenSateList, SnsReward
        // and TiMingRewardList) share GetCompenStateOrSnsReward, which rebuilds the whole gifts
        // grid.
        Singleton<Game>.Instance.GetDailyAwardEvt += new Game.GetDailyAwardDelegate(Click_paixu); //每日奖励
        Singleton<Game>.Instance.CodetoSuccs += new Game.GetCodeSucc(ActivCodeSucc);      //激活吗
        Singleton<Game>.Instance.GetAwardtoSuccs += new Game.GetAwardSucc(SuccessAwardxz);//领取奖励
        Singleton<Game>.Instance.NewACtyOnline += new Game.S2CNewOnlinAcy(SuccNewOnlinAward);//在线奖励
        Singleton<Game>.Instance.NewACtyLogin += new Game.S2CNewDayLogin(NewLoginSucc);       //登录奖励

        Singleton<Game>.Instance.CompenSateList += new Game.OnCompenSateList_bw(GetCompenStateOrSnsReward);//补偿面板
        Singleton<Game>.Instance.CompenSateReward += new Game.OnCompenSateReward_bw(GetCompenSateSuccess); //补偿成功

        Singleton<Game>.Instance.BattleActyReward += new Game.OnGetBattleActyReward_bw(BattleActyRewardSuccess);

        Singleton<Game>.Instance.SnsReward += new Game.OnGetSnsReward_bw(GetCompenStateOrSnsReward); //领取奖励面板

        Singleton<Game>.Instance.SnsRewardSucc += new Game.OnGetSnsRewardSucc_bw(GetSnsRewardSuccess);//领取奖励

        Singleton<Game>.Instance.TiMingRewardList += new Game.OnTiMingRewardList(GetCompenStateOrSnsReward);//补偿面板
        Singleton<Game>.Instance.TiMingRewardListReward += new Game.OnTiMingRewardListReward(GetTimingSuccess); //个人能量领取成功
        // Builds the left activity list, and the detail of its first entry, from data the Game
        // managers already hold.
        ExcitingActivities();
        // Sends the request value -1. Click_paixu builds rows for any non-zero preaward but shows
        // a popup only for positive values.
        GameSendMsg.DailyAward_bw(-1);
        GameSendMsg.GetCompenSateList();
        // Hides every panel, then shows only the first one; GBPanel must be non-empty.
        for (int i = 0; i < GBPanel.Length; i++)
        {
            GBPanel[i].SetActive(false);
        }
        GBPanel[0].SetActive(true);
        ClickActivityBtn();
    }

    private void ClickActivityBtn()//新手礼包
    {
        // Finds the UI root by name and selects the tab keyed GBActivityBtn through its
        // UICommonCtrl. If the root or the UICommonCtrl is missing, the call throws a
        // NullReferenceException.
        GameObject ui = GameObject.Find("UI Root (2D)");
        _commCtrl = ui.GetComponentInChildren<UICommonCtrl>();       //得到公告界面上的switch脚本
        string key = "GBActivityBtn";
        _commCtrl.SelectTabBtnInCurPanel(key);//选择礼包界面
    }

    /// <summary>
    /// Removes every subscription added in Start. Removing through a new delegate instance works
    /// because delegates compare equal when they wrap the same method on the same target. Without
    /// this the Game singleton would keep calling into a destroyed component.
    /// </summary>
    void OnDestroy()
    {
        Singleton<Game>.Instance.GetDailyAwardEvt -= new Game.GetDailyAwardDelegate(Click_paixu); //每日奖励
        Singleton<Game>.Instance.CodetoSuccs -= new Game.GetCodeSucc(ActivCodeSucc);      //激活吗
        Singleton<Game>.Instance.GetAwardtoSuccs -= new Game.GetAwardSucc(SuccessAwardxz);//领取奖励
        Singleton<Game>.Instance.NewACtyOnline -= new Game.S2CNewOnlinAcy(SuccNewOnlinAward);
        Singleton<Game>.Instance.NewACtyLogin -= new Game.S2CNewDayLogin(NewLoginSucc);       //登录奖励


        Singleton<Game>.Instance.CompenSateList -= new Game.OnCompenSateList_bw(GetCompenStateOrSnsReward);
        Singleton<Game>.Instance.CompenSateReward -= new Game.OnCompenSateReward_bw(GetCompenSateSuccess); //补偿成功

        Singleton<Game>.Instance.BattleActyReward -= new Game.OnGetBattleActyReward_bw(BattleActyRewardSuccess);

        Singleton<Game>.Instance.SnsReward -= new Game.OnGetSnsReward_bw(GetCompenStateOrSnsReward); //领取奖励
        Singleton<Game>.Instance.SnsRewardSucc -= new Game.OnGetSnsRewardSucc_bw(GetSnsRewardSuccess);//领取奖励

        Singleton<Game>.Instance.TiMingRewardList -= new Game.OnTiMingRewardList(GetCompenStateOrSnsReward);//领取奖励
        Singleton<Game>.Instance.TiMingRewardListReward -= new Game.OnTiMingRewardListReward(GetTimingSuccess); //个人能量领取成功
    }

    /// <summary>
    /// Instantiates the VIP child under its parent, raises it 15 units and keeps the instance in
    /// VipUi.
    /// </summary>
    void CreatVipPanel()
    {
        //为整个Grid能量奖励添加Child预制件
        GameObject resource = NGUITools.AddChild(GBVipRewardParent, VipRewardChild);
        resource.transform.localPosition = new Vector3(0f, 15f, 0f);
        //创建第一个页签子页面
        VipUi = resource;
    }

    /// <summary>
    /// Destroys any existing first-charge child before adding a new one, so the parent holds
    /// exactly one instance.
    /// </summary>
    void CreatFirstReward()
    {
        //为首充奖励添加Child预制件(每次切换页签重新创建)
        Transform t = GBFirstRewardParent.transform;
        NGUITools.RemoveChildImmediate(t);
        NGUITools.AddChild(GBFirstRewardParent, FirshChageRewardChild);
    }

    /// <summary>
    /// Acts only if an instantiated VIP award object exists, found by its name with Unity's (Clone)
    /// suffix. It hides that object's daily gift bag and switches the current panel to the tab
    /// keyed Up_gift.
    /// </summary>
    void CreatVipReward()
    {
        //Vip关卡进入,领取奖励
        GameObject GBvip = GameObject.Find("GBVipAward(Clone)");

        if (GBvip != null)
        {
            VIP vip = GBvip.GetComponent<VIP>();
            vip.Daily_giftbag.SetActive(false);

            GameObject ui = GameObject.Find("UI Root (2D)"); //点击公告界面后找到UI Root (2D)gameObject       
            UICommonCtrl commCtrl = ui.GetComponentInChildren<UICommonCtrl>();       //得到公告界面上的switch脚本
            string key = "Up_gift";
            commCtrl.SelectTabBtnInCurPanel(key);
        }
    }

    /// <summary>
    /// 成功领取竞技场、攻击第一排名的奖励
    /// </summary>
    /// <param name="awardId"></param>
    /// <param name="rewardList"></param>
    private void ActyRewardState(int awardId, List<StructReward> rewardList)
    {
        // Rows are matched by AwardId alone, while the other claim handlers also require a
        // matching Id. Each match gets the floating tip, text 3404, a disabled button, AwardType 2
        // and a reward popup, and Paixu then moves the row into the claimed group.
        foreach (GameObject a in GBBullArray) //查找所有活动公告预制件
        {
            if (a != null) //判断公告预制件是否为空
            {
                GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();

                if (Gb_Bull.AwardId == awardId)
                {
                    SetSuccTextTip(Gb_Bull);       //成功领取奖励提示
                    Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString(); //提示已领取
                    Gb_Bull.Comm_Bt.enable = false;
                    Gb_Bull.AwardType = 2;

                    string txt = ExlDataMgr.GetText(9439);

                    RewardList.CreatMessageBox(txt, _CityHall, rewardList);
                }
            }
        }
        Paixu();
    }
    /// <summary>
    /// 领取竞技场、攻击第一排名的奖励
    /// </summary>
    /// <param name="battleActyReward"></param>
    private void BattleActyRewardSuccess(StructCopyActivityReward battleActyReward)
    {
        // Copies the new is_reward into the cached score or ranking reward, so a later
        // ClickBattleCopyActy rebuild shows the claimed state. Both lists are searched and each
        // stops at its first match, so an id found in both runs ActyRewardState twice.
        foreach (StructCopyActivityReward Rwdstz in Game.MagicalActivityMgr.BattlecopyActivity.scoreRewards)
        {
            if (Rwdstz.reward_id == battleActyReward.reward_id)
            {
                Rwdstz.is_reward = battleActyReward.is_reward;
                ActyRewardState(battleActyReward.reward_id, battleActyReward.rewards);
                break;
            }
        }

        foreach (StructCopyActivityReward Rwdstz in Game.MagicalActivityMgr.BattlecopyActivity.rankingRewards)
        {
            if (Rwdstz.reward_id == battleActyReward.reward_id)
            {
                Rwdstz.is_reward = battleActyReward.is_reward;
                ActyRewardState(battleActyReward.reward_id, battleActyReward.rewards);
                break;
            }
        }

        // Requests a refresh with value 0 after the claim; the other claim handlers send the same
        // refresh.
        GameSendMsg.DailyAward_bw(0);
		
    }
    /// <summary>
    /// 成功登录奖励
    /// </summary>
    /// <param name="awardId"></param>
    private void NewLoginSucc(int awardId)
    {
        // Only rows tagged Id -2, which DayLoginReward assigns, can match. The claimed reward id
        // is stored in GbNewActivity.DayLoginRewardId. A popup is shown for every reward with this
        // id in GBDayLoginList: text 9440 formatted with an empty first argument and the reward
        // string, titled with text 9439. AwardType is left unchanged here.
        foreach (GameObject a in GBBullArray) //查找所有活动公告预制件
        {
            if (a != null) //判断公告预制件是否为空
            {
                GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();

                if ((Gb_Bull.Id == -2) && Gb_Bull.AwardId == awardId)
                {
                    SetSuccTextTip(Gb_Bull);       //成功领取奖励提示
                    Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString(); //提示已领取
                    Gb_Bull.Comm_Bt.enable = false;
                    Game.GbNewActivity.DayLoginRewardId = awardId;
                    string txt = string.Empty;
                    string tip = string.Empty;
                    foreach (StructActivityInfo lists in Game.GbNewActivity.GBDayLoginList)
                    {
                        foreach (StructActivityRewardInfo rewards in lists.activityRewards)
                        {
                            if (rewards.rewardId == awardId)
                            {
                                txt = ExlDataMgr.GetText(9440);
                                tip = ExlDataMgr.GetText(9439);
                                txt = string.Format(txt, string.Empty, RewardList.BuildStrByPBAward(rewards.rewards));

                                GameObject a1 = _CityHall;
                                AutoMessageBox Msg = new AutoMessageBox();

                                Msg.Show(txt, tip, a1, a1, -500);
                            }
                        }
                    }
                }
            }
        }
        // Re-evaluates the glow after a login claim.
        NewActyLoginEffect();
    }

    private void NewActyLoginEffect()
    {
        // Hides the glow only when both the activity reward list and the online reward list are
        // null; otherwise NewActyEffect decides.
        if (Game.GbullMgr.GBActAwardListsz == null && Game.GbNewActivity.GBDayOnLineReward == null)
        {
            if (Gbeffect != null)
            {
                Gbeffect.SetActive(false);
            }
        }
        else
        {
           NewActyEffect();
        }
    }

    /// <summary>
    /// 成功领取在线奖励
    /// </summary>
    /// <param name="awardId"></param>
    private void SuccNewOnlinAward(int awardId)
    {
        // Only rows tagged Id -1, set by DayOnlineReward, can match. The cached online reward
        // state and the row's AwardType both become 2, so Paixu moves the row to the claimed group
        // and later rebuilds show it as claimed.
        foreach (GameObject a in GBBullArray) //查找所有活动公告预制件
        {
            if (a != null) //判断公告预制件是否为空
            {
                GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();

                if ((Gb_Bull.Id == -1) && Gb_Bull.AwardId == awardId)
                {
                    SetSuccTextTip(Gb_Bull);       //成功领取奖励提示
                    Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString(); //提示已领取
                    Gb_Bull.Comm_Bt.enable = false;
                    foreach (var acys in Game.GbNewActivity.GBDayOnLineReward)
                    {
                        if (acys.rewardId == awardId)
                        {
                            acys.rewardState = 2;
                            Gb_Bull.AwardType = 2;
                        }
                    }
                    string txt = string.Empty;
                    string tip = string.Empty;
                    // Shows one popup for each matching reward definition in GBDayOnlineAcyList.
                    foreach (StructActivityInfo lists in Game.GbNewActivity.GBDayOnlineAcyList)
                    {
                        foreach (StructActivityRewardInfo rewards in lists.activityRewards)
                        {
                            if (rewards.rewardId == awardId)
                            {
                                txt = ExlDataMgr.GetText(9440);
                                tip = ExlDataMgr.GetText(9439);
                                txt = string.Format(txt, string.Empty, RewardList.BuildStrByPBAward(rewards.rewards));
                              
                                GameObject a1 = _CityHall;
                                AutoMessageBox Msg = new AutoMessageBox();

                                Msg.Show(txt, tip, a1, a1, -500);
                            }
                        }
                    }
                }
            }
        }
        // Reorders the rows, then re-evaluates the glow from the updated states.
        Paixu();
        NewActyEffect();
    }
    /// <summary>
    /// 在线奖励、每日奖励领取成功后隐藏光效
    /// </summary>
    private void NewActyEffect()
    {
        // Runs three independent checks. The activity list check goes through ActivityEffevt,
        // which may hide or show the glow and also sends a refresh. The online and login checks
        // can only show the glow: any online reward with state 1, or a login activity whose
        // LoginRewardState is 0, turns it on.
        if (Game.GbullMgr.GBActAwardListsz != null)
        {
            ActivityEffevt();
        }
        if (Game.GbNewActivity.GBDayOnLineReward != null)
        {
            int i = 0;
            foreach (var acys in Game.GbNewActivity.GBDayOnLineReward)
            {
                if (acys.rewardState == 1)
                {
                    i++;
                }
            }
            if (i != 0)
            {
                if (Gbeffect != null)
                {
                    Gbeffect.SetActive(true);
                }
            }
        }
        if (Game.GbNewActivity.GBDayLoginActy != null)
        {
            if (Game.GbNewActivity.LoginRewardState == 0)
            {
                if (Gbeffect != null)
                {
                    Gbeffect.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 成功领取运营补偿、签到奖励，充值领奖
    /// </summary>
    /// <param name="actId"></param>
    /// <param name="awardId"></param>
    /// <param name="start"></param>
    private void SuccessAwardxz(int actId, int awardId, int start)
    {
        // A row must match both the activity Id and the reward id. start is the new reward state:
        // 1 re-enables the button with text 9424, and any other value disables it with text 3404.
        // The same value is written to the cached GBActAwardListsz entry and to the row's
        // AwardType, so Paixu sorts the row by it and AwardList rebuilds show it.
        foreach (GameObject a in GBBullArray) //查找所有活动公告预制件
        {
            if (a != null) //判断公告预制件是否为空
            {
                GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();
              
                if ((Gb_Bull.Id == actId) && Gb_Bull.AwardId == awardId)
                {
                    SetSuccTextTip(Gb_Bull);       //成功领取奖励提示
                    if (start == 1)
                    {
                        Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                        Gb_Bull.Comm_Bt.enable = true;
                    }
                    else
                    {
                        Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString(); //提示已领取
                        Gb_Bull.Comm_Bt.enable = false;
                    }

                    foreach (StructActivityRewards acys in Game.GbullMgr.GBActAwardListsz)
                    {
                        if (acys.activityId == actId)
                        {
                            foreach (StructActivityReward rewards in acys.rewards)
                            {
                                if (rewards.rewardId == awardId)
                                {
                                    rewards.rewardState = start;
                                    Gb_Bull.AwardType = start;
                                }
                            }
                        }
                    }
                    string txt = string.Empty;
                    string tip = string.Empty;
                    // Popups come from GBActivityListsz, matched by reward id alone across all
                    // activities.
                    foreach (StructActivityInfo lists in Game.GbullMgr.GBActivityListsz)
                    {
                        foreach (StructActivityRewardInfo rewards in lists.activityRewards)
                        {
                            if (rewards.rewardId == awardId)
                            {
                                txt = ExlDataMgr.GetText(9440);
                                tip = ExlDataMgr.GetText(9439);
                                txt = string.Format(txt, string.Empty, RewardList.BuildStrByPBAward(rewards.rewards));
                                GameObject a1 = _CityHall;
                                AutoMessageBox Msg = new AutoMessageBox();

                                Msg.Show(txt, tip, a1, a1, -500);
                            }
                        }
                    }
                }
            }
        }
        // ActivityEffevt iterates GBActAwardListsz without a null check, so this path expects that
        // list to be set.
        Paixu();
        ActivityEffevt();
    }
    /// <summary>
    /// 领取成功后，相应活动光效的隐藏
    /// </summary>
    private void ActivityEffevt()
    {
        //光效部分
        int i = 0;
        // Counts claimable rewards (state 1) across every activity. Example: reward states {1, 2}
        // in one activity and {0} in another give i = 1, so the glow is shown. When i is 0, the
        // glow is hidden only if the daily award list from Click_paixu is also empty, and
        // awardLidtzs must already be set for that check.
        foreach (StructActivityRewards rewards in Game.GbullMgr.GBActAwardListsz)
        {
            foreach (StructActivityReward reward in rewards.rewards)
            {
                if (reward.rewardState == 1)
                {
                    i++;
                }
            }
        }
        if (i == 0)
        {
            if (Gbeffect != null&& awardLidtzs.Count==0)
            {
                Gbeffect.SetActive(false);
            }
        }
        else            //i=!0时
        {
            if (Gbeffect != null)
            {
                Gbeffect.SetActive(true);
            }

        }
       
        // Every call ends by requesting a refresh with value 0, including the calls that come
        // through NewActyEffect.
        GameSendMsg.DailyAward_bw(0);
        
    }
    /// <summary>
    /// 成功获取奖励并开启界面后，使相应lab显示"已领取"
    /// </summary>
    /// <param name="GBbull"></param>
    private void SetSuccTextTip(GB_GameBulletin GBbull)
    {
        // Spawns the TextTip prefab 20 units above the row's button, in green, with text 9173.
        TextTip.Add("PrefabN/UI/TextTip", GBbull.Comm_Bt.gameObject, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9173), Color.green, new Vector3(0, 20, 0));
    }
    /// <summary>
    /// 激活按钮后弹出框
    /// </summary>
    /// <param name="CodeSucc"></param>
    private void ActivCodeSucc(List<StructReward> CodeSucc)
    {
        // Shows the floating tip and clears the code input through Reset, then builds the popup
        // from text 9426 (body) and text 9427 (title).
        SetTextTip();
        string txt = string.Empty;
        string tip = string.Empty;
        string tet = ExlDataMgr.GetText(9426);
        tip = ExlDataMgr.GetText(9427);
        txt = string.Format(tet, string.Empty, RewardList.BuildStrByPBAward(CodeSucc));
        GameObject a = _CityHall;
        AutoMessageBox Msg = new AutoMessageBox();

        Msg.Show(txt, tip, a, a, -500);
    }

    /// <summary>
    /// 激活
    /// </summary>
    private void ReceiveBt()
    {
        // Empty input shows system text 9416 and sends nothing; any other input is sent unchanged
        // as the code.
        if (Label_Entry.text.Length == 0)
        {
            string a = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9416).ToString();
            Game.ShowSystemText(GCGameText_bw.GC_Text_9416);
            return;
        }
        // 激活码发送消息   
        string StrCid = Label_Entry.text.ToString();
        GameSendMsg.AwardCode_bw(StrCid);       //发送记录激活码
    }


    private void SetTextTip()
    {

        // This tip is anchored on GB_Entry rather than on a row button.
        TextTip.Add("PrefabN/UI/TextTip", GB_Entry, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9173), Color.green, new Vector3(0, 20, 0));

        Reset();
    }

    private void Reset()
    {
        // Sets the input to a single space.
        Label_Entry.text = " ";
    }

    // 时间转化
    public string Times(string times)
    {
        // Builds a display string by splitting on '-', then on ' ', then on ':'. Segment 0 keeps
        // only its last two characters plus text 9429, and segment 1 gets text 9430. Segment 2 is
        // split on a space: its first piece gets text 9431, and the first ':' piece of the second
        // gets text 9723. For input shaped YYYY-MM-DD hh:mm:ss, the result is YY, MM, DD and hh,
        // each followed by its text, with minutes and seconds dropped. A first segment shorter
        // than two characters makes Substring throw, and any extra segments are ignored.
        string Mstr = string.Empty;
        string temp = times;
        string[] Gz = temp.Split('-');
        int i = 0;
        foreach (string a in Gz)
        {
            if (i == 0)
            {
                string Hz = a;
                int h = Hz.Length;
                Hz = Hz.Substring(h - 2, 2);
                Mstr = Mstr + Hz + ExlDataMgr.GetText(9429);
            }
            if (i == 1)
            {
                Mstr = Mstr + a + ExlDataMgr.GetText(9430);
            }
            if (i == 2)
            {
                string[] Sz = a.Split(' ');
                int j = 0;
                foreach (string b in Sz)
                {
                    if (j == 0)
                    {
                        Mstr = Mstr + b + ExlDataMgr.GetText(9431);
                    }
                    if (j == 1)
                    {
                        string[] Csz = b.Split(':');
                        int k = 0;
                        foreach (string c in Csz)
                        {
                            if (k == 0)
                            {
                                Mstr = Mstr + c + ExlDataMgr.GetText(9723);
                            }
                            k++;
                        }

                    }
                    j++;
                }
            }
            i++;
        }
        return Mstr;
    }

    /// <summary>
    /// Click handler for the two battle copy entries; NGUI's UIButtonMessage invokes it with the
    /// clicked object. The entry's AwardType picks the view: 1 (ranking entry) shows the
    /// end-to-reward time and rankingRewards, and 0 (score entry) shows the begin-to-end time and
    /// scoreRewards. Any other value leaves the time text as it was and the cleared list empty.
    /// </summary>
    void ClickBattleCopyActy(GameObject obj)//活动详情
    {
        GBActivity_List.transform.localPosition = new Vector3(200, -25, 0);
        GB_GameBulletin Gb_IdType = obj.GetComponent<GB_GameBulletin>();
        Gb_IdType.FaGuang.gameObject.SetActive(true);

        Activity_name.text = Game.MagicalActivityMgr.BattlecopyActivity.activity_title;

        string etime = Game.MagicalActivityMgr.BattlecopyActivity.str_end_time;
        string btime = Game.MagicalActivityMgr.BattlecopyActivity.str_begin_time;
        string rtime = Game.MagicalActivityMgr.BattlecopyActivity.str_reward_time;

        if (Gb_IdType.AwardType == 1)
        {
            // [00d500] and [-] are NGUI color markup that open and close a green span around the
            // time range.
            Activity_time.text = "[00d500]" + Times(etime) + "-" + Times(rtime) + "[-]";
        }
        else if (Gb_IdType.AwardType == 0)
        {
            Activity_time.text = "[00d500]" + Times(btime) + "-" + Times(etime) + "[-]";
        }


        Activity_rule.text = Game.MagicalActivityMgr.BattlecopyActivity.activity_content;	

        Transform t = GBActivity_List.transform; //清除之前存在的
        NGUITools.RemoveChildImmediate(t);

        if (Gb_IdType.AwardType == 1)
        {
            BattleCopyActivityRewardList(Game.MagicalActivityMgr.BattlecopyActivity.rankingRewards, 1);
        }
        else if (Gb_IdType.AwardType == 0)
        {
            BattleCopyActivityRewardList(Game.MagicalActivityMgr.BattlecopyActivity.scoreRewards);
        }

        // Turns off the glow on every entry whose Id differs from the clicked one; the clicked
        // entry was lit above.
        foreach (GameObject a in Gb_Activitys)        
        {
            GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();
            //将id跟点击按钮相同的光效设为true，不同的光效设为false
            if (Gb_Bull.Id != Gb_IdType.Id)
            {
                Gb_Bull.FaGuang.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same flow as ClickBattleCopyActy for the online activity entry (Id -1). The detail text
    /// comes from GBDayOnLineActy and the reward rows from DayOnlineReward.
    /// </summary>
    void ClickNewAtyOnline(GameObject obj)//活动详情
    {
        GBActivity_List.transform.localPosition = new Vector3(200, -25, 0);
        GB_GameBulletin Gb_IdType = obj.GetComponent<GB_GameBulletin>();
        Gb_IdType.FaGuang.gameObject.SetActive(true);

        Activity_name.text = Game.GbNewActivity.GBDayOnLineActy.title;
        Activity_time.text = "[00d500]" + Times(Game.GbNewActivity.GBDayOnLineActy.beginTime) + "-" + Times(Game.GbNewActivity.GBDayOnLineActy.endTime) + "[-]";
        Activity_rule.text = Game.GbNewActivity.GBDayOnLineActy.content;

        Transform t = GBActivity_List.transform; //清除之前存在的
        NGUITools.RemoveChildImmediate(t);

        DayOnlineReward(Game.GbNewActivity.GBDayOnLineActy);

        foreach (GameObject a in Gb_Activitys)
        {
            GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();
            //将id跟点击按钮相同的光效设为true，不同的光效设为false
            if (Gb_Bull.Id != Gb_IdType.Id)
            {
                Gb_Bull.FaGuang.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same flow for the login activity; its rows come from DayLoginReward and are tagged Id -2.
    /// </summary>
    void ClickNewAtyLogin(GameObject obj)//活动详情
    {
        GBActivity_List.transform.localPosition = new Vector3(200, -25, 0);
        GB_GameBulletin Gb_IdType = obj.GetComponent<GB_GameBulletin>();
        Gb_IdType.FaGuang.gameObject.SetActive(true);

        Activity_name.text = Game.GbNewActivity.GBDayLoginActy.title;
        Activity_time.text = "[00d500]" + Times(Game.GbNewActivity.GBDayLoginActy.beginTime) + "-" + Times(Game.GbNewActivity.GBDayLoginActy.endTime) + "[-]";
       
        Activity_rule.text = Game.GbNewActivity.GBDayLoginActy.content;

        Transform t = GBActivity_List.transform; //清除之前存在的
        NGUITools.RemoveChildImmediate(t);

        DayLoginReward(Game.GbNewActivity.GBDayLoginActy);
        foreach (GameObject a in Gb_Activitys)
        {
            GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();
            //将id跟点击按钮相同的光效设为true，不同的光效设为false
            if (Gb_Bull.Id != Gb_IdType.Id)
            {
                Gb_Bull.FaGuang.gameObject.SetActive(false);
            }
        }
    }

    //发送活动
    void ExcitingActivities()
    {
        // i marks whether the first global activity has already taken the highlight and the detail
        // pane. j becomes 1 once any global activity is listed, and k (below) becomes 1 when an
        // online activity is listed. The initial detail view goes to the first global activity,
        // else to the online activity, else to the battle copy score entry.
        int i = 1; //给文字说明一个i
        int j = 0;
    
        foreach (StructActivityInfo nn in Game.GbullMgr.GBActivityListsz)          //循环次数应该为全局公告和活动的次数的相加
        {
            // Both differences are in milliseconds, and an activity is listed only while server
            // time is strictly after its begin and strictly before its end. Example: begin 1000,
            // end 5000 and now 3000 give totalSec 2000 and end 2000, so the activity is listed; at
            // now 5000, end is 0 and the activity is skipped.
            long totalSec = (Game.GainServerTimeInMills_bw() - nn.longBeginTime); 
            long end = nn.longEndTime - Game.GainServerTimeInMills_bw();
            if (end > 0 && totalSec > 0)
            {
                j = 1;                                        
                GB_Activity = NGUITools.AddChild(GBActivity_xiangqing, GB_ExcitingActivitiesPrefab);    
            }
            else
            {
                continue;
            }
            
            // Entries of all three activity kinds stack downward, 80 units apart, in creation
            // order.
            GB_Activity.transform.localPosition = new Vector3(0, -80 * GbActivitieNum, 0);
            GbActivitieNum++;

            UIButtonMessage UIBtMessage = GB_Activity.GetComponent<UIButtonMessage>();
            // UIButtonMessage calls the method with this name on its target, this object (set
            // below), passing the clicked object.
            UIBtMessage.functionName = "ClickExcitingActivities";  //创建按钮处理事件，点击创建的按钮，函数

            Gb_Activitys.Add(GB_Activity);

            GB_GameBulletin Gb_Bull = GB_Activity.GetComponent<GB_GameBulletin>();   //每次循环新建的预制件名为Gb_Bull

            // The Id links the entry to GBActivityListsz for ClickExcitingActivities, and through
            // AwardList to the row matching in SuccessAwardxz.
            Gb_Bull.Id = nn.activityId;
            Gb_Bull.Label.text = nn.activityName;
            //当不执行else if的时候（没有全局活动）i=2，执行为false
            if (i == 1)
            {
                Gb_Bull.FaGuang.gameObject.SetActive(true);
                Activity_name.text = nn.title;
                Activity_time.text = "[00d500]" + Times(nn.beginTime) + "-" + Times(nn.endTime) + "[-]";
                Activity_rule.text = nn.content;    //***活动详情****

                Transform t = GBActivity_List.transform; //清除之前存在的
                NGUITools.RemoveChildImmediate(t);

                AwardList(nn);
                i++;
            }
            else
            {
                Gb_Bull.FaGuang.gameObject.SetActive(false);    //光效的隐藏   
            }

            UIBtMessage.target = base.gameObject;      //每次循环改变内容标签
            UIDragObject DigObj = GB_Activity.GetComponent<UIDragObject>();
            DigObj.target = GBActivity_xiangqing.transform;         //可拖动     
        }
        int k = -1;
        // The online activity entry is tagged Id -1. It takes the detail pane only when no global
        // activity was listed (j == 0).
        if (Game.GbNewActivity.GBDayOnLineActy != null)
        {
            k = 1;
            GameObject newOnlineActy = NGUITools.AddChild(GBActivity_xiangqing, GB_ExcitingActivitiesPrefab);
            newOnlineActy.transform.localPosition = new Vector3(0, -80 * GbActivitieNum, 0);
            GbActivitieNum++;

            UIButtonMessage UIBtMessage = newOnlineActy.GetComponent<UIButtonMessage>();
            UIBtMessage.functionName = "ClickNewAtyOnline";  //创建按钮处理事件，点击创建的按钮，函数

            Gb_Activitys.Add(newOnlineActy);

            GbNewActy = newOnlineActy.GetComponent<GB_GameBulletin>();

            GbNewActy.Id = -1;
            GbNewActy.Label.text = Game.GbNewActivity.GBDayOnLineActy.activityName;
            //当不执行else if的时候（没有全局活动）i=2，执行为false
            if (j == 0)
            {
                GbNewActy.FaGuang.gameObject.SetActive(true);
                Activity_name.text = Game.GbNewActivity.GBDayOnLineActy.title;
                Activity_time.text = "[00d500]" + Times(Game.GbNewActivity.GBDayOnLineActy.beginTime) + "-" + Times(Game.GbNewActivity.GBDayOnLineActy.endTime) + "[-]";
                Activity_rule.text = Game.GbNewActivity.GBDayOnLineActy.content;    //***活动详情****

                Transform t = GBActivity_List.transform; //清除之前存在的
                NGUITools.RemoveChildImmediate(t);

                DayOnlineReward(Game.GbNewActivity.GBDayOnLineActy);
            }
            UIBtMessage.target = base.gameObject;      //每次循环改变内容标签
            UIDragObject DigObj = newOnlineActy.GetComponent<UIDragObject>();
            DigObj.target = GBActivity_xiangqing.transform;         //可拖动 
        }
        // The battle copy activity adds two entries, both labeled with its activity name: Id 888
        // with AwardType 0 for score rewards, and Id 999 with AwardType 1 for ranking rewards.
        // ClickBattleCopyActy reads AwardType to tell them apart. They are listed only between
        // begin_time and reward_time, and only while IntegralActivityOufLine is false.
        if (Game.MagicalActivityMgr.BattlecopyActivity != null)
        {
            battleBeginTime = Game.MagicalActivityMgr.BattlecopyActivity.begin_time;
            battleEndTime = Game.MagicalActivityMgr.BattlecopyActivity.end_time;
            battleRewardTime = Game.MagicalActivityMgr.BattlecopyActivity.reward_time;
            long totalSec = (Game.GainServerTimeInMills_bw() - battleBeginTime);
            long end = battleRewardTime - Game.GainServerTimeInMills_bw();
            if (totalSec > 0 && end > 0 && !Game.MagicalActivityMgr.IntegralActivityOufLine)
            {
                GameObject BattleActy = NGUITools.AddChild(GBActivity_xiangqing, GB_ExcitingActivitiesPrefab);
                GameObject BattleActyPaiMing = NGUITools.AddChild(GBActivity_xiangqing, GB_ExcitingActivitiesPrefab);

                BattleActy.transform.localPosition = new Vector3(0, -80 * GbActivitieNum, 0);
                GbActivitieNum++;

                BattleActyPaiMing.transform.localPosition = new Vector3(0, -80 * GbActivitieNum, 0);
                GbActivitieNum++;

                UIButtonMessage UIBtMessage = BattleActy.GetComponent<UIButtonMessage>();
                UIBtMessage.functionName = "ClickBattleCopyActy";  //创建按钮处理事件，点击创建的按钮，函数
                UIBtMessage.target = base.gameObject;

                UIButtonMessage UIBtMessageCharts = BattleActyPaiMing.GetComponent<UIButtonMessage>();
                UIBtMessageCharts.functionName = "ClickBattleCopyActy";  //创建按钮处理事件，点击创建的按钮，函数
                UIBtMessageCharts.target = base.gameObject;

                Gb_Activitys.Add(BattleActy);
                Gb_Activitys.Add(BattleActyPaiMing);

                BattleCopyActy = BattleActy.GetComponent<GB_GameBulletin>();

                BattleCopyActyCharts = BattleActyPaiMing.GetComponent<GB_GameBulletin>();

                BattleCopyActy.Id = 888;
                BattleCopyActy.AwardType = 0;
                BattleCopyActy.FaGuang.gameObject.SetActive(false);

                BattleCopyActyCharts.Id = 999;
                BattleCopyActyCharts.AwardType = 1;
                BattleCopyActyCharts.FaGuang.gameObject.SetActive(false);

                BattleCopyActy.Label.text = Game.MagicalActivityMgr.BattlecopyActivity.activity_name;
                BattleCopyActyCharts.Label.text = Game.MagicalActivityMgr.BattlecopyActivity.activity_name;
                //当不执行else if的时候（没有全局、非新手礼包的活动）i=2，执行为false
                if (j == 0 && k==-1)
                {
                    BattleCopyActy.FaGuang.gameObject.SetActive(true);
                    Activity_name.text = Game.MagicalActivityMgr.BattlecopyActivity.activity_title;

                    string etime = Game.MagicalActivityMgr.BattlecopyActivity.str_end_time;
                    string btime = Game.MagicalActivityMgr.BattlecopyActivity.str_begin_time;
                    string rtime = Game.MagicalActivityMgr.BattlecopyActivity.str_reward_time;
                    Activity_time.text = "[00d500]" + Times(btime) + "-" + Times(etime) + "[-]";
                    Activity_rule.text = Game.MagicalActivityMgr.BattlecopyActivity.activity_content;    //***活动详情****

                    Transform t = GBActivity_List.transform; //清除之前存在的
                    NGUITools.RemoveChildImmediate(t);

                    BattleCopyActivityRewardList(Game.MagicalActivityMgr.BattlecopyActivity.scoreRewards);
                }
                UIDragObject DigObj2 = BattleActy.GetComponent<UIDragObject>();
                DigObj2.target = GBActivity_xiangqing.transform;         //可拖动     
                UIDragObject DigObj3 = BattleActyPaiMing.GetComponent<UIDragObject>();
                DigObj3.target = GBActivity_xiangqing.transform; 
            }
        }

        // Sets the final glow for the online entry: off when a global activity holds the
        // highlight, on otherwise.
        if (k == 1)  //有新手礼包奖励活动
        {
            if (j == 1)   //有全局活动
            {
                GbNewActy.FaGuang.gameObject.SetActive(false);    //光效的隐藏
            }
            else
            {
                GbNewActy.FaGuang.gameObject.SetActive(true);
            }
        }
    }
	
    /// <summary>
    /// Builds battle copy reward rows into GBActivity_List and GBBullArray. Type 1 tags the rows Id
    /// 999 and labels them with text 9696 and both limits; any other type tags them Id 888 with
    /// text 9695 and limit1. is_reward maps to AwardType: 1 is claimable with the button on, 2 is
    /// claimed with text 3404, and anything else is unclaimed with the button off.
    /// </summary>
    private void BattleCopyActivityRewardList(List<StructCopyActivityReward> ActyReward, int Type = 0)
    {
        // When the list has a SpringPosition, its target is set to the same rest point (200, -25,
        // 0) that the click handlers use, so the spring settles there.
        SpringPosition spring = GBActivity_List.GetComponent<SpringPosition>();
        if (spring != null)
        {
            spring.target = new Vector3(200, -25, 0);    //拉拽弹簧返回位置
        }

        int NumberArray = 0;
        foreach (StructCopyActivityReward b in ActyReward)
        {
            GB_Award = NGUITools.AddChild(GBActivity_List, BattleCopyActyRewardPrefab);

            // Slots are overwritten from index 0. Slots past the new count still reference rows
            // destroyed by the earlier clear, which Unity reports as null.
            GBBullArray[NumberArray] = GB_Award; //=预制件（每循环新建的预制件）
            NumberArray++;

            UIDragObject DigObj = GB_Award.GetComponent<UIDragObject>();  //可拖动
            DigObj.target = GBActivity_List.transform;


            GB_GameBulletin Gb_Bull = GB_Award.GetComponent<GB_GameBulletin>();  //每次循环新建的预制件名为Gb_Bull
            // The button starts disabled; only the claimable branch below enables it.
            Gb_Bull.Comm_Bt.enable = false;

            if (Type == 1)
            {
                Gb_Bull.Id = 999;
                Gb_Bull.Label.text = string.Format(ExlDataMgr.GetText(9696), b.limit1.ToString(), b.limit2.ToString());
            }
            else
            {
                Gb_Bull.Id = 888;
                Gb_Bull.Label.text = string.Format(ExlDataMgr.GetText(9695), b.limit1.ToString());
            }
            Gb_Bull.AwardId = b.reward_id;

            if (b.is_reward == 1)
            {
                Gb_Bull.AwardType = 1;
                Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                Gb_Bull.Comm_Bt.enable = true;
            }
            else if (b.is_reward == 2)
            {
                Gb_Bull.AwardType = 2;
                Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString();
                Gb_Bull.Comm_Bt.enable = false;
            }
            else
            {
                Gb_Bull.AwardType = 0;
                Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                Gb_Bull.Comm_Bt.enable = false;
            }
        }
        Paixu();
    }

    /// <summary>
    /// Builds online reward rows tagged Id -1. Each reward's state is looked up by rewardId in
    /// GBDayOnLineReward, with the same 1 / 2 / other mapping as the battle rows. A reward with no
    /// entry there keeps the prefab's AwardType and label, with its button disabled.
    /// </summary>
    private void DayOnlineReward(StructActivityInfo Actinfo)
    {
        int NumberArray = 0;
        foreach (StructActivityRewardInfo c in Actinfo.activityRewards)
        {
            GB_Award = NGUITools.AddChild(GBActivity_List, GB_ActivityAwardPrefab);

            GBBullArray[NumberArray] = GB_Award; //=预制件（每循环新建的预制件）
            NumberArray++;

            UIDragObject DigObj = GB_Award.GetComponent<UIDragObject>();  //可拖动
            DigObj.target = GBActivity_List.transform;


            GB_GameBulletin Gb_Bull = GB_Award.GetComponent<GB_GameBulletin>();  //每次循环新建的预制件名为Gb_Bull
            Gb_Bull.Comm_Bt.enable = false;
            Gb_Bull.Id = -1;
            Gb_Bull.AwardId = c.rewardId;
            Gb_Bull.Label.text = c.desc;

            foreach (var acys in Game.GbNewActivity.GBDayOnLineReward)
            {
                if (acys.rewardId == c.rewardId)
                {
                    if (acys.rewardState == 1)
                    {
                        Gb_Bull.AwardType = 1;
                        Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                        Gb_Bull.Comm_Bt.enable = true;
                    }
                    else if (acys.rewardState == 2)
                    {
                        Gb_Bull.AwardType = 2;
                        Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString();
                        Gb_Bull.Comm_Bt.enable = false;
                    }
                    else
                    {
                        Gb_Bull.AwardType = 0;
                        Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                        Gb_Bull.Comm_Bt.enable = false;
                    }
                }
            }
        }
        Paixu();
    }

    /// <summary>
    /// Builds login reward rows tagged Id -2. Only the reward whose id equals the capped login day
    /// count can be active: claimable while the GC_OnlineLoginAward day count is 0, claimed
    /// otherwise. All other rewards are shown as unclaimed.
    /// </summary>
    private void DayLoginReward(StructActivityInfo Actinfo)
    {
        int NumberArray = 0;
        foreach (StructActivityRewardInfo c in Actinfo.activityRewards)
        {
            GB_Award = NGUITools.AddChild(GBActivity_List, GB_ActivityAwardPrefab);

            GBBullArray[NumberArray] = GB_Award; //=预制件（每循环新建的预制件）
            NumberArray++;

            UIDragObject DigObj = GB_Award.GetComponent<UIDragObject>();  //可拖动
            DigObj.target = GBActivity_List.transform;

            GB_GameBulletin Gb_Bull = GB_Award.GetComponent<GB_GameBulletin>();  //每次循环新建的预制件名为Gb_Bull
            Gb_Bull.Comm_Bt.enable = false;
            Gb_Bull.Id = -2;
            Gb_Bull.AwardId = c.rewardId;
            Gb_Bull.Label.text = c.desc;
            // Reads the data count with id 12 and caps it at 7. Example: a count of 10 gives
            // LoginDayNum 7, so only reward id 7 can be claimable; a count of 3 leaves it at 3.
            foreach (StructCount Scd in  Singleton<Game>.Instance._DataCountList)
            {
                if (Scd.id == 12)
                {
                    LoginDayNum = Scd.count;
                    if (Scd.count > 7)
                    {
                        LoginDayNum = 7;
                    }
                    break;
                }
            }
            if (c.rewardId == LoginDayNum)
            {
                if (Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_OnlineLoginAward) == 0)
                {
                    Gb_Bull.AwardType = 1;
                    Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                    Gb_Bull.Comm_Bt.enable = true;
                }
                else
                {
                    Gb_Bull.AwardType = 2;
                    Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString();
                    Gb_Bull.Comm_Bt.enable = false;
                }
            }
            else
            {
                Gb_Bull.AwardType = 0;
                Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                Gb_Bull.Comm_Bt.enable = false;
            }
        }
        Paixu();
    }
    //右边奖励信
    void AwardList(StructActivityInfo Actinfo)
    {
        // Builds rows for an ordinary activity, tagged with its activityId. Each row's state comes
        // from the GBActAwardListsz entry with the same activityId: it is reset to unclaimed
        // first, then set from the matching reward's state (1 claimable, 2 claimed). If no entry
        // has this activityId, the row keeps the prefab's state with its button disabled.
        int NumberArray = 0;
        foreach (StructActivityRewardInfo c in Actinfo.activityRewards)
        {
            GB_Award = NGUITools.AddChild(GBActivity_List, GB_ActivityAwardPrefab);

            GBBullArray[NumberArray] = GB_Award; //=预制件（每循环新建的预制件）
            NumberArray++;

            UIDragObject DigObj = GB_Award.GetComponent<UIDragObject>();  //可拖动
            DigObj.target = GBActivity_List.transform;

            GB_GameBulletin Gb_Bull = GB_Award.GetComponent<GB_GameBulletin>();  //每次循环新建的预制件名为Gb_Bull
            Gb_Bull.Comm_Bt.enable = false;
            Gb_Bull.Id = Actinfo.activityId;
            Gb_Bull.AwardId = c.rewardId;
            Gb_Bull.Label.text = c.desc;

            foreach (StructActivityRewards rewardssz in Game.GbullMgr.GBActAwardListsz)
            {
                if (rewardssz.activityId == Actinfo.activityId)
                {
                    Gb_Bull.AwardType = 0;
                    Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString();//领取
                    Gb_Bull.Comm_Bt.enable = false;

                    foreach (StructActivityReward rd in rewardssz.rewards)
                    {
                        if (rd.rewardId == Gb_Bull.AwardId)
                        {

                            if (rd.rewardState == 1)
                            {
                                Gb_Bull.AwardType = 1;
                                Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                                Gb_Bull.Comm_Bt.enable = true;
                            }
                            else if (rd.rewardState == 2)
                            {
                                Gb_Bull.AwardType = 2;
                                Gb_Bull.ImgBtnLab.text = Game.GetText(3404).ToString();
                                Gb_Bull.Comm_Bt.enable = false;
                            }
                            else
                            {
                                Gb_Bull.AwardType = 0;
                                Gb_Bull.ImgBtnLab.text = Game.GetText(9424).ToString(); //领取
                                Gb_Bull.Comm_Bt.enable = false;
                            }
                        }
                    }
                }
            }
        }
        Paixu();
    }
    //根据状态排序
    public void Paixu()
    {
        // Lays the rows out 84 units apart in three passes over GBBullArray: claimable (AwardType
        // 1) first, then claimed (2), then unclaimed (0). Rows with any other AwardType are not
        // moved, and array order is kept within each group. Example: slots with types [0, 1, 2, 1]
        // place slot 1 at y 0, slot 3 at -84, slot 2 at -168 and slot 0 at -252.
        int i = 0;
        for (int j = 0; j < GBBullArray.Length; j++)
        {
            if (GBBullArray[j] != null)
            {
                Gb_PaiXu = GBBullArray[j].GetComponent<GB_GameBulletin>();
                if (Gb_PaiXu.AwardType == 1)
                {
                    Gb_PaiXu.transform.localPosition = new Vector3(0, -84 * i, 0);
                    i++;
                }
            }
        }
        for (int j = 0; j < GBBullArray.Length; j++)
        {
            if (GBBullArray[j] != null)
            {
                Gb_PaiXu = GBBullArray[j].GetComponent<GB_GameBulletin>();
                if (Gb_PaiXu.AwardType == 2)
                {
                    Gb_PaiXu.transform.localPosition = new Vector3(0, -84 * i, 0);
                    i++;
                }
            }
        }
        for (int j = 0; j < GBBullArray.Length; j++)
        {
            if (GBBullArray[j] != null)
            {
                Gb_PaiXu = GBBullArray[j].GetComponent<GB_GameBulletin>();
                if (Gb_PaiXu.AwardType == 0)
                {
                    Gb_PaiXu.transform.localPosition = new Vector3(0, -84 * i, 0);
                    i++;
                }
            }
        }
    }

   //按列表打开
    void ClickExcitingActivities(GameObject obj)//活动详情
    {
        // Click handler for ordinary activity entries. It redraws the detail pane from every
        // GBActivityListsz entry whose activityId equals the clicked Id, clearing the reward list
        // before each. If none matches, the pane keeps its previous content.
        SpringPosition spring = GBActivity_List.GetComponent<SpringPosition>();
        if (spring != null)
        {
            spring.target = new Vector3(200, -25, 0);    //拉拽弹簧返回位置
        }

        GB_GameBulletin Gb_IdType = obj.GetComponent<GB_GameBulletin>();
        Gb_IdType.FaGuang.gameObject.SetActive(true);

        //遍历所有按钮，找到点击的按钮
        foreach (StructActivityInfo Gb_Id in Game.GbullMgr.GBActivityListsz)
        {
            //当id相等时，修改文字说明
            if (Gb_Id.activityId == Gb_IdType.Id)
            {
                Activity_name.text = Gb_Id.title;
                Activity_time.text = "[00d500]" + Times(Gb_Id.beginTime) + "-" + Times(Gb_Id.endTime) + "[-]";
                Activity_rule.text = Gb_Id.content;    //***活动详情****

                Transform t = GBActivity_List.transform; //清除之前存在的
                NGUITools.RemoveChildImmediate(t);

                AwardList(Gb_Id);
            }
        }

        foreach (GameObject a in Gb_Activitys)        //匹配光效显示范围
        {
            GB_GameBulletin Gb_Bull = a.GetComponent<GB_GameBulletin>();
            //将id跟点击按钮相同的光效设为true，不同的光效设为false
            if (Gb_Bull.Id != Gb_IdType.Id)
            {
                Gb_Bull.FaGuang.gameObject.SetActive(false);
            }
        }
    }

    //用整数改变领取条状态
    private void BtnValue(GameObject obj, int keyValue)
    {
        // Uses a different state scale from the activity rows: 0 is claimable (text 9424, button
        // on), 1 is claimed (text 3404, button off), and anything else shows text 9424 with the
        // button off.
        GB_GiftPrefabUI gb_GiftPrefabUI = obj.GetComponent<GB_GiftPrefabUI>();
        if (keyValue == 0)
        {
            gb_GiftPrefabUI.ReceiveBtnLab.text = Game.GetText(9424).ToString(); //领取
            gb_GiftPrefabUI.ReceiveBt.enable = true;
        }
        else if (keyValue == 1)
        {
            gb_GiftPrefabUI.ReceiveBtnLab.text = Game.GetText(3404).ToString(); //已领取
            gb_GiftPrefabUI.ReceiveBt.enable = false;
        }
        else
        {
            gb_GiftPrefabUI.ReceiveBtnLab.text = Game.GetText(9424).ToString(); //领取
            gb_GiftPrefabUI.ReceiveBt.enable = false;
        }
    }

    //活动补偿信息
    private void GetSnsRewardSuccess(S2CStructSnsReward OneSnsReward)
    {
        // The parameter hides the field of the same name. It is replaced by the SnsRewardList
        // entry with the same order_id, so the object passed to Remove is the one the list holds;
        // if none matches, the parameter itself is used.
        foreach (var SnRewardsz in Singleton<Game>.Instance.SnsRewardList)
        {
            if (SnRewardsz.order_id == OneSnsReward.order_id)
            {
                OneSnsReward = SnRewardsz;
            }
        }

        string txt = ExlDataMgr.GetText(9167);
        RewardList.CreatMessageBox(txt, _CityHall, OneSnsReward.rewards);
        // Removes the claimed entry, then rebuilds the whole gifts grid from the remaining lists
        // and requests a refresh.
        Singleton<Game>.Instance.SnsRewardList.Remove(OneSnsReward);
        GetCompenStateOrSnsReward();

        GameSendMsg.DailyAward_bw(0);
    }

    //面板补偿信息
    private void GetTimingSuccess(int TiMingRewardId, int TiMingRewardType, List<StructReward> TiMingRewards)
    {
        // Matches on both timing_id and timing_type; the last match is kept in OnStructTiming and
        // removed. The popup shows the rewards passed with the event, not those of the entry.
        foreach (var TimingSz in Singleton<Game>.Instance.EnergyRewardList)
        {
            if (TimingSz.timing_id == TiMingRewardId && TimingSz.timing_type == TiMingRewardType)
            {
                OnStructTiming = TimingSz;
            }
        }

        string txt = ExlDataMgr.GetText(9167);
        RewardList.CreatMessageBox(txt, _CityHall, TiMingRewards);

        Singleton<Game>.Instance.EnergyRewardList.Remove(OnStructTiming);
        GetCompenStateOrSnsReward();

        GameSendMsg.DailyAward_bw(0);
    }

    //面板补偿信息
    private void GetCompenSateSuccess(int compensateId, List<StructReward> compenSateRewards)
    {
        // Matches by compensate_id. The popup shows the rewards passed with the event, and the
        // last matching entry is removed before the grid is rebuilt.
        foreach (var rewardsz in Singleton<Game>.Instance.CompenSatelist)
        {
            if (rewardsz.compensate_id == compensateId )
            {
                Onecopmensate = rewardsz;
            }
        }

        string txt = ExlDataMgr.GetText(9167);
        RewardList.CreatMessageBox(txt, _CityHall, compenSateRewards);
        Singleton<Game>.Instance.CompenSatelist.Remove(Onecopmensate);
        GetCompenStateOrSnsReward();

        GameSendMsg.DailyAward_bw(0);
    }

    /// <summary>
    /// Timing rows are tagged Id 30000 and carry timing_id and timing_type as AwardId and
    /// AwardType. They are placed from slot tNum downward, 109 units apart, and their receive
    /// button calls CSendMsg on the row object itself.
    /// </summary>
    private void GetTimingRewardList()
    {
        foreach (StructTiming compenSate in Singleton<Game>.Instance.EnergyRewardList)
        {
            //为GridParent个人中心礼包添加Child预制件
            GB_TimingReward = NGUITools.AddChild(GBGifts, GB_AwardPrefab);
            GB_TimingReward.transform.localPosition = new Vector3(0, -109f * tNum, 0);

            GB_GameBulletin Gb_Bull = GB_TimingReward.GetComponent<GB_GameBulletin>();
            Gb_Bull.Id = 30000;
            Gb_Bull.AwardId = compenSate.timing_id;
            Gb_Bull.AwardType = compenSate.timing_type;
            GB_GiftPrefabUI gb_Reward = GB_TimingReward.GetComponent<GB_GiftPrefabUI>();

            gb_Reward.Text_1.text = compenSate.timing_name;      //设置Gift_1  
            gb_Reward.Text_2.text = compenSate.timing_tip;  //设置文本框   
            gb_Reward.Text_3.text = string.Empty;
            UIButtonMessage receive = gb_Reward.ReceiveBt.GetComponent<UIButtonMessage>();
            receive.target = gb_Reward.gameObject;
            receive.functionName = "CSendMsg";

            UIDragObject DigObj = GB_TimingReward.GetComponent<UIDragObject>();
            DigObj.target = GBGifts.transform;

            tNum++;
        }
    }
    /// <summary>
    /// Sns rows are tagged Id 20000 and keyed by order_id as a string in both SnsAwardId and
    /// SnsGbAgiftId. They start at slot cNum, which GetCompenStateOrSnsReward sets to the
    /// compensation count.
    /// </summary>
    private void GetSnsRewardList()
    {
        foreach (S2CStructSnsReward snsReward in Singleton<Game>.Instance.SnsRewardList)
        {
            //为GridParent个人中心礼包添加Child预制件
            GB_SnsReward = NGUITools.AddChild(GBGifts, GB_AwardPrefab);
            GB_SnsReward.transform.localPosition = new Vector3(0, -109f * cNum, 0);

            GB_GameBulletin Gb_Bull = GB_SnsReward.GetComponent<GB_GameBulletin>();
            Gb_Bull.Id = 20000;

            string SnsRewardId = snsReward.order_id.ToString();
            Gb_Bull.SnsAwardId = SnsRewardId;
            GB_GiftPrefabUI gb_Reward = GB_SnsReward.GetComponent<GB_GiftPrefabUI>();
            gb_Reward.SnsGbAgiftId = SnsRewardId;
            gb_Reward.Text_1.text = "SnsReward";           //设置Gift_1  
            gb_Reward.Text_2.text = snsReward.reason;      //设置Gift_1  
            gb_Reward.Text_3.text = RewardList.BuildStrByPBAward(snsReward.rewards);  //设置文本框   
            UIButtonMessage receive = gb_Reward.ReceiveBt.GetComponent<UIButtonMessage>();
            receive.target = gb_Reward.gameObject;
            receive.functionName = "CSendMsg";

            UIDragObject DigObj = GB_SnsReward.GetComponent<UIDragObject>();
            DigObj.target = GBGifts.transform;
            cNum++;
        }
    }
    /// <summary>
    /// Rebuilds the gifts grid from scratch: compensation rows in slots 0 to n-1, then Sns rows,
    /// then timing rows, each 109 units below the last. Example: 2 compensation, 3 Sns and 1 timing
    /// entries give y 0 and -109, then -218, -327 and -436, then -545.
    /// </summary>
    private  void GetCompenStateOrSnsReward()
    {
        Transform t = GBGifts.transform; //清除之前存在的
        NGUITools.RemoveChildImmediate(t);
        //个人奖励
        if (Singleton<Game>.Instance.CompenSatelist.Count > 0)
        {
            cNum = Singleton<Game>.Instance.CompenSatelist.Count;
           GetCompenState();
        }
        else
            cNum = 0;

        //活动奖励
        if (Singleton<Game>.Instance.SnsRewardList.Count > 0)
        {
            // tNum is the first slot after the Sns rows; it is computed before GetSnsRewardList
            // advances cNum.
            tNum = cNum + Singleton<Game>.Instance.SnsRewardList.Count;
            GetSnsRewardList();
        }
        else
            tNum = cNum;

        if (Singleton<Game>.Instance.EnergyRewardList.Count > 0)
        {
            GetTimingRewardList();
        }
    }

    /// <summary>
    /// Compensation rows are tagged Id 10000, with compensate_id as both AwardId and GbAgiftId.
    /// They are placed from slot 0, and their buttons call CSendMsg on the row.
    /// </summary>
    private void GetCompenState()
    {
        int i = 0;
        foreach (StructCompensate compenSate in Singleton<Game>.Instance.CompenSatelist)
        {
            //为GridParent个人中心礼包添加Child预制件
            GB_CompenSate = NGUITools.AddChild(GBGifts, GB_AwardPrefab);
            GB_CompenSate.transform.localPosition = new Vector3(0, -109f*i, 0);
            GB_GameBulletin Gb_Bull = GB_CompenSate.GetComponent<GB_GameBulletin>();
            Gb_Bull.Id = 10000;
            Gb_Bull.AwardId = compenSate.compensate_id;
            GB_GiftPrefabUI gb_Reward = GB_CompenSate.GetComponent<GB_GiftPrefabUI>();
            gb_Reward.GbAgiftId = compenSate.compensate_id;
            gb_Reward.Text_1.text = compenSate.compensate_name;      //设置Gift_1  
            gb_Reward.Text_2.text = compenSate.reward_tip;  //设置文本框  
            gb_Reward.Text_3.text = string.Empty;
            UIButtonMessage receive = gb_Reward.ReceiveBt.GetComponent<UIButtonMessage>();
            receive.target = gb_Reward.gameObject;
            receive.functionName = "CSendMsg";

            UIDragObject DigObj = GB_CompenSate.GetComponent<UIDragObject>();
            DigObj.target = GBGifts.transform;
            i++;
        }
    }

    /// <summary>
    /// Handler for the daily award event. It stores curaward for ActivityEffevt and resets
    /// Gb_AgiftList, then returns at once when preaward is 0. Otherwise it rebuilds the daily rows
    /// and the gifts grid. For positive preaward it also shows a popup and sends two requests.
    /// </summary>
    private void Click_paixu(int preaward, List<StructKeyValue> curaward, List<StructReward> awardtype, int arenarank)
    {
        awardLidtzs = curaward;  //奖励状态领取列表
        Gb_AgiftList = new ArrayList();  //从新存储重置
        if (preaward == 0)
        {
            return;
        }
        int i = 0;   //整形数控制索引(控制新预制件的创建/位置)
        int key = 1; //控制第一页
        // Old daily rows are destroyed and GetCompenStateOrSnsReward rebuilds the gifts grid, so
        // the type 4 rows added below land in a fresh grid.
        Transform t = GBAward_xiangqing.transform; //清除之前存在的
        NGUITools.RemoveChildImmediate(t);
        GetCompenStateOrSnsReward();

        // Each key/value pair is one daily reward: the key is the Meed table index and the value
        // is its state on BtnValue's scale. Type 4 rows go into the gifts grid at y 0 when
        // claimable (value 0) and at y 1480 otherwise. Every other type goes into
        // GBAward_xiangqing at y 109 - 109*i. i also advances for type 4 rows, so a later row
        // skips that slot: keys 1, 4, 2 put type 1 at 109 and type 2 at -109.
        foreach (StructKeyValue sd in curaward)
        {
            int type = (int)sd.key;
            int value = (int)sd.value;
            ExlRow_bw row = ExlDataMgr.Meed.GetRowByIndex(type); //根据所需要奖励获取相应的行   Row每日奖励
            if (type == 4) //充值领取
            {
                GB_DailyAward = NGUITools.AddChild(GBGifts, GB_AwardPrefab);
                GB_DailyAward.transform.localPosition = new Vector3(0, 0, 0);
                BtnValue(GB_DailyAward, value);
                if (value == 0)
                {
                    GB_DailyAward.transform.localPosition = new Vector3(0, 0, 0);
                }
                else
                {
                    GB_DailyAward.transform.localPosition = new Vector3(0, 1480f, 0);
                }
            }
            
            else
            {
                GB_DailyAward = NGUITools.AddChild(GBAward_xiangqing, GB_AwardPrefab);
                GB_DailyAward.transform.localPosition = new Vector3(0, 109 - 109 * i, 0);
                BtnValue(GB_DailyAward, value);        //改变领取条状态
            }
                

            Gb_AgiftList.Add(GB_DailyAward);  //放入存储列表中

            GB_GiftPrefabUI gb_Reward = GB_DailyAward.GetComponent<GB_GiftPrefabUI>();
            // Claimable rows get a red prefix from text 9428 before the table title.
            if (value == 0)
            {
                gb_Reward.Text_1.text = "[ff0000]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9428) + "[-]" + row.GetRowField(ExlField_Meed.Text_1).ToString();
            }
            else
            {
                gb_Reward.Text_1.text = row.GetRowField(ExlField_Meed.Text_1).ToString();      //设置Gift_1   
            }

            // GbAgiftId holds the Meed type so that DrawgoBt can send it back in the claim
            // request.
            gb_Reward.GbAgiftId = type;

            gb_Reward.Text_2.text = row.GetRowField(ExlField_Meed.Text_3).ToString(); //设置文本框  
           
            // Text_3 lists reward amounts for type 2 (PvaiAwdlist) and type 3 (PvpAwdlist). Type 4
            // clears it, and other types keep the prefab's text.
            if (type == 2)
            {
                gb_Reward.Text_3.text = PvaiAwdlist();
            }
            if (type == 3)
            {
                gb_Reward.Text_3.text = PvpAwdlist();
            }
            if (type == 4)
            {
                gb_Reward.Text_3.text = string.Empty;
            }

            UIButtonMessage receive = gb_Reward.ReceiveBt.GetComponent<UIButtonMessage>();
            // Unlike the gifts-grid rows, this button targets this component; its functionName
            // stays as set on the prefab.
            receive.target = base.gameObject;

            UIDragObject DigObj = GB_DailyAward.GetComponent<UIDragObject>();


            if (type == 4)
            {
                DigObj.target = GBGifts.transform;
            }
            else
            {
                DigObj.target = GBAward_xiangqing.transform;
            }

            i = i + 1;
            key = key + 1;
        }

        if (preaward > 0)
        {
            string txt = string.Empty;
            string tip = string.Empty;
            
            // preaward 1 formats text 6008 with the role level capped at the Login table's row
            // count; for example, level 80 with 60 rows gives 60. 2 uses text 6009 with arenarank,
            // 3 uses text 6010 with the title for the role's honor, and 4 uses text 9168. A value
            // above 4 shows a popup with empty texts.
            if (preaward == 1)   //***每日签到领取奖励****
            {
                int maxLv = Game.ClientRoleInfo.role_level;
                maxLv = maxLv > ExlDataMgr.Login.GetRowCount() ? ExlDataMgr.Login.GetRowCount() : maxLv;

                tip = ExlDataMgr.GetText(9118);
                string tet = ExlDataMgr.GetText(6008);
                txt = string.Format(tet, maxLv, RewardList.BuildStrByPBAward(awardtype));
            }
            else if (preaward == 2)//***竞技场奖励****
            {
                string tet = ExlDataMgr.GetText(6009);
                tip = ExlDataMgr.GetText(9119);
                txt = string.Format(tet, arenarank, RewardList.BuildStrByPBAward(awardtype));
            }
            else if (preaward == 3)//***群英会奖励***
            {
                string tet = ExlDataMgr.GetText(6010);
                tip = ExlDataMgr.GetText(9120);
                string preuser = ExlField_Title.GetTitle(Game.ClientRoleInfo.honor);
                txt = string.Format(tet, preuser, RewardList.BuildStrByPBAward(awardtype));
            }
            else if (preaward == 4)//***成功充值领取奖励***
            {
                string tet = ExlDataMgr.GetText(9168);
                tip = ExlDataMgr.GetText(9167);
                txt = string.Format(tet, string.Empty, RewardList.BuildStrByPBAward(awardtype));
            }

            GameObject a = _CityHall;
            AutoMessageBox Msg = new AutoMessageBox();

            Msg.Show(txt, tip, a, a, -500);

            // Two requests follow each popup: a refresh with 0, then a -1 request like the one
            // Start sends.
            GameSendMsg.DailyAward_bw(0);    //刷新请求消息

            GameSendMsg.DailyAward_bw(-1);
        }
    }


    /// <summary>
    /// Button handler. It reads GB_GiftPrefabUI from the clicked object's parent and sends its
    /// GbAgiftId, the Meed type set by Click_paixu; it does nothing when the parent has no
    /// GB_GiftPrefabUI.
    /// </summary>
    void DrawgoBt(GameObject obj)
    {
        GB_GiftPrefabUI Ay = obj.transform.parent.GetComponent<GB_GiftPrefabUI>();
        if (Ay != null)
        {
           GameSendMsg.DailyAward_bw(Ay.GbAgiftId); //发送请求活动奖励
        }
    }

    /// <summary>
    /// 显示段位所能获取奖励
    /// </summary>
    /// <returns></returns>
    public string PvpAwdlist()
    {
        // Finds the title index for the role's honor, and -1 yields an empty string. It scans
        // every CompetReward row, looking each one up by its Id column. For each row with
        // CompetType 1 and LvMax equal to that index, it appends text 3005, '*' and the Reward_1_1
        // amount in NGUI color markup. Reward_1_1 must parse as an int, or int.Parse throws.
        int rankIndex = ExlField_Title.GetId(Game.ClientRoleInfo.honor);
        if (rankIndex == -1)
        {
            return string.Empty;
        }
        string str = string.Empty;
        for (int i = 0; i <= ExlDataMgr.CompetReward.GetRowCount() - 1; i++)
        {
            int Index = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Id);
            ExlRow_bw row = ExlDataMgr.CompetReward.GetRowByIndex(Index);
            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_CompetReward.CompetType) == 1 && (int)row.GetRowField(ExlField_CompetReward.LvMax) == rankIndex)
                {
                    int id = int.Parse(row.GetRowField(ExlField_CompetReward.Reward_1_1).ToString());
                str = str + ExlDataMgr.GetText(3005) + "*" + "[cc8c14]" + id + "[-]";
                }
            }
        }
        return str;
    }

    /// <summary>
    /// 显示多人竞技场所能获取奖励
    /// </summary>
    /// <returns></returns>
    public string PvaiAwdlist()
    {
        // Uses the stored arena rank and appends text 4031 with the Reward_1_1 amount for every
        // CompetType 2 row whose inclusive range LvMin to LvMax contains it. Example: rank 15
        // matches a row with LvMin 11 and LvMax 20, but not one with 21 to 30. Several matching
        // rows are concatenated with no separator.
        int rankIndex = Game.GbullMgr.PvaiRoleRank;
        string str = string.Empty;
        for (int i = 0; i <= ExlDataMgr.CompetReward.GetRowCount() - 1; i++)
        {
            int Index = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Id);
            ExlRow_bw row = ExlDataMgr.CompetReward.GetRowByIndex(Index);
            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_CompetReward.CompetType) == 2)
                {
                    int maxId = (int)row.GetRowField(ExlField_CompetReward.LvMax);
                    int minId = (int)row.GetRowField(ExlField_CompetReward.LvMin);
                    if (minId <= rankIndex && maxId >= rankIndex)
                    {
                        int id = int.Parse(row.GetRowField(ExlField_CompetReward.Reward_1_1).ToString());
                        str = str + ExlDataMgr.GetText(4031) + "*" + "[cc8c14]" + id + "[-]";
                    }
                }
            }
        }
        return str;
    }
}
