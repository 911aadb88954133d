/*
 * Loads every configuration table the game reads once, through Init, and then serves each table
 * through a static property that reads a private field off the ExlDataMgr singleton. Init loads
 * the text table first through InitText, then calls InitExlData for each resource path, and
 * finally initializes the equipment-make helper. InitExlData asks the GameDataLoader_bw singleton
 * for the asset, and a table that cannot be loaded leaves its field null rather than throwing.
 * GetText and GetPublicEffectString wrap single-cell lookups on two of these tables. The ExlField_
 * classes resolve column indexes from header names in static constructors that read their tables
 * through these properties, so Init must run before any of them is first touched.
 */
using System;

/// <summary>
/// .exl数据文件管理器
/// </summary>
public class ExlDataMgr : Singleton<ExlDataMgr>
{
    /// <summary>
    /// Holds the table Init loads from "Data/PetAssistant", which the PetAssistant property
    /// returns; it is null before Init and whenever that asset fails to load, as every table field
    /// here is.
    /// </summary>
    private ExlData_bw Exl_PetAssistant;
    /// <summary>
    /// Holds the "Data/Beast" table that the Beast property returns.
    /// </summary>
    private ExlData_bw Exl_Beast;
    ///<summary>
    ///VIP奖励
    /// </summary>
    private ExlData_bw Exl_VipReward;
    ///<summary>
    /// VIP
    /// </summary>
    private ExlData_bw Exl_Vip;
    /// <summary>
    /// Holds the "Data/RewardBag" table that the RewardBag property returns.
    /// </summary>
    private ExlData_bw Exl_RewardBag;
    ///<summary>
    /// 文本
    /// </summary>
    private ExlData_bw Exl_Text;
    ///<summary>
    /// 道具
    /// </summary>
    private ExlData_bw Exl_Item;
    ///<summary>
    /// 装备
    /// </summary>
    private ExlData_bw Exl_GameEquip;
    ///<summary>
    /// 宝石
    /// </summary>
    private ExlData_bw Exl_Stone;
    ///<summary>
    /// 角色
    /// </summary>
    private ExlData_bw Exl_Role;
    ///<summary>
    /// 基本属性
    /// </summary>
    private ExlData_bw Exl_BaseAtt;
    ///<summary>
    /// 死亡画面
    /// </summary>
    private ExlData_bw Exl_Dead;
    ///<summary>
    /// 技能_发射器
    /// </summary>
    private ExlData_bw Exl_SkEmitters;
    ///<summary>
    /// 技能_子弹
    /// </summary>
    private ExlData_bw Exl_SkBullets;
    ///<summary>
    /// 技能
    /// </summary>
    private ExlData_bw Exl_Skill;
    ///<summary>
    /// 技能初始化
    /// </summary>
    private ExlData_bw Exl_SkInit;
    ///<summary>
    /// 被动技能 
    /// </summary>
    private ExlData_bw Exl_SkPass;
    ///<summary>
    /// 技能:大招
    /// </summary>
    private ExlData_bw Exl_SkUitimate;
    ///<summary>
    /// 大招消耗
    /// </summary>
    private ExlData_bw Exl_UitimateCost;
    ///<summary>
    /// 怪物
    /// </summary>
    private ExlData_bw Exl_Monsters;
    ///<summary>
    /// 怪物AI
    /// </summary>
    private ExlData_bw Exl_MonstAI;
    ///<summary>
    /// 攻击范围
    /// </summary>
    private ExlData_bw Exl_AttAreas;
    ///<summary>
    /// 特殊效果（死亡、get子弹、攻击碰撞、换场景）的
    /// </summary>
    private ExlData_bw Exl_SpecialEffects;
  
    ///<summary>
    /// 公共buffeffect属性
    /// </summary>
    private ExlData_bw Exl_AttrEff;
    ///<summary>
    /// 好友邀请条件
    /// </summary>
    private ExlData_bw Exl_FriendInvite;
    /// <summary>
    /// Holds the "Data/Sk_Buff" table that the Sk_Buff property returns.
    /// </summary>
    private ExlData_bw Exl_Sk_Buff;

    /// <summary>
    /// Holds the "Data/EquipMake" table that the EquipMake property returns.
    /// </summary>
    private ExlData_bw Exl_EquipMake;
    /// <summary>
    /// Holds the "Data/Strong" table that the Strong property returns.
    /// </summary>
    private ExlData_bw Exl_Strong;
    /// <summary>
    /// Holds the "Data/Cartoon" table that the Cartoon property returns.
    /// </summary>
    private ExlData_bw Exl_Cartoon;
    ///<summary>
    /// 章节配置表
    /// </summary>
    private ExlData_bw Exl_Chapters;
    ///<summary>
    /// 副本
    /// </summary>
    private ExlData_bw Exl_GameCopy;
    ///<summary>
    /// 经验配置
    /// </summary>
    private ExlData_bw Exl_Experience;
    ///<summary>
    /// 任务配置
    /// </summary>
    private ExlData_bw Exl_Task;
    ///<summary>
    /// Npc配置
    /// </summary>
    private ExlData_bw Exl_NPC;
    ///<summary>
    /// 剧情配置
    /// </summary>
    private ExlData_bw Exl_Plot;
    ///<summary>
    /// 道具表
    /// </summary>
    private ExlData_bw Exl_CPItem;
    ///<summary>
    /// gold
    /// </summary>
    private ExlData_bw Exl_Gold;
    ///<summary>
    /// 可获取的Gold
    /// </summary>
    private ExlData_bw Exl_GoldPower;
    ///<summary>
    /// 解锁表
    /// </summary>
    private ExlData_bw Exl_UnLock;
    ///<summary>
    /// 引导表
    /// </summary>
    private ExlData_bw Exl_Guide;
    ///<summary>
    /// 轮回表
    /// </summary>
    private ExlData_bw Exl_InTurn;
    /// <summary>
	/// DragonBall配置表
    /// </summary>
    private ExlData_bw Exl_DragonBall;
    /// <summary>
	/// DragonBall奖励表
    /// </summary>
    private ExlData_bw Exl_DragonBallReward;
    /// <summary>
    /// 挑战副本配置表
    /// </summary>
    private ExlData_bw Exl_Cargo;
    ///<summary>
    /// 称号配置
    /// </summary>
    private ExlData_bw Exl_Title;
    /// <summary>
    /// 竞技场称号奖励表
    /// </summary>
    private ExlData_bw Exl_CompetReward;
    ///<summary>
    /// 推迟效果
    /// </summary>
    private ExlData_bw Exl_Waiting;
  
    ///<summary>
    /// 新手村特效配置表
    /// </summary>
    private ExlData_bw Exl_Towns;
    /// <summary>
	/// 新手村传送门表
    /// </summary>
    private ExlData_bw Exl_TownsDoor;
    ///<summary>
    /// 苹果位置
    /// </summary>
    private ExlData_bw Exl_Apple;
    ///<summary>
    /// 充值
    /// </summary>
    private ExlData_bw Exl_Login;
	///<summary>
	/// 多语言表
    /// </summary>
	private ExlData_bw Exl_ToSpeak;
    ///<summary>
    /// 场景引导表
    /// </summary>
    private ExlData_bw Exl_GuideInto;
    ///<summary>
    /// 天降表
    /// </summary>
    private ExlData_bw Exl_GuideOnAir;
    ///<summary>
    /// 杂货表
    /// </summary>
    private ExlData_bw Exl_Things;
    ///<summary>
    /// 移动速度表
    /// </summary>
    private ExlData_bw Exl_MoveSpeed;
    ///<summary>
    /// 超级Door表
    /// </summary>
    private ExlData_bw Exl_SuperDoor;
    ///<summary>
    /// 天魔套装
    /// </summary>
    private ExlData_bw Exl_Devil;
    ///<summary>
    /// 新套装表
    /// </summary>
    private ExlData_bw Exl_DevilSuit;
    ///<summary>
    /// 天魔洗点
    /// </summary>
    private ExlData_bw Exl_DevilRefresh;
    /// <summary>
	/// 爬塔副本表
    /// </summary>
    private ExlData_bw Exl_Tower;
    ///<summary>
    /// 视频
    /// </summary>
    private ExlData_bw Exl_Movie;
    ///<summary>
    /// 开场视频表
    /// </summary>
    private ExlData_bw Exl_MovieStart;
    ///<summary>
    /// 功能开启表
    /// </summary>
    private ExlData_bw Exl_Feature;
    ///<summary>
    /// 玩法表
    /// </summary>
    private ExlData_bw Exl_Activity;
    ///<summary>
    /// 保留表
    /// </summary>
    private ExlData_bw Exl_Keep;
    ///<summary>
    /// 角色名
    /// </summary>
    private ExlData_bw Exl_RoleName;
    ///<summary>
    /// 商场表
    /// </summary>
    private ExlData_bw Exl_Mall;
    ///<summary>
    /// 开启宝箱表
    /// </summary>
    private ExlData_bw Exl_RewardBox;

    //商会公会基础数据表
    private ExlData_bw Exl_TradeUnionBase;
    //商会技能消耗自然积分表
    private ExlData_bw Exl_TradeUnionSkillCost;
    //商会试练表
    private ExlData_bw Exl_TradeUnionGuess;
    //商会掘地寻宝表
    private ExlData_bw Exl_TradeUnionLand;
    //商会战斗表
    private ExlData_bw Exl_TradeUnionBattle;
    // 商会职务图标表
    private ExlData_bw Exl_TradeUnionDuty;

    ///<summary>
    ///智能挂机任务优先级限制表
    /// </summary>
    private ExlData_bw Exl_HangupLimit;
    ///<summary>
    /// 智能挂机配置表
    /// </summary>
    private ExlData_bw Exl_Assistant;
    ///<summary>
    /// 智能挂机奖励表
    /// </summary>
    private ExlData_bw Exl_AssistantReward;
    ///<summary>
    /// 和商规则表
    /// </summary>
    private ExlData_bw Exl_Strategy;
    ///<summary>
    /// 和商规则对应的文本
    /// </summary>
    private ExlData_bw Exl_StrategyRules;
    
    ///<summary>
    ///时装表
    /// </summary>
   private ExlData_bw Exl_Fashion;
    
    ///<summary>
    /// 庄园表
    /// </summary>
    private ExlData_bw Exl_Garden;
    /// <summary>
    /// Holds the garden land cost table, which Init loads from "Data/LandCost" and the
    /// GardenLandCost property returns.
    /// </summary>
    private ExlData_bw Exl_GardenLandCost;
    /// <summary>
    /// Holds the table loaded from "Data/GardenText", which the GardenTexts property returns.
    /// </summary>
    private ExlData_bw Exl_GardenTexts;

    ///<summary>
    /// loading
    /// </summary>
   private ExlData_bw Exl_Loading;
    
    ///<summary>
    /// 停机倒计时表
    /// </summary>
    private ExlData_bw Exl_SystemRenew;
    ///<summary>
    /// 活动时间表
    /// </summary>
    private ExlData_bw Exl_SystemActivity;
    ///<summary>
    /// 系统限制表
    /// </summary>
    private ExlData_bw Exl_SystemLimit;
    
    ///<summary>
    /// 排版表
    /// </summary>
    private ExlData_bw Exl_Meed;
    
    ///<summary>
    /// 首充礼包表
    /// </summary>
    private ExlData_bw Exl_FirstChargeReward;

    ///<summary>
    /// 宠物阅读表
    /// </summary>
    private ExlData_bw Exl_EggRead;
    
    ///<summary>
    /// 批量挂机时间提示表
    /// </summary>
    private ExlData_bw Exl_HangHint;
    
    ///<summary>
    /// 间隔条件表
    /// </summary>
    private ExlData_bw Exl_DailyCost;
    
    ///<summary>
    /// gold兑换表
    /// </summary>
    private ExlData_bw Exl_GoldExchange;
    
    ///<summary>
    /// motage兑换比率
    /// </summary>
    private ExlData_bw Exl_ExchangeRate;
    
    ///<summary>
    /// 电子基金表
    /// </summary>
    private ExlData_bw Exl_Fund;

    ///<summary>
    /// 公会界面文本表
    /// </summary>
    private ExlData_bw Exl_TradeunionText;
    
    ///<summary>
    /// 成就分类表
    /// </summary>
    private ExlData_bw Exl_AchvCategory;
   
    ///<summary>
    /// 成就数据
    /// </summary>
    private ExlData_bw Exl_AchvData;
    
    ///<summary>
    /// 竞技等级限制
    /// </summary>
    private ExlData_bw Exl_PvpLvLimit;
    
    ///<summary>
    /// 能量表
    /// </summary>
    private ExlData_bw Exl_Energy;
    ///<summary>
    /// 好友商场
    /// </summary>
    private ExlData_bw Exl_FriendMall;
    ///<summary>
    /// 好友商场限购表
    /// </summary>
    private ExlData_bw Exl_FriendMallCount;
    ///<summary>
    /// 大号彩蛋表
    /// </summary>
    private ExlData_bw Exl_EggBig;
    ///<summary>
    /// 游戏配置表
    /// </summary>
    private ExlData_bw Exl_GameConfig;
    ///<summary>
    /// 绘卷
    /// </summary>
    private ExlData_bw Exl_Painting;
    ///<summary>
    /// 绘卷计划
    /// </summary>
    private ExlData_bw Exl_PaintingPart;

    //物品合成表
    private ExlData_bw Exl_ItemMake;

    //快捷语言
    private ExlData_bw Exl_QuickSpeak;

    /// <summary>
    /// Created along with the manager object, so EquipDeCraftFinder returns this helper even before
    /// Init. Its own Init call runs only as the last step of ExlDataMgr.Init.
    /// </summary>
    private EquipMakeMgr_bw _equipMakeMgr_bw = new EquipMakeMgr_bw();
    ///<summary>
    /// 构造器
    /// </summary>
    public ExlDataMgr()
    {

    }

    ///<summary>
    /// 初始化并解析表(增加需得到类中加属性对应下面的InitExlData)
    /// </summary>
    public void Init()
    {
        // The text table is loaded first, through InitText. That method is public so the text
        // table can also be loaded on its own, without the rest.
        InitText();

		// Each line asks the loader for one resource path and overwrites the field with the
		// result. Calling Init again therefore assigns every field anew, and a path that fails
		// then sets its field to null instead of keeping the earlier table. InitExlData reads none
		// of these fields, so the order of these assignments does not matter to this class.
		Exl_PetAssistant    =InitExlData("Data/PetAssistant");
        Exl_Beast = InitExlData("Data/Beast");
        Exl_VipReward       =InitExlData("Data/VipReward");
        Exl_Vip             =InitExlData("Data/Vip");
        Exl_RewardBag       =InitExlData("Data/RewardBag");
        Exl_Item            =InitExlData("Data/Item");
        Exl_GameEquip       =InitExlData("Data/GameEquip");
        Exl_Stone           =InitExlData("Data/Stone");
        Exl_Role            =InitExlData("Data/Role");
        Exl_BaseAtt         =InitExlData("Data/BaseAtt");
        Exl_Dead            =InitExlData("Data/Dead");
        Exl_SkEmitters      =InitExlData("Data/Sk_Emitters");
        Exl_SkBullets       =InitExlData("Data/Sk_Bullets");
        Exl_Skill           =InitExlData("Data/Skill");
        Exl_SkInit          =InitExlData("Data/Sk_Init");
        Exl_SkPass          =InitExlData("Data/Sk_Pass");
        Exl_SkUitimate      =InitExlData("Data/Sk_Uitimate");
        Exl_UitimateCost    =InitExlData("Data/UitimateCost");
        // Path strings need not match field names: Exl_Monsters reads "Data/Monster". The path
        // passed is what the loader receives, so it must match the asset name exactly.
        Exl_Monsters        =InitExlData("Data/Monster");
        Exl_MonstAI         =InitExlData("Data/MonstAI");
        Exl_AttAreas        =InitExlData("Data/AttAreas");
        Exl_SpecialEffects  =InitExlData("Data/SpecialEffects");
        // Exl_AttrEff is filled from "Data/Attribute"; GetPublicEffectString reads this table
        // through the AttrEff property.
        Exl_AttrEff         =InitExlData("Data/Attribute");
        Exl_FriendInvite    =InitExlData("Data/FriendInvite");
        Exl_Sk_Buff         =InitExlData("Data/Sk_Buff");
        Exl_EquipMake       =InitExlData("Data/EquipMake");
        Exl_Strong          =InitExlData("Data/Strong");
        Exl_Cartoon         =InitExlData("Data/Cartoon");
        Exl_Chapters        =InitExlData("Data/Chapters");
        Exl_GameCopy        =InitExlData("Data/GameCopy");
        Exl_Experience      =InitExlData("Data/Experience");
        Exl_Task            =InitExlData("Data/Task");
        Exl_NPC             =InitExlData("Data/Npc");
        Exl_Plot            =InitExlData("Data/Plot");
        Exl_CPItem          =InitExlData("Data/CPItem");
        Exl_Gold            =InitExlData("Data/Gold");
        Exl_GoldPower       =InitExlData("Data/GoldPower");
        Exl_UnLock          =InitExlData("Data/UnLock");
        Exl_Guide           =InitExlData("Data/Guide");
        Exl_InTurn          =InitExlData("Data/InTurn");
        // Exl_GuideOnAir is filled from "Data/OnAir", not from a path named after the field.
        Exl_GuideOnAir      =InitExlData("Data/OnAir");
        Exl_DragonBall      =InitExlData("Data/DragonBall");
        Exl_DragonBallReward=InitExlData("Data/DragonBallReward");
        Exl_Cargo           =InitExlData("Data/Cargo");
        Exl_Title           =InitExlData("Data/Title");
		Exl_CompetReward    =InitExlData("Data/CompetReward");
        Exl_Waiting         =InitExlData("Data/Waiting");
        Exl_Towns           =InitExlData("Data/Towns");
        Exl_TownsDoor       =InitExlData("Data/TownsDoor");
        Exl_Apple           =InitExlData("Data/Apple");
        Exl_Login           =InitExlData("Data/Login");
		Exl_ToSpeak         =InitExlData("Data/ToSpeak");
        Exl_GuideInto       =InitExlData("Data/GuideInto");
        Exl_Things          =InitExlData("Data/Things");
        Exl_MoveSpeed       =InitExlData("Data/MoveSpeed");
        Exl_SuperDoor       =InitExlData("Data/SuperDoor");
        Exl_Devil           =InitExlData("Data/Devil");
        Exl_DevilSuit       =InitExlData("Data/DevilSuit");
        Exl_DevilRefresh    =InitExlData("Data/DevilRefresh");
        Exl_Tower           =InitExlData("Data/Tower");
        Exl_Movie           =InitExlData("Data/Movie");
        Exl_MovieStart      =InitExlData("Data/MovieStart");
        Exl_Feature         =InitExlData("Data/Feature");
        Exl_Activity        =InitExlData("Data/Activity");
		Exl_Keep            =InitExlData("Data/Keep");
        Exl_Mall            =InitExlData("Data/Mall");
        Exl_RewardBox       =InitExlData("Data/RewardBox");
        // Only three trade-union tables are loaded in this group; Battle, Guess and Land are
        // assigned further down, which has the same effect because each assignment is independent.
        Exl_TradeUnionBase  =InitExlData("Data/TradeunionBase");
        Exl_TradeUnionDuty = InitExlData("Data/TradeunionDuty");
        Exl_TradeUnionSkillCost = InitExlData("Data/TradeunionSkillCost");

        // The path keeps the underscore in "Hang_upLimit", as does "Hang_upHint" further down.
        Exl_HangupLimit     =InitExlData("Data/Hang_upLimit");
        Exl_Assistant       =InitExlData("Data/Assistant");
        Exl_AssistantReward =InitExlData("Data/AssistantReward");

        Exl_Strategy        =InitExlData("Data/Strategy");
        Exl_StrategyRules   =InitExlData("Data/StrategyRules");
        Exl_Fashion         =InitExlData("Data/Fashion");
      
        Exl_Garden          =InitExlData("Data/Garden");
        // The land cost table is read from "Data/LandCost" and stored in Exl_GardenLandCost.
        Exl_GardenLandCost  =InitExlData("Data/LandCost");
        Exl_GardenTexts    = InitExlData("Data/GardenText");
        Exl_Loading         = InitExlData("Data/Garden");
       
		Exl_SystemRenew     =InitExlData("Data/SystemRenew");
        Exl_SystemActivity  =InitExlData("Data/SystemActivity");
        Exl_SystemLimit     =InitExlData("Data/SystemLimit");
        Exl_Meed            =InitExlData("Data/Meed");
        // The first-charge table path is "Data/Firstcharge" with a lowercase c; the loader
        // receives the string as written.
        Exl_FirstChargeReward  =InitExlData("Data/Firstcharge");
        Exl_EggRead         =InitExlData("Data/EggRead");
        Exl_EggBig          =InitExlData("Data/EggBig");
        Exl_HangHint        =InitExlData("Data/Hang_upHint");
        Exl_DailyCost       =InitExlData("Data/DailyCost");
        Exl_GoldExchange    =InitExlData("Data/GoldExchange");
        Exl_ExchangeRate      = InitExlData("Data/ExchangeRate");
        Exl_TradeUnionBattle  = InitExlData("Data/TradeunionBattle");
        Exl_Fund            = InitExlData("Data/Fund");
        Exl_TradeunionText  = InitExlData("Data/TradeunionText");
        Exl_TradeUnionGuess = InitExlData("Data/TradeunionGuess");
        Exl_TradeUnionLand  = InitExlData("Data/TradeunionLand");
        // The achievement category table comes from the path as written here. The static
        // constructor of ExlField_AchvCategory reads its columns through the AchvCategory
        // property.
        Exl_AchvCategory    = InitExlData("Data/AcxhiCategory");
        // Achievement data comes from "Data/Score", and ExlField_AchvData resolves its column
        // indexes against this table.
        Exl_AchvData        = InitExlData("Data/Score");
        // The competition level limit table is read from "Data/Compet" and returned by PvpLvLimit.
        Exl_PvpLvLimit      = InitExlData("Data/Compet");
        Exl_Energy          = InitExlData("Data/Energy");
        Exl_FriendMall      = InitExlData("Data/FriendMall");
        Exl_GameConfig      = InitExlData("Data/GameConfig");
        Exl_Painting        = InitExlData("Data/Painting");
        Exl_PaintingPart    = InitExlData("Data/PaintingPart");
        Exl_FriendMallCount  = InitExlData("Data/FriendMallCount");
        Exl_ItemMake = InitExlData("Data/ItemMake");
        // Exl_QuickSpeak is filled from "Data/language".
        Exl_QuickSpeak = InitExlData("Data/language");
        // This runs after every table field has been assigned, so any lookup the helper makes
        // through this class's static properties sees the loaded tables.
        _equipMakeMgr_bw.Init();
    }

    /// <summary>
    /// Each static table property reads the field off the singleton every time it is called. It
    /// never caches a value, so after Init it reflects the latest load, and before Init it returns
    /// null.
    /// </summary>
    public static ExlData_bw FriendMall
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_FriendMall; }
    }

    /// <summary>
    /// Returns the "Data/FriendMallCount" table, which Init loads right after the painting tables.
    /// </summary>
    public static ExlData_bw FriendMallCount
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_FriendMallCount; }
    }

    /// <summary>
    /// Returns the table loaded from "Data/Compet".
    /// </summary>
    public static ExlData_bw PvpLvLimit
    {
        get { return ExlDataMgr.instance.Exl_PvpLvLimit; }
    }
    /// <summary>
    /// Casts the enum to its integer value and passes it to GetText(int), so each enum value must
    /// equal a row id in the text table.
    /// </summary>
    public static string GetText(GCGameText_bw id)
    {
        return GetText((int)id);
    }
    /// <summary>
    /// Returns the "Data/GoldExchange" table.
    /// </summary>
    public static ExlData_bw GoldExchange
    {
        get { return ExlDataMgr.instance.Exl_GoldExchange; }
    }
    /// <summary>
    /// Looks up row id in the text table at the column index in ExlField_Text.m_nText and casts the
    /// cell to string. Text is null until Init or InitText has run. The explicit cast lets a null
    /// cell through as null but throws InvalidCastException if the cell holds a non-string object.
    /// </summary>
    public static string GetText(int id)
    {
        return (string)Text.GetField(id, ExlField_Text.m_nText);
    }

    /// <summary>
    /// Reads column index 1 of row effect_id in the AttrEff table and casts the cell to string. The
    /// same precondition and cast rule apply as in GetText, and the column is fixed by number
    /// rather than resolved by header name.
    /// </summary>
    public static string GetPublicEffectString(int effect_id)
    {
        return (string)AttrEff.GetField(effect_id, 1);
    }

    ///<summary>
    ///首充礼包表
    ///</summary>
    public static ExlData_bw FirstChargeReward
    {
        // Returns the first-charge table loaded from "Data/Firstcharge".
        get { return Singleton<ExlDataMgr>.Instance.Exl_FirstChargeReward; }
    }
    ///<summary>
    ///文本
    ///</summary>
    public static ExlData_bw Text
    {
        // Returns the text table that InitText loads from "Data/Texts". Both GetText overloads
        // read through this property.
        get { return Singleton<ExlDataMgr>.Instance.Exl_Text; }
    }
    ///<summary>
    ///VIP奖励
    ///</summary>
    public static ExlData_bw VipReward
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_VipReward; }
    }
    ///<summary>
    ///Vip
    ///</summary>
    public static ExlData_bw Vip
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Vip; }
    }
    ///<summary>
    /// 奖励包
    ///</summary>
    public static ExlData_bw RewardBag
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_RewardBag; }
    }
    ///<summary>
    /// 道具
    ///</summary>
    public static ExlData_bw Item
    {
        // Returns the "Data/Item" table. The CPItem property returns a separate table loaded from
        // "Data/CPItem".
        get { return Singleton<ExlDataMgr>.Instance.Exl_Item; }
    }
    ///<summary>
    /// 装备
    ///</summary>
    public static ExlData_bw GameEquip
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_GameEquip; }
    }
    ///<summary>
    /// 宝石
    ///</summary>
    public static ExlData_bw Stone
    {
        // Returns the "Data/Stone" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_Stone; }
    }
    ///<summary>
    /// 角色
    ///</summary>
    public static ExlData_bw Role
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Role; }
    }
    ///<summary>
    /// 卡通
    ///</summary>
    public static ExlData_bw Cartoon
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Cartoon; }
    }
    ///<summary>
    /// 基本属性
    ///</summary>
    public static ExlData_bw BaseAtt
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_BaseAtt; }
    }
    ///<summary>
    /// 死亡画面
    ///</summary>
    public static ExlData_bw Dead
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Dead; }
    }
    ///<summary>
    /// 技能_发射器
    ///</summary>
    public static ExlData_bw SkEmitters
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_SkEmitters; }
    }
    ///<summary>
    /// 技能_子弹
    ///</summary>
    public static ExlData_bw SkBullets
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_SkBullets; }
    }
    ///<summary>
    /// 技能
    ///</summary>
    public static ExlData_bw Skills
    {
        // Skills returns Exl_Skill, the table loaded from "Data/Skill".
        get { return Singleton<ExlDataMgr>.Instance.Exl_Skill; }
    }
    ///<summary>
    /// 技能初始化
    ///</summary>
    public static ExlData_bw SkInit
    {
        // Returns the "Data/Sk_Init" table.
        get { return Singleton<ExlDataMgr>.Instance.Exl_SkInit; }
    }
    ///<summary>
    /// 被动技能
    ///</summary>
    public static ExlData_bw SkPass
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_SkPass; }
    }
    ///<summary>
    /// 技能大招
    ///</summary>
    public static ExlData_bw SkUitimate
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_SkUitimate; }
    }
    ///<summary>
    /// 大招消耗
    ///</summary>
    public static ExlData_bw UitimateCost
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_UitimateCost; }
    }
    ///<summary>
    /// 怪物
    ///</summary>
    public static ExlData_bw Monsters
    {
        // Returns Exl_Monsters, the table loaded from "Data/Monster".
        get { return Singleton<ExlDataMgr>.Instance.Exl_Monsters; }
    }
    ///<summary>
    /// 怪物AI
    ///</summary>
    public static ExlData_bw MonsterAIs
    {
        // MonsterAIs returns Exl_MonstAI, loaded from "Data/MonstAI".
        get { return Singleton<ExlDataMgr>.Instance.Exl_MonstAI; }
    }
    ///<summary>
    /// 技能子弹攻击判定区域
    ///</summary>
    public static ExlData_bw AttackAreas
    {
        // AttackAreas returns Exl_AttAreas, loaded from "Data/AttAreas".
        get { return Singleton<ExlDataMgr>.Instance.Exl_AttAreas; }
    }
    ///<summary>
    /// 特殊效果
    ///</summary>
    public static ExlData_bw SpecialEffects
    {
        // Returns the "Data/SpecialEffects" table.
        get { return Singleton<ExlDataMgr>.Instance.Exl_SpecialEffects; }
    }
   
    /// <summary>
    /// Returns the "Data/EquipMake" table; the EquipMakeMgr_bw helper is reached separately through
    /// EquipDeCraftFinder.
    /// </summary>
    public static ExlData_bw EquipMake
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_EquipMake; }
    }

    ///<summary>
    /// 物品合成
    ///</summary>
    public static ExlData_bw ItemMake
    {
        // Returns the "Data/ItemMake" table.
        get { return ExlDataMgr.instance.Exl_ItemMake; }
    }

    /// <summary>
    /// Returns the helper object rather than a table. It exists from construction, but its Init has
    /// run only once ExlDataMgr.Init has finished.
    /// </summary>
    public static EquipMakeMgr_bw EquipDeCraftFinder
    {
        get { return Singleton<ExlDataMgr>.Instance._equipMakeMgr_bw; }
    }

    public static ExlData_bw Strong
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Strong; }
    }

    ///<summary>
    /// 公共buffeffect属性
    ///</summary>
    public static ExlData_bw AttrEff
    {
        // Returns the table loaded from "Data/Attribute", which GetPublicEffectString reads; this
        // is a different table from the one behind the Attribute property.
        get { return Singleton<ExlDataMgr>.Instance.Exl_AttrEff; }
    }
    ///<summary>
    /// 好友邀请条件
    ///</summary>
    public static ExlData_bw FriendInvite
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_FriendInvite; }
    }
    public static ExlData_bw Sk_Buff
    {
        // Returns the "Data/Sk_Buff" table.
        get { return Singleton<ExlDataMgr>.Instance.Exl_Sk_Buff; }
    }
    ///<summary>
    /// 章节配置表
    ///</summary>
    public static ExlData_bw Chapters
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Chapters; }
    }
    ///<summary>
    /// 副本
    ///</summary>
    public static ExlData_bw GameCopy
    {
        // Returns the "Data/GameCopy" table.
        get { return Singleton<ExlDataMgr>.Instance.Exl_GameCopy; }
    }
    ///<summary>
    /// 经验配置
    ///</summary>
    public static ExlData_bw Experience
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Experience; }
    }
    ///<summary>
    /// 任务配置
    ///</summary>
    public static ExlData_bw Task
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Task; }
    }
    ///<summary>
    /// Npc配置
    ///</summary>
    public static ExlData_bw NPC
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_NPC; }
    }
    ///<summary>
    /// 剧情配置
    ///</summary>
    public static ExlData_bw Plot
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Plot; }
    }
    ///<summary>
    /// 道具表
    ///</summary>
    public static ExlData_bw CPItem
    {
        // Returns the "Data/CPItem" table, separate from the one behind the Item property.
        get { return Singleton<ExlDataMgr>.Instance.Exl_CPItem; }
    }
    ///<summary>
    /// gold
    ///</summary>
    public static ExlData_bw Gold
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Gold; }
    }
    ///<summary>
    /// power_gold
    ///</summary>
    public static ExlData_bw GoldPower
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_GoldPower; }
    }
    ///<summary>
    /// 解锁表
    ///</summary>
    public static ExlData_bw UnLock
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_UnLock; }
    }
    ///<summary>
    /// 引导表
    ///</summary>
    public static ExlData_bw Guide
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Guide; }
    }
    ///<summary>
    /// 轮回表
    ///</summary>
    public static ExlData_bw InTurn
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_InTurn; }
    }
    ///<summary>
    /// 天降表
    ///</summary>
    public static ExlData_bw GuideOnAir
    {
        // GuideOnAir returns the table loaded from "Data/OnAir".
        get { return Singleton<ExlDataMgr>.instance.Exl_GuideOnAir; }
    }

    /// <summary>
	/// DragonBall配置表
    /// </summary>
    public static ExlData_bw DragonBall
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_DragonBall; }
    }
    /// <summary>
	/// DragonBall奖励表
    /// </summary>
    public static ExlData_bw DragonBallReward
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_DragonBallReward; }
    }
    /// <summary>
    /// 挑战副本配置表
    /// </summary>
    public static ExlData_bw Cargo
    {
        // Returns the "Data/Cargo" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_Cargo; }
    }
    ///<summary>
    /// 称号配置
    ///</summary>
    public static ExlData_bw Title
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Title; }
    }
    ///<summary>
    /// 竞技场称号奖励配置
    ///</summary>
	public static ExlData_bw CompetReward
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_CompetReward; }
    }
    ///<summary>
    /// 推迟效果
    ///</summary>
    public static ExlData_bw Waiting
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Waiting; }
    }
    
    ///<summary>
    /// 新手村特效配置表
    ///</summary>
    public static ExlData_bw Towns
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Towns; }
    }
    ///<summary>
    /// 新手村传送门
    ///</summary>
    public static ExlData_bw TownsDoor
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_TownsDoor; }
    }
    ///<summary>
    /// 苹果
    ///</summary>
    public static ExlData_bw Apple
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Apple; }
    }
    ///<summary>
    /// 充值
    ///</summary>
    public static ExlData_bw Login
    {
        // Login returns the table loaded from "Data/Login".
        get { return Singleton<ExlDataMgr>.Instance.Exl_Login; }
    }

	///<summary>
	/// 多语言
    /// </summary>
	public static ExlData_bw ToSpeak
    {
		// Returns the "Data/ToSpeak" table. The QuickSpeak property returns a different table,
		// loaded from "Data/language".
		get { return Singleton<ExlDataMgr>.Instance.Exl_ToSpeak; }
    }
    ///<summary>
    /// 场景引导
    ///</summary>
    public static ExlData_bw GuideInto
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_GuideInto; }
    }
    ///<summary>
    /// 杂货
    ///</summary>
    public static ExlData_bw Things
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Things; }
    }
    ///<summary>
    /// 移动速度
    ///</summary>
    public static ExlData_bw MoveSpeed
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_MoveSpeed; }
    }

    ///<summary>
    /// Door
    ///</summary>
    public static ExlData_bw SuperDoor
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_SuperDoor; }
    }

    ///<summary>
    /// RuneSuit新套装
    ///</summary>
    public static ExlData_bw RuneSuit
    {
        // RuneSuit returns Exl_DevilSuit, the table loaded from "Data/DevilSuit". Devil, below,
        // returns the separate "Data/Devil" table.
        get { return Singleton<ExlDataMgr>.Instance.Exl_DevilSuit; }
    }
    ///<summary>
    /// 天魔功能
    ///</summary>
    public static ExlData_bw Devil
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_Devil; }
    }
    ///<summary>
    /// 天魔洗点表
    ///</summary>
    public static ExlData_bw DevilRefresh
    {
        // Returns the "Data/DevilRefresh" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_DevilRefresh; }
    }
    ///<summary>
    /// 爬塔副本配置表
    ///</summary>
    public static ExlData_bw Tower
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Tower; }
    }
    ///<summary>
    /// 视频
    ///</summary>
    public static ExlData_bw Movie
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Movie; }
    }
    ///<summary>
    /// 开场视频表
    ///</summary>
    public static ExlData_bw MovieStart
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_MovieStart; }
    }
    ///<summary>
    /// 功能开启表
    ///</summary>
    public static ExlData_bw Feature
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Feature; }
    }
    ///<summary>
    /// 玩法表
    ///</summary>
    public static ExlData_bw Activities
    {
        // Activities returns Exl_Activity, loaded from "Data/Activity". ExlField_Activities
        // resolves its column indexes through this property.
        get { return Singleton<ExlDataMgr>.instance.Exl_Activity; }
    }
    ///<summary>
    /// 保留表
    ///</summary>
    public static ExlData_bw Attribute
    {
        // The Attribute property returns Exl_Keep, the table loaded from "Data/Keep", not the
        // "Data/Attribute" table returned by AttrEff.
        get { return Singleton<ExlDataMgr>.instance.Exl_Keep; }
    }
    ///<summary>
    /// 角色名
    ///</summary>
    public static ExlData_bw RoleName
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_RoleName; }
    }
    ///<summary>
    /// 商场表
    ///</summary>
    public static ExlData_bw Mall
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Mall; }
    }
    ///<summary>
    /// 开启宝箱表
    ///</summary>
    public static ExlData_bw RewardBox
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_RewardBox; }
    }

    //商会公会基础数据表
    public static ExlData_bw TradeUnionBase
    {
        // Returns the "Data/TradeunionBase" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_TradeUnionBase; }
    }
    //商会职务图标表
    public static ExlData_bw TradeUnionDuty
    {
        // Returns the "Data/TradeunionDuty" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_TradeUnionDuty; }
    }
    //商会技能消耗自然积分表
    public static ExlData_bw TradeUnionSkillCost
    {
        // Returns the "Data/TradeunionSkillCost" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_TradeUnionSkillCost; }
    }
    ///<summary>
    ///智能挂机任务优先级限制表
    ///</summary>
    public static ExlData_bw HangupLimit
    {
        // Returns the table loaded from "Data/Hang_upLimit".
        get { return Singleton<ExlDataMgr>.instance.Exl_HangupLimit; }
    }
    ///<summary>
    /// 智能挂机配置表
    ///</summary>
    public static ExlData_bw Assistant
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Assistant; }
    }
    
    ///<summary>
    /// 智能挂机奖励表
    ///</summary>
    public static ExlData_bw AssistantReward
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_AssistantReward; }
    }
    ///<summary>
    /// 和商规则表
    /// </summary>
    public static ExlData_bw Strategy
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Strategy; }
    }
    ///<summary>
    /// 和商规则对应的文本
    /// </summary>
    public static ExlData_bw StrategyRules
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_StrategyRules; }
    }

    ///<summary>
    ///时装表
    ///</summary>
    public static ExlData_bw Fashion
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Fashion; }
    }

    ///<summary>
    /// 庄园表
    ///</summary>
    public static ExlData_bw Garden
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Garden; }
    }
    public static ExlData_bw GardenLandCost
    {
        // Returns the table loaded from "Data/LandCost".
        get { return Singleton<ExlDataMgr>.instance.Exl_GardenLandCost; }
    }

    public static ExlData_bw GardenTexts
    {
        // Returns the table loaded from "Data/GardenText".
        get { return Singleton<ExlDataMgr>.instance.Exl_GardenTexts; }
    }
    ///<summary>
    /// loading
    ///</summary>
    public static ExlData_bw Loading
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Loading; }
    }
    
    ///<summary>
    /// 停机倒计时表
    ///</summary>
    public static ExlData_bw SystemRenew
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_SystemRenew; }
    }
    ///<summary>
    /// 活动时间表
    ///</summary>
    public static ExlData_bw SystemActivity
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_SystemActivity; }
    }
    ///<summary>
    /// 系统限制表
    ///</summary>
    public static ExlData_bw SystemLimit
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_SystemLimit; }
    }
    
    ///<summary>
    /// 排版表
    ///</summary>
    public static ExlData_bw Meed
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Meed; }
    }
    ///<summary>
    /// 宠物阅读表
    ///</summary>
    public static ExlData_bw EggRead
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_EggRead; }
    }
    ///<summary>
    /// 大号彩蛋
    ///</summary>
    public static ExlData_bw EggBig
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_EggBig; }
    }
    ///<summary>
    /// 宠物表
    ///</summary>
    public static ExlData_bw Beast
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Beast; }
    }
    ///<summary>
    /// 宠物助手表
    ///</summary>
    public static ExlData_bw PetAssistant
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_PetAssistant; }
    }
    ///<summary>
    /// 批量挂机时间提示表
    ///</summary>
    public static ExlData_bw HangHint
    {
        // Returns the table loaded from "Data/Hang_upHint".
        get { return Singleton<ExlDataMgr>.instance.Exl_HangHint; }
    }
    ///<summary>
    /// 间隔条件表
    ///</summary>
    public static ExlData_bw DailyCost
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_DailyCost; }
    }
    ///<summary>
    /// gold兑换motage比率
    ///</summary>
    public static ExlData_bw ExchangeRate
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_ExchangeRate; }
    }

    ///<summary>
    /// 商会战斗表
    ///</summary>
    public static ExlData_bw TradeUnionBattle
    {
        // Returns the "Data/TradeunionBattle" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_TradeUnionBattle; }
    }

    public static ExlData_bw TradeUnionGuess
    {
        // Returns the "Data/TradeunionGuess" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_TradeUnionGuess; }
    }

    ///<summary>
    /// 商会掘地寻宝表
    ///</summary>
    public static ExlData_bw TradeUnionLand
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_TradeUnionLand; }
    }

    ///<summary>
    /// 电子基金表
    ///</summary>
    public static ExlData_bw Fund
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Fund; }
    }

    ///<summary>
    /// 公会界面文本表
    ///</summary>
    public static ExlData_bw TradeunionText
    {
        get { return Singleton<ExlDataMgr>.Instance.Exl_TradeunionText; }
    }
    
    ///<summary>
    /// 成就分类表
    ///</summary>
    public static ExlData_bw AchvCategory
    {
        // Returns the achievement category table; the static constructor of ExlField_AchvCategory
        // reads it on first use of that class.
        get { return Singleton<ExlDataMgr>.Instance.Exl_AchvCategory; }
    }
   
    ///<summary>
    /// 成就数据
    ///</summary>
    public static ExlData_bw AchvData
    {
        // Returns the "Data/Score" table; the static constructor of ExlField_AchvData reads it on
        // first use of that class.
        get { return Singleton<ExlDataMgr>.Instance.Exl_AchvData; }
    }
    
    ///<summary>
    /// 能量表
    ///</summary>
    public static ExlData_bw Energy
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Energy; }
    }

    ///<summary>
    /// 游戏配置表
    ///</summary>
    public static ExlData_bw GameConfig
    {
        // Returns the "Data/GameConfig" table.
        get { return Singleton<ExlDataMgr>.instance.Exl_GameConfig; }
    }
    ///<summary>
    /// 绘卷
    /// </summary>
    public static ExlData_bw Painting
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_Painting; }
    }
    ///<summary>
    /// 绘卷计划
    /// </summary>
    public static ExlData_bw PaintingPart
    {
        get { return Singleton<ExlDataMgr>.instance.Exl_PaintingPart; }
    }

    ///<summary>
    /// 快捷语言
    /// </summary>
    public static ExlData_bw QuickSpeak
    {
        // QuickSpeak returns the table loaded from "Data/language".
        get { return Singleton<ExlDataMgr>.instance.Exl_QuickSpeak; }
    }
    ///<summary>
    /// 初始化excel文件
    ///</summary>
    ///<param name="name">此名字是IGemApp界面上Excel属性选项框中最后几部分的组合</param>
    private ExlData_bw InitExlData(string name)
    {
        // Asks the loader singleton for the named asset. The as cast gives null both when nothing
        // comes back and when the asset is of another type.
        ExlDataAsset_bw excel= Singleton<GameDataLoader_bw>.Instance.Load(name) as ExlDataAsset_bw;
        // Either failure lands on the null return below, so one missing table never stops Init.
        // The caller's field simply stays null until the next Init.
        if (excel != null)
        {
            // Hands back the parsed table held by the loaded asset, which is what the field and
            // its property then expose.
            return excel.GetExlData();
        }
        return null;
    }
    /// <summary>
    /// 初始化文本表
    /// </summary>
    public void InitText()
    {
        //文本
        Exl_Text = InitExlData("Data/Texts");
    }
}

/// <summary>
/// Maps the achievement category table's column headers to column indexes, so callers pass
/// ExlField_AchvCategory.ID or Name to field lookups instead of raw numbers.
/// </summary>
public class ExlField_AchvCategory
{
    ///<summary>
    ///ID
    ///</summary>
    public static readonly int ID;
    ///<summary>
    ///名称
    ///</summary>
    public static readonly int Name;
    /// <summary>
    /// Instances hold no state; every member that matters is static.
    /// </summary>
    public ExlField_AchvCategory()
    {
    }

    /// <summary>
    /// Runs once, on the first use of the class, and reads the table through
    /// ExlDataMgr.AchvCategory. If that happens before Init, the table is null, both indexes keep
    /// their default of 0, and they are never resolved later, because static readonly fields can be
    /// set only in this constructor.
    /// </summary>
    static ExlField_AchvCategory()
    {
        var _ed = ExlDataMgr.AchvCategory;
        if (_ed != null)
        {
            // The string is the table's column header, so renaming a C# field does not change the
            // lookup, while changing a header means changing this string.
            _ed.GetFieldByName("ID", out ID);
            _ed.GetFieldByName("Name", out Name);
        }
    }
}

/// <summary>
/// Holds the column indexes of the achievement data table loaded from "Data/Score", resolved once
/// by header name.
/// </summary>
public class ExlField_AchvData
{
    ///<summary>
    ///ID
    ///</summary>
    public static readonly int ID;
    ///<summary>
    ///名称
    ///</summary>
    public static readonly int Name;
    ///<summary>
    ///文本
    ///</summary>
    public static readonly int Text;
    ///<summary>
    ///已经获取图标
    ///</summary>
    public static readonly int IconOn;
    ///<summary>
    ///未获取图标
    ///</summary>
    public static readonly int IconOff;
    ///<summary>
    ///奖励点数
    ///</summary>
    public static readonly int GetPoint;
    ///<summary>
    ///一级分类
    ///</summary>
    public static readonly int Category_1;
    ///<summary>
    ///二级分类
    ///</summary>
    public static readonly int Category_2;
    ///<summary>
    ///进度环总值
    ///</summary>
    public static readonly int ProgressTotal;
    ///<summary>
    ///数量
    ///</summary>
    public static readonly int AwardNumber;
    /// <summary>
    /// Instances hold no state; every member that matters is static.
    /// </summary>
    public ExlField_AchvData()
    {
    }

    /// <summary>
    /// Resolves the indexes once, like ExlField_AchvCategory, but against ExlDataMgr.AchvData. If
    /// that table is null on first use, all ten indexes remain 0 for the rest of the run.
    /// </summary>
    static ExlField_AchvData()
    {
        var _ed = ExlDataMgr.AchvData;
        if (_ed != null)
        {
            _ed.GetFieldByName("ID", out ID);
            _ed.GetFieldByName("Name", out Name);
            _ed.GetFieldByName("Text", out Text);
            _ed.GetFieldByName("IconOn", out IconOn);
            _ed.GetFieldByName("IconOff", out IconOff);  
            _ed.GetFieldByName("GetPoint", out GetPoint);
            // Header names differ from field names here: Category_1 and Category_2 are bound to
            // the "Classify_1" and "Classify_2" columns.
            _ed.GetFieldByName("Classify_1", out Category_1);
            _ed.GetFieldByName("Classify_2", out Category_2);
            // ProgressTotal reads the "Front" column and AwardNumber the "Awd_1_1" column, so
            // searching the table for the field names will not find these headers.
            _ed.GetFieldByName("Front", out ProgressTotal);
            _ed.GetFieldByName("Awd_1_1", out AwardNumber);
        }
    }
}

///<summary>
///玩法表
///</summary>
public class ExlField_Activities
{
    ///<summary>
    ///玩法ID
    /// </summary>
    public static readonly int ID;
    ///<summary>
    ///名称
    ///</summary>
    public static readonly int Name;
    ///<summary>
    ///固定
    ///</summary>
    public static readonly int Fixed;
    ///<summary>
    ///图标
    ///</summary>
    public static readonly int IconTex;
    ///<summary>
    ///显示等级
    ///</summary>
    public static readonly int LvText;
    ///<summary>
    ///强制开启等级
    ///</summary>
    public static readonly int LvLock;
    ///<summary>
    ///文本
    ///</summary>
    public static readonly int Text;
    ///<summary>
    ///时间信息
    ///</summary>
    public static readonly int TimeInfo; 
    ///<summary>
    ///活动时间
    ///</summary>
    public static readonly int ActivityTime;
    ///<summary>
    ///奖励
    ///</summary>
    public static readonly int Reward;
    ///<summary>
    ///是否场景玩法
    ///</summary>
    public static readonly int IsScene;
    ///<summary>
    ///系统名称
    ///</summary>
    public static readonly int SysName;
    ///<summary>
    ///活动开始提示
    ///</summary>
    public static readonly int BeginNotice;
    ///<summary>
    ///活动结束提示
    ///</summary>
    public static readonly int EndNotice;
    /// <summary>
    /// 活动类型
    /// </summary>
    public static readonly int Type;
    /// <summary>
    /// 是否为战斗场景跳转
    /// </summary>
    public static readonly int Battle;
    /// <summary>
    /// 角标类型
    /// </summary>
    public static readonly int BadgeType;
    /// <summary>
    /// Instances hold no state; every member that matters is static.
    /// </summary>
    public ExlField_Activities()
    {
    }

    /// <summary>
    /// Resolves the play-mode table's column indexes through ExlDataMgr.Activities, once, on first
    /// use. The same rule applies as for the other field classes: if this runs before Init, all
    /// seventeen indexes stay 0.
    /// </summary>
    static ExlField_Activities()
    {
        var _ed = ExlDataMgr.Activities;
        if (_ed != null)
        {
            // Each call binds one header to one static field; a header string that does not match
            // the table exactly leaves its field with whatever GetFieldByName outputs for an
            // unknown name.
            _ed.GetFieldByName("ID", out ID);
            _ed.GetFieldByName("Name", out Name);
            _ed.GetFieldByName("Fixed", out Fixed);
            _ed.GetFieldByName("IconTex", out IconTex);
            _ed.GetFieldByName("LvText", out LvText);
            _ed.GetFieldByName("LvLock", out LvLock);
            _ed.GetFieldByName("Text", out Text);
            // TimeInfo is bound to the header "Time", not to a header named after the field.
            _ed.GetFieldByName("Time", out TimeInfo);
            _ed.GetFieldByName("ActivityTime", out ActivityTime);
            _ed.GetFieldByName("Reward", out Reward);
            _ed.GetFieldByName("IsScene", out IsScene);
            _ed.GetFieldByName("SysName", out SysName);
            // BeginNotice and EndNotice are bound to the headers "NoticeBegin" and "NoticeEed",
            // which must match the table's headers character for character.
            _ed.GetFieldByName("NoticeBegin", out BeginNotice);
            _ed.GetFieldByName("NoticeEed", out EndNotice);
            // Type, Battle and BadgeType are bound to headers with the same names as the fields.
            _ed.GetFieldByName("Type", out Type);
            _ed.GetFieldByName("Battle", out Battle);
            _ed.GetFieldByName("BadgeType", out BadgeType);
        }
    }
}
