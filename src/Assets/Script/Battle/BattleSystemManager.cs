/*
 * Tracks which battles are open and, for each battle id, which copies are passed and which are
 * open but not yet passed, plus star ratings and chapter reward flags. Init builds this state from
 * ClientRoleInfo strings and a passed-copy list in a fixed order: open battles, passed copies,
 * open copies, latest battle ids by range, reward flags, then the derived copy maps.
 * CopyPassedHandler then applies each later pass: it moves the copy from open to passed and opens
 * its successors. GetCopy_bw caches one GameCopy_bw per id from the GameCopy table, and
 * InitCopyList_bw lazily maps a father copy id to its type 2, 3 and 4 variants.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;
using static Game;
using System;

public class BattleSystemManager
{
    public int GmCopyType = 0;
    public List<int> itemList;

    /// <summary>
    /// Stays -1 until a pass raises a copy's star rating. After that it holds the id of that copy,
    /// as set in CopyPassedHandler.
    /// </summary>
    int _updateCopyStar = -1;
    public int UpdateSceneStar 
    {
        get
        {
            return _updateCopyStar;
        }
        set
        {
            _updateCopyStar = value;
        }
    }

    CopyGuideType _copyGuideType;
    public CopyGuideType GuideType
    {
        get { return _copyGuideType; }
        set { _copyGuideType = value; }
    }
    /// <summary>
    /// 最近一次开的英雄状副本所属战场
    /// </summary>
    int _lastEliteBattleId = -1;
    /// <summary>
    /// Largest open battle id in 100..499 after Init. Afterwards it becomes the battle of each hero
    /// copy passed in that range. -1 until one is found.
    /// </summary>
    public int LastEliteBattleId
    {
        get { return _lastEliteBattleId; }
    }

    int _guideCopy = -1;
    public int GuideCopy
    {
        get { return _guideCopy; }
        set { _guideCopy = value; }
    }
    HashSet<int> _openBattleList = new HashSet<int>();
    /// <summary>
    /// Filled from open_chapters at Init. It grows when a pass opens a copy in another battle and
    /// through AddActivityCopy. The live set is returned.
    /// </summary>
    public HashSet<int> OpenedBattleList
    {
        get { return _openBattleList; }
    }

    int _lastBattleId = -1;
    /// <summary>
    /// Largest open battle id in 1..99 after Init. It then becomes the battle of each passed copy
    /// in that range that is neither hero nor activity difficulty.
    /// </summary>
    public int LastBattleId
    {
        get { return _lastBattleId; }
    }

    int _ActivityBattleId = -1;
    /// <summary>
    /// Largest open battle id of 2000 or more after Init. It then becomes the battle of each passed
    /// activity copy in that range.
    /// </summary>
    public int ActivityBattleId
    {
        get
        {
            return _ActivityBattleId;
        }
    }


    Dictionary<int, int> _battleCopyAwardList = new Dictionary<int, int>();
    /// <summary>
    /// Maps each battle id listed in chapter_reward to 1. InitBattleCopyAwardList rebuilds it.
    /// </summary>
    public Dictionary<int, int> BattleCopyAwardList
    {
        get { return _battleCopyAwardList; }
        set { _battleCopyAwardList = value; }
    }

    /// <summary>
    /// 当前已经通关的所有副本列表，按战场分开存储
    /// 有序，从小到大排列
    /// </summary>
    Dictionary<int, List<int>> _passCopyList = new Dictionary<int, List<int>>();
    /// <summary>
    /// Holds, per battle id, the copies that are open but not passed. CopyPassedHandler removes a
    /// copy here when it is passed and sorts the list afterwards. ParseCopyList_bw appends in
    /// string order.
    /// </summary>
    Dictionary<int, List<int>> _openCopyList = new Dictionary<int, List<int>>();

    /// <summary>
    /// All lookups share one instance per id, so a CopyStar set on a copy is seen by every later
    /// caller.
    /// </summary>
    Dictionary<int, GameCopy_bw> _copyList = new Dictionary<int, GameCopy_bw>();

    /// <summary>
    /// With check 0, itemList becomes an empty list. Otherwise itemList refers to the caller's list
    /// itself, so later changes to items show here.
    /// </summary>
    public void GMCopyActivity(int check, List<int> items)
    {
        GmCopyType = check;
        if (check == 0)
        {
            itemList = new List<int>();
        }
        else
        {
            itemList = new List<int>();
            itemList = items;
        }
    }

    /// <summary>
    /// 检查是否通关. 包含无尽深渊
    /// </summary>
    /// <param name="copyId"></param>
    /// <returns></returns>
    public bool IfCopyPassed_bw(int copyId)
    {
        // The battle id comes from the copy's TownsType column. When that lookup returns null the
        // answer is false.
        object f = ExlDataMgr.GameCopy.GetField(copyId, "TownsType");
        if (f != null)
        {
            int battleId = (int)f;
            if (_passCopyList.ContainsKey(battleId))
            {
                return _passCopyList[battleId].Contains(copyId);
            }
        }
        return false;
    }

    /// <summary>
    /// 当前的副本是否开启。
    /// 每个战场都保留着最近一次开启的副本记录
    /// </summary>
    /// <param name="copyId"></param>
    /// <returns></returns>
    public bool IfCopyOpened_bw(int copyId)
    {
        // A passed copy is removed from its open list, so this returns false once the copy is
        // passed.
        object f = ExlDataMgr.GameCopy.GetField(copyId, "TownsType");
        if (f != null)
        {
            int battleId = (int)f;
            if (_openCopyList.ContainsKey(battleId))
            {
                return _openCopyList[battleId].Contains(copyId);
            }
        }
        return false;
    }

    /// <summary>
    /// 返回最接近copyId的，已开启的副本，如果这个副本已开，返回自己
    /// </summary>
    /// <param name=""></param>
    public int GetFirstOpenedCopy_bw(int copyId)
	{
      // Walks back along PreCopy from copyId until it finds an open copy in copyId's battle or
      // reaches 0. Example: the chain is 3, then 2, then 1, and only 1 is open; it checks 3, then
      // 2, then 1, and returns 1. It returns -1 if nothing on the chain is open or the battle has
      // no open list.
      GameCopy_bw copy = GetCopy_bw(copyId);
      List<int> openCopys = GetBattleOpenCopyList_bw(copy.BattleId);

      if (openCopys != null)
      {
          while (copyId != 0)
          {
             if(openCopys.Contains(copyId))
             {
                return copyId;
             }
             copyId = GetCopy_bw(copyId).PreCopy;
          }
      }
      return -1;
    }

    /// <summary>
    /// 当前的战场是否开启
    /// </summary>
    /// <param name="battleId"></param>
    /// <returns></returns>
    public bool IfBattleOpened_bw(int battleId)
    {
        return _openBattleList.Contains(battleId);
    }

    public bool IfCopyPassedInAllBattle_bw(int copyId)
    {
        // Searches every battle's pass list linearly, so it needs no TownsType lookup.
        foreach (KeyValuePair<int, List<int>> item in _passCopyList)
        {
            List<int> copys = item.Value;
            foreach (int item1 in copys)
            {
                if (copyId == item1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 解析最近一次的战斗Id，包括英雄副本，普通战场，活动战场
    /// </summary>
    void ParseLastCopyId()
    {
        // The id range picks the slot: 1..99 for _lastBattleId, 100..499 for _lastEliteBattleId,
        // 2000 and up for _ActivityBattleId. Other ids are ignored. Each slot keeps the largest
        // id. Example: open {3, 7, 105, 2001} gives 7, 105 and 2001.
        foreach (int battleId in _openBattleList)
        {
            if (battleId >= 100 && battleId < 500)
            {
                if (battleId > _lastEliteBattleId)
                {
                    _lastEliteBattleId = battleId;
                }
            }
            else if (battleId < 100 && battleId > 0)
            {
                if (battleId > _lastBattleId)
                {
                    _lastBattleId = battleId;
                }
            }
            else if (battleId >= 2000)
            {
                if (battleId > _ActivityBattleId)
                {
                    _ActivityBattleId = battleId;
                }
            }
        }
    }

    /// <summary>
    /// 副本通关的大厅消息。
    /// </summary>
    /// <param name=""></param>
    public void CopyPassedHandler(StructPassCopyInfo copyInfo)
    {
        // Ensures _heroCopyList is built before it is read below. Unknown copy ids return early
        // with no change.
        InitCopyList_bw();
        //通关信息
        GameCopy_bw copy = GetCopy_bw(copyInfo.copy_id);
        if (copy == null)
        {
            return;
        }

        //更新通关副本列表
        List<int> passCopys = null;
        if (_passCopyList.ContainsKey(copy.BattleId))
        {
            passCopys = _passCopyList[copy.BattleId];
        }
        else
        {
            passCopys = new List<int>();
            _passCopyList[copy.BattleId] = passCopys;
        }

        // A repeated pass is not added again, and the list is re-sorted after each addition.
        if (!passCopys.Contains(copy.ID))
        {
            passCopys.Add(copy.ID);
            passCopys.Sort();
        }

        //更新当前副本以及开通副本
        List<int> openCopys = null;
        if (!_openCopyList.ContainsKey(copy.BattleId))
        {
            openCopys = new List<int>();
            _openCopyList[copy.BattleId] = openCopys;
        }
        else
        {
            openCopys = _openCopyList[copy.BattleId];
        }

        //当前副本改为已通关，要从开启列表中移除
        if (openCopys.Contains(copyInfo.copy_id))
        {
            openCopys.Remove(copyInfo.copy_id);
        }

        //如果这个副本开启了对应的英雄副本并且之前未开启，设置显示今日英雄信息
        if (_heroCopyList.ContainsKey(copyInfo.copy_id))
        {
            // Only battle 100's open and passed lists are checked for the hero copy before it is
            // queued for display.
            int heroCopyId = _heroCopyList[copyInfo.copy_id];

            if (!_openCopyList.ContainsKey(100) || !_openCopyList[100].Contains(heroCopyId))
            {
                if (!_passCopyList.ContainsKey(100) || !_passCopyList[100].Contains(heroCopyId))
                {
                    _showHeroCopyList.Add(heroCopyId);
                }
            }
        }

        //开启下一个副本 
        if (copy.OpenCopys != null)
        {
            // Ids of 0 or less are skipped. A successor in the same battle joins openCopys. A
            // successor in another battle joins that battle's open list and opens that battle in
            // _openBattleList. Any opened id is taken off _showHeroCopyList.
            foreach (int openCopyId in copy.OpenCopys)
            {
                if (openCopyId > 0)
                {
                    GameCopy_bw nextCopy = GetCopy_bw(openCopyId);
                    if (copy == null)
                    {
                        break;
                    }

                    if (nextCopy != null && nextCopy.BattleId == copy.BattleId)
                    {
                        if (!openCopys.Contains(openCopyId))
                        {
                            openCopys.Add(openCopyId);
                        }
                    }
                    else
                    {
                        List<int> nextBattleCopys = null;
                        if (!_openCopyList.ContainsKey(nextCopy.BattleId))
                        {
                            nextBattleCopys = new List<int>();
                            _openCopyList[nextCopy.BattleId] = nextBattleCopys;
                        }
                        else
                        {
                            nextBattleCopys = _openCopyList[nextCopy.BattleId];
                        }

                        if (!nextBattleCopys.Contains(openCopyId))
                        {
                            nextBattleCopys.Add(openCopyId);
                        }
                        _openBattleList.Add(nextCopy.BattleId);
                    }

                    if (_showHeroCopyList.Contains(openCopyId))
                    {
                        _showHeroCopyList.Remove(openCopyId);
                    }
                }
            }
            // Sorted once, after all successors are added.
            openCopys.Sort();
        }

        // The star rating is only ever raised. Example: stored 2 and reported 3 stores 3 and flags
        // the copy in UpdateSceneStar. A reported 1 changes nothing.
        if (copy.CopyStar < copyInfo.star_type)
        {
            copy.CopyStar = copyInfo.star_type;
            _updateCopyStar = copy.ID;
        }
        // Uses the same id ranges as ParseLastCopyId, but here it assigns the passed copy's battle
        // even when that battle id is lower than the current value.
        if (copy.Difficulty == GameCopy_bw.CopyDifficulty.Hero)
        {
            if (copy.BattleId >= 100 && copy.BattleId < 500)
            {
                _lastEliteBattleId = copy.BattleId;
            }

        }
        else if (copy.Difficulty == GameCopy_bw.CopyDifficulty.Activity)
        {
            if (copy.BattleId >= 2000)
            {
                _ActivityBattleId = copy.BattleId;
            }
        }
        else if (copy.BattleId > 0 && copy.BattleId < 100)
        {
            _lastBattleId = copy.BattleId;
        }
    }

    /// <summary>
    /// 得到战场中已经打通的副本列表。
    /// </summary>
    /// <param name="battleId"></param>
    /// <returns></returns>
    public List<int> GetBattlePassCopyList_bw(int battleId)
    {
        // Returns the live list, so a caller that changes it changes this manager's state. Returns
        // null when the battle has no entry.
        if (_passCopyList.ContainsKey(battleId))
        {
            return _passCopyList[battleId];
        }
        return null;
    }

    /// <summary>
    /// 得到战场中已经打开的副本列表，即未打通副本列表
    /// </summary>
    /// <param name="battleId"></param>
    /// <returns></returns>
    public List<int> GetBattleOpenCopyList_bw(int battleId)
    {
        if (_openCopyList.ContainsKey(battleId))
        {
            return _openCopyList[battleId];
        }
        return null;
    }

    List<int> _showHeroCopyList = new List<int>();
    /// <summary>
    /// Returns null, not an empty list, when nothing is queued.
    /// </summary>
    public List<int> GetBattleShowHeroCopyList()
    {
        if(_showHeroCopyList.Count > 0)
        {
            return _showHeroCopyList;
        }
        return null;
    }

    /// <summary>
    /// 解析当前已开副本列表字符串
    /// </summary>
    void ParseCopyList_bw()
    {
        // open_copies is a comma-separated id list. Pieces that are not integers, and ids with no
        // GameCopy row, are skipped. A copy goes into its battle's open list only if that battle's
        // pass list lacks it, so the pass lists must be filled first, as Init does.
        string openCopyStr = Game.ClientRoleInfo.open_copies;
        string[] copyArr = openCopyStr.Split(',');
        foreach (string copyStr in copyArr)
        {
            int copyId = 0;
            if (int.TryParse(copyStr, out copyId))
            {
                GameCopy_bw copy = GetCopy_bw(copyId);
                if (copy == null)
                {
                    continue;
                }

                List<int> passCopys = null;
                if (_passCopyList.ContainsKey(copy.BattleId))
                {
                    passCopys = _passCopyList[copy.BattleId];
                    if (!passCopys.Contains(copyId))
                    {
                        List<int> openCopys = null;
                        if (_openCopyList.ContainsKey(copy.BattleId))
                        {
                            openCopys = _openCopyList[copy.BattleId];
                        }
                        else
                        {
                            openCopys = new List<int>();
                            _openCopyList[copy.BattleId] = openCopys;
                        }

                        if (!openCopys.Contains(copyId))
                        {
                            openCopys.Add(copyId);
                        }

                    }
                }
                else
                {
                    List<int> openCopys = null;
                    if (_openCopyList.ContainsKey(copy.BattleId))
                    {
                        openCopys = _openCopyList[copy.BattleId];
                    }
                    else
                    {
                        openCopys = new List<int>();
                        _openCopyList[copy.BattleId] = openCopys;
                    }                    

                    if (!openCopys.Contains(copyId))
                    {
                        openCopys.Add(copyId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 活动战场的init只有副本列表了
    /// </summary>
    public void ActivityBattleInit(List<StructPassCopyInfo> passCopyList)
    {
        // Changes only the pass lists and star ratings. Open lists and open battles stay as they
        // are.
        foreach (StructPassCopyInfo copyInfo in passCopyList)
        {
            GameCopy_bw copy = GetCopy_bw(copyInfo.copy_id);

            List<int> passCopys = null;
            if (!_passCopyList.ContainsKey(copy.BattleId))
            {
                passCopys = new List<int>();
                _passCopyList[copy.BattleId] = passCopys;
            }
            else
            {
                passCopys = _passCopyList[copy.BattleId];
            }
            passCopys.Add(copy.ID);
            copy.CopyStar = copyInfo.star_type;
        }
    }

    /**
             *根据客户端更新信息，加载已经通关的副本
             * 避免了服务端单独发送副本消息
             **/
    public void Init(List<StructPassCopyInfo> passCopyList)
    {
        //初始化战场解锁信息
        ParseGameBattle_bw();

        //初始化通关信息
        foreach (StructPassCopyInfo copyInfo in passCopyList)
        {
            // Every id must resolve to a copy in the GameCopy table. The star from the list
            // overwrites the cached copy's CopyStar.
            GameCopy_bw copy = GetCopy_bw(copyInfo.copy_id);

            List<int> passCopys = null;
            if (!_passCopyList.ContainsKey(copy.BattleId))
            {
                passCopys = new List<int>();
                _passCopyList[copy.BattleId] = passCopys;
            }
            else
            {
                passCopys = _passCopyList[copy.BattleId];
            }
            passCopys.Add(copy.ID);
            copy.CopyStar = copyInfo.star_type;
        }

        //初始化开启副本列表
        ParseCopyList_bw();

        // Reads _openBattleList, so it must run after ParseGameBattle_bw. Each slot only grows
        // from its -1 start.
        ParseLastCopyId();

        InitBattleCopyAwardList();

        // Runs last because its hero-copy display check reads both copy lists. If an earlier Find
        // call already built the maps, it returns at once and the display list is not rebuilt.
        InitCopyList_bw();
    }

    /// <summary>
    /// Adds the id to the open battle set if it is absent. ParseLastCopyId is not rerun, so
    /// ActivityBattleId does not change.
    /// </summary>
    public void AddActivityCopy(int id)
    {
        bool isopen = this._openBattleList.Contains(id);
        if (!isopen)
        {
            this._openBattleList.Add(id);
        }
    }

    /// <summary>
    /// 解析解锁过的战场信息("1,2,3")
    /// </summary>
    void ParseGameBattle_bw()
    {
        // open_chapters is a comma-separated list of battle ids. Pieces that are not integers are
        // skipped.
        string openBattleStr = Game.ClientRoleInfo.open_chapters;
        string[] battleStrArr = openBattleStr.Split(',');
        foreach (string battleStr in battleStrArr)
        {
            int battleId = 0;
            if (int.TryParse(battleStr, out battleId))
            {
                _openBattleList.Add(battleId);
            }
        }
    }

    /// <summary>
    /// 得到对应的日常副本的ID
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int FindNormalCopy_bw(int id)
    {
        // FindNormalCopy_bw, FindDiffCopy_bw and FindHeroCopy_bw each build the maps on first use.
        // Each maps a father copy id to its variant id, or returns -1 if there is none.
        InitCopyList_bw();

        if (_normalCopyList.ContainsKey(id))
        {
            return _normalCopyList[id];
        }
        return -1;
    }

    /// <summary>
    /// 得到对应的难度副本ID
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int FindDiffCopy_bw(int id)
    {
        InitCopyList_bw();

        if (_diffCopyList.ContainsKey(id))
        {
            return _diffCopyList[id];
        }
        return -1;
    }

    /// <summary>
    /// 得到对应的英雄副本ID
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int FindHeroCopy_bw(int id)
    {
        InitCopyList_bw();

        if (_heroCopyList.ContainsKey(id))
        {
            return _heroCopyList[id];
        }
        return -1;
    }

    /// <summary>
    /// 初始化副本数据(日常/难度/英雄)
    /// </summary>
    Dictionary<int, int> _heroCopyList;
    Dictionary<int, int> _diffCopyList;
    Dictionary<int, int> _normalCopyList;
    /// <summary>
    /// Builds all three maps in one pass over the GameCopy table, keyed by the Father column. The
    /// Strength_1 value picks the map: 2 for normal, 3 for difficulty, 4 for hero. Rows with Father
    /// -1 are skipped. The body runs only while at least one map is null.
    /// </summary>
    void InitCopyList_bw()
    {
        if (_diffCopyList != null &&
            _heroCopyList != null &&
            _normalCopyList != null)
        {
            return;
        }

        if (_diffCopyList == null)
        {
            _diffCopyList = new Dictionary<int, int>();
        }

        if (_heroCopyList == null)
        {
            _heroCopyList = new Dictionary<int, int>();
        }

        if (_normalCopyList == null)
        {
            _normalCopyList = new Dictionary<int, int>();
        }

        // Rebuilt together with the maps. A hero copy is queued only when battle 100 neither opens
        // nor passes it and its father copy is passed in its own battle.
        _showHeroCopyList = new List<int>();

        int rowCount = ExlDataMgr.GameCopy.GetRowCount();
        for (int i = 0; i < rowCount; i++)
        {
            ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByNum(i);
            int copyId = (int)row.GetRowField(ExlField_GameCopy.CopyID);

            int copyType = (int)row.GetRowField(ExlField_GameCopy.Strength_1);
            if (copyType == 3)
            {
                int copyFather = (int)row.GetRowField(ExlField_GameCopy.Father);
                if (copyFather == -1)
                    continue;
                // A second row for the same father ends the whole scan, so later rows go into none
                // of the three maps.
                if (_diffCopyList.ContainsKey(copyFather))
                {
                    Debug.Log("This diff copy already exist... and copy id:" + copyId + "@father:" + copyFather);
                    break;
                }
                _diffCopyList.Add(copyFather, copyId);
            }
            else if (copyType == 4)
            {
                int copyFather = (int)row.GetRowField(ExlField_GameCopy.Father);
                if (copyFather == -1)
                    continue;
                if (_heroCopyList.ContainsKey(copyFather))
                {
                    Debug.Log("This hero copy already exist... and copy id:" + copyId + "@father:" + copyFather);
                    break;
                }
                _heroCopyList.Add(copyFather, copyId);

                if (!_openCopyList.ContainsKey(100) || !_openCopyList[100].Contains(copyId))
                {
                    if (!_passCopyList.ContainsKey(100) || !_passCopyList[100].Contains(copyId))
                    {
                        GameCopy_bw fatherCopy = GetCopy_bw(copyFather);
                        if (_passCopyList.ContainsKey(fatherCopy.BattleId) &&
                            _passCopyList[fatherCopy.BattleId].Contains(copyFather))
                        {
                            _showHeroCopyList.Add(copyId);
                        }
                    }
                }
            }
            else if (copyType == 2)
            {
                int copyFather = (int)row.GetRowField(ExlField_GameCopy.Father);
                if (copyFather == -1)
                    continue;
                if (_normalCopyList.ContainsKey(copyFather))
                {
                    Debug.Log("This normal copy already exist... and copy id:" + copyId + "@father:" + copyFather);
                    break;
                }
                _normalCopyList.Add(copyFather, copyId);
            }
        }
    }

    /// <summary>
    /// 随机竞技场副本
    /// </summary>
    /// <returns></returns>
    public int PvpCopyId_bw()
    {
        //竞技场的副本只有3个战场。
        List<int> ids = new List<int>();
        // Collects the first three rows with CopyType 5 in table order and picks one uniformly.
        // Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
        // Count-1. Returns -1 if there are none.
        for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
        {
            ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByNum(i);
            if (row != null)
            {
                int copyType = (int)row.GetRowField(ExlField_GameCopy.CopyType);
                if (copyType == 5)
                {
                    ids.Add((int)row.GetRowField(ExlField_GameCopy.CopyID));
                    if (ids.Count == 3) break;
                }
            }
        }

        if (ids.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, ids.Count);
            return ids[index];
        }

        return -1;
    }


    /// <summary>
    /// Counts battles that have a pass list, not passed copies. Example: two passed copies in one
    /// battle give 1.
    /// </summary>
    public int PassCopyNum()
    {
        if (_passCopyList != null)
        {
            return _passCopyList.Count;
        }
        return 0;
    }

    /// <summary>
    /// 得到对应ID的副本
    /// </summary>
    /// <param name="copyId"></param>
    /// <returns></returns>
    public GameCopy_bw GetCopy_bw(int copyId)
    {
        // Returns the cached instance if there is one. Otherwise, when the table has a row for the
        // id (field 0 is not null), it creates, initialises, caches and returns a new copy.
        // Returns null for unknown ids.
        if(_copyList.ContainsKey(copyId))
        {
            return _copyList[copyId];
        }
        if (ExlDataMgr.GameCopy.GetField(copyId, 0) != null)
        {
            GameCopy_bw copy = new GameCopy_bw();
            copy.Init(copyId);
            _copyList.Add(copyId, copy);
            return copy;
        }

        return null;
    }

    void InitBattleCopyAwardList()
    {
        // Cleared first so that a repeated Init starts from an empty map.
        _battleCopyAwardList.Clear();
        // Without this return, splitting an empty string gives one empty piece, and int.Parse
        // throws on it.
        if (ClientRoleInfo.chapter_reward == string.Empty)
            return;
        // int.Parse throws on any piece that is not an integer, and Dictionary.Add throws on a
        // repeated id. Each battle id must therefore appear once.
        string[] list = ClientRoleInfo.chapter_reward.Split(',');
        foreach (string battleId in list)
        {
            _battleCopyAwardList.Add(int.Parse(battleId), 1);
        }
    }
}
