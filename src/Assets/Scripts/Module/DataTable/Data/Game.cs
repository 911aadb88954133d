/*
 * Central client-side hub, reached through Singleton<Game>, that holds the logged-in account's
 * state (role info, day and data counters, gate list, system chat buffer) and owns the feature
 * managers. It also exposes many static Monitor…/…_bw methods that other code calls to raise
 * instance events for UI listeners; most resolve the singleton and invoke their event only when
 * something is subscribed, and some first update stored state. InitGame_bw has to run before the
 * manager accessors are used: it loads the data tables, then ClearLocalData_bw builds fresh
 * per-account managers, then the socket state listener is registered. Update is meant to run once
 * per frame (it uses Time.deltaTime): it drains socket messages and ticks cooldowns and the
 * online-hang countdown. Static helpers parse scene JSON into monster, cargo and trap lists,
 * reorder server lists from saved preferences, and turn server push entries into local
 * notification times.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using socket_struct;

/// <summary>
/// Built through Singleton&lt;Game&gt; with an empty constructor, so every manager field that has
/// no initializer stays null until InitGame_bw runs ClearLocalData_bw.
/// </summary>
public class Game : Singleton<Game>
{
    /// <summary>
    /// Receives the previous _CurStatus each time LoadSceneLevel_bw or LoadSceneLevelAsync_bw
    /// switches status, so LastStatus trails the scene loaders by one transition; the CurStatus
    /// setter changes _CurStatus without updating it.
    /// </summary>
    GameClientStatus_bw _LastStatus;
    /// <summary>
    /// Drives IsPlaying, and through it cooldown ticking in Update, and selects the branch taken in
    /// CNetWorkListener_bw when the socket reports status 4.
    /// </summary>
    GameClientStatus_bw _CurStatus;
    public int CurFundCount;
    /// <summary>
    /// Exposed as GainLoginServerIP; within this class it is only stored and read.
    /// </summary>
    bool _CheckGetLoginServerIP;
    /// <summary>
    /// Exposed as LoginGameStatus; ClearLocalData_bw puts it back to 0.
    /// </summary>
    int _LoginStatus;
    public bool _IsChangeAccount;
    /// <summary>
    /// While true, ClearLocalData_bw keeps _CurRoleInfo instead of nulling it, so role info
    /// survives a role switch.
    /// </summary>
    public bool _IsChangeRole;
    public bool _IsDownJoyChangeAccount;
    //服务器信息
    public List<StructGateInfo> _GateInfoList;
    public long _RoleId;
    /// <summary>
    /// 团战
    /// </summary>
    public StructNewLand _TeamBattleLand;
    public bool _TeamBattlePVP;
    /// <summary>
    /// Copy id of a pending offline hang. EnterGameHallProcess_bw consumes it and sets it back to 0
    /// whether or not the scene data could be read, and ClearLocalData_bw also zeroes it.
    /// </summary>
    public int _OfflineHangCopyID;
    /// <summary>
    /// Latest exp value from MonitorOnlineHangGetExp_bw; zeroed when online hang is cancelled and
    /// in ClearLocalData_bw.
    /// </summary>
    public long _OnlineHangGetExp;
    /// <summary>
    /// Remaining online-hang time in seconds. MonitorOnlineHangBegin_bw sets it, Update subtracts
    /// Time.deltaTime while it is above 0, and cancel or reset sets it to 0.
    /// </summary>
    public float _OnlineHangLastTime;
    List<int> _CurAchieveType;
    List<int> _ClickAchieveType;
    List<StructMall> _MallInfoList;
    List<StructItemCount> _ItemCountNum;
    List<StructLand> _GardenTypeList;
    int _CurAchievementType;
    /// <summary>
    /// The apple-tree counters here are written through their Cur…/Max… properties by
    /// MonitorResetAppleTree_bw and MonitorShakeAppleTree_bw; the shake handler compares stored
    /// values with incoming ones to decide which events fire.
    /// </summary>
    int _AppleTreeExploitDayCount;
    int _AppleTreeMoneyDayCount;
    int _MaxAppleTreeDayCount;
    int _AppleTreeFreeMoneyCount;
    /// <summary>
    /// Exposed as CurGardenTidiCount; ClearLocalData_bw resets it to 0.
    /// </summary>
    int _GardenTidiCount;
    int _AppleTreeFreeExploitCount;
    /// <summary>
    /// Static, so one table is shared by every Game instance. GainAudioClip_bw reads it, and the
    /// finalizer clears it and sets it to null.
    /// </summary>
    public static Dictionary<string, AudioClip> _AudioClipList;
    /// <summary>
    /// Offline exp that arrived before the city manager was initialised. EnterGameHallProcess_bw
    /// raises GetOfflineExpEvt with it once and then zeroes it; 0 means nothing is pending.
    /// </summary>
    public long _OfflineExpToShow;
    /// <summary>
    /// Backing field of the static NextScene property; LoadSceneLevelAsync_bw stores the real
    /// target scene here before switching to the Loading scene.
    /// </summary>
    String _FollowingScene;
    /// <summary>
    /// The manager fields from here to _CurRoleInfo have no initializer. ClearLocalData_bw creates
    /// new instances of most of them on every call, so any reference cached elsewhere keeps
    /// pointing at the previous object after a reset.
    /// </summary>
    TowerManager_bw _TowerUpMgr;
    GlyphsManager_bw _GlyphsMgr;
    GemManager_bw _JewelMgr;
    DragPearlManager_bw _DragonMgr;
    AlchemyManger_bw _AngelMgr;
    AttManager_bw _AttrMgr;
    GBullManager_bw _GBullMgr;
    GBNewActivity_bw _GBNewAcyMgr;
    InforManager_bw _InforMgr;
    GardenManager _GardenMgr;
    FriendsRewardManager_bw _FriendRewardMgr;
    MagicalActivityManager _MagicAvtivityMgr;
    PetanimalManager _PetanimalMgr;
    ChatSpeed _ChatSpeed;
    /// <summary>
    /// Not rebuilt by ClearLocalData_bw; the MultiplePVE getter fills it lazily from the scene
    /// object named PVEMore.
    /// </summary>
    PVEMoreMgr_bw _MultiplePveMgr;
    PlayerSkillMgr_bw _RoleSkillList;
    BattleProperties_bw _CurSceneAttr;
    BattleSystemManager _BattleSysMgr;
    /// <summary>
    /// Ticked by Update only while IsPlaying() returns true.
    /// </summary>
    SystemCD2 _CoolDownMgr;
    BattlePlayerData_bw _RoleBattleData;
    /// <summary>
    /// Exposed as ClientRoleInfo; ClearLocalData_bw nulls it unless _IsChangeRole is set.
    /// </summary>
    StructRoleInfo _CurRoleInfo;
    /// <summary>
    /// 角色信息
    /// </summary>
    List<StructRoleSchema> _RoleDataList;
    /// <summary>
    /// Both this and _ItemDataList are replaced with new instances by ClearLocalData_bw.
    /// </summary>
    ClientStockTake_bw _StockTake;
    ClientItemPublican _ItemDataList;
    /// <summary>
    /// 团战场景结束领取奖励信息
    /// </summary>
    public S2CUnionWarReward _TeamBattleLandAwardReceive;
    public int _TeamBattleSuportAwardReceive;
    /// <summary>
    /// Only read and written through LocalGameVersion; this class never creates it.
    /// </summary>
    VersionManager_bw _VersionMgr;
    /// <summary>
    /// MonitorGainGateList_bw fills this together with _TokenStr and _OtherServerID.
    /// </summary>
    public long _UserID;
    public int _ServerID;
    public static int _NPCShopType;
    public static int _NetRoleHideStatus;
    public static Vector3 _RolePos;
    public static Vector3 _TeamBattleCItyRolePos;
    /// <summary>
    /// Set to true by InitGame_bw, which also returns it.
    /// </summary>
    bool _CheckHasInited;
    /// <summary>
    /// Emptied in ClearLocalData_bw.
    /// </summary>
    public List<int> _FundLevel = new List<int>();
    public int _PaintingBegin = 1;
    public string _OtherServerID = String.Empty;
    public string _TokenStr = String.Empty;
    public List<S2CStructCount> _HeroCopyCountInfoList = new List<S2CStructCount>();
    /// <summary>
    /// 匹配PVP
    /// </summary>
    public int _TeamBattlePVPTeamId = -1;
    /// <summary>
    /// Id/count pairs. GainDataCountByID_bw reads them, MonitorUpdateDataCount_bw updates or
    /// appends entries, and ClearLocalData_bw empties the list.
    /// </summary>
    public List<StructCount> _DataCountList = new List<StructCount>();
    /// <summary>
    /// GainDayCountByType_bw reads this list. MonitorUpdateDayCount_bw changes matching entries in
    /// place, and MonitorResetDayCount_bw replaces the whole list.
    /// </summary>
    public List<StructDayCount> _DayCountInfoList = new List<StructDayCount>();
    /// <summary>
    /// 补偿数据表
    /// </summary>
    List<StructCompensate> _CompenSatelist = new List<StructCompensate>();
    List<S2CStructSnsReward> _SnsRewardList = new List<S2CStructSnsReward>();
    List<StructTiming> _EnergyRewardList = new List<StructTiming>();
    /// <summary>
    /// Created once and exposed through GuideMgr. On reset it is emptied by ClearAll_bw, not
    /// replaced, so the same instance lives as long as this Game.
    /// </summary>
    BeginnerGuideMgr _BeginnerGuideMgr = new BeginnerGuideMgr();
    /// <summary>
    /// Last game master message, written by MonitorGameMasterNotify_bw through GMChatInfo and reset
    /// to empty by ClearLocalData_bw.
    /// </summary>
    string _GMChatInfo = string.Empty;
    /// <summary>
    /// System chat lines stored as ChatCellData by ShowSysMsg_bw. Its size is capped just above
    /// ChatUI_bw._MaxItemCount, and ClearLocalData_bw empties it.
    /// </summary>
    ArrayList _ChatContentList = new ArrayList();
    public FriendManager_bw _FriendMgr = new FriendManager_bw();
    S2CStructFriendList _FriendInfoList = new S2CStructFriendList();
    /// <summary>
    /// 大厅人物信息
    /// </summary>
    List<StructPlayerInfo> _NetPlayerList = new List<StructPlayerInfo>();
    List<StructPlayerInfo> _PlayerInfoList = new List<StructPlayerInfo>();
    /// <summary>
    /// The managers created from here down are kept for the life of this Game. ClearLocalData_bw
    /// empties or reinitialises some of them in place rather than replacing them.
    /// </summary>
    AssistantManager _AssistantMgr = new AssistantManager();
    TradeUnion_bw _TradeUnionMgr = new TradeUnion_bw();
    ChartsMgr_bw _ChartsMgr = new ChartsMgr_bw();
    RevengeMgr _RevengeMgr = new RevengeMgr();
    MallPromotionMgr _PromotionMgr = new MallPromotionMgr();
    BattleVSPlayer_bw _BattleVSPlayer = new BattleVSPlayer_bw();
    VipManager_bw _VIPMgr = new VipManager_bw();
    GameQuestManager_bw _QuestMgr = new GameQuestManager_bw();
    GameBase _ClientInfo = new GameBase();
    /// <summary>
    /// Owns the socket. Update pumps its messages, InitData_bw gives it the message handler,
    /// InitGame_bw registers CNetWorkListener_bw on it, and the finalizer closes it.
    /// </summary>
    SocketNetWorkMgr_bw _SocketNetWorkMgr = new SocketNetWorkMgr_bw();
    MallFriendMgr _mallFriendMgr = new MallFriendMgr();
    EggLogicManager _eggMgr = new EggLogicManager();          // 动物蛋逻辑类
    ItemDestroyTimeMgr _timeItemMgr = new ItemDestroyTimeMgr();
    BillboardManager _BillboardMgr = new BillboardManager();
    DiamondBuyMgr _DiamondBuyMgr = new DiamondBuyMgr();
    AchievementMgr _achievementMgr = new AchievementMgr();
    /// <summary>
    /// Emptied by ClearLocalData_bw.
    /// </summary>
    public List<int> LimitActivityList = new List<int>();

    public Game()
    {
    }

    /// <summary>
    /// While true, CNetWorkListener_bw does not raise NetDisconnectEvt for an in-game socket status
    /// 4.
    /// </summary>
    public static bool _IsLoginOtherPlace = false;
    /// <summary>
    /// A one-shot skip request. The next BattleScene load that finds a movie consumes it, resets it
    /// to false and leaves _NeedToPlayMovie false.
    /// </summary>
    public static bool _StopPlayMovie = false;
    /// <summary>
    /// Set by LoadSceneLevelAsync_bw when a BattleScene has a movie and no skip was requested.
    /// </summary>
    public static bool _NeedToPlayMovie = false;
    public static bool _IsDownLoadResourceInBack = false;           //后台下载中的状态判断
    public static bool _IsWholeClientVersion = false;               //客户端需要更新的状态判断
    public static bool _HasGodFriendList = false;
    public static int _DesCityTriggerID = -1;
    public static int _DesCityNPCID = -1;
    public static int _DesGameCityID = -1;
    public static int _CurGameCityID = 1;
    public static bool _HasLoadedAudioClip = false;
    /// <summary>
    /// Static, so shared across instances; exposed as Lamp and Reset in ClearLocalData_bw.
    /// </summary>
    static CLamp _LampMgr = new CLamp();   // 是否使用灯光
    public static int _ShakeStatus = 0;
    /// <summary>
    /// 音效大小值0.000～1.000，和UISlider滑块进行值交换
    /// </summary>
    public static float _SoundVolume = 1.0f;
    public static int _VisibleRoleNum = 20;
    public static int OnlineCurActType = -1;
    public static int OnlineCurActReward = 0;
    public static int CheckFirstCharge = 1;
    public static int GetFirstChargeReward = 1;
    public static bool ShowOnlineHangInfo = true;
    public static bool StartAutoHangTimer = false;
    /// <summary>
    /// Becomes true, with OnlineHangTotalExp holding the total, when online hang is cancelled. It
    /// is cleared again by the begin handler, by the claim handler and by ClearLocalData_bw.
    /// </summary>
    public static bool CanGainOnlineHangReward = false;
    public static long OnlineHangTotalExp = 0;
    public static int HighActiveBattleID = -1;
    public static bool IsFromHighActiveUI = false;

    #region gb登陆相关信息
    public static string _AccessToken = null; //accessToken、serverConnId、secretKey在登陆中获取到的
    public static string _ServerConnId = null;
    public static string _SecretKey = null;
    public static int _payMoney = -1; //支付货币类型
    public static string _uId = null; //支付厂家的userId
    public static string _otherId = null; //支付服务器的userId
    public static string _ckPhoneNum = null; //安卓充话费填入的渠道分配手机号码
    #endregion

    #region 数据刷新接口

    public event OnRefresMalls_bw RefresMalls;
    /// <summary>
    /// Pattern used by nearly every static raiser in this class: resolve the singleton, then invoke
    /// the event only if it has subscribers. With no subscribers the call does nothing and its
    /// arguments are dropped.
    /// </summary>
    public static void RefresMalls_bw()
    {
        if (Singleton<Game>.instance.RefresMalls != null)
        {
            Singleton<Game>.instance.RefresMalls();
        }
    }
    public delegate void OnRefresMalls_bw();

    public event OnFriendsMallBuySucc_bw FriendsMallBuySucc;
    /// <summary>
    /// Passes the bought item straight to FriendsMallBuySucc listeners.
    /// </summary>
    public static void FriendsMallBuySucc_bw(StructItemCountStr item)
    {
        if (Singleton<Game>.instance.FriendsMallBuySucc != null)
        {
            Singleton<Game>.instance.FriendsMallBuySucc(item);
        }
    }
    public delegate void OnFriendsMallBuySucc_bw(StructItemCountStr item);

    //活动角标变化
    public event OnActivityBadgeChange ActivityBadgeChangeEvt;
    public static void ActivityBadgeChange()
    {
        if (Singleton<Game>.Instance.ActivityBadgeChangeEvt != null)
        {
            Singleton<Game>.Instance.ActivityBadgeChangeEvt();
        }
    }
    public delegate void OnActivityBadgeChange();

    public event OnS2CGardenFreeLand_bw GardenFreeLand;
    public static void S2CGardenFreeLand_bw()
    {
        if (Singleton<Game>.instance.GardenFreeLand != null)
        {
            Singleton<Game>.instance.GardenFreeLand();
        }
    }
    public delegate void OnS2CGardenFreeLand_bw();

    public event OnSpiritUpdate_bw SpiritUpdate;
    public static void S2cSpiritUpdate_bw()
    {
        if (Singleton<Game>.instance.SpiritUpdate != null)
        {
            Singleton<Game>.instance.SpiritUpdate();
        }
    }
    public delegate void OnSpiritUpdate_bw();

    public event OnLifeStoneSuccess_bw LifeStoneSuccess;
    public static void AchLifeStoneSuccess_bw()
    {
        if (Singleton<Game>.instance.LifeStoneSuccess != null)
        {
            Singleton<Game>.instance.LifeStoneSuccess();
        }
    }
    public delegate void OnLifeStoneSuccess_bw();

    public event OnEffectStop_bw EffectStop;
    public static void EffectStop_bw()
    {
        if (Singleton<Game>.instance.EffectStop != null)
        {
            Singleton<Game>.instance.EffectStop();
        }
    }
    public delegate void OnEffectStop_bw();

    public event OnTiMingRewardListReward TiMingRewardListReward;
    /// <summary>
    /// Forwards the timed reward id, its type and the reward list unchanged.
    /// </summary>
    public static void TiMingRewardListReward_bw(int TiMingRewardId, int TiMingRewardType, List<StructReward> TiMingRewards)
    {
        if (Singleton<Game>.instance.TiMingRewardListReward != null)
        {
            Singleton<Game>.instance.TiMingRewardListReward(TiMingRewardId, TiMingRewardType, TiMingRewards);
        }
    }
    public delegate void OnTiMingRewardListReward(int TiMingRewardId, int TiMingRewardType, List<StructReward> TiMingRewards);

    public event OnTiMingRewardList TiMingRewardList;
    public static void TiMingRewardList_bw()
    {
        if (Singleton<Game>.instance.TiMingRewardList != null)
        {
            Singleton<Game>.instance.TiMingRewardList();
        }
    }
    public delegate void OnTiMingRewardList();

    // 成就领取事件
    public event AchieveGotDelegate AchieveGotEvt;
    /// <summary>
    /// Raises AchieveGotEvt with the achievement info exactly as received.
    /// </summary>
    public static void OnAchieveGot(S2CStructAchieveInfo info)
    {
        if (Singleton<Game>.instance.AchieveGotEvt != null)
        {
            Singleton<Game>.instance.AchieveGotEvt(info);
        }
    }
    public delegate void AchieveGotDelegate(S2CStructAchieveInfo info);

    public event OnGetSnsRewardSucc_bw SnsRewardSucc;
    public static void GetSnsRewardSucc_bw(S2CStructSnsReward OneSnsReward)
    {
        if (Singleton<Game>.instance.SnsRewardSucc != null)
        {
            Singleton<Game>.instance.SnsRewardSucc(OneSnsReward);
        }
    }
    public delegate void OnGetSnsRewardSucc_bw(S2CStructSnsReward OneSnsReward);

    public event OnGetSnsReward_bw SnsReward;
    public static void GetSnsReward_bw()
    {
        if (Singleton<Game>.instance.SnsReward != null)
        {
            Singleton<Game>.instance.SnsReward();
        }
    }
    public delegate void OnGetSnsReward_bw();

    public event OnGetBattleActyScore_bw BattleActyScore;
    public static void GetBattleActyScore_bw()
    {
        if (Singleton<Game>.instance.BattleActyScore != null)
        {
            Singleton<Game>.instance.BattleActyScore();
        }
    }
    public delegate void OnGetBattleActyScore_bw();

    public event OnGetBattleActyReward_bw BattleActyReward;
    public static void GetBattleActyReward_bw(StructCopyActivityReward battleActyReward)
    {
        if (Singleton<Game>.instance.BattleActyReward != null)
        {
            Singleton<Game>.instance.BattleActyReward(battleActyReward);
        }
    }
    public delegate void OnGetBattleActyReward_bw(StructCopyActivityReward battleActyReward);

    public event OnCompenSateReward_bw CompenSateReward;
    public static void CompenSateReward_bw(int compensateId, List<StructReward> compenSateRewards)
    {
        if (Singleton<Game>.instance.CompenSateReward != null)
        {
            Singleton<Game>.instance.CompenSateReward(compensateId, compenSateRewards);
        }
    }
    public delegate void OnCompenSateReward_bw(int compensateId, List<StructReward> compenSateRewards);

    public event OnCompenSateList_bw CompenSateList;
    public static void CompenSateList_bw()
    {
        if (Singleton<Game>.instance.CompenSateList != null)
        {
            Singleton<Game>.instance.CompenSateList();
        }
    }
    public delegate void OnCompenSateList_bw();

    public event OnMagicPoint_bw MagicPoint;
    public static void MagicPoint_bw()
    {
        if (Singleton<Game>.instance.MagicPoint != null)
        {
            Singleton<Game>.instance.MagicPoint();
        }
    }
    public delegate void OnMagicPoint_bw();

    public event OnActyEnterEggBattle_bw GetActyEnterEggBattle;
    public static void ActyEnterEggBattle_bw()
    {
        if (Singleton<Game>.instance.GetActyEnterEggBattle != null)
        {
            Singleton<Game>.instance.GetActyEnterEggBattle();
        }
    }
    public delegate void OnActyEnterEggBattle_bw();

    public event OnActyEggBattle_bw GetActyEggBattle;
    /// <summary>
    /// Forwards the key/value list of eggs to show to GetActyEggBattle listeners.
    /// </summary>
    public static void ActyEggBattle_bw(List<StructStringKeyValue> showEgg)
    {
        if (Singleton<Game>.instance.GetActyEggBattle != null)
        {
            Singleton<Game>.instance.GetActyEggBattle(showEgg);
        }
    }
    public delegate void OnActyEggBattle_bw(List<StructStringKeyValue> showEgg);

    public event OnGetRandomRoleName GetRandomNameEvt;
    /// <summary>
    /// Hands the server-generated name to GetRandomNameEvt listeners; nothing is stored here.
    /// </summary>
    public static void MonitorGetRandomRoleName(string tempName)
    {
        if (Singleton<Game>.instance.GetRandomNameEvt != null)
        {
            Singleton<Game>.instance.GetRandomNameEvt(tempName);
        }
    }
    public delegate void OnGetRandomRoleName(string tempName);

    /// <summary>
    /// 把服务器发来的时间(XX时XX分)和天数换算成推送时间(秒)
    /// </summary>
    /// <param name="timeInfo"></param>
    /// <param name="dayNum"></param>
    /// <returns></returns>
    private static long GetAccurateTimeTicks(string timeInfo, int dayNum)
    {
        // timeInfo must look like "HH:MM". Empty pieces are dropped, so a missing minute part
        // makes timeList[1] throw IndexOutOfRangeException, and a non-numeric part makes int.Parse
        // throw.
        char[] separater = { ':' };
        string[] timeList = timeInfo.Split(separater, StringSplitOptions.RemoveEmptyEntries);

        // The base is current seconds from the client's server-time source, while the offsets
        // below use the device clock (DateTime.Now). Seconds within the current minute are not
        // adjusted.
        long presentSecond = Singleton<Game>.Instance.CInfo.ServerTime.GetClientChinaTimeMills() / 1000;
        int hour = int.Parse(timeList[0]);
        int min = int.Parse(timeList[1]);
        // Target hour still ahead today: add the whole-hour gap, then correct by the minute gap.
        // Example: now 10:40, target 12:15 gives 2*3600 - 25*60 = 5700 s (1 h 35 min).
        if (hour > DateTime.Now.Hour)
        {
            presentSecond += (hour - DateTime.Now.Hour) * 3600;
            if (min > DateTime.Now.Minute)
            {
                presentSecond += (min - DateTime.Now.Minute) * 60;
            }
            else if (min < DateTime.Now.Minute)
            {
                presentSecond -= (DateTime.Now.Minute - min) * 60;
            }
        }
        else if (hour < DateTime.Now.Hour)
        {
            // Target hour already passed: roll over to tomorrow. Example: now 22:10, target 08:30
            // gives (24 - 22 + 8)*3600 + 20*60 = 37200 s (10 h 20 min).
            presentSecond += (24 - DateTime.Now.Hour + hour) * 3600;
            if (min > DateTime.Now.Minute)
            {
                presentSecond += (min - DateTime.Now.Minute) * 60;
            }
            else if (min < DateTime.Now.Minute)
            {
                presentSecond -= (DateTime.Now.Minute - min) * 60;
            }
        }
        else
        {
            // Same hour: a later minute fires later in this hour. An earlier minute rolls to
            // tomorrow as 23 h plus (60 - now + target) minutes; for example, now 10:40 and target
            // 10:15 gives 82800 + 35*60 = 84900 s. An equal minute adds nothing, so the time is
            // now.
            if (min > DateTime.Now.Minute)
            {
                presentSecond += (min - DateTime.Now.Minute) * 60;
            }
            else if (min < DateTime.Now.Minute)
            {
                presentSecond += 3600 * 23;
                presentSecond += (60 - DateTime.Now.Minute + min) * 60;
            }
        }

        // Adds dayNum whole days on top. MonitorDevicePushMsg passes push.count - 1, so a count of
        // 1 means the next occurrence computed above.
        presentSecond += dayNum * 86400;
        return presentSecond;
    }

    /// <summary>
    /// Maps server push entries to local notifications, using each entry's 1-based position as its
    /// notification id. Reordering the server list therefore moves entries to different ids.
    /// </summary>
    public static void MonitorDevicePushMsg(List<StructDevicePush> pushMsgList)
    {
        int id = 1;
        foreach (StructDevicePush push in pushMsgList)
        {
            // Type 1: param1 is a clock time "HH:MM". A count of 0 or less cancels this id;
            // otherwise the entry is scheduled at the next occurrence plus count - 1 days.
            if (push.push_type == 1)
            {
                if (push.count <= 0)
                {
                    Singleton<PluginMgr>.Instance.CancelMessage(id);
                }
                else
                {
                    long timer = GetAccurateTimeTicks(push.param1, push.count - 1);
                    Singleton<PluginMgr>.Instance.PushMessage(id, timer, push.content);
                }
            }
            else if (push.push_type == 2)
            {
                // Type 2: param1 is read as a relative delay "H:M" added to the current
                // server-based seconds, so "1:30" schedules 5400 s from now. Here count only
                // decides between cancelling and scheduling.
                if (push.count <= 0)
                {
                    Singleton<PluginMgr>.Instance.CancelMessage(id);
                }
                else
                {
                    char[] separater1 = { ':' };
                    string[] timeRange = push.param1.Split(separater1, StringSplitOptions.RemoveEmptyEntries);
                    long alarmTime = Singleton<Game>.Instance.CInfo.ServerTime.GetClientChinaTimeMills() / 1000;
                    int hours = int.Parse(timeRange[0]);
                    int minutes = int.Parse(timeRange[1]);
                    alarmTime += hours * 60 * 60;
                    alarmTime += minutes * 60;
                    Singleton<PluginMgr>.Instance.PushMessage(id, alarmTime, push.content);
                }
            }
            // Incremented for every entry, including cancelled ones and push types other than 1
            // and 2, so ids always follow list position.
            id++;
        }
    }

    /// <summary>
    /// 推送奖励结果
    /// </summary>
    public event ClickQuestDailyRewardResp_bw ClickQuestDailyReward;
    /// <summary>
    /// Forwards the daily quest reward list to ClickQuestDailyReward listeners.
    /// </summary>
    public static void ClickQuestDailyReward_bw(List<StructReward> qReward)
    {
        if (Singleton<Game>.instance.ClickQuestDailyReward != null)
        {
            Singleton<Game>.instance.ClickQuestDailyReward(qReward);
        }
    }
    public delegate void ClickQuestDailyRewardResp_bw(List<StructReward> qReward);

    /// <summary>
    /// 每日任务领取
    /// </summary>
    public event MissionDailyGetResp_bw MissionDailyGet;
    public static void MissionDailyGet_bw(int questId)
    {
        if (Singleton<Game>.instance.MissionDailyGet != null)
        {
            Singleton<Game>.instance.MissionDailyGet(questId);
        }
    }
    public delegate void MissionDailyGetResp_bw(int questId);

    /// <summary>
    /// 发送提示
    /// </summary>
    public event CreatMessBoxsResp_bw CreatMessBox;
    /// <summary>
    /// Passes the raw server error code on; turning it into text is left to the listener.
    /// </summary>
    public static void CreatMessBox_bw(int errCode)
    {
        if (Singleton<Game>.instance.CreatMessBox != null)
        {
            Singleton<Game>.instance.CreatMessBox(errCode);
        }
    }
    public delegate void CreatMessBoxsResp_bw(int errCode);

    /// <summary>
    /// 可以发送体力
    /// </summary>
    public event FriendsSendEnergyResp_bw SendEnergy;
    /// <summary>
    /// Forwards the role id of the friend that energy can be sent to.
    /// </summary>
    public static void FriendsSendEnergy_bw(long roleId)
    {
        if (Singleton<Game>.instance.SendEnergy != null)
        {
            Singleton<Game>.instance.SendEnergy(roleId);
        }
    }
    public delegate void FriendsSendEnergyResp_bw(long roleId);

    /// <summary>
    /// 可以领取体力
    /// </summary>
    public event FriendsGotEnergyResp_bw GotEnergy;
    public static void FriendsGotEnergy_bw(long roleId)
    {
        if (Singleton<Game>.instance.GotEnergy != null)
        {
            Singleton<Game>.instance.GotEnergy(roleId);
        }
    }
    public delegate void FriendsGotEnergyResp_bw(long roleId);

    /// <summary>
    /// 好友推送发送体力后，将消息置为已阅读
    /// </summary>
    public event FriendSendEnergyNoticeResp_bw SendEnergyNotice;
    /// <summary>
    /// Forwards the role id whose energy notice is to be marked as read.
    /// </summary>
    public static void FriendSendEnergyNotice_bw(long roleId)
    {
        if (Singleton<Game>.instance.SendEnergyNotice != null)
        {
            Singleton<Game>.instance.SendEnergyNotice(roleId);
        }
    }
    public delegate void FriendSendEnergyNoticeResp_bw(long roleId);

    /// <summary>
    /// 点击好友宝箱资源
    /// </summary>
    public event FdClickFriendsReward_bw ClickFriendsReward;
    /// <summary>
    /// Forwards the fund reward result to ClickFriendsReward listeners.
    /// </summary>
    public static void ClickFriendsReward_bw(S2CStructGotFundReward fdReward)
    {
        if (Singleton<Game>.instance.ClickFriendsReward != null)
        {
            Singleton<Game>.instance.ClickFriendsReward(fdReward);
        }
    }
    public delegate void FdClickFriendsReward_bw(S2CStructGotFundReward fdReward);

    /// <summary>
    /// 有奖励可以领取了
    /// </summary>
    public event FdInviteReward_bw FriendInviteReward;
    public static void FriendInviteReward_bw(List<StructReward> fInviteReward)
    {
        if (Singleton<Game>.instance.FriendInviteReward != null)
        {
            Singleton<Game>.instance.FriendInviteReward(fInviteReward);
        }
    }
    public delegate void FdInviteReward_bw(List<StructReward> fInviteReward);

    /// <summary>
    /// 好友亲密度
    /// </summary>
    public event FriendShipLab_bw FriendShipLab;
    /// <summary>
    /// Forwards the friendship value unchanged.
    /// </summary>
    public static void FriendShip_bw(int friendShip)
    {
        if (Singleton<Game>.instance.FriendShipLab != null)
        {
            Singleton<Game>.instance.FriendShipLab(friendShip);
        }
    }
    public delegate void FriendShipLab_bw(int friendShip);

    /// <summary>
    /// 个性签名
    /// </summary>
    public event FriendSignLab_bw SignLabSucc;
    /// <summary>
    /// Forwards the new signature text unchanged.
    /// </summary>
    public static void FriendSignLabSucc_bw(String SignLab)
    {
        if (Singleton<Game>.instance.SignLabSucc != null)
        {
            Singleton<Game>.instance.SignLabSucc(SignLab);
        }
    }
    public delegate void FriendSignLab_bw(String SignLab);

    /// <summary>
    /// 显示领取宝箱的奖励
    /// </summary>
    public event FundsRewardzxc_bw FundReward;
    public static void FundReward_bw(List<StructReward> pbawards)
    {
        if (Singleton<Game>.instance.FundReward != null)
        {
            Singleton<Game>.instance.FundReward(pbawards);
        }
    }
    public delegate void FundsRewardzxc_bw(List<StructReward> pbawards);

    public event OpenEquipCraftUIDelegate OpenEquipCraftUIEvt;
    /// <summary>
    /// The payload is an untyped object; listeners must cast it themselves.
    /// </summary>
    public static void MonitorOpenEquipCraftUI_bw(object obj)
    {
        if (Singleton<Game>.Instance.OpenEquipCraftUIEvt != null)
        {
            Singleton<Game>.Instance.OpenEquipCraftUIEvt(obj);
        }
    }
    public delegate void OpenEquipCraftUIDelegate(object obj);

    public event AuthSuccessDelegate OnAuthSuccessEvt;
    public static void MonitorProcessAuthSuccess_bw()
    {
        if (Singleton<Game>.instance.OnAuthSuccessEvt != null)
        {
            Singleton<Game>.instance.OnAuthSuccessEvt();
        }
    }
    public delegate void AuthSuccessDelegate();

    public event GetLoginIPDelegate GetLoginIpEvt;
    public static void MonitorGetLoginIp_bw()
    {
        if (Singleton<Game>.instance.GetLoginIpEvt != null)
        {
            Singleton<Game>.instance.GetLoginIpEvt();
        }
    }
    public delegate void GetLoginIPDelegate();

    /// 免费扫荡次数
    public event HeroCopyDayCountDelegate HeroCopyDayCountEvt;
    public static void MonitorHeroCopyDayCount_bw()
    {
        if (Singleton<Game>.instance.HeroCopyDayCountEvt != null)
        {
            Singleton<Game>.instance.HeroCopyDayCountEvt();
        }
    }
    public delegate void HeroCopyDayCountDelegate();

    public event HighActiveCopyDayCountDelegate HighActiveCopyDayCountEvt;
    public static void MonitorHighActiveCopyDayCount_bw()
    {
        if (Singleton<Game>.instance.HighActiveCopyDayCountEvt != null)
        {
            Singleton<Game>.instance.HighActiveCopyDayCountEvt();
        }
    }
    public delegate void HighActiveCopyDayCountDelegate();

    public event TowerUpdateDelegate TowerUpdateEvt;
    public static void MonitorTowerUpdate_bw()
    {
        if (Singleton<Game>.instance.TowerUpdateEvt != null)
        {
            Singleton<Game>.instance.TowerUpdateEvt();
        }
    }
    public delegate void TowerUpdateDelegate();

    public event TowerBuyCountDelegate TowerBuyCountEvt;
    public static void MonitorTowerBuyCount()
    {
        if (Singleton<Game>.instance.TowerBuyCountEvt != null)
        {
            Singleton<Game>.instance.TowerBuyCountEvt();
        }
    }
    public delegate void TowerBuyCountDelegate();

    public event GetCopyAwardDelegate GetCopyAwardEvt;
    public static void MonitorGetCopyAward_bw(List<StructChapterReward> chapterReward)
    {
        if (Singleton<Game>.instance.GetCopyAwardEvt != null)
        {
            Singleton<Game>.instance.GetCopyAwardEvt(chapterReward);
        }
    }
    public delegate void GetCopyAwardDelegate(List<StructChapterReward> chapterReward);

    public event AddFriendApplyDelegate AddFriendApplyEvt;
    /// <summary>
    /// Forwards the untyped data together with its GlobalMessageType, so listeners can tell how to
    /// read it.
    /// </summary>
    public static void MonitorAddFriendApply_bw(System.Object data, GlobalMessageType type)
    {
        if (Singleton<Game>.instance.AddFriendApplyEvt != null)
        {
            Singleton<Game>.instance.AddFriendApplyEvt(data, type);
        }
    }
    public delegate void AddFriendApplyDelegate(System.Object data, GlobalMessageType type);

    public event AddFriendApplySuccessDelegate AddFriendApplySuccessEvt;
    public static void MonitorAddFriendSuccess_bw()
    {
        if (Singleton<Game>.instance.AddFriendApplySuccessEvt != null)
        {
            Singleton<Game>.instance.AddFriendApplySuccessEvt();
        }
    }
    public delegate void AddFriendApplySuccessDelegate();

    public event OtherRoleEquipDelegate OtherRoleEquipEvt;
    public static void MonitorOtherRoleEquip_bw()
    {
        if (Singleton<Game>.instance.OtherRoleEquipEvt != null)
        {
            Singleton<Game>.instance.OtherRoleEquipEvt();
        }
    }
    public delegate void OtherRoleEquipDelegate();

    public event AddFriendDelegate AddFriendEvt;
    public static void MonitorAddFriend_bw()
    {
        if (Singleton<Game>.instance.AddFriendEvt != null)
        {
            Singleton<Game>.instance.AddFriendEvt();
        }
    }
    public delegate void AddFriendDelegate();

    public event RemoveFriendDelegate MonitorRemoveFriend_bw;
    public delegate void RemoveFriendDelegate();
    public static void DoRemoveFriend()
    {
        if (Singleton<Game>.instance.MonitorRemoveFriend_bw != null)
        {
            Singleton<Game>.instance.MonitorRemoveFriend_bw();
        }
    }

    public event UnloadSkillDelegate UnloadSkillEvt;
    public delegate void UnloadSkillDelegate(int skillId);
    /// <summary>
    /// Forwards the id of the skill that was unloaded.
    /// </summary>
    public static void MonitorUnloadSkill_bw(int skillId)
    {
        if (Singleton<Game>.instance.UnloadSkillEvt != null)
        {
            Singleton<Game>.instance.UnloadSkillEvt(skillId);
        }
    }

    /// <summary>
    /// 集市－加入黑名单
    /// </summary>
    public event SetFriendListDelegate SetFriendListEvt;
    public delegate void SetFriendListDelegate();
    public static void MonitorSetFriendList_bw()
    {
        if (Singleton<Game>.instance.SetFriendListEvt != null)
        {
            Singleton<Game>.instance.SetFriendListEvt();
        }
    }

    public event EnableBtnDelegate EnableBtnEvt;
    public static void MonitorEnableBtn_bw()
    {
        if (Singleton<Game>.instance.EnableBtnEvt != null)
        {
            Singleton<Game>.instance.EnableBtnEvt();
        }
    }
    public delegate void EnableBtnDelegate();

    /// <summary>
    /// 领取VIP奖励回调
    /// </summary>
    public event GainVIPAwardDelegate GainVIPAwardEvt;
    public static void MonitorGainVIPAward_bw(int Viplevel)
    {
        if (Singleton<Game>.instance.GainVIPAwardEvt != null)
        {
            Singleton<Game>.instance.GainVIPAwardEvt(Viplevel);
        }
    }
    public delegate void GainVIPAwardDelegate(int Viplevel);

    public event XiLianRuneDelegate XiLianRuneEvt;
    /// <summary>
    /// Forwards the item and the Enum_XiLian_Type of the operation performed.
    /// </summary>
    public static void MonitorXiLianRune_bw(ClientItem cItem, Enum_XiLian_Type type)
    {
        if (Singleton<Game>.instance.XiLianRuneEvt != null)
        {
            Singleton<Game>.instance.XiLianRuneEvt(cItem, type);
        }
    }
    public delegate void XiLianRuneDelegate(ClientItem cItem, Enum_XiLian_Type type);

    public event HeritageRuneDelegate HeritageRuneEvt;
    public static void MonitorHeritageRune_bw(ClientItem cItem)
    {
        if (Singleton<Game>.instance.HeritageRuneEvt != null)
        {
            Singleton<Game>.instance.HeritageRuneEvt(cItem);
        }
    }
    public delegate void HeritageRuneDelegate(ClientItem cItem);

    public event UpdateRuneStoneDelegate UpdateRuneStoneEvt;
    public static void MonitorUpdateRuneStone_bw()
    {
        if (Singleton<Game>.instance.UpdateRuneStoneEvt != null)
        {
            Singleton<Game>.instance.UpdateRuneStoneEvt();
        }
    }
    public delegate void UpdateRuneStoneDelegate();

    public event UpdateRuneOpenSizeDelegate UpdateRuneOpenSizeEvt;
    public static void MonitorUpdateRuneOpenSize_bw()
    {
        if (Singleton<Game>.instance.UpdateRuneOpenSizeEvt != null)
        {
            Singleton<Game>.instance.UpdateRuneOpenSizeEvt();
        }
    }
    public delegate void UpdateRuneOpenSizeDelegate();

    public event UpdateRuneInfoDelegate UpdateRuneInfoSizeEvt;
    public static void MonitorUpdateRuneInfoSize_bw()
    {
        if (Singleton<Game>.instance.UpdateRuneInfoSizeEvt != null)
        {
            Singleton<Game>.instance.UpdateRuneInfoSizeEvt();
        }
    }
    public delegate void UpdateRuneInfoDelegate();

    public event SelectJewelEquipDelegate SelectJewelEquipEvt;
    public static void MonitorSelectJewelEquip_bw(ClientItem cItem)
    {
        if (Singleton<Game>.Instance.SelectJewelEquipEvt != null)
        {
            Singleton<Game>.Instance.SelectJewelEquipEvt(cItem);
        }
    }
    public delegate void SelectJewelEquipDelegate(ClientItem cItem);

    public event MergeJewelDelegate MergeJewelEvt;
    public static void MonitorMergeJewel_bw()
    {
        if (Singleton<Game>.instance.MergeJewelEvt != null)
        {
            Singleton<Game>.instance.MergeJewelEvt();
        }
    }
    public delegate void MergeJewelDelegate();

    public event MakeJewelSlotDelegate MakeJewelSlotEvt;
    /// <summary>
    /// Forwards the item id and the slot that was opened.
    /// </summary>
    public static void MonitorMakeJewelSlot_bw(long itemID, int slotID)
    {
        if (Singleton<Game>.instance.MakeJewelSlotEvt != null)
        {
            Singleton<Game>.instance.MakeJewelSlotEvt(itemID, slotID);
        }
    }
    public delegate void MakeJewelSlotDelegate(long itemID, int slotID);

    public event EmbJewelDelegate EmbJewelEvt;
    /// <summary>
    /// Forwards the equipment id, the gem item id and the slot it went into.
    /// </summary>
    public static void MonitorEmbJewel_bw(long eqipid, long itemID, int slotID)
    {
        if (Singleton<Game>.Instance.EmbJewelEvt != null)
        {
            Singleton<Game>.Instance.EmbJewelEvt(eqipid, itemID, slotID);
        }
    }
    public delegate void EmbJewelDelegate(long eqipid, long itemID, int slotID);

    public event UnloadJewelDelegate UnloadJewelEvt;
    /// <summary>
    /// Raises UnloadJewelEvt with the equipment id and slot, despite this method's different naming
    /// style.
    /// </summary>
    public static void DoGemUnLoad(long equipid, int slotID)
    {
        if (Singleton<Game>.Instance.UnloadJewelEvt != null)
        {
            Singleton<Game>.Instance.UnloadJewelEvt(equipid, slotID);
        }
    }
    public delegate void UnloadJewelDelegate(long eqipid, int slotID);

    public event UpdateStarProDelegate UpdateStarProEvt;
    public static void MonitorUpdateStarPro_bw()
    {
        if (Singleton<Game>.instance.UpdateStarProEvt != null)
        {
            Singleton<Game>.instance.UpdateStarProEvt();
        }
    }
    public delegate void UpdateStarProDelegate();

    #endregion

    #region 聊天豪华公告委派
    /// <summary>
    /// 豪华公告委派
    /// </summary>
    /// <param name="role_name">角色名称 可以为空之为空字符串</param>
    /// <param name="type">类型 公会珍玩还是贵重物品</param>
    /// <param name="paramList">剩余参数列表 和TEXT表中对应</param>
    public static void MonitorSplurge_bw(string role_name, int type, List<string> paramList)
    {
        string result = string.Empty;
        // The template id is 10001 + (type - 1): type 1 reads text 10001 and type 3 reads 10003,
        // while a type of 0 or less reads ids below 10001.
        string text = ExlDataMgr.GetText(10001 + (type - 1));

        // With no role name, the parameters fill {0}, {1} and so on. If paramList is empty as
        // well, the template is shown unformatted, so literal braces in it survive.
        if (string.IsNullOrEmpty(role_name))
        {
            if (paramList.Count > 0)
            {
                string[] getParm = new string[paramList.Count];

                for (int i = 0; i < paramList.Count; i++)
                {
                    getParm[i] = paramList[i];
                }
                result = string.Format(text, getParm);
            }
            else
            {
                result = text;
            }
        }
        else
        {
            // The array is one longer than paramList because slot 0 holds the name. For example,
            // name "A" with params ["x", "y"] gives ["A", "x", "y"] for {0}, {1}, {2}.
            string[] getParm = new string[paramList.Count + 1];
            getParm[0] = role_name;
            int i = 1;
            foreach (string param in paramList)
            {
                getParm[i] = param;
                i++;
            }
            result = string.Format(text, getParm);
        }
        // The finished line goes to the affiche display with text id 0 and colour 1.
        MonitorAfficheDisplayCenter_bw(0, result, 1);
    }

    /// <summary>
    /// 活动状态消息通知
    /// </summary>
    public static void MonitorActivityStatus(int activityID, int activityStatus)
    {
        ExlRow_bw data = null;
        // Linear scan for the Activities row whose ID matches. IDs are parsed with int.Parse, so a
        // non-numeric ID throws.
        for (int i = 0; i < ExlDataMgr.Activities.GetRowCount(); i++)
        {
            data = ExlDataMgr.Activities.GetRowByNum(i);
            int id = int.Parse(data.GetRowField(ExlField_Activities.ID).ToString());
            if (id == activityID)
            {
                break;
            }
        }

        // data is still null only when the Activities table has no rows.
        if (data == null)
        {
            return;
        }

        string result = string.Empty;
        // A positive status shows the row's begin notice; zero or a negative value shows the end
        // notice.
        if (activityStatus > 0)
        {
            result = data.GetRowField(ExlField_Activities.BeginNotice).ToString();
        }
        else
        {
            result = data.GetRowField(ExlField_Activities.EndNotice).ToString();
        }

        MonitorAfficheDisplayCenter_bw(0, result, 1);

        // ActivityListEvt is raised after the notice, for both start and end.
        if (Singleton<Game>.Instance.ActivityListEvt != null)
        {
            Singleton<Game>.Instance.ActivityListEvt();
        }
    }
    public event ActivityListDelegate ActivityListEvt;
    public delegate void ActivityListDelegate();

    /// <summary>
    /// 已玩天数
    /// </summary>
    /// <param name="edc"></param>
    /// <returns></returns>
    public static int GainDayCountByType_bw(GC_PlayerDayCount_bw edc)
    {
        // Returns the count of the first entry whose type matches, or -1 when the type is absent.
        // -1 therefore means no data, not a zero count.
        foreach (StructDayCount counter in Singleton<Game>.Instance._DayCountInfoList)
        {
            if (counter.type == (int)edc)
            {
                return counter.count;
            }
        }

        return -1;
    }
    #endregion

    #region 计数相关
    public event GetOfflineExpDelegate GetOfflineExpEvt;
    public delegate void GetOfflineExpDelegate(long expValue);

    public event UpdateDayCountDelegate UpdateDayCountEvt;
    public delegate void UpdateDayCountDelegate(GC_PlayerDayCount_bw daycount);
    public event ResetDayCountDelegate ResetDayCountEvt;
    public delegate void ResetDayCountDelegate();
    public event UpdateDataCountDelegate UpdateDataCountEvt;
    public delegate void UpdateDataCountDelegate(GCPlayerCount_bw dataInfo);

    public event StartSlotMachineDelegate StartSlotMachineEvt;
    public delegate void StartSlotMachineDelegate(List<int> slots, StructReward award);
    /// <summary>
    /// An instance raiser, unlike most in this class, so callers need the Game instance itself.
    /// </summary>
    public void MonitorStartSlotMachine_bw(List<int> slots, StructReward award)
    {
        if (StartSlotMachineEvt != null)
        {
            StartSlotMachineEvt(slots, award);
        }
    }

    public int GainDataCountByID_bw(GCPlayerCount_bw id)
    {
        // The first matching id wins; -1 means the id has not been received yet.
        foreach (StructCount counter in _DataCountList)
        {
            if (counter.id == (int)id)
            {
                return counter.count;
            }
        }
        return -1;
    }

    public void MonitorUpdateDataCount_bw(StructCount dataInfo)
    {
        // Update-or-append. A matching StructCount is changed in place (the foreach assignment
        // compiles only because it is a reference type). Only an id not already present is
        // appended, so ids stay unique.
        foreach (StructCount counter in _DataCountList)
        {
            if (counter.id == dataInfo.id)
            {
                counter.count = dataInfo.count;
                break;
            }
        }
        if (!_DataCountList.Exists(c => c.id == dataInfo.id)) _DataCountList.Add(dataInfo);

        // The event carries only the id cast to GCPlayerCount_bw, not the count; the new value is
        // available through GainDataCountByID_bw.
        if (UpdateDataCountEvt != null)
        {
            UpdateDataCountEvt((GCPlayerCount_bw)dataInfo.id);
        }
    }

    public static void MonitorUpdateDayCount_bw(StructDayCount daycount)
    {
        // Only an existing type is updated; an unknown type is not added, UpdateDayCountEvt still
        // fires for it, and GainDayCountByType_bw keeps returning -1 for it.
        foreach (StructDayCount counter in Singleton<Game>.Instance._DayCountInfoList)
        {
            if (daycount.type == counter.type)
            {
                counter.count = daycount.count;
                break;
            }
        }
        if (Singleton<Game>.Instance.UpdateDayCountEvt != null)
        {
            Singleton<Game>.Instance.UpdateDayCountEvt((GC_PlayerDayCount_bw)daycount.type);
        }
    }

    public static void MonitorResetDayCount_bw(List<StructDayCount> dclist)
    {
        // Replaces the list reference, so any reference to the old list held elsewhere no longer
        // sees updates.
        Singleton<Game>.Instance._DayCountInfoList = dclist;
        if (Singleton<Game>.Instance.ResetDayCountEvt != null)
        {
            Singleton<Game>.Instance.ResetDayCountEvt();
        }
    }

    /// <summary>
    /// Stores the daily maximum and the two counters without raising any event, unlike
    /// MonitorShakeAppleTree_bw.
    /// </summary>
    public static void MonitorResetAppleTree_bw(int maxcountOfDay, int moneyNum, int exploitNum)
    {
        Singleton<Game>.instance.MaxAppleTreeDayCount = maxcountOfDay;
        Singleton<Game>.instance.CurAppleTreeMoneyDayCount = moneyNum;
        Singleton<Game>.instance.CurAppleTreeExploitDayCount = exploitNum;
    }
    #endregion

    #region 怪物数据解析
    public static string GainMonsterName_bw(int monsterID)
    {
        // Returns String.Empty when the Monsters row or its B_Name field is missing.
        ExlRow_bw monsterData = ExlDataMgr.Monsters.GetRowByIndex(monsterID);
        if (monsterData == null)
        {
            return String.Empty;
        }

        if (monsterData.GetRowField(ExlField_Monsters.B_Name) == null)
        {
            return String.Empty;
        }

        return monsterData.GetRowField(ExlField_Monsters.B_Name).ToString();
    }

    /// <summary>
    /// Returns the first entry with that ID, or null when the list is null or nothing matches.
    /// </summary>
    public static MonsterData_bw GainMonsterNum_bw(List<MonsterData_bw> monsterList, int monsterID)
    {
        if (monsterList != null)
        {
            foreach (MonsterData_bw monster in monsterList)
            {
                if (monster.ID == monsterID)
                {
                    return monster;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Adds num to the first entry with that ID and reports whether one was found. Unlike
    /// GainMonsterNum_bw it does not accept a null list.
    /// </summary>
    public static bool CheckMonsterByID_bw(List<MonsterData_bw> monsterList, int monsterID, int num)
    {
        foreach (MonsterData_bw monster in monsterList)
        {
            if (monster.ID == monsterID)
            {
                monster.num += num;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Expands one spawn entry into per-monster counts by cycling round-robin through the
    /// '#'-separated MonID list until the total is used up. Example: MonID "101#102" with MonNum 5
    /// gives 101 three times and 102 twice.
    /// </summary>
    public static void ParseMonsterObj_bw(List<MonsterData_bw> infoList, JSONObject jMonsterObj, int copyID)
    {
        if (jMonsterObj == null)
        {
            return;
        }

        // Pieces that are not numbers, including an empty piece from a trailing or doubled '#',
        // make int.Parse throw inside the loop.
        string monsterList = jMonsterObj["MonID"].ToString();
        int totalNum = 0;
        // MonNum (editor data) takes priority over num (portal structure). With neither key the
        // total stays 0 and nothing is added.
        if (jMonsterObj.ContainsKey("MonNum")) //编辑器中的数据
        {
            totalNum = int.Parse(jMonsterObj["MonNum"].ToString());
        }
        else if (jMonsterObj.ContainsKey("num"))// 增加传送门需要的结构体
        {
            totalNum = int.Parse(jMonsterObj["num"].ToString());
        }
        char[] separater = { '#' };
        string[] monsterIDs = monsterList.Split(separater);

        if (totalNum > 0)
        {
            if (infoList == null)
            {
                infoList = new List<MonsterData_bw>();
            }
            int curIdex = 0;
            while (totalNum > 0)
            {
                // Wrapping back to the first id after the last is what produces the round-robin
                // distribution.
                if (curIdex >= monsterIDs.Length)
                {
                    curIdex = 0;
                }
                int monsterId = int.Parse(monsterIDs[curIdex]);
                // An id of 0 or less logs a message and ends the loop, leaving the rest of the
                // total unassigned.
                if (monsterId > 0)
                {
                    MonsterData_bw monsterInfo = GainMonsterNum_bw(infoList, monsterId);
                    // A new entry starts at 0 with the scene id and the looked-up name, then is
                    // incremented just like an existing one.
                    if (monsterInfo == null)
                    {
                        monsterInfo = new MonsterData_bw();
                        monsterInfo.sceneid = copyID;
                        monsterInfo.ID = monsterId;
                        monsterInfo.num = 0;
                        monsterInfo.name = Game.GainMonsterName_bw(monsterInfo.ID);
                        infoList.Add(monsterInfo);
                    }
                    monsterInfo.num++;
                    totalNum--;
                }
                else
                {
                    Debug.Log("monst id is zero");
                    break;
                }
                curIdex++;
            }
        }
    }

    /// <summary>
    /// Picks a random CopyID among GameCopy rows whose TownsType is 3 and whose CopyID is positive.
    /// Returns 1001 when the table is not loaded or no row qualifies.
    /// </summary>
    public int GetBattleVSPlayerAsyncScene_bw()
    {
        if (ExlDataMgr.GameCopy != null)
        {
            Dictionary<int, int> hash = new Dictionary<int, int>();
            for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
            {
                ExlRow_bw data = ExlDataMgr.GameCopy.GetRowByNum(i);
                if (data != null && data.GetRowField(ExlField_GameCopy.TownsType) != null)
                {
                    int town = int.Parse(data.GetRowField(ExlField_GameCopy.TownsType).ToString());
                    if (town == 3 && data.GetRowField(ExlField_GameCopy.CopyID) != null)
                    {
                        int id = int.Parse(data.GetRowField(ExlField_GameCopy.CopyID).ToString());
                        if (id > 0)
                        {
                            // Keys run 0..n-1 in table order, so the dictionary works as an index
                            // list for the random pick.
                            hash.Add(hash.Count, id);
                        }
                    }
                }
            }
            // Integer Random.Range excludes its upper bound, so when Count > 0 the result is a
            // valid key from 0 to Count - 1.
            int randomValue = UnityEngine.Random.Range(0, hash.Count);
            if (hash.Count > 0)
            {
                return hash[randomValue];
            }
        }
        return 1001;
    }

    /// <summary>
    /// Adds the '#'-separated emitter ids from emitter_ids to infoList, skipping empty pieces and
    /// ids already present. Returns at once when the object or the key is missing.
    /// </summary>
    public static void ParseEmitterIDList_bw(List<Int32> infoList, JSONObject jMonsterObj, int copyID)
    {
        if (jMonsterObj == null || (!jMonsterObj.ContainsKey("emitter_ids")))
        {
            return;
        }
        string emitterList = jMonsterObj["emitter_ids"].ToString();
        char[] separater = { '#' };
        string[] emitters = emitterList.Split(separater);
        if (infoList == null)
        {
            infoList = new List<int>();
        }
        if (emitters != null)
        {
            foreach (string val in emitters)
            {
                if (!string.IsNullOrEmpty(val))
                {
                    int id = int.Parse(val);
                    // Keeps ids unique across all traps gathered for one copy.
                    if (!infoList.Contains(id))
                    {
                        infoList.Add(id);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records a cargo entry once per MonID, with num 1 and the scene id. A repeated id is not
    /// counted again, and no name is looked up, unlike ParseMonsterObj_bw.
    /// </summary>
    public static void ParseMCrossObj_bw(List<MonsterData_bw> infoList, JSONObject jMonsterObj, int copyID)
    {
        if (jMonsterObj == null)
        {
            return;
        }

        int monsterList = int.Parse(jMonsterObj["MonID"].ToString());
        if (monsterList > 0)
        {
            MonsterData_bw monsterInfo = GainMonsterNum_bw(infoList, monsterList);
            if (monsterInfo == null)
            {
                if (infoList == null)
                {
                    infoList = new List<MonsterData_bw>();
                }
                monsterInfo = new MonsterData_bw();
                monsterInfo.ID = monsterList;
                monsterInfo.num = 1;
                monsterInfo.sceneid = copyID;
                infoList.Add(monsterInfo);
            }
        }
    }

    /// <summary>
    /// Returns NextCopy only for a Cargo entry whose Cargo table type is 5, and 0 otherwise.
    /// Callers treat a positive result as a follow-up copy whose contents are added to the same
    /// lists.
    /// </summary>
    public static int GainFollowingCopyID_bw(JSONObject jMonsterObj)
    {
        if (jMonsterObj != null
            && jMonsterObj != null
            && jMonsterObj.ContainsKey("MonStyle")
            && jMonsterObj["MonStyle"].ToString() == "Cargo")
        {
            int monsterList = int.Parse(jMonsterObj["MonID"].ToString());
            if (monsterList > 0)
            {
                int type = GainCargoType_bw(monsterList);
                if (type == 5)
                {
                    return int.Parse(jMonsterObj["NextCopy"].ToString());
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 for a non-positive id, an unloaded Cargo table, or a missing row or CargoType
    /// field.
    /// </summary>
    public static int GainCargoType_bw(int id)
    {
        if (id > 0 && ExlDataMgr.Cargo != null)
        {
            ExlRow_bw data = ExlDataMgr.Cargo.GetRowByIndex(id);
            if (data != null && data.GetRowField(ExlField_Cargo.CargoType) != null)
            {
                return int.Parse(data.GetRowField(ExlField_Cargo.CargoType).ToString());
            }
        }
        return 0;
    }

    /// <summary>
    /// Performs the same scan as GainMonsterListByCopyID_bw, but reads the copy row from the
    /// SuperDoor table and appends to the caller's lists. This is how copies reached through cargo
    /// add their monsters to one combined result.
    /// </summary>
    public static bool GainMonsterListByTransfreCopyID_bw(int sceneID, int copyID, List<MonsterData_bw> monsterList, List<MonsterData_bw> mCrossList, List<Int32> mEmmiteIds)
    {
        if (monsterList == null)
        {
            monsterList = new List<MonsterData_bw>();
        }

        if (mCrossList == null)
        {
            mCrossList = new List<MonsterData_bw>();
        }

        // Returns false when the SuperDoor row or its UseCopy field is missing, leaving the lists
        // as they were.
        ExlRow_bw copyData = ExlDataMgr.SuperDoor.GetRowByIndex(copyID);
        if (copyData == null)
        {
            return false;
        }

        if (copyData.GetRowField(ExlField_SuperDoor.UseCopy) == null)
        {
            return false;
        }

        // 按情景读配置
        string useCopy = copyData.GetRowField(ExlField_SuperDoor.UseCopy).ToString();
        // The scene layout is loaded from Data/Scenes/<UseCopy> and parsed as JSON.
        string fileContent = GameDataLoader_bw.Instance.Load("Data/Scenes/" + useCopy).ToString();
        if (fileContent == null)
        {
            return false;
        }

        JSONObject descJsonObj = JSONConvert.DeserializeObject(fileContent);
        if (descJsonObj == null)
        {
            return false;
        }

        // CopyStructure is an array of spawn groups, each with a Monster array. Every element is
        // turned back into text and parsed as its own object.
        JSONArray spawnList = JSONConvert.DeserializeArray(descJsonObj["CopyStructure"].ToString());
        for (int i = 0; i < spawnList.Count; i++)
        {
            JSONObject spawnObj = JSONConvert.DeserializeObject(spawnList[i].ToString());
            JSONArray monList = JSONConvert.DeserializeArray(spawnObj["Monster"].ToString());
            for (int j = 0; j < monList.Count; j++)
            {
                JSONObject strMon = JSONConvert.DeserializeObject(monList[j].ToString());
                // Cargo entries go to the crossing list and may chain into another copy. The
                // recursion passes sceneID on, so nested results are tagged with the outer scene.
                if (strMon != null && strMon.ContainsKey("MonStyle") && strMon["MonStyle"].ToString() == "Cargo")
                {
                    ParseMCrossObj_bw(mCrossList, strMon, sceneID);
                    int nextCopyID = GainFollowingCopyID_bw(strMon);
                    if (nextCopyID > 0)
                    {
                        Game.GainMonsterListByTransfreCopyID_bw(sceneID, nextCopyID, monsterList, mCrossList, mEmmiteIds);
                    }
                }
                else
                {
                    // A trap adds its emitter ids and is then, like every other non-cargo entry,
                    // expanded as monsters.
                    if (strMon != null && strMon.ContainsKey("MonStyle") && strMon["MonStyle"].ToString() == "trap")
                    {
                        ParseEmitterIDList_bw(mEmmiteIds, strMon, sceneID);
                    }
                    ParseMonsterObj_bw(monsterList, strMon, sceneID);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Entry point for a GameCopy id. It allocates fresh monster and crossing lists in the out
    /// parameters, so they are non-null even when false is returned. It then fills them from the
    /// scene JSON, following cargo links through GainMonsterListByTransfreCopyID_bw, and appends
    /// emitter ids to the caller's list.
    /// </summary>
    public static bool GainMonsterListByCopyID_bw(int sceneID, int copyID, out List<MonsterData_bw> monsterList, out List<MonsterData_bw> mCrossList, List<Int32> mEmmiteIds)
    {
        monsterList = new List<MonsterData_bw>();
        mCrossList = new List<MonsterData_bw>();
        if (mEmmiteIds == null)
        {
            mEmmiteIds = new List<int>();
        }

        ExlRow_bw copyData = ExlDataMgr.GameCopy.GetRowByIndex(copyID);
        if (copyData == null)
        {
            return false;
        }

        if (copyData.GetRowField(ExlField_GameCopy.UseCopy) == null)
        {
            return false;
        }

        // 按情景读配置
        string useCopy = copyData.GetRowField(ExlField_GameCopy.UseCopy).ToString();
        string fileContent = GameDataLoader_bw.Instance.Load("Data/Scenes/" + useCopy).ToString();
        if (fileContent == null)
        {
            return false;
        }

        JSONObject descJsonObj = JSONConvert.DeserializeObject(fileContent);
        if (descJsonObj == null)
        {
            return false;
        }

        JSONArray spawnList = JSONConvert.DeserializeArray(descJsonObj["CopyStructure"].ToString());
        for (int i = 0; i < spawnList.Count; i++)
        {
            JSONObject spawnObj = JSONConvert.DeserializeObject(spawnList[i].ToString());
            JSONArray monList = JSONConvert.DeserializeArray(spawnObj["Monster"].ToString());
            for (int j = 0; j < monList.Count; j++)
            {
                JSONObject strMon = JSONConvert.DeserializeObject(monList[j].ToString());
                if (strMon != null && strMon.ContainsKey("MonStyle") && strMon["MonStyle"].ToString() == "Cargo")
                {
                    ParseMCrossObj_bw(mCrossList, strMon, sceneID);
                    int nextCopyID = GainFollowingCopyID_bw(strMon);
                    if (nextCopyID > 0)
                    {
                        Game.GainMonsterListByTransfreCopyID_bw(sceneID, nextCopyID, monsterList, mCrossList, mEmmiteIds);
                    }
                }
                else
                {
                    if (strMon != null && strMon.ContainsKey("MonStyle") && strMon["MonStyle"].ToString() == "trap")
                    {
                        ParseEmitterIDList_bw(mEmmiteIds, strMon, sceneID);
                    }
                    ParseMonsterObj_bw(monsterList, strMon, sceneID);
                }
            }
        }
        return true;
    }
    #endregion

    #region 挂机
    /// <summary>
    /// The offline and online hang events share one payload: copy id, totalNum, finishedNum,
    /// interval, leftTime, the reward list and the monster counts, all passed through unchanged.
    /// </summary>
    public event HangOfflineActionDelegate HangOfflineActionEvt;
    public delegate void HangOfflineActionDelegate(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList);
    public event HangLastCheckDelegate HangLastCheckEvt;
    public delegate void HangLastCheckDelegate(S2CStructCopyAfk hangInfo);
    public event HangBeginDelegate HangBeginEvt;
    public delegate void HangBeginDelegate(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList);
    public event HangCancelDelegate HangCancelEvt;
    public delegate void HangCancelDelegate(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList);
    public event HangActionDelegate HangActionEvt;
    public delegate void HangActionDelegate(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList);
    public event HangAccelerateDelegate HangAccelerateEvt;
    public delegate void HangAccelerateDelegate(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList);

    /// <summary>
    /// Only forwards; unlike the online-hang handlers further down, it stores no hang state.
    /// </summary>
    public static void MonitorHangOfflineAction_bw(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList)
    {
        if (Singleton<Game>.Instance.HangOfflineActionEvt != null)
        {
            Singleton<Game>.Instance.HangOfflineActionEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList, monsterList);
        }
    }
    public static void MonitorHangLastCheck_bw(S2CStructCopyAfk hangInfo)
    {
        if (Singleton<Game>.Instance.HangLastCheckEvt != null)
        {
            Singleton<Game>.Instance.HangLastCheckEvt(hangInfo);
        }
    }
    public static void MonitorCancelHang_bw(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList)
    {
        if (Singleton<Game>.Instance.HangCancelEvt != null)
        {
            Singleton<Game>.Instance.HangCancelEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList, monsterList);
        }
    }
    public static void MonitorHangAction_bw(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList)
    {
        if (Singleton<Game>.Instance.HangActionEvt != null)
        {
            Singleton<Game>.Instance.HangActionEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList, monsterList);
        }
    }
    public static void MonitorHangSpeedUp_bw(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList)
    {
        if (Singleton<Game>.Instance.HangAccelerateEvt != null)
        {
            Singleton<Game>.Instance.HangAccelerateEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList, monsterList);
        }
    }
    #endregion

    #region 在线挂机
    public event OnlineHangBeginDelegate OnlineHangBeginEvt;
    public event OnlineHangUpdateExpDelegate OnlineHangUpdateExpEvt;
    public event CancelOnlineHangDelegate CancelOnlineHangEvt;
    public event GainOnlineHangReward GainOnlineHangRewardEvt;
    public delegate void OnlineHangBeginDelegate();
    public delegate void OnlineHangUpdateExpDelegate();
    public delegate void CancelOnlineHangDelegate();
    public delegate void GainOnlineHangReward(long getExp);

    /// <summary>
    /// Starts the countdown that Update decrements each frame, and clears any unclaimed reward
    /// state before listeners run.
    /// </summary>
    public static void MonitorOnlineHangBegin_bw(float maxTime)
    {
        Game.Instance._OnlineHangLastTime = maxTime;
        CanGainOnlineHangReward = false;
        OnlineHangTotalExp = 0;
        if (Game.Instance.OnlineHangBeginEvt != null)
        {
            Game.Instance.OnlineHangBeginEvt();
        }
    }

    public static void MonitorOnlineHangGetExp_bw(long expValue)
    {
        Game.Instance._OnlineHangGetExp = expValue;
        if (Game.Instance.OnlineHangUpdateExpEvt != null)
        {
            Game.Instance.OnlineHangUpdateExpEvt();
        }
    }

    /// <summary>
    /// Cancelling zeroes the countdown and the exp and marks totalExp as claimable until
    /// MonitorGainOnlineHangReward clears it.
    /// </summary>
    public static void MonitorCancelOnlineHang_bw(long totalExp)
    {
        Game.Instance._OnlineHangLastTime = 0;
        Game.Instance._OnlineHangGetExp = 0;
        CanGainOnlineHangReward = true;
        OnlineHangTotalExp = totalExp;
        if (Game.Instance.CancelOnlineHangEvt != null)
        {
            Game.Instance.CancelOnlineHangEvt();
        }
    }

    /// <summary>
    /// The claimable flag and total are cleared before listeners run, so listeners already see the
    /// reward as taken.
    /// </summary>
    public static void MonitorGainOnlineHangReward(long getExp)
    {
        CanGainOnlineHangReward = false;
        OnlineHangTotalExp = 0;
        if (Game.Instance.GainOnlineHangRewardEvt != null)
        {
            Game.Instance.GainOnlineHangRewardEvt(getExp);
        }
    }

    public static void MonitorBeginHang_bw(int copyID, int totalNum, int finishedNum, int interval, int leftTime, List<StructAfkReward> RewardList, List<StructMonsterCount> monsterList)
    {
        if (Singleton<Game>.Instance.HangBeginEvt != null)
        {
            Singleton<Game>.Instance.HangBeginEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList, monsterList);
        }
    }
    #endregion

    #region 奖励与提示
    public event GetErrorGoldNotzcy GetErrorGoldNot;
    /// <summary>
    /// The four error raisers in this group share the (type, name) signature and only forward it.
    /// </summary>
    public static void ErrorGoldNot(int type, string name)
    {
        if (Singleton<Game>.Instance.GetErrorGoldNot != null)
        {
            Singleton<Game>.Instance.GetErrorGoldNot(type, name);
        }
    }
    public delegate void GetErrorGoldNotzcy(int type, string name);

    public event GetErrorExploitNotzcy GetErrorExploitNot;
    public static void ErrorExploitNot(int type, string name)
    {
        if (Singleton<Game>.Instance.GetErrorExploitNot != null)
        {
            Singleton<Game>.Instance.GetErrorExploitNot(type, name);
        }
    }
    public delegate void GetErrorExploitNotzcy(int type, string name);

    public event GetErrorFinestoneNotzcy GetErrorFinestoneNot;
    public static void ErrorFinestoneNot(int type, string name)
    {
        if (Singleton<Game>.Instance.GetErrorFinestoneNot != null)
        {
            Singleton<Game>.Instance.GetErrorFinestoneNot(type, name);
        }
    }
    public delegate void GetErrorFinestoneNotzcy(int type, string name);

    public event GetErrorChipNotzcy GetErrorChipNot;
    public static void ErrorChipNot(int type, string name)
    {
        if (Singleton<Game>.Instance.GetErrorChipNot != null)
        {
            Singleton<Game>.Instance.GetErrorChipNot(type, name);
        }
    }
    public delegate void GetErrorChipNotzcy(int type, string name);

    public event GetDailyAwardDelegate GetDailyAwardEvt;
    public delegate void GetDailyAwardDelegate(int lastReward, List<StructKeyValue> dailyReward, List<StructReward> rewardType, int arenaLv);
    /// <summary>
    /// reward_type is read before the subscriber check, so dailyReward must not be null even when
    /// nobody is listening.
    /// </summary>
    public static void MonitorDailyRewardNew_bw(int lastReward, S2CStructDailyReward dailyReward, List<StructReward> rewardType, int arenaLv)
    {
        List<StructKeyValue> infoList = dailyReward.reward_type;
        if (Singleton<Game>.Instance.GetDailyAwardEvt != null)
        {
            Singleton<Game>.Instance.GetDailyAwardEvt(lastReward, infoList, rewardType, arenaLv);
        }
    }

    public event GetCodeSucc CodetoSuccs;
    public static void UponCodeSuccess(List<StructReward> CodeSucc)
    {
        if (Singleton<Game>.Instance.CodetoSuccs != null)
        {
            Singleton<Game>.Instance.CodetoSuccs(CodeSucc);
        }
    }
    public delegate void GetCodeSucc(List<StructReward> CodeSucc);

    public event GetAwardSucc GetAwardtoSuccs;
    /// <summary>
    /// Forwards the activity id, the award id and the start value unchanged.
    /// </summary>
    public static void AwardSuccessGB(int actyId, int awardId, int start)
    {
        if (Singleton<Game>.Instance.GetAwardtoSuccs != null)
        {
            Singleton<Game>.Instance.GetAwardtoSuccs(actyId, awardId, start);
        }
    }
    public delegate void GetAwardSucc(int actyId, int awardId, int start);

    public event GetNEwAwardSucc GetNEwAwardtoSuccs;
    public static void GBAwardNewSuccess(List<StructActivityRewards> NewSuccAwd)
    {
        if (Singleton<Game>.Instance.GetNEwAwardtoSuccs != null)
        {
            Singleton<Game>.Instance.GetNEwAwardtoSuccs(NewSuccAwd);
        }
    }
    public delegate void GetNEwAwardSucc(List<StructActivityRewards> NewSuccAwd);

    public event GetNEwAwEffect GetNEwAwtoEff;
    public static void GBAwardNewEffect()
    {
        if (Singleton<Game>.Instance.GetNEwAwtoEff != null)
        {
            Singleton<Game>.Instance.GetNEwAwtoEff();
        }
    }
    public delegate void GetNEwAwEffect();

    public event GetEmailEffect GetEmailEff;
    public static void Email_effect(List<StructMail> InfoMailList)
    {
        if (Singleton<Game>.Instance.GetEmailEff != null)
        {
            Singleton<Game>.Instance.GetEmailEff(InfoMailList);
        }
    }
    public delegate void GetEmailEffect(List<StructMail> InfoMailList);

    public event GetNewEmailEffect GetNewEmailEff;
    public static void Email_Neweffect()
    {
        if (Singleton<Game>.Instance.GetNewEmailEff != null)
        {
            Singleton<Game>.Instance.GetNewEmailEff();
        }
    }
    public delegate void GetNewEmailEffect();

    public event ResetDailyAwardDelegate ResetDailyAwardEvt;
    public delegate void ResetDailyAwardDelegate();
    /// <summary>
    /// Raises ResetDailyAwardEvt only when reward_type holds exactly one entry; any other count
    /// makes the call do nothing.
    /// </summary>
    public static void MonitorDailyReward_bw(S2CStructDailyReward dailyReward)
    {
        List<StructKeyValue> infoList = dailyReward.reward_type;
        if (infoList.Count == 1 && Singleton<Game>.Instance.ResetDailyAwardEvt != null)
        {
            Singleton<Game>.Instance.ResetDailyAwardEvt();
        }
    }

    public static void MonitorDailyReward_bw(int lastReward, S2CStructDailyReward dailyReward, List<StructReward> rewardType, int arenaLv)
    {
        List<StructKeyValue> infoList = dailyReward.reward_type;
        if (infoList.Count == 1)
        {
            if (Singleton<Game>.Instance.ResetDailyAwardEvt != null)
            {
            }
        }
        if (Singleton<Game>.Instance.GetDailyAwardEvt != null)
        {
        }
    }
    #endregion

    #region VIP与体力
    public event UpdateVIPLvDelegate UpdateVIPLvEvt;
    public static void MonitorUpdateVIPLv_bw(int lv)
    {
        if (Singleton<Game>.instance.UpdateVIPLvEvt != null)
        {
            Singleton<Game>.instance.UpdateVIPLvEvt(lv);
        }
    }
    public delegate void UpdateVIPLvDelegate(long lv);

    /// <summary>
    /// 购买VIP次数后的回调
    /// </summary>
    public event VIPTotalNumDelegate VIPTotalCountEvt;
    /// <summary>
    /// The int count widens to the long that the delegate expects.
    /// </summary>
    public static void MonitorVIPTotalCount_bw(int totalNum)
    {
        if (Singleton<Game>.instance.VIPTotalCountEvt != null)
        {
            Singleton<Game>.instance.VIPTotalCountEvt(totalNum);
        }
    }
    public delegate void VIPTotalNumDelegate(long totalNum);

    public event GoldenAppleTreeFreeCountDelegate GoldenAppleTreeFreeCountEvt;
    public delegate void GoldenAppleTreeFreeCountDelegate();
    public event AlchemyMoneyDelegate AlchemyMoneyEvt;
    public delegate void AlchemyMoneyDelegate(int moneyValue, List<StructApple> critInfo);
    public event AlchemyStoneDelegate AlchemyStoneEvt;
    public delegate void AlchemyStoneDelegate(int moneyValue, List<StructApple> critInfo);

    /// <summary>
    /// Stores the daily maximum, then raises AlchemyMoneyEvt only if the money count or the
    /// free-money count changed, and AlchemyStoneEvt only if the exploit count or the free-exploit
    /// count changed. Both events receive the same moneyValue and critInfo, and
    /// GoldenAppleTreeFreeCountEvt fires on every call. Example: if only freeMoneyNum differs, the
    /// money event and the free-count event fire.
    /// </summary>
    public static void MonitorShakeAppleTree_bw(int maxcountOfDay, int moneyNum, int exploitNum, int moneyValue, List<StructApple> critInfo, int freeMoneyNum, int freeExploitNum)
    {
        Singleton<Game>.instance.MaxAppleTreeDayCount = maxcountOfDay;
        if (Singleton<Game>.instance.CurAppleTreeMoneyDayCount != moneyNum
                || Singleton<Game>.instance.CurAppleTreeFreeMoneyCount != freeMoneyNum)
        {
            Singleton<Game>.instance.CurAppleTreeMoneyDayCount = moneyNum;
            Singleton<Game>.instance.CurAppleTreeFreeMoneyCount = freeMoneyNum;

            if (Singleton<Game>.instance.AlchemyMoneyEvt != null)
            {
                Singleton<Game>.instance.AlchemyMoneyEvt(moneyValue, critInfo);
            }
        }

        if (Singleton<Game>.instance.CurAppleTreeExploitDayCount != exploitNum
                || Singleton<Game>.instance.CurAppleTreeFreeExploitCount != freeExploitNum)
        {
            Singleton<Game>.instance.CurAppleTreeExploitDayCount = exploitNum;
            Singleton<Game>.instance.CurAppleTreeFreeExploitCount = freeExploitNum;

            if (Singleton<Game>.instance.AlchemyStoneEvt != null)
            {
                Singleton<Game>.instance.AlchemyStoneEvt(moneyValue, critInfo);
            }
        }

        if (Singleton<Game>.instance.GoldenAppleTreeFreeCountEvt != null)
        {
            Singleton<Game>.instance.GoldenAppleTreeFreeCountEvt();
        }
    }

    public event UpdateStaminaDelegate UpdateStaminaEvt;
    public delegate void UpdateStaminaDelegate(long stamina);
    public static void MonitorStamina_bw(long stamina)
    {
        // Stamina is cast to int for the role info, so values outside the int range wrap.
        // ClientRoleInfo must already be set.
        ClientRoleInfo.energy = (int)stamina;
        if (Singleton<Game>.instance.UpdateStaminaEvt != null)
        {
            Singleton<Game>.instance.UpdateStaminaEvt(stamina);
        }
    }
    #endregion

    #region 事件触发接口
    /// <summary>
    /// Runs deferred work on entering the hall. First comes the offline exp saved by
    /// MonitorOfflineExp_bw; then a pending offline hang, whose monster counts are rebuilt from
    /// scene data and sent with GameSendMsg.CopyHangActionOff_bw.
    /// </summary>
    public void EnterGameHallProcess_bw()
    {
        if (_OfflineExpToShow != 0)
        {
            OfflineExpNotify_bw(_OfflineExpToShow);
            // Zeroed after notifying so the same exp is not shown twice.
            _OfflineExpToShow = 0;
        }
        if (_OfflineHangCopyID != 0)
        {
            List<MonsterData_bw> monsterList;
            List<MonsterData_bw> mCrossList;
            List<int> mEmmiteIds = new List<int>();
            // The copy id serves as both scene id and copy id. If the scene data cannot be read,
            // the pending hang is dropped without sending anything.
            if (!Game.GainMonsterListByCopyID_bw(_OfflineHangCopyID, _OfflineHangCopyID, out monsterList, out mCrossList, mEmmiteIds))
            {
                _OfflineHangCopyID = 0;
                return;
            }
            List<StructCount> monsters = null;
            PBCountMonsterInfo_bw(monsterList, out monsters);
            GameSendMsg.CopyHangActionOff_bw(monsters);
            // Cleared after sending so that entering the hall again does not resend.
            _OfflineHangCopyID = 0;
        }
    }

    private void OfflineExpNotify_bw(long expValue)
    {
        if (GetOfflineExpEvt != null)
        {
            GetOfflineExpEvt(expValue);
        }
    }

    #region 任务引导回调
    public static BeginnerGuideMgr GuideMgr
    {
        get { return Singleton<Game>.Instance._BeginnerGuideMgr; }
    }
    #endregion

    public event GetConstellationDelegate GetConstellationEvt;
    public delegate void GetConstellationDelegate();
    public static void MonitorGetConstellation_bw()
    {
        if (Singleton<Game>.Instance.GetConstellationEvt != null)
        {
            Singleton<Game>.Instance.GetConstellationEvt();
        }
    }

    //声望变化
    public event ChangePrestigeDelegate ChangePrestigeEvt;
    public static void MonitorChangePrestige_bw(Int32 prestige)
    {
        if (Singleton<Game>.Instance.ChangePrestigeEvt != null)
        {
            Singleton<Game>.Instance.ChangePrestigeEvt(prestige);
        }
    }
    public delegate void ChangePrestigeDelegate(Int32 prestige);

    public event OpenStarConstellationDelegate OpenStarConstellationEvt;
    public delegate void OpenStarConstellationDelegate(int id);
    public static void MonitorOpenStarConstellation_bw(int id)
    {
        if (Singleton<Game>.Instance.OpenStarConstellationEvt != null)
        {
            Singleton<Game>.Instance.OpenStarConstellationEvt(id);
        }
    }

    public static void MonitorOfflineExp_bw(long expValue)
    {
        //如果是正在游戏状态，用业务逻辑实体代替客户端实体先显示数据
        GameCityMgr_bw instance = GameCityMgr_bw.Instance;
        // Notifies at once only when GameCityMgr_bw exists and reports Inited. Otherwise the value
        // waits for EnterGameHallProcess_bw and overwrites any earlier pending value.
        if (instance != null && instance.Inited)
        {
            Singleton<Game>.Instance.OfflineExpNotify_bw(expValue);
        }
        else
        {
            Singleton<Game>.Instance._OfflineExpToShow = expValue;
        }
    }

    /// <summary>
    /// Converts entries to StructCount id/count pairs in the same order; monsterList must not be
    /// null.
    /// </summary>
    public static void PBCountMonsterInfo_bw(List<MonsterData_bw> monsterList, out List<StructCount> monsters)
    {
        monsters = new List<StructCount>();
        foreach (MonsterData_bw monster in monsterList)
        {
            StructCount count = new StructCount();
            count.id = monster.ID;
            count.count = monster.num;
            monsters.Add(count);
        }
    }
    #endregion

    #region 玩家状态相关Event委派
    public event GameCityEnterNotifyDelegate CityEnterNotifyEvt;
    public event GameCityQuitDelegate CityQuitEvt;
    public event GameCityEquipDelegate GameCityEquipEvt;
    public event GameCityHideNetPlayerDelegate GameCityHideNetPlayerEvt; // 控制玩家隐藏人物实例
    public event EnterBattleVSPlayerSceneDelegate EnterBattleVSPlayerSceneEvt;
    public event GameCityEnterDelegate CityEnterEvt;
    public event EnterHallDelegate EnterHallEvt;
    public event LeaveHallDelegate LeaveHallEvt;
    public event EnterBattleVSPlayerDelegate EnterBattleVSPlayerEvt;
    public event EnterBattleVSPlayerAsyncDelegate EnterBattleVSPlayerAsyncEvt;//异步处理
    public event UpdateCityPrestigeDelegate UpdateCityPrestigeEvt;
    public event UpdateCityLevelDelegate UpdateCityLevelEvt;

    public delegate void EnterBattleVSPlayerSceneDelegate();
    public delegate void EnterHallDelegate();
    public delegate void LeaveHallDelegate();
    public delegate void EnterBattleVSPlayerDelegate();
    public delegate void EnterBattleVSPlayerAsyncDelegate();
    public delegate void UpdateCityPrestigeDelegate(long roleId, int prestige);
    public delegate void UpdateCityLevelDelegate(long roleId, int lv);

    public delegate void GameCityQuitDelegate(long rolePlayerID);
    public static void MonitorCityQuit_bw(long rolePlayerID)
    {
        if (Game.instance.CityQuitEvt != null)
        {
            Game.instance.CityQuitEvt(rolePlayerID);
        }
    }
    public delegate void GameCityEquipDelegate(long rolePlayerID, int roleBodyID, int roleEquipID);
    public static void MonitorGameCityEquip_bw(long rolePlayerID, int roleBodyID, int roleEquipID)
    {
        if (Game.instance.GameCityEquipEvt != null)
        {
            Game.instance.GameCityEquipEvt(rolePlayerID, roleBodyID, roleEquipID);
        }
    }

    public delegate void GameCityHideNetPlayerDelegate(int isHidden);
    /// <summary>
    /// The hide flag is an int and is forwarded as is.
    /// </summary>
    public static void MonitorGameCityHideNetPlayer_bw(Int32 isHidden)
    {
        if (Game.instance.GameCityHideNetPlayerEvt != null)
        {
            Game.instance.GameCityHideNetPlayerEvt(isHidden);
        }
    }

    public static void MonitorEnterBattleVSPlayerAsync_bw()
    {
        if (Singleton<Game>.Instance.EnterBattleVSPlayerAsyncEvt != null)
        {
            Singleton<Game>.Instance.EnterBattleVSPlayerAsyncEvt();
        }
    }

    public static void MonitorEnterBattleVSPlayerScene_bw()
    {
        if (Singleton<Game>.Instance.EnterBattleVSPlayerSceneEvt != null)
        {
            Singleton<Game>.Instance.EnterBattleVSPlayerSceneEvt();
        }
    }
    public static void MonitorLeaveHall_bw()
    {
        if (Singleton<Game>.Instance.LeaveHallEvt != null)
        {
            Singleton<Game>.Instance.LeaveHallEvt();
        }
    }
    public static void MonitorUpdateCityPrestige_bw(long roleId, int prestige)
    {
        if (Singleton<Game>.Instance.UpdateCityPrestigeEvt != null)
        {
            Singleton<Game>.Instance.UpdateCityPrestigeEvt(roleId, prestige);
        }
    }
    public static void MonitorUpdateCityLevel_bw(long roleId, int lv)
    {
        if (Singleton<Game>.Instance.UpdateCityLevelEvt != null)
        {
            Singleton<Game>.Instance.UpdateCityLevelEvt(roleId, lv);
        }
    }
    public static void MonitorEnterGameHall_bw()
    {
        if (Singleton<Game>.Instance.EnterHallEvt != null)
        {
            Singleton<Game>.Instance.EnterHallEvt();
        }
    }

    public static void MonitorEnterBattleVSPlayer_bw()
    {
        if (Singleton<Game>.Instance.EnterBattleVSPlayerEvt != null)
        {
            Singleton<Game>.Instance.EnterBattleVSPlayerEvt();
        }
    }

    public delegate void GameCityEnterDelegate();
    public static void MonitorCityEnter_bw()
    {
        if (Singleton<Game>.instance.CityEnterEvt != null)
        {
            Singleton<Game>.instance.CityEnterEvt();
        }
    }
    public delegate void GameCityEnterNotifyDelegate();
    public static void MonitorCityEnterNotify_bw()
    {
        if (Game.instance.CityEnterNotifyEvt != null)
        {
            Game.instance.CityEnterNotifyEvt();
        }
    }
    #endregion

    /// <summary>
    /// Static view of the singleton's _FollowingScene. LoadSceneLevelAsync_bw writes the target
    /// here before loading the Loading scene; LoadSceneLevel_bw does not touch it.
    /// </summary>
    public static string NextScene
    {
        get
        {
            return Singleton<Game>.Instance._FollowingScene;
        }
        set
        {
            Singleton<Game>.Instance._FollowingScene = value;
        }
    }

    #region 任务相关系统委托回调
    public event QuestAcceptableDelegate QuestAcceptableEvt;
    public event QuestFinishableDelegate QuestFinishbaleEvt;
    public event UpdateConditionDelegate UpdateConditionEvt;
    public event AcceptQuestDelegate AcceptQuestEvt;
    public event FinishQuestDelegate FinishQuestEvt;
    public event FinishDailyQuestDelegate FinishDailyQuestEvt;
    public event AbandonDailyQuestDelegate AbandonDailyQuestEvt;
    public event RefreshDailyQuestDelegate RefreshDailyQuestEvt;
    public event AcceptDailyQuestDelegate AcceptDailyQuestEvt;
    public event GetDailyQuestDelegate GetDailyQuestEvt;
    public event RefreshQuestStatusDelegate RefreshQuestStatusEvt;

    public delegate void AbandonDailyQuestDelegate(int qID);
    public delegate void AcceptDailyQuestDelegate(int qID);
    public delegate void AcceptQuestDelegate(int qID);
    public delegate void FinishQuestDelegate(int qID);
    public delegate void GetDailyQuestDelegate();
    public delegate void QuestAcceptableDelegate(int qID);
    public delegate void QuestFinishableDelegate(int qID);
    public delegate void RefreshDailyQuestDelegate(int qID, int status, int lv);
    public delegate void RefreshQuestStatusDelegate(int qID);
    public delegate void UpdateConditionDelegate();
    public delegate void FinishDailyQuestDelegate();

    /// <summary>
    /// 公告通知客户端任务可接受
    /// </summary>
    /// <param name="qID"></param>
    public static void MonitorQuestAcceptable_bw(int qID)
    {
        if (Singleton<Game>.Instance.QuestAcceptableEvt != null)
        {
            Singleton<Game>.Instance.QuestAcceptableEvt(qID);
        }
    }
    public static void MonitorUpdateCondition_bw()
    {
        if (Singleton<Game>.Instance.UpdateConditionEvt != null)
        {
            Singleton<Game>.Instance.UpdateConditionEvt();
        }
    }
    /// <summary>
    /// 公告通知客户端任务可完成
    /// </summary>
    /// <param name="qID"></param>
    public static void MonitorQuestFinishable_bw(int qID)
    {
        if (Singleton<Game>.Instance.QuestFinishbaleEvt != null)
        {
            Singleton<Game>.Instance.QuestFinishbaleEvt(qID);
        }
    }
    /// <summary>
    /// 客户端接受任务
    /// </summary>
    /// <param name="qID"></param>
    public static void MonitorAcceptQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.AcceptQuestEvt != null)
        {
            Singleton<Game>.Instance.AcceptQuestEvt(qID);
        }
    }
    /// <summary>
    /// 交任务
    /// </summary>
    /// <param name="qID"></param>
    public static void MonitorFinishQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.FinishQuestEvt != null)
        {
            Singleton<Game>.Instance.FinishQuestEvt(qID);
        }
    }
    /// <summary>
    /// 完成日常任务
    /// </summary>
    public static void MonitorFinishDailyQuest_bw()
    {
        if (Singleton<Game>.Instance.FinishDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.FinishDailyQuestEvt();
        }
    }
    /// <summary>
    /// 刷新日常任务
    /// </summary>
    /// <param name="qID"></param>
    public static void MonitorRefreshDailyQuest_bw(int qID, int status, int lv)
    {
        if (Singleton<Game>.Instance.RefreshDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.RefreshDailyQuestEvt(qID, status, lv);
        }
    }
    /// <summary>
    /// 领取日常任务
    /// </summary>
    public static void MonitorGetDailyQuest_bw()
    {
        if (Singleton<Game>.Instance.GetDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.GetDailyQuestEvt();
        }
    }
    public static void MonitorAcceptDailyQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.AcceptDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.AcceptDailyQuestEvt(qID);
        }
    }
    public static void MonitorAbandonDailyQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.AbandonDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.AbandonDailyQuestEvt(qID);
        }
    }
    public static void MonitorRefreshQuestStatus_bw(int qID)
    {
        if (Singleton<Game>.Instance.RefreshQuestStatusEvt != null)
        {
            Singleton<Game>.Instance.RefreshQuestStatusEvt(qID);
        }
    }
    #endregion

    #region 角色属性相关系统委托回调
    public event UpdateAttrDataDelegate UpdateAttrDataEvt;
    public delegate void UpdateAttrDataDelegate(StructRoleTraining TrainVal, bool isSaved);
    public event LoginRewardszcy Loginzcy;
    public delegate void LoginRewardszcy();
    public static void MonitorUpdateAttrData_bw(StructRoleTraining TrainVal, bool isSaved)
    {
        if (Singleton<Game>.Instance.UpdateAttrDataEvt != null)
        {
            Singleton<Game>.Instance.UpdateAttrDataEvt(TrainVal, isSaved);
        }
    }
    public static void LoginRewards_bw()
    {
        if (Singleton<Game>.Instance.Loginzcy != null)
        {
            Singleton<Game>.Instance.Loginzcy();
        }
    }
    #endregion

    #region 元气系统委托回调
    public event UpdateGodPowerDelegate UpdateGodPowerEvt;
    public event UpdateGodPowerEquipDelegate UpdateGodPowerEquipEvt;
    public event GodPowerMergeDelegate GodPowerMergeEvt;

    public delegate void UpdateGodPowerDelegate(List<int> seqList, ENUM_ANGEL_OPERATE operate);
    public delegate void UpdateGodPowerEquipDelegate();
    public delegate void GodPowerMergeDelegate(S2CStructLifeStoneMerge content);

    public static void MonitorUpdateGodGold_bw(List<int> seqList, ENUM_ANGEL_OPERATE operate)
    {
        if (Singleton<Game>.Instance.UpdateGodPowerEvt != null)
        {
            Singleton<Game>.Instance.UpdateGodPowerEvt(seqList, operate);
        }
    }
    public static void MonitorUpdateGodGoldEquip_bw()
    {
        if (Singleton<Game>.instance.UpdateGodPowerEquipEvt != null)
        {
            Singleton<Game>.instance.UpdateGodPowerEquipEvt();
        }
    }
    public static void MonitorMergeGodGold_bw(S2CStructLifeStoneMerge content)
    {
        if (Singleton<Game>.instance.GodPowerMergeEvt != null)
        {
            Singleton<Game>.instance.GodPowerMergeEvt(content);
        }
    }
    #endregion

    /// <summary>
    /// Records the status change and the target name, then loads the Loading scene instead of
    /// strName itself.
    /// </summary>
    public void LoadSceneLevelAsync_bw(string strName, GameClientStatus_bw status)
    {
        _LastStatus = _CurStatus;
        _CurStatus = status;
        NextScene = strName;

        // Only a case-insensitive match on BattleScene checks for an intro movie via
        // MovieSceneCtrl.GetMovieID(1, CurSceneAttrInfo.ID), where -1 means none. CurSceneAttrInfo
        // exists only after ClearLocalData_bw.
        if (strName.ToLower() == ("BattleScene".ToLower()))
        {
            int movieId = MovieSceneCtrl.GetMovieID(1, CurSceneAttrInfo.ID);
            if (movieId != -1)
            {
                // A pending skip cancels just this movie and is consumed; without one the movie is
                // flagged to play.
                if (_StopPlayMovie)
                {
                    _NeedToPlayMovie = false;
                    _StopPlayMovie = false;
                }
                else
                {
                    _NeedToPlayMovie = true;
                }
            }
        }

        // Battle scene objects are destroyed only when a BattleMgr GameObject is found and
        // BattleMgr_bw.Instance is set, and this happens before the level switch.
        GameObject mgrObj = GameObject.Find("BattleMgr");
        if (mgrObj != null && BattleMgr_bw.Instance != null)
        {
            BattleMgr_bw.Instance.DestroyBattleSceneObjects_bw();
        }
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Every status except GC_None and GC_Reconecttion counts as playing; Update uses this to gate
    /// cooldown ticking.
    /// </summary>
    public bool IsPlaying()
    {
        if (_CurStatus != GameClientStatus_bw.GC_None && _CurStatus != GameClientStatus_bw.GC_Reconecttion)
        {
            return true;
        }
        return false;
    }

    #region 集市相关
    /// <summary>
    /// 好友集市管理器
    /// </summary>
    public static MallFriendMgr MallFriendMgr
    {
        get { return Singleton<Game>.Instance._mallFriendMgr; }
    }
    #endregion

    /// <summary>
    /// 异页面后的客户端状态
    /// </summary>
    public GameClientStatus_bw LastStatus
    {
        get { return _LastStatus; }
    }

    /// <summary>
    /// Loads strName directly and records the previous status; NextScene and the movie flags are
    /// left alone.
    /// </summary>
    public void LoadSceneLevel_bw(string strName, GameClientStatus_bw status)
    {
        _LastStatus = _CurStatus;
        _CurStatus = status;
        Application.LoadLevel(strName);
    }

    /// <summary>
    /// Lazily finds the PVEMore GameObject and caches its PVEMoreMgr_bw. While no such object
    /// exists the getter returns null and searches again on each call.
    /// </summary>
    public static PVEMoreMgr_bw MultiplePVE
    {
        get
        {
            if (Singleton<Game>.Instance._MultiplePveMgr == null)
            {
                GameObject objPVE = GameObject.Find("PVEMore");
                if (objPVE)
                {
                    Singleton<Game>.Instance._MultiplePveMgr = objPVE.GetComponent<PVEMoreMgr_bw>();
                }
            }
            return Singleton<Game>.Instance._MultiplePveMgr;
        }

        set
        {
            Singleton<Game>.Instance._MultiplePveMgr = value;
        }
    }

    /// <summary>
    /// 公会管理器
    /// </summary>
    public static TradeUnion_bw TradeUnionMgr
    {
        get { return Singleton<Game>.Instance._TradeUnionMgr; }
    }

    /// <summary>
    /// 复仇管理器
    /// </summary>
    public static RevengeMgr PVAIRevengeMgr
    {
        get { return Singleton<Game>.Instance._RevengeMgr; }
    }

    /// <summary>
    /// 小助手
    /// </summary>
    public static AssistantManager AssistantMgr
    {
        get { return Singleton<Game>.Instance._AssistantMgr; }
    }

    /// <summary>
    /// 排行榜相关
    /// </summary>
    public static ChartsMgr_bw ChartsInfoMgr
    {
        get { return Singleton<Game>.Instance._ChartsMgr; }
    }

    /// <summary>
    /// 限时商店相关
    /// </summary>
    public static MallPromotionMgr MallActivityMgr
    {
        get { return Singleton<Game>.Instance._PromotionMgr; }
    }

    /// <summary>
    /// 客户端当前状态获取
    /// </summary>
    public GameClientStatus_bw CurStatus
    {
        get { return _CurStatus; }
        set { _CurStatus = value; }
    }

    //好友列表数据
    public static S2CStructFriendList FriendInfoList
    {
        get { return Singleton<Game>.instance._FriendInfoList; }
        set { Singleton<Game>.instance._FriendInfoList = value; }
    }

    /// <summary>
    /// Linear search of the hall player list by role_id; returns null when the role is not in it.
    /// </summary>
    public static StructPlayerInfo GetPlayerInfo_bw(long rolePlayerID)
    {
        StructPlayerInfo _Data = null;
        for (int i = 0; i < NetHallPlayerInfoList.Count; i++)
        {
            if (rolePlayerID == NetHallPlayerInfoList[i].role_id)
            {
                _Data = NetHallPlayerInfoList[i];
                break;
            }
        }
        return _Data;
    }

    public static BattleVSPlayer_bw BattleVSPlayer
    {
        get { return Singleton<Game>.Instance._BattleVSPlayer; }
    }
    public static CLamp Lamp
    {
        get { return _LampMgr; }
    }

    #region 宝箱
    public event GetTreasureListDelegate GetTreasureListEvt;
    public delegate void GetTreasureListDelegate();
    public static void MonitorGetTreasureList_bw()
    {
        if (Singleton<Game>.Instance.GetTreasureListEvt != null)
        {
            Singleton<Game>.Instance.GetTreasureListEvt();
        }
    }
    #endregion

    #region 技能
    public event UpdateSkillDataDelegate UpdateSkillDataEvt;
    public delegate void UpdateSkillDataDelegate(int index);
    public static void MonitorUpdateSkillData_bw(int index)
    {
        if (Singleton<Game>.Instance.UpdateSkillDataEvt != null)
        {
            Singleton<Game>.Instance.UpdateSkillDataEvt(index);
        }
    }
    #endregion 技能

    /// <summary>
    /// 统一管理所有的单人轮流聊天信息
    /// </summary>
    public event ChatPrivateContentDelegate ChatPrivateContentEvt;
    public delegate void ChatPrivateContentDelegate(S2CStructTalkPrivatePlayer content);
    public static void MonitorChatPrivateContent_bw(S2CStructTalkPrivatePlayer content)
    {
        if (Game.Instance.ChatPrivateContentEvt != null)
        {
            Game.Instance.ChatPrivateContentEvt(content);
        }
    }

    #region 游戏大厅相关
    public static List<StructPlayerInfo> PlayerInfoList
    {
        get { return Singleton<Game>.Instance._PlayerInfoList; }
        set { Singleton<Game>.Instance._PlayerInfoList = value; }
    }

    public static List<StructPlayerInfo> NetHallPlayerInfoList
    {
        get { return Singleton<Game>.instance._NetPlayerList; }
        set { Singleton<Game>.instance._NetPlayerList = value; }
    }
    #endregion

    #region 背包相关系统委托回调
    /// <summary>
    /// 本人进入事件
    /// </summary>
    public delegate void AfficheDisplayCenterDelegate(int txtID, string txt, Int32 colorVal);
    public event AfficheDisplayCenterDelegate AfficheDisplayCenterEvt;

    public delegate void ChangeRoleLevelExpDelegate(bool lvUp);
    public event ChangeRoleLevelExpDelegate ChangeRoleLevelExpEvt;
    public event ChangeMoneyDelegate ChangeMoneyEvt;

    public delegate void ChangeDiamondDelegate();
    public delegate void ChangeTicketDelegate();
    public delegate void AddDiamondDelegate();
    public delegate void SubDiamondDelegate();

    public delegate void ChangeHonorDelegate();
    public delegate void ChangeBattleAttrDelegate();

    public event ChangeDiamondDelegate ChangeDiamondEvt;
    public event ChangeTicketDelegate ChangeTicketEvt;

    public event AddDiamondDelegate AddDiamondEvt;
    public event SubDiamondDelegate SubDiamondEvt;

    public event ChangeHonorDelegate ChangeHonorEvt;
    public event ChangeBattleAttrDelegate ChangeBattleAttrEvt;
    public event AddTicketDelegate AddTicketEvt;
    public event SubTicketDelegate SubTicketEvt;

    public delegate void AddTicketDelegate();
    public delegate void SubTicketDelegate();

    public delegate void ChangeMoneyDelegate();

    public static void MonitorChangeHonor_bw()
    {
        if (Singleton<Game>.Instance.ChangeHonorEvt != null)
        {
            Singleton<Game>.Instance.ChangeHonorEvt();
        }
    }

    public static void MonitorAddDiamond_bw()
    {
        if (Singleton<Game>.Instance.AddDiamondEvt != null)
        {
            Singleton<Game>.Instance.AddDiamondEvt();
        }
    }

    public static void MonitorSubDiamond_bw()
    {
        if (Singleton<Game>.Instance.SubDiamondEvt != null)
        {
            Singleton<Game>.Instance.SubDiamondEvt();
        }
    }

    public static void MonitorAddTicket_bw()
    {
        if (Game.Instance.AddTicketEvt != null)
        {
            Game.Instance.AddTicketEvt();
        }
    }

    public static void MonitorSubTicket_bw()
    {
        if (Game.Instance.SubTicketEvt != null)
        {
            Game.Instance.SubTicketEvt();
        }
    }

    public static void MonitorChangeRoleLevelExp_bw(bool lvUp)
    {
        if (Singleton<Game>.Instance.ChangeRoleLevelExpEvt != null)
        {
            Singleton<Game>.Instance.ChangeRoleLevelExpEvt(lvUp);
        }
    }

    public static void MonitorChangeBattleAttr_bw()
    {
        if (Singleton<Game>.Instance.ChangeBattleAttrEvt != null)
        {
            Singleton<Game>.Instance.ChangeBattleAttrEvt();
        }
    }

    public static void MonitorChangeMoney_bw()
    {
        if (Singleton<Game>.Instance.ChangeMoneyEvt != null)
        {
            Singleton<Game>.Instance.ChangeMoneyEvt();
        }
    }

    public static void MonitorChangeDiamond_bw()
    {
        if (Singleton<Game>.Instance.ChangeDiamondEvt != null)
        {
            Singleton<Game>.Instance.ChangeDiamondEvt();
        }
    }

    public static void MonitorChangeTicket_bw()
    {
        if (Singleton<Game>.Instance.ChangeTicketEvt != null)
        {
            Singleton<Game>.Instance.ChangeTicketEvt();
        }
    }

    public delegate void ItemTipsDelegate(GameObject parentObj, ClientItemSeed cItem, Vector3 pos, Single offsetVal);
    public event ItemTipsDelegate ItemTipsEvt;

    public delegate void LoginAwardTipsDelegate(GameObject parentObj, string content, Vector3 pos, Single offsetVal);
    public event LoginAwardTipsDelegate LoginAwardTipsEvt;

    /// <summary>
    /// Forwards the parent object, item seed, position and offset unchanged.
    /// </summary>
    public static void MonitorItemTips_bw(GameObject parentObj, ClientItemSeed cItem, Vector3 pos, Single offsetVal)
    {
        if (Singleton<Game>.Instance.ItemTipsEvt != null)
        {
            Singleton<Game>.Instance.ItemTipsEvt(parentObj, cItem, pos, offsetVal);
        }
    }

    public static void MonitorLoginAwardTips_bw(GameObject parentObj, string content, Vector3 pos, Single offsetVal)
    {
        if (Singleton<Game>.Instance.LoginAwardTipsEvt != null)
        {
            Singleton<Game>.Instance.LoginAwardTipsEvt(parentObj, content, pos, offsetVal);
        }
    }
    #endregion

    #region 强化石相关系统委托回调
    public event ChangePackageSizeDelegate ChangePackageSizeEvt;
    public delegate void ChangePackageSizeDelegate();
    public static void MonitorChangePackageSize_bw()
    {
        if (Singleton<Game>.Instance.ChangePackageSizeEvt != null)
        {
            Singleton<Game>.Instance.ChangePackageSizeEvt();
        }
    }

    public event ChangeJewelPackageSizeDelegate ChangeJewelPackageSizeEvt;
    public delegate void ChangeJewelPackageSizeDelegate();
    public static void MonitorJewelPackageSize_bw()
    {
        if (Singleton<Game>.Instance.ChangeJewelPackageSizeEvt != null)
        {
            Singleton<Game>.Instance.ChangeJewelPackageSizeEvt();
        }
    }

    public event ChangeGodGoldPackageSizeDelegate ChangeGodGoldPackageSizeEvt;
    public delegate void ChangeGodGoldPackageSizeDelegate();
    public static void MonitorChangeGodGoldSize_bw()
    {
        if (Singleton<Game>.Instance.ChangeGodGoldPackageSizeEvt != null)
        {
            Singleton<Game>.Instance.ChangeGodGoldPackageSizeEvt();
        }
    }
    #endregion

    #region 装备相关系统委托回调
    public event CreateItemDelegate CreateItemEvt;
    public event DeleteItemDelegate DeleteItemEvt;
    public event ChangeItemQualityDelegate ChangeItemQualityEvt;//强化
    public event ChangeItemDelegate ChangeItemEvt;//数量
    public event SetItemSlotDelegate SetItemSlotEvt;
    public event ChangeItemDataDelegate ChangeItemDataEvt;

    public delegate void CreateItemDelegate(ClientItem cItem);
    public delegate void DeleteItemDelegate(ClientItem cItem, int slotID);
    public delegate void ChangeItemQualityDelegate(ClientItem cItem, int targetQuality);
    public delegate void ChangeItemDelegate(ClientItem cItem);
    public delegate void SetItemSlotDelegate(ClientItem cItem, int srcSlotID);
    public delegate void ChangeItemDataDelegate(ClientItem cItem);

    public static void MonitorDeleteItem_bw(ClientItem cItem, Int32 slotID) // slotID用于Emb时刷新
    {
        if (Singleton<Game>.Instance.DeleteItemEvt != null)
        {
            Singleton<Game>.Instance.DeleteItemEvt(cItem, slotID);
        }
    }

    public static void MonitorSetItemSlot_bw(ClientItem cItem, int srcSlotID)
    {
        if (Singleton<Game>.instance.SetItemSlotEvt != null)
        {
            Singleton<Game>.instance.SetItemSlotEvt(cItem, srcSlotID);
        }
    }
    public static void MonitorChangeItemData_bw(ClientItem cItem)
    {
        if (Singleton<Game>.Instance.ChangeItemDataEvt != null)
        {
            Singleton<Game>.Instance.ChangeItemDataEvt(cItem);
        }
    }

    public static void MonitorChangeItem_bw(ClientItem cItem)
    {
        if (Singleton<Game>.Instance.ChangeItemEvt != null)
        {
            Singleton<Game>.Instance.ChangeItemEvt(cItem);
        }
    }

    public event ProcessEnterDelegate ProcessEnterEvt;
    public delegate void ProcessEnterDelegate();
    public static void MonitorEnterProcess_bw()
    {
        if (Singleton<Game>.Instance.ProcessEnterEvt != null)
        {
            Singleton<Game>.Instance.ProcessEnterEvt();
        }
    }
    #endregion

    /// <summary>
    /// 商店 客户端
    /// </summary>
    public event BuyActivityMallzxc BuyActivityMall;
    public delegate void BuyActivityMallzxc(int itemId);
    public static void BuyActivityMall_bw(int itemId)
    {
        if (Singleton<Game>.Instance.BuyActivityMall != null)
        {
            Singleton<Game>.Instance.BuyActivityMall(itemId);
        }
    }

    //任务日常系统
    public event MissionDailyGiveUpzxc MissionDailyFangQi;
    public delegate void MissionDailyGiveUpzxc();
    public static void MissionDailyGiveUp_bw()
    {
        if (Singleton<Game>.Instance.MissionDailyFangQi != null)
        {
            Singleton<Game>.Instance.MissionDailyFangQi();
        }
    }
    public event MissionDailyUpzxc MissionDailyRefer;
    public delegate void MissionDailyUpzxc(int questid, int level, int result);
    public static void MissionDailyUp_bw(int questid, int level, int result)
    {
        if (Singleton<Game>.Instance.MissionDailyRefer != null)
        {
            Singleton<Game>.Instance.MissionDailyRefer(questid, level, result);
        }
    }

    /// <summary>
    /// 使用仙灵物口粮
    /// </summary>
    public event PetUseBlessOilsz PetUseBlessingOil;
    public delegate void PetUseBlessOilsz(long roleId, int beastId, int state);
    public static void PetUseBlessingOil_bw(Int64 roleId, Int32 beastId, Int32 state)
    {
        if (Game.Instance.PetUseBlessingOil != null)
        {
            Game.Instance.PetUseBlessingOil(roleId, beastId, state);
        }
    }

    public event PetanimalAutomatuc PetAutomatuc;
    public delegate void PetanimalAutomatuc(int PetAutomatucStart);
    public static void PetanimalAutomatuc_bw(int PetAutomatucStart)
    {
        if (Game.Instance.PetAutomatuc != null)
        {
            Game.Instance.PetAutomatuc(PetAutomatucStart);
        }
    }

    public event PetanimalMaterial PetMaterial;
    public delegate void PetanimalMaterial(int PetMatstart);
    public static void PetanimalMaterial_bw(int PetMatstart)
    {
        if (Singleton<Game>.Instance.PetMaterial != null)
        {
            Singleton<Game>.Instance.PetMaterial(PetMatstart);
        }
    }

    public event PetanimalEvolution PetEvolution;//进化动物需求刷新
    public delegate void PetanimalEvolution(int PetEvStart);
    public static void PetanimalEvolution_bw(int PetEvStart)
    {
        if (Game.Instance.PetEvolution != null)
        {
            Game.Instance.PetEvolution(PetEvStart);
        }
    }

    public event ItemCountDelegate ItemCountEvt;
    public delegate void ItemCountDelegate();
    public static void MonitorItemCountNum_bw()
    {
        if (Singleton<Game>.Instance.ItemCountEvt != null)
        {
            Singleton<Game>.Instance.ItemCountEvt();
        }
    }

    #region 果园回调
    /// <summary>
    /// 当花盆信息发生改变时,触发
    /// </summary>
    public event GardenCreateDelegate GardenCreateEvt;
    public delegate void GardenCreateDelegate();
    public static void MonitorGardenCreate_bw()
    {
        if (Singleton<Game>.Instance.GardenCreateEvt != null)
        {
            Singleton<Game>.Instance.GardenCreateEvt();
        }
    }

    public event GardenLvDelegate GardenLvEvt;
    public delegate void GardenLvDelegate(Int32 seedLv);
    public static void MonitorGardenLv_bw(Int32 seedLv)
    {
        if (Singleton<Game>.Instance.GardenLvEvt != null)
        {
            Singleton<Game>.Instance.GardenLvEvt(seedLv);
        }
    }

    public event GardenFullLvDelegate GardenFullLvEvt;
    public delegate void GardenFullLvDelegate();
    public static void MonitorGardenMaxLv_bw()
    {
        if (Singleton<Game>.Instance.GardenFullLvEvt != null)
        {
            Singleton<Game>.Instance.GardenFullLvEvt();
        }
    }

    public event GardenUpGodDelegate GardenUpGodEvt;
    public delegate void GardenUpGodDelegate(Int32 PlantId);
    public static void MonitorGardenUpGod_bw(Int32 PlantId)
    {
        if (Singleton<Game>.Instance.GardenUpGodEvt != null)
        {
            Singleton<Game>.Instance.GardenUpGodEvt(PlantId);
        }
    }

    public event GardenPlantTypeDelegate GardenPlantTypeEvt;
    public delegate void GardenPlantTypeDelegate(Int32 PlantType, Int32 TudiId);
    public static void MonitorGardenPlantType_bw(Int32 PlantType, Int32 TudiId)
    {
        if (Singleton<Game>.Instance.GardenPlantTypeEvt != null)
        {
            Singleton<Game>.Instance.GardenPlantTypeEvt(PlantType, TudiId);
        }
    }

    public event GardenBuySeedDelegate GardenBuySeedEvt;
    public delegate void GardenBuySeedDelegate();
    public static void MonitorGardenBuySeed_bw()
    {
        if (Singleton<Game>.Instance.GardenBuySeedEvt != null)
        {
            Singleton<Game>.Instance.GardenBuySeedEvt();
        }
    }

    public event GardenHarvestDelegate GardenHarvestEvt;
    public delegate void GardenHarvestDelegate(Int32 seedType, Int32 award, Int32 TudiId);
    public static void MonitorGardenHarvest_bw(Int32 seedType, Int32 award, Int32 TudiId)
    {
        if (Singleton<Game>.Instance.GardenHarvestEvt != null)
        {
            Singleton<Game>.Instance.GardenHarvestEvt(seedType, award, TudiId);
        }
    }

    /// <summary>
    /// 重置指定花盆的冷却信息
    /// </summary>
    public event GardenResetLandCDTimeDelegate GardenResetLandCDTimeEvt;
    public delegate void GardenResetLandCDTimeDelegate(Int32 TudiID);
    public static void MonitorGardenResetLandCDTime_bw(Int32 TudiID)
    {
        if (Singleton<Game>.Instance.GardenResetLandCDTimeEvt != null)
        {
            Singleton<Game>.Instance.GardenResetLandCDTimeEvt(TudiID);
        }
    }
    #endregion

    #region GB登陆相关
    public event S2CCheckVersionlyb CheckVer;
    public delegate void S2CCheckVersionlyb();
    public static void CheckVersion_bw()
    {
        if (Singleton<Game>.Instance.CheckVer != null)
        {
            Singleton<Game>.Instance.CheckVer();
        }
    }
    //GB新活动委托
    public event S2CNewOnlinAcy NewACtyOnline;
    public delegate void S2CNewOnlinAcy(int rewardId);
    public static void DayOnlineRewardszx_bw(int rewardId)
    {
        if (Singleton<Game>.Instance.NewACtyOnline != null)
        {
            Singleton<Game>.Instance.NewACtyOnline(rewardId);
        }
    }
    public event S2CNewDayLogin NewACtyLogin;
    public delegate void S2CNewDayLogin(int rewardId);
    public static void CommSuccReward_bw(int rewardId)
    {
        if (Singleton<Game>.Instance.NewACtyLogin != null)
        {
            Singleton<Game>.Instance.NewACtyLogin(rewardId);
        }
    }
    public event S2CLoginActy LoginActivity;
    public delegate void S2CLoginActy();
    public static void LoginActivity_bw()
    {
        if (Singleton<Game>.Instance.LoginActivity != null)
        {
            Singleton<Game>.Instance.LoginActivity();
        }
    }
    public event S2CDayOnlines NewOnlineDzx;
    public delegate void S2CDayOnlines();
    public static void OnlineDayReward_bw()
    {
        if (Singleton<Game>.Instance.NewOnlineDzx != null)
        {
            Singleton<Game>.Instance.NewOnlineDzx();
        }
    }

    public event S2CCopyDyCount CopyDailyCountzxs;
    public delegate void S2CCopyDyCount();
    public static void CopyDyCount_bw()
    {
        if (Singleton<Game>.Instance.CopyDailyCountzxs != null)
        {
            Singleton<Game>.Instance.CopyDailyCountzxs();
        }
    }

    public event S2CHighActiveCopyBuySuccess HighActiveCopyBuySuccess;
    public delegate void S2CHighActiveCopyBuySuccess();
    public static void HighActiveCopyBuySuccess_bw()
    {
        if (Singleton<Game>.Instance.HighActiveCopyBuySuccess != null)
        {
            Singleton<Game>.Instance.HighActiveCopyBuySuccess();
        }
    }
    #endregion

    public event UpdateGuideDelegate GuideUpdateEvt;
    public delegate void UpdateGuideDelegate();
    public static void MonitorBeginnerGuideUpdate_bw()
    {
        if (Singleton<Game>.Instance.GuideUpdateEvt != null)
        {
            Singleton<Game>.Instance.GuideUpdateEvt();
        }
    }

    public static void MonitorChangeItemQuality_bw(ClientItem cItem, int targetQuality)
    {
        if (Singleton<Game>.Instance.ChangeItemQualityEvt != null)
        {
            Singleton<Game>.Instance.ChangeItemQualityEvt(cItem, targetQuality);
        }
    }

    /// <summary>
    /// Listeners run first. The beginner guide is then told about the new item even when nobody is
    /// subscribed.
    /// </summary>
    public static void MonitorCreateItem_bw(ClientItem cItem)
    {
        if (Singleton<Game>.Instance.CreateItemEvt != null)
        {
            Singleton<Game>.Instance.CreateItemEvt(cItem);
        }
        GuideMgr.OnEquipCreated_bw(cItem);
    }

    /// <summary>
    /// Stores the text in the local system chat buffer and also raises ChatInfoEvt on channel 0.
    /// </summary>
    public static void ShowUniqueSysTxt_bw(string txt, int colorVal)
    {
        Game.Instance.ShowSysMsg_bw(txt, colorVal);
        MonitorChatContentInfo_bw(0, txt, colorVal);
    }

    public event MergeGlyFilledDelegate GlyFilledEvt;
    public static void MonitorOnGlyFilled_bw()
    {
        if (Game.instance.GlyFilledEvt != null)
        {
            Game.instance.GlyFilledEvt();
        }
    }
    public delegate void MergeGlyFilledDelegate();

    #region 客户端状态显示之游戏系统字符串

    /// <summary>
    /// Looks up a Text row, formats it with args and routes it according to the row's m_nPriority
    /// flags. Returns the formatted string, or String.Empty when the row or its text is missing.
    /// </summary>
    public static String ShowComplexTxt_bw(int channelID, GCGameText_bw txtID, params object[] args)
    {
        ExlRow_bw txtRow = ExlDataMgr.Text.GetRowByIndex((Int32)txtID);
        if (txtRow != null)
        {
            string value = (string)txtRow.GetRowField(ExlField_Text.m_nText);
            if (value != null)
            {
                // Priority and colour are unboxed straight to int, so those fields must hold boxed
                // ints; a null or differently typed value throws.
                int prePriority = (int)txtRow.GetRowField(ExlField_Text.m_nPriority);
                int color = (int)txtRow.GetRowField(ExlField_Text.m_nColor);

                // string.Format throws FormatException when the template uses more placeholders
                // than args supplies.
                string sContent = string.Format(value, args);
                // The first flag (BitMoveLeft(0)) sends the line to chat, but only for a non-zero
                // channelID; the second flag (BitMoveLeft(1)) sends it to the prompt center. Both,
                // one or neither may apply, and the string is returned in every case.
                if (GameMathUtil_bw.CheckBit(GameMathUtil_bw.BitMoveLeft(0), prePriority) != 0)
                {
                    if (channelID != 0)
                    {
                        MonitorChatContentInfo_bw(channelID, sContent, color);
                    }
                }

                if (GameMathUtil_bw.CheckBit(GameMathUtil_bw.BitMoveLeft(1), prePriority) != 0)
                {
                    MonitorPromptCenter_bw((int)txtID, sContent, color);
                }
                return sContent;
            }
        }
        return String.Empty;
    }

    #region 提示中心委派
    public event CentreTipsBeginDelegate CenterTipsBeginEvt;
    public event CenterTipsEndDelegate CenterTipsEndEvt;
    public delegate void CentreTipsBeginDelegate();
    public delegate void CenterTipsEndDelegate();

    public static void MonitorTipsCenterBegin_bw()
    {
        if (Game.Instance.CenterTipsBeginEvt != null)
        {
            Game.Instance.CenterTipsBeginEvt();
        }
    }

    public static void MonitorTipsCenterFinish_bw()
    {
        if (Game.Instance.CenterTipsEndEvt != null)
        {
            Game.Instance.CenterTipsEndEvt();
        }
    }

    public event ShowChatSimpleUIDelegate ShowChatSimpleUIEvt;
    public delegate void ShowChatSimpleUIDelegate();
    public static void MonitorShowChatSimpleUI_bw()
    {
        if (Game.instance.ShowChatSimpleUIEvt != null)
        {
            Game.instance.ShowChatSimpleUIEvt();
        }
    }

    /// <summary>
    /// Returns String.Empty when the row is missing; if the row exists but its text field is null,
    /// the cast yields null.
    /// </summary>
    public static string GetText(int txtID)
    {
        string text = String.Empty;

        ExlRow_bw txtRow = ExlDataMgr.Text.GetRowByIndex(txtID);
        if (txtRow != null)
        {
            text = (string)txtRow.GetRowField(ExlField_Text.m_nText);
        }

        return text;
    }

    /// <summary>
    /// Builds a System talk message in which send_role_id carries the colour value rather than a
    /// role id, then appends it to the chat buffer.
    /// </summary>
    private void ShowSysMsg_bw(string txt, int colorVal)
    {
        S2CStructTalkMessage s2CStructTalkMessage = new S2CStructTalkMessage();
        s2CStructTalkMessage.message = txt;
        s2CStructTalkMessage.msg_type = S2CStructTalkMessage.TalkMessageEnum.System;
        s2CStructTalkMessage.send_role_id = colorVal;
        s2CStructTalkMessage.send_role_name = string.Empty;
        s2CStructTalkMessage.send_role_vip = 0;
        // The oldest line is dropped only when the count already exceeds the cap, so the buffer
        // settles at _MaxItemCount + 1 entries; with a cap of 50 it holds up to 51.
        if (_ChatContentList.Count > ChatUI_bw._MaxItemCount)
        {
            _ChatContentList.RemoveAt(0);
        }
        _ChatContentList.Add(new ChatCellData(s2CStructTalkMessage));
    }

    //系统公共提示文字 
    public static void ShowSystemText(GCGameText_bw txtID, params object[] args)
    {
        // Channel 0 skips the chat branch of ShowComplexTxt_bw, so system text reaches only the
        // prompt center, and only when the row's second flag is set.
        ShowComplexTxt_bw(0, txtID, args);
    }

    public static void MonitorAfficheDisplayCenter_bw(int txtID, string txt, Int32 colorVal)
    {
        if (Singleton<Game>.Instance.AfficheDisplayCenterEvt != null)
        {
            Singleton<Game>.Instance.AfficheDisplayCenterEvt(txtID, txt, colorVal);
        }
    }
    #endregion 提示中心委派

    #region 聊天委派
    //聊天频道委派
    public event ChatContentDelegate ChatInfoEvt;
    public delegate void ChatContentDelegate(int channal, string msg, int colorVal);

    public static void MonitorChatContentInfo_bw(int channelID, string txt, int colorVal)
    {
        if (Singleton<Game>.Instance.ChatInfoEvt != null)
        {
            Singleton<Game>.Instance.ChatInfoEvt(channelID, txt, colorVal);
        }
    }

    public event GameMasterNotifyDelegate GameMasterNotifyEvt;
    public delegate void GameMasterNotifyDelegate(string msg);

    //游戏管理员通知
    public static void MonitorGameMasterNotify_bw(string msg)
    {
        // Stored first, so the message stays available through GMChatInfo even when it is shown
        // through the fallback.
        GMChatInfo = msg;
        if (Singleton<Game>.Instance.GameMasterNotifyEvt != null)
        {
            Singleton<Game>.Instance.GameMasterNotifyEvt(msg);
        }
        else
        {
            // With no GM listener the message falls back to the affiche display with id 2130.
            MonitorAfficheDisplayCenter_bw(2130, msg, 1);
        }
    }

    //游戏管理员通知
    public static void MonitorGameMasterNotify_bw(string msg, int msgID)
    {
        GMChatInfo = msg;
        if (Singleton<Game>.Instance.GameMasterNotifyEvt != null)
        {
            Singleton<Game>.Instance.GameMasterNotifyEvt(msg);
        }
        else
        {
            // Only msgID 2130 is passed through; any other id is shown with id 0.
            if (msgID == 2130)
            {
                MonitorAfficheDisplayCenter_bw(msgID, msg, 1);
            }
            else
            {
                MonitorAfficheDisplayCenter_bw(0, msg, 1);
            }
        }
    }
    #endregion 聊天委派
    #endregion

    #region 客户端状态相关方法和属性
    public static void MonitorUpdateRoleList_bw(bool beInited)
    {
        if (Singleton<Game>.Instance.UpdateRoleListEvt != null)
        {
            Singleton<Game>.Instance.UpdateRoleListEvt(beInited);
        }
    }
    public static void MonitorConnectToServer_bw(int status)
    {
        if (Singleton<Game>.Instance.ConnectToServerProcessEvt != null)
        {
            Singleton<Game>.Instance.ConnectToServerProcessEvt(status);
        }
    }

    public event OpenUIPanelDelegate OpenUIPanelEvt;
    public static void MonitorOpenUIPanel_bw(object attr, String name)
    {
        if (Singleton<Game>.Instance.OpenUIPanelEvt != null)
        {
            Singleton<Game>.Instance.OpenUIPanelEvt(attr, name);
        }
    }
    public delegate void OpenUIPanelDelegate(System.Object attr, String name);

    public event DisplayPromptCenterDelegate DisplayPromptCenterEvt;
    public delegate void DisplayPromptCenterDelegate(int txtID, string txt, Int32 colorVal);
    public static void MonitorPromptCenter_bw(int txtID, string txt, Int32 colorVal)
    {
        if (Singleton<Game>.Instance.DisplayPromptCenterEvt != null)
        {
            Singleton<Game>.Instance.DisplayPromptCenterEvt(txtID, txt, colorVal);
        }
    }

    public event ServerErrCodeDelegate ServerErrCodeEvt;
    public delegate void ServerErrCodeDelegate(int errCode);
    /// <summary>
    /// Declared as an instance method, unlike its neighbours, though it still raises the event on
    /// the singleton.
    /// </summary>
    public void MonitorServerErrCode_bw(Int32 errCode)
    {
        if (Singleton<Game>.Instance.ServerErrCodeEvt != null)
        {
            Singleton<Game>.Instance.ServerErrCodeEvt(errCode);
        }
    }

    public event LoginGameSuccessDelegate LoginGameSuccessEvt;
    public delegate void LoginGameSuccessDelegate();
    public event GetDailyQuestListDelegate GetDailyQuestListEvt;
    public delegate void GetDailyQuestListDelegate();

    public static void MonitorLoginGameSuccess_bw()
    {
        if (Singleton<Game>.Instance.LoginGameSuccessEvt != null)
        {
            Singleton<Game>.Instance.LoginGameSuccessEvt();
        }
    }

    public static void MonitorGetDailyQuestList_bw()
    {
        if (Singleton<Game>.Instance.GetDailyQuestListEvt != null)
        {
            Singleton<Game>.Instance.GetDailyQuestListEvt();
        }
    }

    public event ConnectToServerDelegate ConnectToServerProcessEvt;
    public delegate void ConnectToServerDelegate(Int32 status);

    public event ShowUINodeDelegate ShowUINodeEvt;
    public delegate void ShowUINodeDelegate(String uiNodeName);
    public static void MonitorShowUINode_bw(String uiNodeName)
    {
        if (Singleton<Game>.Instance.ShowUINodeEvt != null)
        {
            Singleton<Game>.Instance.ShowUINodeEvt(uiNodeName);
        }
    }

    public event UpdateRoleListDelegate UpdateRoleListEvt;
    public delegate void UpdateRoleListDelegate(Boolean beInited);

    public event PingServerProcessDelegate PingServerProcessEvt;
    public delegate void PingServerProcessDelegate(Int64 time, Int64 serverTime);
    public static void MonitorPingServerProcess_bw(Int64 time, Int64 serverTime)
    {
        if (Singleton<Game>.Instance.PingServerProcessEvt != null)
        {
            Singleton<Game>.Instance.PingServerProcessEvt(time, serverTime);
        }
    }

    public static List<StructRoleSchema> RoleDataList
    {
        get
        {
            return Singleton<Game>.Instance._RoleDataList;
        }
        set
        {
            Singleton<Game>.Instance._RoleDataList = value;
        }
    }

    public static StructRoleInfo ClientRoleInfo
    {
        get
        {
            return Singleton<Game>.Instance._CurRoleInfo;
        }
        set
        {
            Singleton<Game>.Instance._CurRoleInfo = value;
        }
    }
    #endregion

    #region 按钮监测响应
    /// <summary>
    /// 背景音乐暂停开始
    /// </summary>
    public event BGMusicDelegate BGMusicEvt;
    public delegate void BGMusicDelegate(String status);

    public event AudioEffectDelegate AudioSourceEffectEvt;
    public delegate void AudioEffectDelegate(String status);
    public static void MonitorBGMusic_bw(String status)
    {
        if (Singleton<Game>.Instance.BGMusicEvt != null)
        {
            Singleton<Game>.Instance.BGMusicEvt(status);
        }
    }
    public static void MonitorAudioSourceEffect_bw(String status)
    {
        if (Singleton<Game>.Instance.AudioSourceEffectEvt != null)
        {
            Singleton<Game>.Instance.AudioSourceEffectEvt(status);
        }
    }
    public event LoginGameDelegate LoginGameEvt;
    public delegate void LoginGameDelegate();
    public static void MonitorLoginGame_bw()
    {
        if (Singleton<Game>.Instance.LoginGameEvt != null)
        {
            Singleton<Game>.Instance.LoginGameEvt();
        }
    }

    public event LogOutGameDelegate LogOutGameEvt;
    public delegate void LogOutGameDelegate();
    public static void MonitorLogoutGame_bw()
    {
        if (Singleton<Game>.Instance.LogOutGameEvt != null)
        {
            Singleton<Game>.Instance.LogOutGameEvt();
        }
    }

    public event LoginGameCloseDelegate LoginGameCloseEvt;
    public delegate void LoginGameCloseDelegate();
    public static void MonitorLoginGameClose_bw()
    {
        if (Singleton<Game>.Instance.LoginGameCloseEvt != null)
        {

        }
    }
    public event CheckUserFirstCharge UserFirstChargeEvt;
    public event GetUserFirstChargeReward UserFirstChargeRewardEvt;

    public delegate void CheckUserFirstCharge();
    public delegate void GetUserFirstChargeReward();

    public event GetGateListDelegate GetGateListEvt;
    public delegate void GetGateListDelegate();

    public event GetCurServerListDelegate GetCurServerListEvt;
    public delegate void GetCurServerListDelegate();

    public static void MonitorUserFirstChargeInfo()
    {
        if (Singleton<Game>.Instance.UserFirstChargeEvt != null)
        {
            Singleton<Game>.Instance.UserFirstChargeEvt();
        }
    }

    public static void MonitorUserFirstChargeReward()
    {
        if (Singleton<Game>.Instance.UserFirstChargeRewardEvt != null)
        {
            Singleton<Game>.Instance.UserFirstChargeRewardEvt();
        }
    }

    /// <summary>
    /// Stores the account id, token and other-server id, replaces the gate list with serverList
    /// after reordering it in place, then raises GetGateListEvt.
    /// </summary>
    public static void MonitorGainGateList_bw(Int64 roleId, String tokenStr, String otherId, List<StructGateInfo> serverList)
    {
        Singleton<Game>.Instance._UserID = roleId;
        Singleton<Game>.Instance._TokenStr = tokenStr;
        Singleton<Game>.Instance._OtherServerID = otherId;
        // The previous list object is emptied before the replacement, so anything still holding it
        // sees an empty list.
        if (Singleton<Game>.Instance._GateInfoList != null)
        {
            Singleton<Game>.Instance._GateInfoList.Clear();
        }
        Singleton<Game>.Instance._GateInfoList = serverList;

        GetLastLoginServerID(Singleton<Game>.Instance._GateInfoList);

        if (Singleton<Game>.Instance.GetGateListEvt != null)
        {
            Singleton<Game>.Instance.GetGateListEvt();
        }
    }

    /// <summary>
    /// Same list replacement and reordering as MonitorGainGateList_bw, but account data is left
    /// alone and GetCurServerListEvt is raised instead.
    /// </summary>
    public static void MonitorGetServerList(List<StructGateInfo> serverList)
    {
        if (Singleton<Game>.Instance._GateInfoList != null)
        {
            Singleton<Game>.Instance._GateInfoList.Clear();
        }
        Singleton<Game>.Instance._GateInfoList = serverList;

        GetLastLoginServerID(Singleton<Game>.Instance._GateInfoList);

        if (Singleton<Game>.Instance.GetCurServerListEvt != null)
        {
            Singleton<Game>.Instance.GetCurServerListEvt();
        }
    }

    /// <summary>
    /// Reorders each gate's server list in place using the gate id and child server id saved in
    /// PlayerPrefs under CurrServerId and ChildServerId (both 0 when unset). An affected gate ends
    /// up with its first recommended server (if any), then the last-used server or a null slot,
    /// then the rest by descending server_id.
    /// </summary>
    private static void GetLastLoginServerID(List<StructGateInfo> serverList)
    {
        int gateId = PlayerPrefs.GetInt("CurrServerId", 0);
        int childId = PlayerPrefs.GetInt("ChildServerId", 0);
        foreach (StructGateInfo gateInfo in serverList)
        {
            // A saved gate id of 0 applies the reordering to every gate.
            if (gateInfo.gate_id == gateId || gateId == 0)
            {
                StructServerInfo serverInfo = null;
                StructServerInfo historyServer = null;
                foreach (StructServerInfo oneServer in gateInfo.servers)
                {
                    // Only the first recommended server is taken as recommended. The history
                    // server is the last other server whose server_id equals the saved child id,
                    // so a first recommended server that is also the saved one is not duplicated.
                    if (oneServer.recommend > 0 && serverInfo == null)
                    {
                        serverInfo = oneServer;
                    }
                    else if (oneServer.server_id == childId)
                    {
                        historyServer = oneServer;
                    }
                }

                if (serverInfo != null && gateInfo.servers.Contains(serverInfo))
                {
                    gateInfo.servers.Remove(serverInfo);
                }
                if (historyServer != null && gateInfo.servers.Contains(historyServer))
                {
                    gateInfo.servers.Remove(historyServer);
                }

                // Example: ids 3, 5, 7, recommended 5, saved child 3. Removing 5 and 3 leaves [7];
                // inserting 3 and then 5 gives [5, 3, 7]. With no saved match the result is [5,
                // null, 7, 3].
                gateInfo.servers.Sort(SortServerListByID);
                if (historyServer != null)
                {
                    gateInfo.servers.Insert(0, historyServer);
                }
                else
                {
                    // The null entry keeps a fixed history slot, so code reading these lists has
                    // to allow null servers.
                    gateInfo.servers.Insert(0, null);
                }
                if (serverInfo != null)
                {
                    gateInfo.servers.Insert(0, serverInfo);
                }
            }
        }
    }

    /// <summary>
    /// Comparison for descending order: a higher server_id sorts first, and equal ids compare as 0.
    /// </summary>
    private static int SortServerListByID(StructServerInfo serverInfo1, StructServerInfo serverInfo2)
    {
        if (serverInfo1.server_id > serverInfo2.server_id)
        {
            return -1;
        }
        else if (serverInfo1.server_id < serverInfo2.server_id)
        {
            return 1;
        }
        return 0;
    }
    #endregion

    #region 客户端状态相关方法和属性(登录)
    public event DisconnectDelegate NetDisconnectEvt;
    public delegate void DisconnectDelegate();

    /// <summary>
    /// Socket state callback registered by InitGame_bw. It always logs and shows text GC_Text_36,
    /// then raises NetDisconnectEvt for socketStatus 4 depending on the client status.
    /// </summary>
    void CNetWorkListener_bw(int socketStatus, string serverIp, ushort portID)
    {
        Debug.Log("NetWork_Error:" + string.Format("{0}[{1}:{2:d}] state = {3}", socketStatus, serverIp, portID, _CurStatus));
        Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_36), 2);

        // In-game status: the disconnection is reported unless the account was logged in
        // elsewhere.
        if (socketStatus == 4 && _CurStatus != GameClientStatus_bw.GC_None)
        {
            if (!_IsLoginOtherPlace)
            {
                if (NetDisconnectEvt != null)
                {
                    NetDisconnectEvt();
                }
            }
        }
        else if (socketStatus == 4 && _CurStatus == GameClientStatus_bw.GC_Reconecttion)
        {
            if (NetDisconnectEvt != null)
            {
                NetDisconnectEvt();
            }
        }
        else if (socketStatus == 4 && _CurStatus == GameClientStatus_bw.GC_None)
        {
            // Before login (GC_None), event processing is switched back on before listeners are
            // told.
            Singleton<Game>.Instance.SetEventProcessState(true);
            if (NetDisconnectEvt != null)
            {
                NetDisconnectEvt();
            }
        }
    }
    #endregion

    #region 数据存取接口
    public List<StructTiming> EnergyRewardList
    {
        set
        {
            this._EnergyRewardList = value;
        }
        get
        {
            return this._EnergyRewardList;
        }
    }

    public List<S2CStructSnsReward> SnsRewardList
    {
        set
        {
            this._SnsRewardList = value;
        }
        get
        {
            return this._SnsRewardList;
        }
    }

    /// <summary>
    /// 补偿数据表
    /// </summary>
    public List<StructCompensate> CompenSatelist
    {
        set
        {
            this._CompenSatelist = value;
        }
        get
        {
            return this._CompenSatelist;
        }
    }

    public List<int> ClickAchieveTypeList
    {
        get { return _ClickAchieveType; }
        set { _ClickAchieveType = value; }
    }

    public List<StructMall> Malllist
    {
        get { return _MallInfoList; }
        set { _MallInfoList = value; }
    }

    public List<StructLand> GardenTypelist
    {
        get { return _GardenTypeList; }
        set { _GardenTypeList = value; }
    }

    public List<StructItemCount> itemCounts
    {
        get { return _ItemCountNum; }
        set { _ItemCountNum = value; }
    }

    public int CurAppleTreeExploitDayCount
    {
        get { return _AppleTreeExploitDayCount; }
        set { _AppleTreeExploitDayCount = value; }
    }

    public int CurCanAchieveType
    {
        get { return _CurAchievementType; }
        set { _CurAchievementType = value; }
    }

    public List<int> CurAchieveType
    {
        get { return _CurAchieveType; }
        set { _CurAchieveType = value; }
    }

    /// <summary>
    /// True while the role's gold is below GamePlayerConfig_bw.RoleMaxCoin; ClientRoleInfo must be
    /// set.
    /// </summary>
    public bool CheckMoneyIsLimited_bw()
    {
        return ClientRoleInfo.gold < GamePlayerConfig_bw.RoleMaxCoin;
    }

    /// <summary>
    /// Returns null when the clip table has not been built or has no entry for audioName.
    /// </summary>
    public static AudioClip GainAudioClip_bw(string audioName)
    {
        if (_AudioClipList != null && _AudioClipList.ContainsKey(audioName))
        {
            return _AudioClipList[audioName];
        }
        return null;
    }

    public int MaxAppleTreeDayCount
    {
        get { return _MaxAppleTreeDayCount; }
        set { _MaxAppleTreeDayCount = value; }
    }

    public int CurGardenTidiCount
    {
        get { return _GardenTidiCount; }
        set { _GardenTidiCount = value; }
    }

    public int CurAppleTreeFreeMoneyCount
    {
        get { return _AppleTreeFreeMoneyCount; }
        set { _AppleTreeFreeMoneyCount = value; }
    }

    public int CurAppleTreeFreeExploitCount
    {
        get { return _AppleTreeFreeExploitCount; }
        set { _AppleTreeFreeExploitCount = value; }
    }

    public int CurAppleTreeMoneyDayCount
    {
        get { return _AppleTreeMoneyDayCount; }
        set { _AppleTreeMoneyDayCount = value; }
    }
    #endregion

    #region 管理器
    /// <summary>
    /// These accessors return whatever instance is current. ClearLocalData_bw replaces them, and
    /// they are null before its first run.
    /// </summary>
    public static GemManager_bw JewelMgr
    {
        get { return Singleton<Game>.instance._JewelMgr; }
    }

    public static GlyphsManager_bw RuneMgr
    {
        get { return Singleton<Game>.instance._GlyphsMgr; }
    }

    public static TowerManager_bw TowerMgr
    {
        get { return Singleton<Game>.instance._TowerUpMgr; }
    }

    public static GardenManager GardenMgr
    {
        get { return Singleton<Game>.instance._GardenMgr; }
    }

    public static FriendsRewardManager_bw FriendsRewardManager
    {
        get { return Singleton<Game>.instance._FriendRewardMgr; }
    }

    public static MagicalActivityManager MagicalActivityMgr
    {
        get { return Singleton<Game>.instance._MagicAvtivityMgr; }
    }

    public static PetanimalManager PetanimalMgr
    {
        get { return Singleton<Game>.instance._PetanimalMgr; }
    }

    public static long GainServerTimeInMills_bw()
    {
        return Singleton<Game>.Instance.CInfo.ServerTime.GetServerTime1970() / 10000;
    }

    public static GameQuestManager_bw QuestMgr
    {
        get { return Singleton<Game>.Instance._QuestMgr; }
    }

    #region 数值管理器
    public static VipManager_bw VipMgr
    {
        get { return Singleton<Game>.Instance._VIPMgr; }
    }
    #endregion

    public static AttManager_bw AttrMgr
    {
        get { return Singleton<Game>.instance._AttrMgr; }
    }

    public static GBullManager_bw GbullMgr
    {
        get { return Singleton<Game>.instance._GBullMgr; }
    }

    public static GBNewActivity_bw GbNewActivity
    {
        get { return Singleton<Game>.instance._GBNewAcyMgr; }
    }

    public static InforManager_bw InforMgr
    {
        get { return Singleton<Game>.instance._InforMgr; }
    }

    public static AlchemyManger_bw AngelMgr
    {
        get { return Singleton<Game>.instance._AngelMgr; }
    }

    public static DragPearlManager_bw DragonPearlMgr
    {
        get { return Singleton<Game>.instance._DragonMgr; }
    }

    public static BattleSystemManager BattleSysMgr
    {
        get
        {
            return Singleton<Game>.Instance._BattleSysMgr;
        }
    }
    public static BattleProperties_bw CurSceneAttrInfo
    {
        get { return Singleton<Game>.Instance._CurSceneAttr; }
    }

    public static ArrayList ChatContents
    {
        get { return Singleton<Game>.Instance._ChatContentList; }
    }

    public static String GMChatInfo
    {
        get { return Singleton<Game>.Instance._GMChatInfo; }
        set { Singleton<Game>.Instance._GMChatInfo = value; }
    }

    public static ChatSpeed ChatSpeedMgr
    {
        get { return Singleton<Game>.Instance._ChatSpeed; }
    }

    public static ClientItemPublican ItemPublican
    {
        get { return Singleton<Game>.Instance._ItemDataList; }
    }

    public static ClientStockTake_bw StockTake
    {
        get { return Singleton<Game>.Instance._StockTake; }
    }

    public static BattlePlayerData_bw RoleBattleData
    {
        get { return Singleton<Game>.Instance._RoleBattleData; }
    }

    public static SystemCD2 SysCDMgr
    {
        get { return Singleton<Game>.Instance._CoolDownMgr; }
    }

    /// <summary>
    /// 七十二绝技管理器
    /// </summary>
    public static PlayerSkillMgr_bw RoleSkillList
    {
        get { return Singleton<Game>.Instance._RoleSkillList; }
    }
    #endregion

    public event BuyGoodsDelegate BuyGoodsEvt;
    public delegate void BuyGoodsDelegate(List<int> MallResout);
    public static void BuyGoods(List<int> MallResout)
    {
        if (Singleton<Game>.Instance.BuyGoodsEvt != null)
        {
            Singleton<Game>.Instance.BuyGoodsEvt(MallResout);
        }
    }

    public event SortLoginAwardDelegate SortLoginAwardEvt;
    public delegate void SortLoginAwardDelegate(List<int> awardList);

    /// <summary>
    /// Sets both version flags on GbullMgr and turns off the new billboard and the promotion flag.
    /// GbullMgr exists only after ClearLocalData_bw.
    /// </summary>
    public static void NoBoardDisplay()
    {
        GbullMgr.CkVersion = true;
        GbullMgr.Version = true;
        Singleton<Game>.Instance.BillboardMgr.ShowNewBillBoard = false;
        MallActivityMgr.hasPromotionActivity = false;
    }

    #region 游戏客户端控制与分配
    public static SocketNetWorkMgr_bw ClientNetWork
    {
        get { return Singleton<Game>.Instance._SocketNetWorkMgr; }
    }

    /// <summary>
    /// Client base info. Its ServerTime supplies the base seconds for push scheduling, Update calls
    /// UpdateBase on it, and ClearLocalData_bw calls clear on it.
    /// </summary>
    public GameBase CInfo
    {
        get { return _ClientInfo; }
    }

    public static bool GainLoginServerIP
    {
        get { return Singleton<Game>.Instance._CheckGetLoginServerIP; }
        set { Singleton<Game>.Instance._CheckGetLoginServerIP = value; }
    }

    /// <summary>
    /// 游戏大厅登录相关失败的状态
    /// </summary>
    public static int LoginGameStatus
    {
        get { return Singleton<Game>.Instance._LoginStatus; }
        set { Singleton<Game>.Instance._LoginStatus = value; }
    }
    #endregion

    #region 战斗相关系统接口
    /// <summary>
    /// 判断当前任务实体是否是开放实体
    /// </summary>
    /// <returns></returns>
    public bool ContainsTaskCurrentBattleScene()
    {
        // True only when the current scene's JSON names a CopyTask quest that the quest manager
        // holds and that quest id also appears in the Painting table's QuestID column.
        bool hasQuest = false;
        // Assumes a GameCopy row exists for CurSceneAttrInfo.ID and has UseCopy; a missing row or
        // field throws.
        ExlRow_bw data = ExlDataMgr.GameCopy.GetRowByIndex(CurSceneAttrInfo.ID);
        string useCopy = data.GetRowField(ExlField_GameCopy.UseCopy).ToString();
        string fileContent = GameDataLoader_bw.Instance.Load("Data/Scenes/" + useCopy).ToString();
        int questId = -1;

        if (fileContent != null)
        {
            byte[] result = System.Text.UTF8Encoding.UTF8.GetBytes(fileContent);
            fileContent = System.Text.UTF8Encoding.UTF8.GetString(result);

            JSONObject descJsonObj = JSONConvert.DeserializeObject(fileContent);
            if (descJsonObj != null)
            {
                // CopyTask must be present and numeric, otherwise Convert.ToInt32 throws.
                questId = Convert.ToInt32(descJsonObj["CopyTask"].ToString());
                hasQuest = Game.QuestMgr.HaveQuest_bw(questId);
            }
        }
        if (hasQuest)
        {
            for (int i = 0; i < ExlDataMgr.Painting.GetRowCount(); i++)
            {
                int getQuestId = (int)ExlDataMgr.Painting.GetFieldByRowAndNum(i, ExlField_Painting.QuestID);
                if (questId == getQuestId)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Resets per-account state for logout or a role switch. Some managers are cleared in place,
    /// others are replaced with new instances, and online-hang and login state return to their
    /// defaults. InitGame_bw calls it after loading the tables, which is where the replaced
    /// managers are first created.
    /// </summary>
    public void ClearLocalData_bw()
    {
        _mallFriendMgr.clear();
        _FundLevel.Clear();
        _DataCountList.Clear();
        _RoleDataList = null;
        _ClientInfo.clear();
        // From here each manager is a fresh instance, so code that cached the old one keeps the
        // old object.
        _ItemDataList = new ClientItemPublican();
        _StockTake = new ClientStockTake_bw();

        _RoleBattleData = new BattlePlayerData_bw();
        _CoolDownMgr = new SystemCD2();

        _BattleSysMgr = new BattleSystemManager();
        _CurSceneAttr = new BattleProperties_bw();

        _RoleSkillList = new PlayerSkillMgr_bw();
        _AttrMgr = new AttManager_bw();
        _GBullMgr = new GBullManager_bw();
        _GBNewAcyMgr = new GBNewActivity_bw();
        _InforMgr = new InforManager_bw();

        _AngelMgr = new AlchemyManger_bw();
        _DragonMgr = new DragPearlManager_bw();
        _JewelMgr = new GemManager_bw();
        _GlyphsMgr = new GlyphsManager_bw();
        _TowerUpMgr = new TowerManager_bw();

        _GardenMgr = new GardenManager();
        _FriendRewardMgr = new FriendsRewardManager_bw();

        _MagicAvtivityMgr = new MagicalActivityManager();
        _PetanimalMgr = new PetanimalManager();

        _QuestMgr.Clear();
        _VIPMgr.Clear();
        _BattleVSPlayer.Clear_bw();
        _LampMgr.Reset();
        _TradeUnionMgr.Clear();
        _AssistantMgr.Clear();
        _ChatContentList.Clear();
        _ChartsMgr.Clear();
        _BeginnerGuideMgr.ClearAll_bw();
        LimitActivityList.Clear();
        _PromotionMgr.Clear();

        _BillboardMgr.Clear();         //排行榜
        _GMChatInfo = string.Empty;

        _ChatSpeed = new ChatSpeed();

        _OnlineHangLastTime = 0f;
        _OnlineHangGetExp = 0;
        _OfflineHangCopyID = 0;

        // Keeps the current role info during a role switch so it survives the reset.
        if (!_IsChangeRole)
        {
            _CurRoleInfo = null;
        }

        _LoginStatus = 0;
        ShowOnlineHangInfo = true;
        StartAutoHangTimer = false;
        CanGainOnlineHangReward = false;
        OnlineHangTotalExp = 0;
        // The achievement manager is reinitialised rather than replaced.
        _achievementMgr.Init();
        _GardenTidiCount = 0;
        _TeamBattleSuportAwardReceive = 0;
    }

    /// <summary>
    /// Per-frame pump. It dispatches queued socket messages and updates client base info first,
    /// then ticks cooldowns only while IsPlaying(), then counts the online-hang timer down by
    /// Time.deltaTime.
    /// </summary>
    public void Update()
    {
        _SocketNetWorkMgr.ProcessMsg();
        _ClientInfo.UpdateBase();
        if (IsPlaying())
        {
            // _CoolDownMgr is null until ClearLocalData_bw runs, hence the check.
            if (_CoolDownMgr != null)
            {
                _CoolDownMgr.Update();
            }
        }
        if (_OnlineHangLastTime > 0f)
        {
            _OnlineHangLastTime -= Time.deltaTime;
        }
    }

    public void DisConnectSocket(string error)
    {
        _SocketNetWorkMgr.DisConnectSocket(error);
    }

    public void SetEventProcessState(bool state)
    {
        _SocketNetWorkMgr.SetEventProcessState(state);
    }

    /// <summary>
    /// Reports the socket manager's state, or 1 once the finalizer has released the manager.
    /// </summary>
    public int SocketState
    {
        get
        {
            if (_SocketNetWorkMgr != null)
            {
                return _SocketNetWorkMgr.SocketState;
            }
            else
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Finalizer: clears and nulls the static clip table, which any other instance shares, then
    /// closes and releases the socket manager.
    /// </summary>
    ~Game()
    {
        if (_AudioClipList != null)
        {
            _AudioClipList.Clear();
            _AudioClipList = null;
        }
        _SocketNetWorkMgr.SocketClose();
        _SocketNetWorkMgr.DestoryAll();
        _SocketNetWorkMgr = null;
    }

    /// <summary>
    /// Order matters: the game message handler is registered on the socket manager first, then the
    /// ExlDataMgr and XmlMgr_bw data read by the parsing and text helpers are loaded.
    /// </summary>
    public void InitData_bw()
    {
        // 注册网络消息处理
        _SocketNetWorkMgr.SetGameProcessMsgHandle(new GameProcessMsg());
        Singleton<ExlDataMgr>.Instance.Init();
        Singleton<XmlMgr_bw>.Instance.Init();
    }

    /// <summary>
    /// Full start-up: load data, build fresh per-account state, register CNetWorkListener_bw for
    /// socket state changes and mark the game as initialised. It returns true in every case.
    /// </summary>
    public bool InitGame_bw()
    {
        InitData_bw();
        ClearLocalData_bw();
        _SocketNetWorkMgr.RegisterNetWorkStateLister(new SocketStateHandler_bw(CNetWorkListener_bw));
        _CheckHasInited = true;
        return _CheckHasInited;
    }

    #region 动物蛋
    public event GetEggReward GetEggRewardEvt;
    public delegate void GetEggReward(List<StructEggItemCount> itemCounts, int MulitNum);
    public static void MonitorGetEggReward_bw(List<StructEggItemCount> itemCounts, int MulitNum)
    {
        if (Singleton<Game>.instance.GetEggRewardEvt != null)
        {
            Singleton<Game>.instance.GetEggRewardEvt(itemCounts, MulitNum);
        }
    }

    public event RefreshEggTimes RefreshEggTimesEvt;
    public delegate void RefreshEggTimes();
    public static void MonitorRefreshEggTimes()
    {
        if (Singleton<Game>.instance.RefreshEggTimesEvt != null)
        {
            Singleton<Game>.instance.RefreshEggTimesEvt();
        }
    }

    public event RefreshEggList RefreshEggListEvt;
    public delegate void RefreshEggList();
    public static void MonitorRefreshEggList()
    {
        if (Singleton<Game>.instance.RefreshEggListEvt != null)
        {
            Singleton<Game>.instance.RefreshEggListEvt();
        }
    }
    #endregion

    #region 客户端状态相关方法和属性(团战)
    public event TeamBattleLandsInit TeamBattleLandsInitEvt;
    public delegate void TeamBattleLandsInit(List<StructNewLand> lands);
    public static void MonitorTeamBattleLandsInit(List<StructNewLand> lands)
    {
        if (Singleton<Game>.instance.TeamBattleLandsInitEvt != null)
        {
            Singleton<Game>.instance.TeamBattleLandsInitEvt(lands);
        }
    }

    public event TeamBattleLandUpdate TeamBattleLandUpdateEvt;
    public delegate void TeamBattleLandUpdate(StructNewLand land);
    public static void MonitorTeamBattleLandUpdate(StructNewLand land)
    {
        if (Singleton<Game>.instance.TeamBattleLandUpdateEvt != null)
        {
            Singleton<Game>.instance.TeamBattleLandUpdateEvt(land);
        }
    }

    public event TeamBattleBeAuctionOverStep TeamBattleBeAuctionOverStepEvt;
    public delegate void TeamBattleBeAuctionOverStep(System.Object data, GlobalMessageType type);
    public static void MonitorTeamBattleBeAuctionOverStep(System.Object data, GlobalMessageType type)
    {
        if (Singleton<Game>.instance.TeamBattleBeAuctionOverStepEvt != null)
        {
            Singleton<Game>.instance.TeamBattleBeAuctionOverStepEvt(data, type);
        }
    }

    public event TeamBattleCityPlayers TeamBattleCityPlayersEvt;
    public delegate void TeamBattleCityPlayers(List<StructUnionWarPlayer> netPlayers);
    public static void MonitorTeamBattleCityPlayers(List<StructUnionWarPlayer> netPlayers)
    {
        if (Singleton<Game>.instance.TeamBattleCityPlayersEvt != null)
        {
            Singleton<Game>.instance.TeamBattleCityPlayersEvt(netPlayers);
        }
    }

    public event TeamBattleCityPlayerEnter TeamBattleCityPlayerEnterEvt;
    public delegate void TeamBattleCityPlayerEnter(StructUnionWarPlayer player);
    public static void MonitorTeamBattleCityPlayerEnter(StructUnionWarPlayer player)
    {
        if (Singleton<Game>.instance.TeamBattleCityPlayerEnterEvt != null)
        {
            Singleton<Game>.instance.TeamBattleCityPlayerEnterEvt(player);
        }
    }

    public event TeamBattleCityPlayerOut TeamBattleCityPlayerOutEvt;
    public delegate void TeamBattleCityPlayerOut(S2COuterUnionWar player);
    public static void MonitorTeamBattleCityPlayerOut(S2COuterUnionWar player)
    {
        if (Singleton<Game>.instance.TeamBattleCityPlayerOutEvt != null)
        {
            Singleton<Game>.instance.TeamBattleCityPlayerOutEvt(player);
        }
    }

    public event TeamBattleBattleBegin TeamBattleBattleBeginEvt;
    public delegate void TeamBattleBattleBegin(long leftTime);
    public static void MonitorTeamBattleBattleBegin(long leftTime)
    {
        if (Singleton<Game>.instance.TeamBattleBattleBeginEvt != null)
        {
            Singleton<Game>.instance.TeamBattleBattleBeginEvt(leftTime);
        }
    }

    public event TeamBattlePVPBegin TeamBattlePVPBeginEvt;
    public delegate void TeamBattlePVPBegin(long role1, long role2);
    public static void MonitorTeamBattlePVPBegin(long role1, long role2)
    {
        if (Singleton<Game>.instance.TeamBattlePVPBeginEvt != null)
        {
            Singleton<Game>.instance.TeamBattlePVPBeginEvt(role1, role2);
        }
    }

    public event TeamBattlePlayersUpdate TeamBattlePlayersUpdateEvt;
    public delegate void TeamBattlePlayersUpdate(List<StructUnionWarPlayer> netPlayers);
    public static void MonitorTeamBattlePlayersUpdate(List<StructUnionWarPlayer> netPlayers)
    {
        if (Singleton<Game>.instance.TeamBattlePlayersUpdateEvt != null)
        {
            Singleton<Game>.instance.TeamBattlePlayersUpdateEvt(netPlayers);
        }
    }

    public event TeamBattleBattleOver TeamBattleBattleOverEvt;
    public delegate void TeamBattleBattleOver(S2CUnionWarResult result);
    public static void MonitorTeamBattleBattleOver(S2CUnionWarResult result)
    {
        if (Singleton<Game>.instance.TeamBattleBattleOverEvt != null)
        {
            Singleton<Game>.instance.TeamBattleBattleOverEvt(result);
        }
    }

    public event TeamBattleLandAward TeamBattleLandAwardEvt;
    public delegate void TeamBattleLandAward(S2CUnionWarReward reward);
    public static void MonitorTeamBattleLandAward(S2CUnionWarReward reward)
    {
        if (Singleton<Game>.instance.TeamBattleLandAwardEvt != null)
        {
            Singleton<Game>.instance.TeamBattleLandAwardEvt(reward);
        }
    }

    public event TeamBattleSuportAward TeamBattleSuportAwardEvt;
    public delegate void TeamBattleSuportAward(int result);
    public static void MonitorTeamBattleSuportAward(int result)
    {
        if (Singleton<Game>.instance.TeamBattleSuportAwardEvt != null)
        {
            Singleton<Game>.instance.TeamBattleSuportAwardEvt(result);
        }
    }

    public event TeamBattleBattleRecord TeamBattleBattleRecordEvt;
    public delegate void TeamBattleBattleRecord(S2CUnionWarRecord data);
    public static void MonitorTeamBattleBattleRecord(S2CUnionWarRecord data)
    {
        if (Singleton<Game>.instance.TeamBattleBattleRecordEvt != null)
        {
            Singleton<Game>.instance.TeamBattleBattleRecordEvt(data);
        }
    }

    public event TeamBattleBattleSetPlayerOut TeamBattleBattleSetPlayerOutEvt;
    public delegate void TeamBattleBattleSetPlayerOut();
    public static void MonitorTeamBattleBattleSetPlayerOut()
    {
        if (Singleton<Game>.instance.TeamBattleBattleSetPlayerOutEvt != null)
        {
            Singleton<Game>.instance.TeamBattleBattleSetPlayerOutEvt();
        }
    }
    #endregion

    public event CommonRewardList CommonRewardListEvt;
    public delegate void CommonRewardList(StructRewardList list);
    public static void MonitorCommonRewardList(StructRewardList list)
    {
        if (Singleton<Game>.instance.CommonRewardListEvt != null)
        {
            Singleton<Game>.instance.CommonRewardListEvt(list);
        }
    }

    public event BuyFriendGoodDelegate BuyFriendGoodEvt;
    public delegate void BuyFriendGoodDelegate(int friendPoint);
    public static void BuyFriendGoods(int friendPoint)
    {
        if (Singleton<Game>.instance.BuyFriendGoodEvt != null)
        {
            Singleton<Game>.instance.BuyFriendGoodEvt(friendPoint);
        }
    }

    #region 多人PVE房间
    public event PvemoreRoomListDelegate PvemoreRoomListEvt;
    public delegate void PvemoreRoomListDelegate(S2CStructPveRoomList list);
    public static void PvemoreRoomList(S2CStructPveRoomList list)
    {
        if (Singleton<Game>.instance.PvemoreRoomListEvt != null)
        {
            Singleton<Game>.instance.PvemoreRoomListEvt(list);
        }
    }

    public event PvemoreCreateRoomDelegate PvemoreCreateRoomEvt;
    public delegate void PvemoreCreateRoomDelegate(S2CStructPveRoomCreate info);
    public static void PvemoreCreateRoom(S2CStructPveRoomCreate info)
    {
        if (Singleton<Game>.instance.PvemoreCreateRoomEvt != null)
        {
            Singleton<Game>.instance.PvemoreCreateRoomEvt(info);
        }
    }

    public event PvemoreEnterRoomDelegate PvemoreEnterRoomEvt;
    public delegate void PvemoreEnterRoomDelegate(S2CStructPveRoomEnter info);
    public static void PvemoreEnterRoom(S2CStructPveRoomEnter info)
    {
        if (Singleton<Game>.instance.PvemoreEnterRoomEvt != null)
        {
            Singleton<Game>.instance.PvemoreEnterRoomEvt(info);
        }
    }

    public event PvemoreEnterRoomSeatDelegate PvemoreEnterRoomSeatEvt;
    public delegate void PvemoreEnterRoomSeatDelegate(S2CStructPveEnterRoomPlace info);
    public static void PvemoreEnterRoomSeat(S2CStructPveEnterRoomPlace info)
    {
        if (Singleton<Game>.instance.PvemoreEnterRoomSeatEvt != null)
        {
            Singleton<Game>.instance.PvemoreEnterRoomSeatEvt(info);
        }
    }

    public event PvemoreOperateRoomSeatDelegate PvemoreOperateRoomSeatEvt;
    public delegate void PvemoreOperateRoomSeatDelegate(S2CStructPveOperateRoomPlace info);
    public static void PvemoreOperateRoomSeat(S2CStructPveOperateRoomPlace info)
    {
        if (Singleton<Game>.instance.PvemoreOperateRoomSeatEvt != null)
        {
            Singleton<Game>.instance.PvemoreOperateRoomSeatEvt(info);
        }
    }

    public event PvemoreRoomStartDelegate PvemoreRoomStartEvt;
    public delegate void PvemoreRoomStartDelegate(S2CStructPveRoomStart info);
    public static void PvemoreRoomStart(S2CStructPveRoomStart info)
    {
        if (Singleton<Game>.instance.PvemoreRoomStartEvt != null)
        {
            Singleton<Game>.instance.PvemoreRoomStartEvt(info);
        }
    }

    public event PvemoreCostDelegate PvemoreCostEvt;
    public delegate void PvemoreCostDelegate(int en, int fri);
    public static void PvemoreCost(int en, int fri)
    {
        if (Singleton<Game>.instance.PvemoreCostEvt != null)
        {
            Singleton<Game>.instance.PvemoreCostEvt(en, fri);
        }
    }
    #endregion

    public EggLogicManager EggMgr
    {
        get { return _eggMgr; }
    }

    public VersionManager_bw LocalGameVersion
    {
        get { return _VersionMgr; }
        set { _VersionMgr = value; }
    }

    /// <summary>
    /// Instance view of the static _SoundVolume; the setter stores the value without clamping it to
    /// the documented range.
    /// </summary>
    public float SoundEffectVolume
    {
        get
        {
            return _SoundVolume;
        }
        set
        {
            _SoundVolume = value;
        }
    }

    public ItemDestroyTimeMgr TimeItemMgr
    {
        get { return _timeItemMgr; }
    }

    public BillboardManager BillboardMgr
    {
        get { return _BillboardMgr; }
    }

    #region 钻石购买接口
    public DiamondBuyMgr DiamondBuy
    {
        get { return _DiamondBuyMgr; }
    }
    #endregion

    public static AchievementMgr AchievementMgr
    {
        get { return Singleton<Game>.Instance._achievementMgr; }
    }
}
