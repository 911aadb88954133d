/*
 * Runs the client's beginner guidance: scripted popup chains, delayed hint boxes, timed
 * system-channel broadcasts, unlocking of buttons and tabs, and a queue of global notices.
 * InitData_bw subscribes to game events and builds the popup and unlock tables from ExlDataMgr
 * tables; ClearAll_bw undoes both and must run before InitData_bw is called again. Event handlers
 * either start a chain at once through PopUp or queue GuideTriggerObject entries for later
 * display. Each Update call counts down the broadcast timer, shows at most one pending item on
 * every 30th frame when no blocking window is open, and calls PopUp again while _CurPopUpInfo is
 * not -1, so a step whose window or handler is not ready yet is retried. Chain steps advance with
 * PopUp(pop.NextPopUp), except dialog and texture steps, which hand the popup to event subscribers
 * and do not advance themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;
using Random = UnityEngine.Random;

public class BeginnerGuideMgr
{
    private const string Friends = "Textures/UI/Login/Textures/Friend";
    private const string Qishis = "Textures/UI/Login/Textures/qishi-0";
    private const string Yemans = "Textures/UI/Login/Textures/zhanshi-0";
    private const string NvQiangs = "Textures/UI/Login/Textures/nvqiang-0";

    /// <summary>
    /// Prefab paths loaded through BundleManagerN when ShowGlobalMessage or InitTabBtnInPanel
    /// builds a notice or a locked-tab tip under a parent object.
    /// </summary>
    private static string m_AddFriendPrefab = "PrefabN/UI/Friend/AddFriendsYoN";
    private static string m_AddFriendBattlePrefab = "PrefabN/UI/Friend/AddFriendsBattle";
    private static string m_AchieveNoticePrefab = "PrefabN/UI/Achievement/AchieveNotice";
    private static string m_GuideBtnTipsPrefab = "PrefabN/UI/BeginnerGuideBtnTips";
    /// <summary>
    /// Scene ID recorded by OnEnterPVPCopy_bw when GetFirstOpenedCopy_bw reports a copy for the
    /// current scene; 0 means nothing is recorded, and OnScenePassed ignores every pass until it is
    /// set.
    /// </summary>
    private int _RecordFirstCopyId = 0;

    private int _GuideOnAirID = -1;             //正在播出的新手引导ID
    private int _LastGuideOnAirID = -1;         //上一次播出的新手引导ID
    /// <summary>
    /// Counted in seconds by Update, and only while _InCityTown is true; GetGuideOnAir sets it from
    /// the table's Interval column times 60.
    /// </summary>
    private float _GuideOnAirInterval = 0.0f;   //正在播出的新手引导时间间隔
    private bool _InCityTown = false;           //目前正在新手城

    //当前弹出的界面初始化信息
    public int _CurPopUpInfo = -1;
	//激活的按钮
    private HashSet<string> _ActiveBtnList = new HashSet<string>();
    //Q标界面按钮tab页
    private Dictionary<string, List<string>> _ActiveTabBtnList = new Dictionary<string, List<string>>();
    //Q标界面按钮tab页关联任务
    private Dictionary<string, int> _ActiveTabBtnByQuest = new Dictionary<string, int>();
    //Q标界面按钮tab页关联等级
    private Dictionary<string, int> _ActiveTabBtnByLevel = new Dictionary<string, int>();
    //已经弹出过的界面初始化信息
    private List<int> _PassedPopUpInfoList = new List<int>();
    //所有弹出的界面初始化信息
    private Dictionary<int, GuidePopUp_bw> _PopUpInfoList = new Dictionary<int, GuidePopUp_bw>();

    /// <summary>
    /// Raised by OpenBeginnerGuidePVPTex_bw once a PVPMain object exists; that method clears
    /// _CurPopUpInfo before checking for handlers, so with no handler attached the step is dropped
    /// rather than retried.
    /// </summary>
    public delegate void OnShowBeginnerGuidePVPTex(GuidePopUp_bw pop);
    public event OnShowBeginnerGuidePVPTex ShowBeginnerGuidePVPTex;
    /// <summary>
    /// Raised by ShowTex_bw when the target window exists but has no CrossButtonMove_bw; that path
    /// does not call PopUp(pop.NextPopUp), so the chain continues only if PopUp is called again.
    /// </summary>
    public delegate void OnShowBeginnerGuideTex(GuidePopUp_bw pop);
    public event OnShowBeginnerGuideTex ShowBeginnerGuideTex;
    /// <summary>
    /// Raised by OpenDialog; with no handler attached OpenDialog changes nothing, so _CurPopUpInfo
    /// stays set and Update retries the step on each call.
    /// </summary>
    public delegate void OnShowBeginnerGuideDialog(GuidePopUp_bw pop);
    public event OnShowBeginnerGuideDialog ShowBeginnerGuideDialog;
    /// <summary>
    /// Raised by PopUp(-1), which happens when a chain reaches a step whose NextPopUp is -1 or when
    /// -1 is passed in directly.
    /// </summary>
    public delegate void OnBeginnerGuideStepOver();
    public event OnBeginnerGuideStepOver BeginnerGuideStepOver;
    
    //新开副本通知队列
    private Queue<GuideTriggerObject> _NewHeroCopyObj = new Queue<GuideTriggerObject>();
    //延迟提示事件队列
    private List<GuideTriggerObject> _LaterDisposeObj = new List<GuideTriggerObject>();
    //全局消息队列
    private List<GlobalMessageData> _GlobalMsgList = new List<GlobalMessageData>();
    /// <summary>
    /// Set true when OpenDialog hands a step to ShowBeginnerGuideDialog and set false whenever
    /// ShowTex_bw runs, whether or not its window is found; nothing else in this class changes it.
    /// </summary>
    public bool ShowGuideDialog = false;
    /// <summary>
    /// Copied from the Skip column of the guide row that started the current chain, in
    /// OnEnterCiy_bw, OnFinishQuest_bw and OnAcceptQuest_bw, and reset to 0 by PopUp(-1).
    /// </summary>
    public int SkipPopUp = 0;

    /// <summary>
    /// Gate for ShowGlobalMessage: true while a global notice is open. It is cleared by
    /// ResetGlobalMessageShow, by SendFriendLamp, and by the normal branch of OnEnterCiy_bw.
    /// </summary>
    private bool hasShowGlobalMsg = false;
    //全局消息缓存
    object myData = null;
    /// <summary>
    /// Parses a "min~max" range that is inclusive at both ends: for "10~20", levels 10, 15 and 20
    /// pass and 21 fails. Anything that does not split into exactly two non-empty parts, such as
    /// "10", "~20" or "10~20~30", returns false, because RemoveEmptyEntries drops empty parts.
    /// Non-numeric parts make int.Parse throw.
    /// </summary>
    private bool CheckMatchRoleLevel_bw(string lvrange)
    {
        char[] sep = { '~' };
        string[] rangestr = lvrange.Split(sep, StringSplitOptions.RemoveEmptyEntries);
        if (rangestr.Length == 0 || rangestr.Length != 2)
        {
            return false;
        }

        int curlv = Game.ClientRoleInfo.role_level;
        if (curlv >= int.Parse(rangestr[0]) && curlv <= int.Parse(rangestr[1]))
        {
            return true;
        }

        return false;
    }

    //获得新手引导按钮的优先级
    private int GetGuideHintPriority_bw(int guideHintId)
    {
        // Reads the Order column of the GuideInto row for this hint; the value becomes
        // _TriggerPriority on queued trigger objects.
        return (int)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.Order);
    }

    private bool CheckAdvanceEquip_bw(ClientItem newitem)
    {
        // Decides whether a new equip deserves a recommendation. IDs that fail CheckEquipAttr_bw
        // or belong to the GBagItemEq set are rejected; otherwise bag 8 is checked at the slot
        // numbered by the equip's PartType.
        ClientContainerObj_bw stArmoryPage = Game.StockTake.GetPlayerBag_bw(8);
        if (!EquipAttrConst_bw.CheckEquipAttr_bw(newitem.GetItemID_bw()))
        {
            return false;
        }

        HashSet<int> GBagItemEq = ExlField_RewardBag.GBagItemEq();
        foreach (int one in GBagItemEq)
        {
            if (one == newitem.GetItemID_bw())
            {
                return false;
            }
        }

        EquipAttrConst_bw eacurEquip = new EquipAttrConst_bw(newitem.GetItemID_bw());

        int eiparttype = (int)eacurEquip.GetExlRowField(ExlField_GameEquip.PartType);
        ClientItem wearequip = stArmoryPage.GetItemBySlotID_bw(eiparttype);

        //当前部位没有穿装备，如果比背包里某些装备所在部位都多1件，则推荐装备
        if (null == wearequip)
        {
            // Counts the copies of this item ID across every slot of bag 0. The equip is
            // recommended only when exactly one copy is there, so with two identical pieces in the
            // bag no tip is queued.
            ClientContainerObj_bw stPackPage = Game.StockTake.GetPlayerBag_bw(0);
            int itemTypeNum = 0;
            for (int i = 0; i < stPackPage.GetCapacity_bw(); i++)
            {
                ClientItem cur = stPackPage.GetItemBySlotID_bw(i);
                if (cur == null)
                {
                    continue;
                }

                if (cur.GetItemID_bw() == newitem.GetItemID_bw())
                {
                    itemTypeNum++;
                }
            }

            if (itemTypeNum == 1)
            {
                return true;
            }
        }
        else
        {
            // When something already occupies that slot, only the usable level is compared: a new
            // item at 30 against a worn one at 25 is recommended, and an equal level is not.
            if (newitem.GetItemCanBeUsedLevel_bw() > wearequip.GetItemCanBeUsedLevel_bw())
            {
                return true;
            }
        }

        return false;
    }

    //取出列表中所有元素的优先级最高元素
    private void UniqueMaxPriorityEvent(List<GuideTriggerObject> eventlist)
    {
        // Reduces the list to the one entry with the highest _TriggerPriority; on a tie the
        // earliest entry wins because the comparison is strict. Lists of zero or one entry are
        // left alone. If every priority is at or below -100, no entry beats the starting value and
        // the list ends up holding a single null.
        if (eventlist.Count > 1)
        {
            int mostpriority = -100;
            GuideTriggerObject mosteo = null;
            foreach (GuideTriggerObject one in eventlist)
            {
                if (one._TriggerPriority > mostpriority)
                {
                    mosteo = one;
                    mostpriority = one._TriggerPriority;
                }
            }

            eventlist.Clear();
            eventlist.Add(mosteo);
        }
    }

    //随机抽取一个新手提示
    private int GetRandomHint_bw(string hintgroup)
    {
        // Picks one ID from a comma-separated list with equal chance. Unity's integer Random.Range
        // excludes its upper bound, so for "11,12,13" the index is 0, 1 or 2. A single ID such as
        // "11" always returns 11, which lets ShowTipForGetEquipDrawing_bw reuse this on a stored
        // ID. An empty or all-comma string gives an empty array, and indexing it throws.
        char[] sep = { ',' };
        string[] hintlist = hintgroup.Split(sep, StringSplitOptions.RemoveEmptyEntries);

        int randomindex = Random.Range(0, hintlist.Length);

        return int.Parse(hintlist[randomindex]);
    }

    //获得提示的文本内容(标题，内容，图标，关联按钮链接，对应的实体）
    private void ExtractGuideHintMsg_bw(int guideHintId, out string guideHintTitle, out string guideHintContent, out string guideHintTexName, out string guideHintLinkBtnStr, out string guideHintTargetName)
    {
        // Fills the five outputs from one GuideInto row. Icon, linked-button string and target
        // name are read directly, while title and content are text IDs resolved through
        // ExlDataMgr.GetText; some callers then use the content as a format string.
        guideHintTexName = (string)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.UseIcon);
        guideHintLinkBtnStr = (string)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.Relevancy);
        int titleid = (int)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.HeadLine);
        int contentid = (int)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.News);
        guideHintTitle = ExlDataMgr.GetText(titleid);
        guideHintContent = ExlDataMgr.GetText(contentid);
        guideHintTargetName = (string)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.TargetName);
    }

    /// <summary>
    /// Scans every Guide row and, for the two item triggers, queues delayed hint objects in
    /// _LaterDisposeObj. Nothing is shown here; Update later shows them one at a time through
    /// ShowGuideEvent_bw. Several matching rows can each queue an entry for the same item.
    /// </summary>
    public void OnEquipCreated_bw(ClientItem newitem)
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            string touchs = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_GetAdvancedItem)
            {
                //蓝色或紫色品质才提示
                if (newitem.GetItemQualityValue_bw() <= 2)
                {
                    continue;
                }

                // The same Message column is read here as a level range in the "min~max" form
                // checked by CheckMatchRoleLevel_bw.
                string lvlimit = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);
                //等级不匹配
                if (!CheckMatchRoleLevel_bw(lvlimit))
                {
                    continue;
                }

                if (CheckAdvanceEquip_bw(newitem))
                {
                    string hints = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
                    int hintid = GetRandomHint_bw(hints);
                    // _Attr1 holds the table item ID, _Attr2 the chosen hint ID and _Attr3 the
                    // item instance ID; ShowTipForGetAdvancedItem_bw parses all three back, with
                    // _Attr3 read as a long.
                    GuideTriggerObject et = new GuideTriggerObject();
                    et._TriggerType = ENum_Guide_Trigger.GuideTrigger_GetAdvancedItem;
                    et._Attr1 = newitem.GetItemID_bw().ToString();
                    et._Attr2 = hintid.ToString();
                    et._Attr3 = newitem._ItemID.ToString();
                    et._TriggerPriority = GetGuideHintPriority_bw(hintid);
                    _LaterDisposeObj.Add(et);
                }
            }
            else if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_GetEquipDrawing)
            {
                // Walks bag 8 looking for an item whose blueprint, as returned by
                // GetEquipBlueprint_bw, has the new item's ID; the break below means only the
                // first such item queues a hint for this row.
                ClientContainerObj_bw stPackPage = Game.StockTake.GetPlayerBag_bw(8);
                if (null == stPackPage || stPackPage.GetCapacity_bw() == 0)
                {
                    continue;
                }

                for (int j = 0; j < stPackPage.GetCapacity_bw(); j++)
                {
                    ClientItem curitem = stPackPage.GetItemBySlotID_bw(j);
                    if (null == curitem)
                    {
                        continue;
                    }
                    ClientItem equipmentDrawing = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(curitem.GetItemID_bw());
                    if (equipmentDrawing != null && equipmentDrawing.GetItemID_bw() == newitem.GetItemID_bw())
                    {
                        string hints = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
                        int hintid = GetRandomHint_bw(hints);
                        GuideTriggerObject et = new GuideTriggerObject();
                        et._TriggerType = ENum_Guide_Trigger.GuideTrigger_GetEquipDrawing;
                        // _Attr1 is the ID of the bag item that owns the blueprint, not the new
                        // item's ID; ShowTipForGetEquipDrawing_bw looks the blueprint up again
                        // from it.
                        et._Attr1 = curitem.GetItemID_bw().ToString();
                        et._Attr2 = hintid.ToString();
                        et._TriggerPriority = GetGuideHintPriority_bw(hintid);
                        _LaterDisposeObj.Add(et);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Queues the tip for a newly opened hero copy after a pass of the scene recorded by
    /// OnEnterPVPCopy_bw. A scene already marked as passed returns early and keeps the recorded ID;
    /// otherwise the record is reset to 0 whether or not a tip was queued.
    /// </summary>
    public void OnScenePassed(int sceneid, List<StructReward> awards)
    {
        if (_RecordFirstCopyId == 0)
        {
            return;
        }

        if (Game.BattleSysMgr.IfCopyPassed_bw(sceneid))
        {
            return;
        }

        int lastUnlockCopyId = Game.BattleSysMgr.FindHeroCopy_bw(sceneid);
        if (lastUnlockCopyId != -1 && _RecordFirstCopyId == sceneid)
        {
            // The queue is emptied first, so at most one hero-copy tip is ever pending; only
            // _Attr2, the copy ID, is filled.
            _NewHeroCopyObj.Clear();
            GuideTriggerObject et = new GuideTriggerObject();
            et._TriggerType = ENum_Guide_Trigger.GuideTrigger_NewHeroCopy;
            et._Attr2 = lastUnlockCopyId.ToString();
            _NewHeroCopyObj.Enqueue(et);
        }

        _RecordFirstCopyId = 0;
    }

    /// <summary>
    /// Handles the role-level change event; a false flag means no level was gained and nothing
    /// happens. Rows fire only when TOP_1 equals the new level exactly, so after a jump of several
    /// levels only rows for the level finally reached fire.
    /// </summary>
    private void OnUpLevel_bw(bool isup)
    {
        if (!isup)
        {
            return;
        }

        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int lvup = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_RoleLevelUp
                && lvup == Game.ClientRoleInfo.role_level)
            {
                string hints = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
                int hintid = GetRandomHint_bw(hints);
                GuideTriggerObject et = new GuideTriggerObject();
                et._TriggerType = ENum_Guide_Trigger.GuideTrigger_RoleLevelUp;
                // _Attr1 gets the row's Message text, which ShowTipForRoleUpLevel_bw reads as a
                // "skill:id,id" or "box:id" directive; any other text leaves the hint content
                // without a substitution.
                et._Attr1 = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);
                et._Attr2 = hintid.ToString();
                et._TriggerPriority = GetGuideHintPriority_bw(hintid);
                _LaterDisposeObj.Add(et);
            }
        }
    }

    /// <summary>
    /// Shows at most one queued tip per call and reports whether it did, which lets Update skip
    /// global messages on that tick. Nothing is shown until GameCityMgr_bw exists and is Inited, so
    /// queued entries wait instead of being lost.
    /// </summary>
    private bool ShowGuideEvent_bw()
    {
        GameCityMgr_bw GameCityMgr_static = GameCityMgr_bw.Instance;

        if (null == GameCityMgr_static || !GameCityMgr_static.Inited)
        {
            return false;
        }

        //抢先级最高的提示
        if (_NewHeroCopyObj.Count > 0)
        {
            // A pending hero-copy tip always goes before the delayed hints.
            GuideTriggerObject et = _NewHeroCopyObj.Dequeue();
            ShowTipForNewHeroCopy_bw(et);
            return true;
        }
        if (_LaterDisposeObj.Count > 0)
        {
            // Sort without a comparer uses the default comparer, so the order comes from
            // GuideTriggerObject's own comparison; only the first entry is shown and removed, and
            // the rest wait for later ticks.
            _LaterDisposeObj.Sort();

            GuideTriggerObject et = _LaterDisposeObj[0];
            GuideHint(et);
            _LaterDisposeObj.RemoveAt(0);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Queues a delayed hint for every PVAILose row whose level range contains the role level;
    /// unlike the equip triggers, only _Attr2 is stored.
    /// </summary>
    public void OnPVAILose_bw()
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int skip = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_PVAILose)
            {
                string lvlimit = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);
                if (!CheckMatchRoleLevel_bw(lvlimit))
                {
                    continue;
                }

                string hints = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
                int hintid = GetRandomHint_bw(hints);
                GuideTriggerObject et = new GuideTriggerObject();
                et._TriggerType = ENum_Guide_Trigger.GuideTrigger_PVAILose;
                et._Attr2 = hintid.ToString();
                et._TriggerPriority = GetGuideHintPriority_bw(hintid);
                _LaterDisposeObj.Add(et);
            }
        }
    }

    /// <summary>
    /// Starts the popup chain of each EnterPVAI row whose TOP_2 quest is -1 or completable. Each
    /// PopUp call runs at once and overwrites _CurPopUpInfo, so if several rows match, only the
    /// last chain left pending is retried by Update.
    /// </summary>
    private void OnEnterPVP_bw()
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int MA_Need = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_EnterPVAI)
            {
                if (MA_Need == -1 || Game.QuestMgr.CanFinishQuestList.Contains(MA_Need))
                {
                    int popupinfo = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);

                    PopUp(popupinfo);
                }
            }
        }
    }

    public void OnEnterPVPCopy_bw()
    {
        // Stores the current scene only when GetFirstOpenedCopy_bw returns something other than
        // -1; OnScenePassed compares the passed scene against this value.
        if (Game.BattleSysMgr.GetFirstOpenedCopy_bw(Game.CurSceneAttrInfo.ID) != -1)
        {
            _RecordFirstCopyId = Game.CurSceneAttrInfo.ID;
        }
    }

    /// <summary>
    /// Drops every queued delayed hint and pauses the broadcast countdown, since Update only counts
    /// down while _InCityTown is true. _GuideOnAirID and the remaining interval are kept, so on the
    /// next city entry GetGuideOnAir returns early and the same broadcast resumes where it stopped.
    /// Hero-copy tips in _NewHeroCopyObj are not cleared.
    /// </summary>
    private void OnLeaveCity_bw()
    {
        _LaterDisposeObj.Clear();
        _InCityTown = false;
    }

    /// <summary>
    /// Runs on hall entry in three stages. A matching EnterCity row, and after that an
    /// accepted-quest row whose popup has not been dispatched before, each closes open panels,
    /// shows the chat box, starts its popup and returns at once. Only when neither stage matches
    /// does the normal hall setup below run; on the early returns _InCityTown is not set, so the
    /// broadcast timer stays idle until a later normal entry.
    /// </summary>
    private void OnEnterCiy_bw()
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int MA_NeedId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            int skip = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_EnterCity)
            {
                if (MA_NeedId == -1 || Game.QuestMgr.CanFinishQuestList.Contains(MA_NeedId))
                {
                    int popupinfo = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                    // SkipPopUp is copied from the row before the popup starts, so it is already
                    // set when PopUp runs.
                    SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);
                    // This path requires MainUIPanel to exist; if Find returns null, the
                    // GetComponent call on it throws.
                    GameObject gameHallUI = GameObject.Find("MainUIPanel");
                    gameHallUI.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
                    //社交显示聊天框
                    Game.MonitorShowChatSimpleUI_bw();
                    PopUp(popupinfo);
                    return;
                }
            }
        }

        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            // Second stage: TOP_1 is read as a quest ID, and the row fires while that quest is in
            // the accepted list, so an accepted-quest popup can also start on hall entry.
            int MA_Need = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_QuestAccepted && Game.QuestMgr.HasAcceptQuestList.Contains(MA_Need))
            {
                int popupinfo = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                // SkipPopUp is assigned before the passed-list check, so a row skipped as already
                // shown still leaves its Skip value behind.
                SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);

                // _PassedPopUpInfoList holds every popup ID that PopUp has dispatched, which keeps
                // this stage from replaying the same popup on every entry.
                if (_PassedPopUpInfoList.Contains(popupinfo))
                { continue; }
                GameObject gameHallUI = GameObject.Find("MainUIPanel");
                gameHallUI.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
                //社交显示聊天框
                Game.MonitorShowChatSimpleUI_bw();
                PopUp(popupinfo);
                return;
            }
        }

        // Normal entry: re-sends unlock messages for buttons whose quests are known, re-opens the
        // global notice gate and schedules the next broadcast.
        Game.GuideMgr.InitOpenedButton();
        // Resetting here means a notice that was still flagged when the hall was left no longer
        // blocks ShowGlobalMessage.
        hasShowGlobalMsg = false;

        //设置引导界播出
        GetGuideOnAir();

        GameObject gameHall = GameObject.Find("UI Root (2D)");
        UIMainMgr_bw mainMgr = gameHall.GetComponentInChildren<UIMainMgr_bw>();

        #region 是否打开公告
        List<StructMallActivityItem> promotionItemList = Game.MallActivityMgr.GetPromotionItemList();

        bool hasShow = false;

        // The billboard takes precedence; the promotion list is shown only when there is no new
        // billboard, and the pet button click runs in either case.
        if (Singleton<Game>.Instance.BillboardMgr.ShowNewBillBoard)
        {
            mainMgr.OnShowBillBoardUI();
            hasShow = true;
        }
        else if (Game.MallActivityMgr.hasPromotionActivity)
        {
            mainMgr.OnShowPromotionItemList();
            hasShow = true;
        }
        #endregion
        mainMgr.PetBtnOnclick();
    }

    /// <summary>
    /// Starts the popup of every QuestFinished row whose TOP_1 equals the finished quest and whose
    /// TOP_2 quest is -1 or completable. Unlike hall entry, it does not stop after the first match
    /// and does not check _PassedPopUpInfoList.
    /// </summary>
    private void OnFinishQuest_bw(int questId)
    {
        #region 引导脚本触发
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int MA_Need = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            int MA_NeedId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_QuestFinished && MA_Need == questId)
            {
                if (MA_NeedId == -1 || Game.QuestMgr.CanFinishQuestList.Contains(MA_NeedId))
                {
                    int popupinfo = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                    SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);
                    GameObject gameHallUI = GameObject.Find("MainUIPanel");
                    gameHallUI.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
                    //社交显示聊天框
                    Game.MonitorShowChatSimpleUI_bw();
                    PopUp(popupinfo);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Applies the same rule as OnFinishQuest_bw to QuestAccepted rows. OnEnterCiy_bw checks these
    /// rows again on hall entry and uses _PassedPopUpInfoList to avoid repeating them.
    /// </summary>
    private void OnAcceptQuest_bw(int questId)
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int touchoff = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int MA_Need = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            int MA_NeedId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            if (touchoff == (int)ENum_Guide_Trigger.GuideTrigger_QuestAccepted && MA_Need == questId)
            {
                if (MA_NeedId == -1 || Game.QuestMgr.CanFinishQuestList.Contains(MA_NeedId))
                {
                    int popupinfo = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                    SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);
                    GameObject gameHallUI = GameObject.Find("MainUIPanel");
                    gameHallUI.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
                    //社交显示聊天框
                    Game.MonitorShowChatSimpleUI_bw();
                    PopUp(popupinfo);
                }
            }
        }
    }

    //打开装备图纸
    public void OpenEquipDrawing_bw(int equitemid)
    {
        // Does nothing when the item has no blueprint; otherwise asks the game to open the
        // EquipCraft panel with that blueprint.
        ClientItem ei = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(equitemid);
        if (null == ei)
        {
            return;
        }

        Game.MonitorOpenUIPanel_bw(new OpenEquipCraftData(8, ei), "EquipCraft");
    }

    //私有函数，当获得装备图纸时调用，弹出界面
    private void ShowTipForGetEquipDrawing_bw(GuideTriggerObject et)
    {
        // _Attr1 is the bag item whose blueprint triggered the tip. If the blueprint can no longer
        // be found, the tip is dropped without a message, and it has already been removed from the
        // queue.
        int equitemid = int.Parse(et._Attr1);
        ClientItem ei = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(equitemid);
        if (null == ei)
        {
            return;
        }

        string guideHintTitle = string.Empty;
        string guideHintContent = string.Empty;
        string guideHintTexName = string.Empty;
        string guideHintLinkBtnStr = string.Empty;
        string guideHintTargetName = string.Empty;
        // _Attr2 already holds one chosen hint ID, so this call just parses it back.
        int guideHintId = GetRandomHint_bw(et._Attr2);
        ExtractGuideHintMsg_bw(guideHintId, out guideHintTitle, out guideHintContent, out guideHintTexName, out guideHintLinkBtnStr, out guideHintTargetName);

        // The hint content is used as a format string, and its {0} receives the blueprint's name.
        string hintstr = string.Format(guideHintContent, ei.GetItemName_bw());

        GameObject gameHallUI = GameObject.Find("GameHallUI(Clone)");
        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();
        hintbox.Show(hintstr, guideHintTitle, guideHintTexName, guideHintLinkBtnStr, equitemid, gameHallUI, gameHallUI, guideHintTargetName);
    }

    private void ShowTipForNewHeroCopy_bw(GuideTriggerObject et)
    {
        // Builds the hero-copy popup from the OpenSpecialCopy prefab under GameHallUI(Clone),
        // using the copy's boss picture and name.
        int copyid = int.Parse(et._Attr2);
        GameCopy_bw copyattr = Game.BattleSysMgr.GetCopy_bw(copyid);

        GameObject gameHallUI = GameObject.Find("GameHallUI(Clone)");
        GameObject soureobj = (GameObject)Resources.Load("PrefabN/UI/OpenSpecialCopy", typeof(GameObject));
        GameObject copytipinstance = NGUITools.AddChild(gameHallUI, soureobj);

        // Keeps the prefab's x position, centres it vertically with y set to 0, and sets z to -10.
        Vector3 hintpos = copytipinstance.transform.localPosition;
        hintpos.z = -10.0f;
        hintpos.y = 0.0f;
        copytipinstance.transform.localPosition = hintpos;

        OpenSpecialCopyUI copytip_comp = copytipinstance.GetComponent<OpenSpecialCopyUI>();
        copytip_comp.InitData(copyattr.BossPic, copyattr.Name);

        //如上述操作改变了copytipinstance的深度，请调用UIFade组件的ShowUI函数或启用对象来刷新深度
        UIFade fadecom = copytipinstance.GetComponent<UIFade>();
        fadecom.ShowUI();
    }

    //私有函数，得到获得更好品质装备的通知 et.attr1是装备id, et.attr2是引导提示id
    private void ShowTipForGetAdvancedItem_bw(GuideTriggerObject et)
    {
        string guideHintTitle = string.Empty;
        string guideHintContent = string.Empty;
        string guideHintTexName = string.Empty;
        string guideHintLinkBtnStr = string.Empty;
        string guideHintTargetName = string.Empty;

        // Sends a use request for the item instance in _Attr3 before the box is built; the request
        // is sent even when the InitData_bw check below fails and no box appears.
        long equItemId = long.Parse(et._Attr3);
        GameSendMsg.UseItem_bw(equItemId, 0, 0);

        int guideHintId = int.Parse(et._Attr2);
        ExtractGuideHintMsg_bw(guideHintId, out guideHintTitle, out guideHintContent, out guideHintTexName, out guideHintLinkBtnStr, out guideHintTargetName);
        //其实只要通过iEquipId获得显示引导界面（标题，内容，图标，关联按钮链接）就可以了，客户端不需要生成装备属性界面。
        ClientItemSeed cisEquip = new ClientItemSeed();
        if (!cisEquip.InitData_bw(int.Parse(et._Attr1)))
        {
            return;
        }

        // Unlike the blueprint tip, the content is not used as a format string here; the coloured
        // item name is appended after it.
        string hintstr = string.Format("{0}{1}", guideHintContent, cisEquip.GetItemNameDoColored_bw());

        GameObject gameHallUI = GameObject.Find("GameHallUI(Clone)");
        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();
        hintbox.Show(hintstr, guideHintTitle, guideHintTexName, guideHintLinkBtnStr, int.Parse(et._Attr1), gameHallUI, gameHallUI, guideHintTargetName);

    }

    //私有函数，得到玩家骑士和女枪升级的信息 et.attr1是技能，et.attr2是引导提示id
    private void ShowTipForRoleUpLevel_bw(GuideTriggerObject et)
    {
        string guideHintTitle = string.Empty;
        string guideHintContent = string.Empty;
        string guideHintTexName = string.Empty;
        string guideHintLinkBtnStr = string.Empty;
        string guideHintTargetName = string.Empty;

        int guideHintId = int.Parse(et._Attr2);
        ExtractGuideHintMsg_bw(guideHintId, out guideHintTitle, out guideHintContent, out guideHintTexName, out guideHintLinkBtnStr, out guideHintTargetName);

        string upinfo = et._Attr1;
        // For "skill:12,15" the IDs 12 and 15 are tried in order. A skill counts if its
        // UseProfession is -1 or equals the bit for the role's profession (profession 2 gives 1 <<
        // 2 = 4). Once the first match has filled {0}, later passes find no placeholder left to
        // replace.
        if (upinfo.Contains("skill:"))
        {
            string substr = upinfo.Substring(6);
            string[] skillids = substr.Split(new char[] { ',' });
            foreach (string temp in skillids)
            {
                int skillid = 0;
                if (int.TryParse(temp, out skillid))
                {
                    int usejobid = (int)ExlDataMgr.Skills.GetField(skillid, ExlField_Skill.UseProfession);
                    //通用技能
                    if (usejobid == -1 || usejobid == (1 << Game.ClientRoleInfo.profession))
                    {
                        string skillname = (string)ExlDataMgr.Skills.GetField(skillid, ExlField_Skill.Name);
                        guideHintContent = string.Format(guideHintContent, skillname);
                    }
                }
            }
        }
        else if (upinfo.Contains("box:"))
        {
            // For "box:301" the item name of 301 fills {0}; text that does not parse as an integer
            // leaves the content unchanged.
            string secondstr = upinfo.Substring(4);
            int equipid = -1;
            if (int.TryParse(secondstr, out equipid))
            {
                string boxName = (string)ExlDataMgr.Item.GetField(equipid, ExlField_Item.ItemName);
                guideHintContent = string.Format(guideHintContent, boxName);
            }
        }

        GameObject gameHallUI = GameObject.Find("GameHallUI(Clone)");
        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();
        // This Show overload takes no item ID, unlike the ones used by the equip tips.
        hintbox.Show(guideHintContent, guideHintTitle, guideHintTexName, guideHintLinkBtnStr, gameHallUI, gameHallUI, guideHintTargetName);
    }

    //取得PVAI失败的通知 et.attr2是引导提示id
    private void ShowTipForStronger_bw(GuideTriggerObject et)
    {
        string guideHintTitle = string.Empty;
        string guideHintContent = string.Empty;
        string guideHintTexName = string.Empty;
        string guideHintLinkBtnStr = string.Empty;
        string guideHintTargetName = string.Empty;

        int guideHintId = int.Parse(et._Attr2);
        ExtractGuideHintMsg_bw(guideHintId, out guideHintTitle, out guideHintContent, out guideHintTexName, out guideHintLinkBtnStr, out guideHintTargetName);

        // Shows the plain hint text with no substitution, and returns without showing anything
        // when GameHallUI(Clone) is not in the scene.
        GameObject gameHallUI = GameObject.Find("GameHallUI(Clone)");
        if (null == gameHallUI)
        {
            return;
        }

        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();
        hintbox.Show(guideHintContent, guideHintTitle, guideHintTexName, guideHintLinkBtnStr, gameHallUI, gameHallUI, guideHintTargetName);
    }

    //打开引导界面
    private void OpenBeginnerGuideHint_bw(GuidePopUp_bw pop)
    {
        // HintBox step: it only runs when MainUIPanel exists; otherwise _CurPopUpInfo stays set
        // and Update retries it. pop.Param is a GuideInto hint ID, and after the box is shown the
        // chain advances at once through PopUp(pop.NextPopUp).
        GameObject gameHallUI = GameObject.Find("MainUIPanel");
        if (gameHallUI != null)
        {
            _CurPopUpInfo = -1;

            int _GetlineIdBefore = pop.Param;
            string guideHintTitle_before = string.Empty;
            string guideHintContent_before = string.Empty;
            string guideHintTexName_before = string.Empty;
            string guideHintLinkBtnStr_before = string.Empty;
            string guideHintTargetName_before = string.Empty;

            ExtractGuideHintMsg_bw(_GetlineIdBefore, out guideHintTitle_before, out guideHintContent_before, out guideHintTexName_before, out guideHintLinkBtnStr_before, out guideHintTargetName_before);

            GameObject gameHallUI_before = GameObject.Find("GameHallUI(Clone)");
            BeginnerGuideHintBox_bw hintbox_before = new BeginnerGuideHintBox_bw();
            hintbox_before.Show(guideHintContent_before, guideHintTitle_before, guideHintTexName_before, guideHintLinkBtnStr_before, gameHallUI_before, gameHallUI_before, guideHintTargetName_before);

            PopUp(pop.NextPopUp);
        }
    }

    //打开引导界面
    private void OpenBeginnerGuidePVPTex_bw(GuidePopUp_bw pop)
    {
        // Without a PVPMain object the step stays pending and is retried from Update.
        GameObject pvpMainUI = GameObject.Find("PVPMain");
        if (pvpMainUI != null)
        {
            _CurPopUpInfo = -1;
            if (ShowBeginnerGuidePVPTex != null)
            {
                ShowBeginnerGuidePVPTex(pop);
            }
        }
    }

    //打开引导界面（pop, gameHallUI, guideTex）
    private void ShowTex_bw(GuidePopUp_bw pop)
    {
        // A WindowName containing "Item:" lists candidate item IDs instead of a window name; the
        // first usable item found in the player's stock is turned into a bag cell name.
        // Substring(5) removes the five characters of "Item:", so the prefix has to be at the very
        // start.
        if (pop.WindowName.Contains("Item:"))
        {
            string firststr = pop.WindowName.Substring(5);
            string[] orderindex = firststr.Split(new char[] { ',' });
            foreach (string one in orderindex)
            {
                int itemId = 0;
                if (int.TryParse(one, out itemId))
                {
                    // -1 means every profession can use the item; otherwise the value must equal
                    // the role's profession bit.
                    int usejobid = (int)ExlDataMgr.Item.GetField(itemId, ExlField_Item.UseRole_1);
                    //该引导按钮对当前职业可用
                    if (usejobid == -1 || usejobid == (1 << Game.ClientRoleInfo.profession))
                    {
                        ArrayList itemlist = Game.StockTake.LocateItemData_bw(itemId);
                        if (itemlist.Count > 0)
                        {
                            ClientItem ci = (ClientItem)itemlist[0];
                            // Example with a _MaxPageNum of 20: a global slot index of 25 gives
                            // pageId 1 and localIndex 5, so the cell name is ItemCell205; index 3
                            // gives ItemCell103.
                            int globalIndex = StockTakeRule_bw.GetSlotInContainer_bw(ci._SlotID);
                            int pageId = globalIndex / PackagePageMgr_bw._MaxPageNum;
                            int localIndex = globalIndex % PackagePageMgr_bw._MaxPageNum;
                            // This overwrites WindowName on the GuidePopUp_bw stored in
                            // _PopUpInfoList, so later runs of the same popup ID skip the item
                            // search and go straight to this cell name.
                            pop.WindowName = string.Format("ItemCell{0:D2}", localIndex + (pageId + 1) * 100);

                            //包裹切换到找到物品的包裹标签页
                            string turnPageName = string.Format("TurnPage{0}", pageId);
                            GameObject turnPageObject = GameObject.Find(turnPageName);
                            if (null != turnPageObject)
                            {
                                // Clicking the page tab first makes the target cell's page the
                                // current one before the window lookup below.
                                turnPageObject.SendMessage("OnClick");
                            }
                            break;
                        }
                    }
                }
            }
        }

        // If the window is missing, _CurPopUpInfo stays set and Update repeats this whole method,
        // including the item search while WindowName still carries its prefix.
        GameObject windowObject = GameObject.Find(pop.WindowName);
        this.ShowGuideDialog = false;
        if (windowObject != null)
        {
            _CurPopUpInfo = -1;
            // A CrossButtonMove_bw target is treated as a button: it is clicked only when Inside
            // is true, and the chain continues at once without showing a texture.
            CrossButtonMove_bw cbm = windowObject.GetComponent<CrossButtonMove_bw>();
            if (cbm != null)
            {
                if (cbm.Inside)
                {
                    windowObject.SendMessage("OnClick");
                }

                PopUp(pop.NextPopUp);
            }
            else if (ShowBeginnerGuideTex != null)
            {
                ShowBeginnerGuideTex(pop);
            }
        }
    }

    //设置可以打开的按钮（pop, gameHallUI, 按钮名）
    private void OpenButton(GuidePopUp_bw pop)
    {
        // OpenButton step: pop.Param is an UnLock row ID. The button name is recorded so that
        // CheckBtnActived_bw reports it, and MainUIPanel receives a message whose method name is
        // the row's Procedure text, with the button name as argument; DontRequireReceiver avoids
        // an error when no component has that method. Without MainUIPanel the step waits for
        // Update's retry.
        GameObject gameHallUI = GameObject.Find("MainUIPanel");
        if (gameHallUI != null)
        {
            _CurPopUpInfo = -1;
            int iId = pop.Param;
            string opendBtnName = (string)ExlDataMgr.UnLock.GetField(iId, ExlField_UnLock.UnLockName);
            _ActiveBtnList.Add(opendBtnName);
            string attrib = (string)ExlDataMgr.UnLock.GetField(iId, ExlField_UnLock.Procedure);
            gameHallUI.SendMessage(attrib, opendBtnName, SendMessageOptions.DontRequireReceiver);
            PopUp(pop.NextPopUp);
        }
    }

    /// <summary>
    /// NPC dialog step: when a handler is attached, it clears _CurPopUpInfo and raises the dialog
    /// event, but it does not advance to pop.NextPopUp itself.
    /// </summary>
    private void OpenDialog(GuidePopUp_bw pop)
    {
        if (ShowBeginnerGuideDialog != null)
        {
            _CurPopUpInfo = -1;
            this.ShowGuideDialog = true;
            ShowBeginnerGuideDialog(pop);
        }
    }

    //根据要提示的等级类型，生成提示事件等信息。（e）
    private void GuideHint(GuideTriggerObject et)
    {
        // Dispatches a delayed trigger by its type. NewHeroCopy entries go through
        // ShowTipForNewHeroCopy_bw instead, and any other type is dropped without a tip.
        switch (et._TriggerType)
        {
            case ENum_Guide_Trigger.GuideTrigger_PVAILose:              //PVAI
                ShowTipForStronger_bw(et);
                break;
            case ENum_Guide_Trigger.GuideTrigger_RoleLevelUp:
                ShowTipForRoleUpLevel_bw(et);                           //属性类（升级，技能，提升建议）
                break;
            case ENum_Guide_Trigger.GuideTrigger_GetAdvancedItem:
                ShowTipForGetAdvancedItem_bw(et);                       //推荐类新手引导
                break;
            case ENum_Guide_Trigger.GuideTrigger_GetEquipDrawing:       //装备图纸
                ShowTipForGetEquipDrawing_bw(et);                       //获得装备图纸后
                break;
            default:
                break;
        }
    }

    //----------------------------------其他---------------------------------------
    //开始引导（id）
    public void PopUp(int id)
    {
        // The pending step is set first, so every path that does not set it back to -1 (missing
        // window, missing handler, unknown ID) is repeated by Update. An ID that is not in
        // _PopUpInfoList stays pending and does nothing on each call.
        _CurPopUpInfo = id;
        if (_CurPopUpInfo == -1)
        {
            SkipPopUp = 0;
            if (BeginnerGuideStepOver != null)
            {
                BeginnerGuideStepOver();
            }
        }
        else if (_PopUpInfoList.ContainsKey(id))
        {
            GuidePopUp_bw pop = _PopUpInfoList[id];
            switch (pop.Type)//要打开的类型
            {
                //1对话框
                case Enum_GuidePopUp_Type.PopUp_Type_NPC:
                    OpenDialog(pop);
                    break;
                //2按钮
                case Enum_GuidePopUp_Type.PopUp_Type_OpenBtn:
                    OpenButton(pop);
                    break;
                //3图片
                case Enum_GuidePopUp_Type.PopUp_Type_Texture:
                    ShowTex_bw(pop);
                    break;
                //4pvai
                case Enum_GuidePopUp_Type.PopUp_Type_PVP:
                    OpenBeginnerGuidePVPTex_bw(pop);
                    break;
                //5Hint
                case Enum_GuidePopUp_Type.PopUp_Type_HintBox:
                    OpenBeginnerGuideHint_bw(pop);
                    break;
            }
            // Appended after every dispatch, retries included, so the list can hold the same ID
            // more than once; the Contains checks are unaffected.
            _PassedPopUpInfoList.Add(id);
        }

    }

    /// <summary>
    /// Has to be called regularly from outside. It does three things in order: the broadcast
    /// countdown, a periodic notice check, and the retry of a pending popup step.
    /// </summary>
    public void Update()
    {
        //新手引导播出
        if (_InCityTown && _GuideOnAirInterval > 0.0f && _GuideOnAirID != -1)
        {
            // deltaTime is in seconds, so an Interval of 5 in the table (300 seconds) fires after
            // five minutes spent in the city; time spent outside the city is not counted.
            _GuideOnAirInterval -= Time.deltaTime;
            if (_GuideOnAirInterval <= 0.0f)
            {
                _GuideOnAirInterval = 0.0f;
                PlayGuideOnAir();
            }
        }

        //每隔0.5秒检查一次是否可以显示全局的提示
        if (Time.frameCount % 30 == 0)
        {
            // This runs on every 30th frame, which is half a second only at 60 frames per second.
            // If any of these six windows is open, all notices wait for a later check.
            GameObject autoMessageBox = GameObject.Find("AutoMessageBox(Clone)");
            GameObject gameBulletin = GameObject.Find("GameBulletin(Clone)");
            GameObject uiSpecialCopy = GameObject.Find("OpenSpecialCopy(Clone)");
            GameObject uiPromotion = GameObject.Find("Promotion(Clone)");
            GameObject uiBillboard = GameObject.Find("Billboard(Clone)");
            GameObject beginnerGuildHerBox = GameObject.Find("BeginnerGuideHintBox_bw(Clone)");
            //不能弹出其他界面的时候弹出全局消息
            if (autoMessageBox == null && gameBulletin == null && uiSpecialCopy == null && uiPromotion == null && uiBillboard == null && beginnerGuildHerBox == null)
            {
                //优先显示离线收益
                if (OfflineExp > 0)
                {
                    // Offline experience waits one extra check: the first clear check only
                    // increments WaitShowCount, and the second shows the box. The return leaves
                    // Update early, which skips the popup retry for that frame.
                    if (WaitShowCount < 1)
                    {
                        WaitShowCount++;
                        return;
                    }
                    // Row 6007's text is used as a format string that takes the role level and the
                    // offline experience.
                    ExlRow_bw ExlText6007 = ExlDataMgr.Text.GetRowByIndex(6007);
                    if (ExlText6007 != null)
                    {
                        string Text6007 = (string)ExlText6007.GetRowField(ExlField_Text.m_nText);
                        if (Text6007 != null)
                        {
                            int role_level = Game.ClientRoleInfo.role_level;
                            string Text6007_new = string.Format(Text6007, role_level, OfflineExp);
                            string Text6012 = ExlDataMgr.GetText(6012/*你的离线收益*/);

                            GameObject gameHallUI = GameObject.Find("GameHallUI(Clone)");
                            AutoMessageBox autoOfflineTips = new AutoMessageBox();
                            autoOfflineTips.Show(Text6007_new, Text6012, gameHallUI, gameHallUI);
                        }
                    }
                    // The counter and the stored experience are cleared even when the text row or
                    // its text is missing, so the notice shows at most once per OnGetOfflineExp_bw
                    // call.
                    WaitShowCount = 0;
                    OfflineExp = 0;
                    return;
                }
                else
                {
                    //别的提示优先
                    if (!ShowGuideEvent_bw())
                    {
                        // Global messages only get a turn on checks where no queued guide tip was
                        // shown.
                        ShowGlobalMessage();
                    }
                }
            }
        }

        //自动弹出下一个关联界面
        if (_CurPopUpInfo == -1)
        {
            return;
        }
        else
        {
            // Re-dispatches the pending step. Steps that succeed clear or advance _CurPopUpInfo,
            // so only steps still waiting on a window or a handler repeat.
            PopUp(_CurPopUpInfo);
        }
    }

    //在Q标界面里，根据规则，初始化可用Tab
    public void InitTabBtnInPanel(string panelName)
    {
        // Only panels registered from "Panel:" rows in InitData_bw have tabs, and any other panel
        // returns at once. A tab must exist in the scene to be touched, so tabs that are not
        // created yet are skipped.
        if (!_ActiveTabBtnList.ContainsKey(panelName))
        {
            return;
        }
        List<string> tablist = _ActiveTabBtnList[panelName];
        foreach (string btnname in tablist)
        {
            if (!_ActiveTabBtnByQuest.ContainsKey(btnname))
            {
                continue;
            }

            GameObject uiObj = GameObject.Find(btnname);
            if (null == uiObj)
            {
                continue;
            }

            // A tab unlocks as soon as its quest is accepted, completable or finished; otherwise
            // it stays locked.
            int questGain = _ActiveTabBtnByQuest[btnname];
            //已关联
            if (Game.QuestMgr.HasAcceptQuestList.Contains(questGain) || Game.QuestMgr.CanFinishQuestList.Contains(questGain) || Game.QuestMgr.HasFinishedQuestList.Contains(questGain))
            {
                uiObj.GetComponent<Collider>().enabled = true;
                UIRadioButton radioBtn = uiObj.GetComponent<UIRadioButton>();
                if (radioBtn != null)
                {
                    radioBtn.UnactiveSprite = "blueBtn";//将蓝色按钮设置为非激活状态
                }
                else
                {
                    UIImageButton imageBtn = uiObj.GetComponent<UIImageButton>();
                    if (null != imageBtn)
                    { 
                        imageBtn.enable = true;
                    }
                }

                // On the SkillUp3 panel the SkillPageZd collider follows the tab's state: it is
                // enabled here and disabled in the locked branch.
                if (panelName == "SkillUp3(Clone)")
                {
                    GameObject skillPageZd = GameObject.Find("SkillPageZd");
                    if (skillPageZd != null)
                    {
                        skillPageZd.GetComponent<Collider>().enabled = true;
                    }
                }
            }
            else
            {
                // Locked tab: a GuideBtnTips child showing the open level is added under the tab,
                // its collider is disabled and its sprite greyed. Each call adds another tips
                // child to a tab that is still locked.
                GameObject res = Global.Instance.BundleManagerN.LoadBundleResource(m_GuideBtnTipsPrefab, string.Empty, true,
                typeof(UnityEngine.Object), true) as GameObject;
                GameObject youMingTION = NGUITools.AddChild(uiObj, res);
                GuideBtnTips youMingTIONSC = youMingTION.GetComponent<GuideBtnTips>();
                if (null != youMingTIONSC)
                {
                    // The key exists because InitData_bw adds each button to _ActiveTabBtnByQuest
                    // and _ActiveTabBtnByLevel together.
                    int openlevel = _ActiveTabBtnByLevel[btnname];
                    youMingTIONSC.ShowGuideBtn(btnname, openlevel);
                }

                uiObj.GetComponent<Collider>().enabled = false;
                UIRadioButton radioBtn = uiObj.GetComponent<UIRadioButton>();
                if (radioBtn != null)
                {
                    radioBtn.UnactiveSprite = "huise";//将按钮设置为非激活状态
                }
                else
                {
                    UIImageButton imageBtn = uiObj.GetComponent<UIImageButton>();
                    if (null != imageBtn)
                    { 
                        imageBtn.enable = false;
                    }
                }

                if (panelName == "SkillUp3(Clone)")
                {
                    GameObject skillPageZd = GameObject.Find("SkillPageZd");
                    if (skillPageZd != null)
                    {
                        skillPageZd.GetComponent<Collider>().enabled = false;
                    }
                }
            }
        }
    }

    //播报新手播出信息
    private void GetGuideOnAir()
    {
        // Marks the role as being in the city and keeps any broadcast that is already scheduled.
        // Otherwise it collects the GuideOnAir rows whose LvMin..LvMax range includes the role
        // level and picks one of them at random.
        _InCityTown = true;
        if (_GuideOnAirID != -1)
        {
            return;
        }

        List<int> validGuideOnAirIDList = new List<int>();

        int rowNum = ExlDataMgr.GuideOnAir.GetRowCount();
        for (int i = 0; i < rowNum; i++)
        {
            int ID = (int)ExlDataMgr.GuideOnAir.GetFieldByRowAndNum(i, ExlField_GuideOnAir.ID);
            int lvMin = (int)ExlDataMgr.GuideOnAir.GetFieldByRowAndNum(i, ExlField_GuideOnAir.LvMin);
            int lvMax = (int)ExlDataMgr.GuideOnAir.GetFieldByRowAndNum(i, ExlField_GuideOnAir.LvMax);
            if (Game.ClientRoleInfo.role_level >= lvMin && Game.ClientRoleInfo.role_level <= lvMax)
            {
                validGuideOnAirIDList.Add(ID);
            }
        }

        int guideOnAirCount = validGuideOnAirIDList.Count;

        if (guideOnAirCount == 0) //没有合适的新手播出可用，直接返回
        {
            return;
        }
        else if (_LastGuideOnAirID != -1 && guideOnAirCount == 1) //不能连续播报同一条
        {
            return;
        }
        else
        {
            // With two or more distinct IDs, at least one differs from the last broadcast, so this
            // loop ends. With exactly one candidate and no previous broadcast, that candidate is
            // used.
            while (true) //随机选择一条播报
            {
                int index = Random.Range(0, guideOnAirCount);
                _GuideOnAirID = validGuideOnAirIDList[index];
                if (_GuideOnAirID != _LastGuideOnAirID)
                {
                    break;
                }
            }

            // The row is fetched with the chosen ID as the index argument, and Interval is
            // multiplied by 60 to give seconds: 5 becomes 300.
            ExlRow_bw rowInfo = ExlDataMgr.GuideOnAir.GetRowByIndex(_GuideOnAirID);
            _GuideOnAirInterval = (int)rowInfo.GetRowField(ExlField_GuideOnAir.Interval) * 60.0f;
        }
    }

    //播报
    private void PlayGuideOnAir()
    {
        // Sends the row's text to the system message channel for one round, records it as the last
        // broadcast, and immediately schedules the next one through GetGuideOnAir. Broadcasts
        // therefore repeat for as long as the role stays in the city and some row fits its level.
        if (_GuideOnAirID == -1)
        {
            return;
        }

        ExlRow_bw rowInfo = ExlDataMgr.GuideOnAir.GetRowByIndex(_GuideOnAirID);
        string guideSTR = rowInfo.GetRowField(ExlField_GuideOnAir.Text).ToString();

        Game.MonitorAfficheDisplayCenter_bw((int)AfficheChannelFlag_bw.CHANNEL_SYSTEM_MESSAGE, guideSTR, 1); //只播报一轮

        _LastGuideOnAirID = _GuideOnAirID;
        _GuideOnAirID = -1;
        GetGuideOnAir();
    }

    public void InitOpenedButton()
    {
        // Does nothing while the role still has the quest GamePlayerConfig_bw.RoleDefQuest.
        // Otherwise each UnLock row whose task is accepted, completable or finished marks its
        // button active and sends the row's Procedure message to MainUIPanel, as OpenButton does
        // for a single row.
        if (Game.QuestMgr.HaveQuest_bw(GamePlayerConfig_bw.RoleDefQuest))
        {
            return;
        }

        GameObject gameHallUI = GameObject.Find("MainUIPanel");
        if (gameHallUI != null)
        {
            for (int i = 0; i < ExlDataMgr.UnLock.GetRowCount(); i++)
            {
                int iTaskID = (int)ExlDataMgr.UnLock.GetFieldByRowAndNum(i, ExlField_UnLock.TaskID);
                string unlockBtnName = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i, ExlField_UnLock.UnLockName);
                string att = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i, ExlField_UnLock.Procedure);
                if (Game.QuestMgr.HasAcceptQuestList.Contains(iTaskID) || Game.QuestMgr.CanFinishQuestList.Contains(iTaskID) || Game.QuestMgr.HasFinishedQuestList.Contains(iTaskID))
                {
                    _ActiveBtnList.Add(unlockBtnName);
                    gameHallUI.SendMessage(att, unlockBtnName, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    //----------------------------------公共接口---------------------------------------
    private int WaitShowCount = 0;
    /// <summary>
    /// Experience reported by OnGetOfflineExp_bw and shown by Update; 0 means there is nothing to
    /// show. WaitShowCount counts the checks already skipped for it.
    /// </summary>
    private long OfflineExp = 0;
    private void OnGetOfflineExp_bw(long exp)
    {
        OfflineExp = exp;
    }
    /// <summary>
    /// Undoes InitData_bw: it detaches every handler that method attached and empties the tables it
    /// built, so the two must be called in pairs. It also clears the global message queue and the
    /// broadcast state. It leaves _LaterDisposeObj, _NewHeroCopyObj, _CurPopUpInfo,
    /// _RecordFirstCopyId, hasShowGlobalMsg, SkipPopUp and OfflineExp as they are.
    /// </summary>
    public void ClearAll_bw()
    {
        Singleton<Game>.Instance.AcceptQuestEvt -= OnAcceptQuest_bw;
        Singleton<Game>.Instance.FinishQuestEvt -= OnFinishQuest_bw;
        Singleton<Game>.Instance.EnterHallEvt -= OnEnterCiy_bw;
        Singleton<Game>.Instance.EnterBattleVSPlayerSceneEvt -= OnEnterPVP_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= OnUpLevel_bw;
        Singleton<Game>.Instance.LeaveHallEvt -= OnLeaveCity_bw;
        Singleton<Game>.Instance.GetOfflineExpEvt -= OnGetOfflineExp_bw;

        _ActiveBtnList.Clear();
        _PopUpInfoList.Clear();
        _ActiveTabBtnList.Clear();
        _ActiveTabBtnByQuest.Clear();
        _ActiveTabBtnByLevel.Clear();
        _PassedPopUpInfoList.Clear();
        _GlobalMsgList.Clear();
		
		_GuideOnAirID = -1;
        _LastGuideOnAirID = -1;
        _GuideOnAirInterval = 0.0f;
        _InCityTown = false;
    }

    //初始化任务信息 @新手引导
    public void InitData_bw()
    {
        // Subscribes the handlers and builds the lookup tables. Calling it twice without
        // ClearAll_bw in between attaches every handler twice, and Dictionary.Add throws on the
        // repeated keys.
        Singleton<Game>.Instance.AcceptQuestEvt += OnAcceptQuest_bw;
        Singleton<Game>.Instance.FinishQuestEvt += OnFinishQuest_bw;
        Singleton<Game>.Instance.EnterHallEvt += OnEnterCiy_bw;
        Singleton<Game>.Instance.EnterBattleVSPlayerSceneEvt += OnEnterPVP_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += OnUpLevel_bw;
        Singleton<Game>.Instance.LeaveHallEvt += OnLeaveCity_bw;
        Singleton<Game>.Instance.GetOfflineExpEvt += OnGetOfflineExp_bw;

        for (int i = 0; i < ExlDataMgr.InTurn.GetRowCount(); i++)
        {
            // Each InTurn row becomes a GuidePopUp_bw keyed by its own ID; two rows with the same
            // ID make Add throw.
            GuidePopUp_bw pop = new GuidePopUp_bw(i);
            _PopUpInfoList.Add(pop.ID, pop);
        }
        for (int i = 0; i < ExlDataMgr.UnLock.GetRowCount(); i++)
        {
            int iTaskID = (int)ExlDataMgr.UnLock.GetFieldByRowAndNum(i, ExlField_UnLock.TaskID);
            string unlockBtnName = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i, ExlField_UnLock.UnLockName);
            string att = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i, ExlField_UnLock.Procedure);
            int openLevel = (int)ExlDataMgr.UnLock.GetFieldByRowAndNum(i, ExlField_UnLock.OpenLevel);
            // Procedure values of the form "Panel:name" register a tab. "Panel:SkillUp3(Clone)"
            // puts the button under SkillUp3(Clone), the name later passed to InitTabBtnInPanel. A
            // button name used by two such rows makes the Add calls below throw.
            if (att.Contains("Panel:"))
            {
                string locpanName = att.Substring(6);
                if (_ActiveTabBtnList.ContainsKey(locpanName))
                {
                    List<string> tagkeylist = _ActiveTabBtnList[locpanName];
                    tagkeylist.Add(unlockBtnName);
                }
                else
                {
                    List<string> tagkeylist = new List<string>();
                    tagkeylist.Add(unlockBtnName);
                    _ActiveTabBtnList.Add(locpanName, tagkeylist);
                }
                _ActiveTabBtnByQuest.Add(unlockBtnName, iTaskID);
                _ActiveTabBtnByLevel.Add(unlockBtnName, openLevel);
            }
        }
    }

    //检查是否有对应的按钮被激活（btnName）
    public bool CheckBtnActived_bw(string btnName)
    {
        // True once OpenButton or InitOpenedButton has recorded the name; only ClearAll_bw removes
        // entries.
        return _ActiveBtnList.Contains(btnName);
    }

    //根据id查协议（id）
    public GuidePopUp_bw GetPopUpInfo_bw(int Id)
    {
        // Returns null for any ID not loaded from the InTurn table.
        if (_PopUpInfoList.ContainsKey(Id))
        {
            return _PopUpInfoList[Id];
        }
        return null;
    }

    //显示全局的提示
    public void ShowGlobalMessage()
    {
        // Shows the oldest queued notice, one at a time. It returns without change while a
        // friend-request, friend-battle or achievement window exists, or while hasShowGlobalMsg is
        // set. It also returns when MainUIPanel is missing, and the message then stays queued.
        GameObject addFriendUI = GameObject.Find("AddFriendsYoN(Clone)");
        GameObject addFriendBattleUI = GameObject.Find("AddFriendsBattle(Clone)");
        GameObject achieveUI = GameObject.Find("AchieveNotice(Clone)");
        //如果界面已
        if (achieveUI != null || addFriendUI != null || addFriendBattleUI != null || hasShowGlobalMsg)
        {
            return;
        }

        if (_GlobalMsgList != null && _GlobalMsgList.Count > 0)
        {
            GameObject gameHallUI = GameObject.Find("MainUIPanel");
            if (gameHallUI == null)
            {
                return;
            }

            // The head is removed before its type is checked, so a message whose type is not
            // handled below is discarded without being shown and without setting the flag.
            GlobalMessageData data = _GlobalMsgList[0];
            _GlobalMsgList.Remove(data);
            myData = data.data;

            if (data.type == GlobalMessageType.AddFriend)
            {
                // The cast expects the data passed to AddGlobalMessage to match the message type;
                // any other object makes it throw InvalidCastException.
                StructFriend friend = (StructFriend)myData;
                GameObject source_obj = Global.Instance.BundleManagerN.LoadBundleResource(m_AddFriendPrefab, string.Empty, true,
                typeof(UnityEngine.Object), true) as GameObject;
                GameObject target_obj = NGUITools.AddChild(gameHallUI, source_obj);
                target_obj.transform.localPosition = new Vector3(0, -45, -50);
                hasShowGlobalMsg = true;

                AddFriendsYoN fun = target_obj.GetComponent<AddFriendsYoN>();
                fun.StructFriend(friend);
                fun.roleName.text = friend.role_name;
                string boolpicture = "Textures/UI/Login/Textures/qishi-0";
                // Professions 0, 1 and 2 select their own portrait; any other value keeps the
                // first one as the default.
                switch (friend.profession)
                {
                    case 0:
                        boolpicture = "Textures/UI/Login/Textures/qishi-0";
                        break;
                    case 1:
                        boolpicture = "Textures/UI/Login/Textures/zhanshi-0";
                        break;
                    case 2:
                        boolpicture = "Textures/UI/Login/Textures/nvqiang-0";
                        break;
                }
                fun.TexRoleIcon.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(boolpicture, fun.TexRoleIcon, true);
                fun.TexRoleIcon.depth = 5;
            }
            else if (data.type == GlobalMessageType.TeamBattleAuctionOverstep)
            {
                hasShowGlobalMsg = true;
                MessageBox auctionMsg = new MessageBox();
                // The text is formatted with two fixed arguments, and the single button's callback
                // clears the flag so that the next notice can show.
                auctionMsg.ShowSingleBtn(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_20044), "AAA", "VVV"), gameHallUI, delegate()
                {
                    ResetGlobalMessageShow();
                }, -10);
            }
            else if (data.type == GlobalMessageType.FriendLamp)   //祝福弹出
            {
                // Here the data is the sender's name. Confirming sends a blessing back through
                // SendFriendLamp, and cancelling only clears the flag.
                string name = (string)myData;
                hasShowGlobalMsg = true;
                MessageBox message = new MessageBox();
                message.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9201), name), gameHallUI, delegate()
                {
                    SendFriendLamp(name);
                }, delegate()
                {
                    ResetGlobalMessageShow();
                }, -10);
            }
            else if (data.type == GlobalMessageType.AddFriendBattle)
            {
                GameObject source_obj = Global.Instance.BundleManagerN.LoadBundleResource(m_AddFriendBattlePrefab, string.Empty, true,
                typeof(UnityEngine.Object), true) as GameObject;
                GameObject target_obj = NGUITools.AddChild(gameHallUI, source_obj);
                target_obj.transform.localPosition = new Vector3(0, -45, -50);
                hasShowGlobalMsg = true;

                AddFriendsBattle fun = target_obj.GetComponent<AddFriendsBattle>();

                // Name and profession come from the friend manager, not from the queued data.
                string name = Singleton<Game>.Instance._FriendMgr.friendBattleRole;
                int profession = Singleton<Game>.Instance._FriendMgr.friendProfession;


                fun.roleName.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9641), name);
                fun.friendName = name;
                string boolpicture = Friends;
                fun.roleIcon.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(boolpicture, fun.roleIcon, true);
                fun.roleIcon.depth = 5;
            }
            else if (data.type == GlobalMessageType.GetAchievement)
            {
                GameObject source_obj = Global.Instance.BundleManagerN.LoadBundleResource(m_AchieveNoticePrefab, string.Empty, true,
                typeof(UnityEngine.Object), true) as GameObject;
                GameObject target_obj = NGUITools.AddChild(gameHallUI, source_obj);

                hasShowGlobalMsg = true;

                // Achievement notices carry an S2CStructAchieveInfo. For this type and the two
                // friend windows the flag is not cleared here, so the next notice waits for
                // ResetGlobalMessageShow or a normal hall entry.
                socket_struct.S2CStructAchieveInfo info = (socket_struct.S2CStructAchieveInfo)myData;
                target_obj.GetComponentInChildren<AchvNoticeMgr>().ShowNotice(info);
                target_obj.GetComponentInChildren<UIFade>().ShowUI();
            }
        }
    }

    private void SendFriendLamp(string name)
    {
        // Clears the flag before sending, so the next notice can appear on a later check.
        hasShowGlobalMsg = false;
        GameSendMsg.SendBlessToFriend(name);
    }

    public void ResetGlobalMessageShow()
    {
        // Called from the message box callbacks above; it is public, so callers outside this class
        // can also release the gate.
        hasShowGlobalMsg = false;
    }
    //添加全局消息（这个方法应该由外部调用,data是包含数据的各种消息 type勇于区分是什么消息（GlobalMessageType））
    public void AddGlobalMessage(object data, GlobalMessageType type)
    {
        // Appends to the end of the queue. ShowGlobalMessage takes from the front, so notices
        // appear in the order they were added.
        GlobalMessageData flashMsg = new GlobalMessageData(data, type);
        _GlobalMsgList.Add(flashMsg);
    }
}
