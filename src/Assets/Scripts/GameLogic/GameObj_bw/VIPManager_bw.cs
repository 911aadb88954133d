/*
 * Turns each row of the Vip table into a VipData_bw of per-level limits and flags. VipManager_bw
 * holds these keyed by level, along with today's purchase counters. Init builds the table and
 * finds the lowest levels that unlock union creation or remove skill and equipment cooldowns. It
 * then starts at the level 0 row and subscribes to the game's VIP level event, so the current row
 * follows level changes. Clear empties the table and unsubscribes, and it belongs before a fresh
 * Init.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// A fixed snapshot of one table row: every value is read once in the constructor and only exposed
/// through getters.
/// </summary>
public class VipData_bw
{
    private string v_Title;
    private int v_Helper;
    private bool v_Ten;
    private bool v_Agold;
    private bool v_QuestDailyok;
    private int v_TowerRefresh;
    private int v_PurchaseCopy;
    private int v_OfflineExp;
    private int v_Alchemysummon;
    private int v_OnhookCd;
    private int v_SkillCd;
    private int v_StrengthenCd;
    private int v_BattleVsPlayer;
    private int v_Physical;
    private int v_Goldapple;
    private int v_Recharge;
    private int v_Lv;
    private bool v_CreateTradeUnion;
    private int v_HighActiveBuyCount;

    /// <summary>
    /// flag is the row index passed to each lookup. Each field is fetched by column and cast, and
    /// the title is converted with ToString.
    /// </summary>
    public VipData_bw(int flag)
    {
        v_Title = ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int) ExlField_Vip.Title_Tex).ToString();
        v_Helper =  (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Function_5);
        // Flag columns become bools by testing against zero, so any nonzero value, including a
        // negative one, means enabled.
        v_Ten = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Function_4) == 0 ? false : true;
        v_Agold =(int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Function_3) == 0 ? false : true;
        v_QuestDailyok = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Function_1) == 0 ? false : true;
        v_TowerRefresh = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Buy_5);
        v_PurchaseCopy = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Buy_4);
        v_OfflineExp = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Function_2);
        v_Alchemysummon = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Buy_7);
        v_OnhookCd = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.WaitCD_3);
        v_SkillCd = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.WaitCD_2);
        v_StrengthenCd = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.WaitCD_1);
        v_BattleVsPlayer = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Buy_3);
        v_Physical = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Buy_2);
        v_Goldapple = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Buy_1);
        v_Recharge = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Charge);
        // The stored level is the table's Level column minus one, so a Level column of 1 becomes
        // level 0. The manager keys its dictionary by this value.
        v_Lv = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int)ExlField_Vip.Level) - 1;
        v_CreateTradeUnion =(int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int) ExlField_Vip.Function_13) == 0 ? false : true;
        v_HighActiveBuyCount = (int) ExlDataMgr.Vip.GetFieldByRowAndNum(flag, (int) ExlField_Vip.Buy_10);
    }

    public string TitleTex { get { return v_Title; } }
    public int Assistant { get { return v_Helper; } }
    public bool Ten { get { return v_Ten; } }
    public bool CanSummon { get { return v_Agold; } }
    /// <summary>
    /// 可否日常一键完成
    /// </summary>
    public bool CanTaskDone { get { return v_QuestDailyok; } }
    public int SymbolBuy { get { return v_TowerRefresh; } }
    public int SceneBuy { get { return v_PurchaseCopy; } }
    /// <summary>
    /// 离线时间加成 未使用
    /// </summary>
    public int Afk { get { return v_OfflineExp; } }
    public int Vocation { get { return v_Alchemysummon; } }
    public int StuffCD { get { return v_OnhookCd; } }
    public int SkillCD { get { return v_SkillCd; } }
    public int EquipCD { get { return v_StrengthenCd; } }
    public int Pvp { get { return v_BattleVsPlayer; } }
    public int Sinew { get { return v_Physical; } }
    public int Alchemy { get { return v_Goldapple; } }
    /// <summary>
    /// 最大花费水晶数量
    /// </summary>
    public int Cost { get { return v_Recharge; } }
    public int Level { get { return v_Lv; } }
    public bool CreateTradeUnion { get { return v_CreateTradeUnion; } }
    public int HighActiveBuyCount { get { return v_HighActiveBuyCount; } }
}

public class VipManager_bw
{
    /// <summary>
    /// Keyed by VipData_bw.Level, not by row index, and the current row is looked up here by level.
    /// </summary>
    private Dictionary<int, VipData_bw> VipList = new Dictionary<int, VipData_bw>();
    private VipData_bw v_Information;

    /// <summary>
    /// 第一个可创建工会的vip等级
    /// </summary>
    private int v_GradeCreateTradeUnion;
    // vip 可免CD 等级
    private int v_EquipUpdateNoCoolDown = -1;
    /// <summary>
    /// Stays -1 when no row has a zero skill cooldown, and the same holds for the equipment field
    /// above.
    /// </summary>
    private int v_SkillUpdateNoCoolDown = -1;
    /// <summary>
    /// 今日免费刷新次数
    /// </summary>
    private int v_TowerRefreshCount = 1;

    // 已购次数
    private int v_GoldappleCount = 0;
    /// <summary>
    /// The CanBuy checks compare each counter with its allowance in the current row. For example, a
    /// Sinew allowance of 5 with 5 recorded purchases leaves nothing to buy. The PvE check uses the
    /// Pvp allowance with its own counter.
    /// </summary>
    private int v_PhysicalCount = 0;
    private int v_BattleVsPlayerCount = 0;
    private int v_BattleVsEnvironmentCount = 0;
    private int v_AlchemysummonCount = 0;
    private int v_PurchaseCopyCount = 0;
    private int v_RechargeCount = 0;

    public VipData_bw Vip { get { return v_Information; } }
    public int CurCost
    {
        get { return v_RechargeCount; }

        set { v_RechargeCount = value; }
    }


    /// <summary>
    /// Must come before a second Init; otherwise the table still holds every level and
    /// Dictionary.Add throws on the first repeated key. After Clear the current row is null until
    /// Init runs again.
    /// </summary>
    public void Clear()
    {
        VipList.Clear();
        v_Information = null;

        Singleton<Game>.Instance.UpdateVIPLvEvt -= GradeUpvip;
    }

    /// <summary>
    /// Levels at or beyond the number of loaded rows are ignored. For example, with 16 rows, level
    /// 16 keeps the old row.
    /// </summary>
    private void GradeUpvip(long lv)
    {
        if (lv < VipList.Count)
        {
            v_Information = VipList[(int)lv];
        }
    }

    /// <summary>
    /// Walks the rows in table order, so the first levels found below follow row order, not sorted
    /// level.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < ExlDataMgr.Vip.GetRowCount(); i++)
        {
            VipData_bw vip_bw = new VipData_bw(i);
            VipList.Add(vip_bw.Level, vip_bw);

            // 0 doubles as "not found yet", so this records the Level of the first flagged row
            // while the field is still 0.
            if (v_GradeCreateTradeUnion == 0 && vip_bw.CreateTradeUnion)
            {
                v_GradeCreateTradeUnion = vip_bw.Level;
            }

            // -1 marks "not found", so a level-0 row with a zero cooldown is recorded as 0.
            if (v_SkillUpdateNoCoolDown < 0 && vip_bw.SkillCD == 0)
            {
                v_SkillUpdateNoCoolDown = vip_bw.Level;
            }

            if (v_EquipUpdateNoCoolDown < 0 && vip_bw.EquipCD == 0)
            {
                v_EquipUpdateNoCoolDown = vip_bw.Level;
            }
        }

        // Needs a row whose stored level is 0; without one, the lookup throws
        // KeyNotFoundException.
        v_Information = VipList[0];

        Singleton<Game>.Instance.UpdateVIPLvEvt += GradeUpvip;

        // The gold apple counter is reset to 0, while the other counters are reloaded from the
        // player's stored day counts.
        v_GoldappleCount = 0;
        v_PhysicalCount = Game.GainDayCountByType_bw( GC_PlayerDayCount_bw.GC_BuyTili );
        v_BattleVsPlayerCount = Game.GainDayCountByType_bw( GC_PlayerDayCount_bw.GC_BuyPvpCount );
        v_BattleVsEnvironmentCount = Game.GainDayCountByType_bw( GC_PlayerDayCount_bw.GC_BuyPvaiCount );
        v_AlchemysummonCount = Game.GainDayCountByType_bw( GC_PlayerDayCount_bw.GC_BuyLianJinCount );
        v_PurchaseCopyCount = Game.GainDayCountByType_bw( GC_PlayerDayCount_bw.GC_BuyBattleCount );
        v_TowerRefreshCount = Game.GainDayCountByType_bw( GC_PlayerDayCount_bw.GC_ShuaTa );
    }

    public int HighActiveCopyBuyCount { get { return v_Information.HighActiveBuyCount; } }
    /// <summary>
    /// 第一个可创建工会的vip等级
    /// </summary>
    public int CanCreateTradeUnion { get { return v_GradeCreateTradeUnion; } }
    public int CanClearSkillCD { get { return v_SkillUpdateNoCoolDown; } }
    /// <summary>
    /// 第一个免cd的vip等级
    /// </summary>
    public int CanClearEquipCD { get { return v_EquipUpdateNoCoolDown; } }
    /// <summary>
    /// 购买扫塔符号次数
    /// </summary>
    public void AddBuySymbolNum() { v_TowerRefreshCount += 1; }
    /// <summary>
    /// The setter clamps negatives to 0, so assigning -2 stores 0. AddBuySymbolNum skips the setter
    /// and adds 1 at a time.
    /// </summary>
    public int TowerRefreshCount 
    { 
        get { return v_TowerRefreshCount; }
        set
        {
            v_TowerRefreshCount = value;

            if (v_TowerRefreshCount < 0)
            {
                v_TowerRefreshCount = 0;
            }   
        }
    }
    /// <summary>
    /// 已购买场景道具（精英副本）次数
    /// </summary>
    public void AddBuySceneNum() { v_PurchaseCopyCount += 1; }
    /// <summary>
    /// 已购买炼金次数
    /// </summary>
    public void AddBuyVocationNum() { v_AlchemysummonCount += 1; }
    /// <summary>
    /// 已购买竞技场斗口令次数
    /// </summary>
    public void AddBuyPveNum() { v_BattleVsEnvironmentCount += 1; }
    /// <summary>
    /// 已购买竞技场斗口令次数
    /// </summary>
    public void AddBuyPvpNum() { v_BattleVsPlayerCount += 1; }
    /// <summary>
    /// 已购体力次数
    /// </summary>
    public void AddBuySinewNum() { v_PhysicalCount += 1; }
    /// <summary>
    /// Adds the given amount rather than one, so a batch of 3 raises the counter by 3.
    /// </summary>
    public void AddBuyAlchemyNum(int count) { v_GoldappleCount += count; }
    /// <summary>
    /// 是否可点开日常面板
    /// </summary>
    /// <returns></returns>
    public bool CanObtainDailyGift()
    { return v_Information.Level > 0; }
    /// <summary>
    /// 是否可购买10连
    /// </summary>
    /// <returns></returns>
    public bool CanBuyTen()
    { return v_Information.Ten; }
    /// <summary>
    /// 今日是否可以购买 符号可重置
    /// </summary>
    /// <returns></returns>
    public bool CanBuySymbol()
    { return v_Information.SymbolBuy - v_TowerRefreshCount > 0; }
    /// <summary>
    /// 今日是否可以购买 场景道具
    /// </summary>
    /// <returns></returns>
    public bool CanBuyScene()
    { return v_Information.SceneBuy - v_PurchaseCopyCount > 0; }
    /// <summary>
    /// 今日是否可以购买 炼金
    /// </summary>
    /// <returns></returns>
    public bool CanBuyVocation()
    { return ExlField_Vip.GetCallHLCount(Vip.Level) - v_AlchemysummonCount > 0; }
    /// <summary>
    /// 今日是否可以购买 竞技场
    /// </summary>
    /// <returns></returns>
    public bool CanBuyPve()
    { return v_Information.Pvp - v_BattleVsEnvironmentCount> 0; }
    /// <summary>
    /// 今日是否可以购买 竞技场
    /// </summary>
    /// <returns></returns>
    public bool CanBuyPvp()
    { return v_Information.Pvp - v_BattleVsPlayerCount > 0; }
    /// <summary>
    /// 今日是否可以购买 体力
    /// </summary>
    /// <returns></returns>
    public bool CanBuySinew()
    { return v_Information.Sinew - v_PhysicalCount > 0; }
    /// <summary>
    /// 今日是否可以购买 金苹果
    /// </summary>
    /// <returns></returns>
    public bool CanBuyAlchemy()
    { return v_Information.Alchemy - v_GoldappleCount > 0; }
    /// <summary>
    /// 今日是否可再刷新次数
    /// </summary>
    public bool CanRefresh()
    { return v_TowerRefreshCount > 0; }
}
