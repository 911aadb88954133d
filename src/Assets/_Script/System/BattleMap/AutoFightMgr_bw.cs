/*
 * Runs the auto-fight (hang) panel for a dungeon copy: pick how many runs, start a hang on the
 * server, show a countdown and list each round's rewards. Four Game hang events are subscribed in
 * Awake and removed in OnDestroy, so the handlers keep receiving events while the panel is
 * disabled. A begin or offline event sets _hangBegin. Update then counts _totalHangTime down once
 * per second and sends an action request every check interval, and each action event appends one
 * result row per reward. OnEnable empties both lists, resets labels and radio buttons, and
 * rebuilds the monster list for _currentBattleId.
 */
using UnityEngine;
using System.Collections.Generic;

public class AutoFightMgr_bw : MonoBehaviour
{
    public UILabel _leftTime;
    public UILabel _beginLab;
	public UIInput _AutoFightInputCount;
    public UILabel _tiliValLab;
    public GameObject[] _fightCountList;
    /// <summary>
    /// Parent of the result rows. Emptying it resets its local position to _resultItemInitPosition.
    /// </summary>
    public GameObject _fightResultPanel;

    public GameObject _monsterListPanel;

    // 战斗日志项高度
    public float _resultItemSpace = 50f;
    /// <summary>
    /// Row n, counted from 0, sits at y = −H/2 − (H + S) · n. With H = 120 and S = 50: row 0 at
    /// −60, row 1 at −230, row 2 at −400.
    /// </summary>
    public float _resultItemHeight = 120f;

    // 怪物信息项高度
    public float _monsterItemSpace = 10f;
    /// <summary>
    /// Uses the same formula as result rows, but the count is incremented before placement. With H
    /// = 20 and S = 10 the first row lands at −10 − 30 = −40.
    /// </summary>
    public float _monsterItemHeight = 20f;
    public int _currentBattleId = -1;
    public int _monsterItemCount = 0;
    /// <summary>
    /// Starting value until BattleEnergyCost replaces it; the label always shows twice the value.
    /// </summary>
    public int _energyCost = 5;

    // 自动战斗次数索引
    private int _fightCountIndex = -1;

    // 自动战斗开始位置
    public Vector3 _resultItemInitPosition;
    public Vector3 _monsterItemInitPosition;
    /// <summary>
    /// Seconds until the next action request. Update counts it down and refills it from
    /// _totalHangRequestCheckTime after each request.
    /// </summary>
    private float _currentHangReqestCheckTime = 0f;
    private int _totalHangRequestCheckTime = 0;
    /// <summary>
    /// False on the first OnEnable, so the early radio-and-monster-list block runs only on later
    /// activations.
    /// </summary>
    private bool _ifStart = false;

    #region 重置

    /// <summary>
    /// Clears the row count, the sell flag and two labels. It leaves _hangBegin and the timers
    /// alone; the cancel handler clears _hangBegin itself.
    /// </summary>
    private void Reset()
    {
        _fightCount = 0;
        _sellGoodsAuto = 0;
        _leftTime.text = "00:00:00";
        _beginLab.text = ExlDataMgr.GetText(6014);
    }
    #endregion

    #region 战斗界面滑动监测
    void SlideFightListToLastCell_bw()
    {
        //发现战斗界面越滑越下
        //经排查原来刚开始的时候item是通过UIGridList生成的，并且生成位置
        //就是正常的战斗界面，即：position = new Vector3(0,0,0);
        //但是没有取消UIGridList里面的scale变化脚本造成，panel越滑越偏的现象
        //去掉scale变化脚本就好
        if (_fightCount == 1)
        {
            return;
        }

        Vector3 v = _fightResultPanel.transform.localPosition;
        v.x = 0;
        // Scrolls so the newest rows are in view. Example with defaults and three rows: 2·120 +
        // 2·50 − 25 = 315. A single row is skipped by the check above.
        v.y = (_fightCount - 1) * _resultItemHeight + (_fightCount - 1) * _resultItemSpace - _resultItemSpace * 0.5f;
        v.z = 0;
        _fightResultPanel.transform.localPosition = v;
    }
    #endregion

    #region 怪物信息监听
    void EmpthMonsterCells_bw()
    {
        if (_monsterListPanel == null)
            return;
        // Removes all children, zeroes the counter and disables any SpringPosition before moving
        // the panel, so a running spring does not pull it away from the reset position.
        NGUITools.RemoveChild(_monsterListPanel.transform);
        _monsterItemCount = 0;
        SpringPosition springPosition = _monsterListPanel.GetComponent<SpringPosition>();
        if (springPosition != null)
            springPosition.enabled = false;
        _monsterListPanel.transform.localPosition = _monsterItemInitPosition;
    }
    #endregion

    #region 战斗界面创建
    void EmpthFightCells_bw()
    {
        if (_fightResultPanel == null)
			return;
        // The row count restarts at 0, so the next row AddFighItem_bw adds is placed as row 0.
        NGUITools.RemoveChild(_fightResultPanel.transform);
        _fightCount = 0;
        SpringPosition springPosition = _fightResultPanel.GetComponent<SpringPosition>();
        if (springPosition != null)
            springPosition.enabled = false;
        _fightResultPanel.transform.localPosition = _resultItemInitPosition;
    }

    void AddMonsterItem_bw(string s)
    {
        GameObject goPrefab = (GameObject)Resources.Load("PrefabN/UI/BattleMap/MonsterItem_bw", typeof(GameObject));
        GameObject go = NGUITools.AddChild(_monsterListPanel, goPrefab);
        Vector3 v = go.transform.localPosition;

        UILabel lab = go.GetComponentInChildren<UILabel>();
        lab.text = s;

        _monsterItemCount++;

        v.x = 0;
        // Example with defaults and one earlier row: the counter becomes 2, giving y = −10 − 30·2
        // = −70.
        v.y = -_monsterItemHeight / 2 - (_monsterItemHeight + _monsterItemSpace) * _monsterItemCount;
        v.z = 0;

        Vector3 vScale = go.transform.localScale;
        vScale.Set(1f, 1f, 1f);
        go.transform.localScale = vScale;

        go.transform.localPosition = v;
        go.GetComponent<UIDragObject>().target = _monsterListPanel.transform;
    }
    #endregion

    #region 刷新战斗怪物项 
    public void SetMonsterItemList_bw()
    {
        EmpthMonsterCells_bw();

        List<MonsterData_bw> roundMonsterList;
        List<MonsterData_bw> bossMonsterList;
        List<int> victoryStar = new List<int>();

        // The copy id is passed as both arguments. If the lookup fails the list stays empty,
        // because EmpthMonsterCells_bw already ran. Boss monsters are not listed.
        if (!Game.GainMonsterListByCopyID_bw(_currentBattleId, _currentBattleId, out roundMonsterList, out bossMonsterList, victoryStar))
        {
            return;
        }

        string s = string.Empty;
        // Each monster becomes its own row with the text "name * count".
        foreach (MonsterData_bw d in roundMonsterList)
        {
            s = s + d.name + " * " + d.num.ToString();

            AddMonsterItem_bw(s);

            s = string.Empty;
        }
    }

    #endregion

    #region 活力消耗刷新
    public void CopyEnergyCost()
    {
        // Copies of type 2000 show twice the activity stamina; all others go through the energy
        // table.
        int TownsType = (int)ExlDataMgr.GameCopy.GetField(_currentBattleId, ExlField_GameCopy.TownsType);
        if (TownsType == 2000)
        {
            int BattleActyTili = Game.MagicalActivityMgr.BattleActyTili;
            _tiliValLab.text = (BattleActyTili * 2).ToString();
        }
        else
        {
            BattleEnergyCost();
        }
    }
    #endregion

    #region 增加战斗条
    void AddFighItem_bw(socket_struct.StructAfkReward data)
    {
        // The prefab is loaded through the bundle manager once per added row.
        UnityEngine.Object battleMapPrefab = Global.Instance.BundleManagerN.LoadBundleResource("PrefabN/UI/BattleMap/FightItem_bw", string.Empty,
                                                            true, typeof(UnityEngine.Object), true);

        GameObject battleMapObj = battleMapPrefab as GameObject;
        GameObject go = NGUITools.AddChild(_fightResultPanel, battleMapObj);
        Vector3 v = go.transform.localPosition;
        v.y = -_resultItemHeight / 2 - (_resultItemHeight + _resultItemSpace) * _fightCount;
        go.transform.localPosition = v;
        go.GetComponent<UIDragObject>().target = _fightResultPanel.transform;


        AutoFightItem_bw item = go.GetComponent<AutoFightItem_bw>();


        item._orderLab.text = string.Format(ExlDataMgr.GetText(6013), data.afk_call_index);
        SetBattleAwards_bw(item, data.rewards);

        // Incremented after placement, so the first result row uses n = 0. Monster rows increment
        // before placement instead.
        _fightCount++;
    }

    void SetBattleAwards_bw(AutoFightItem_bw fight, List<socket_struct.StructReward> datas)
    {
        // Groups rewards by type. Type 1 writes the experience label, so the last one wins. Types
        // 2, 4 and 5 are joined with commas into the money line, and type 3 items are joined with
        // spaces. Other types are ignored. Example: type 2 with 100 and type 5 with 3 give
        // "<3004>+100,<4031>+3".
        string itemAwards = string.Empty;
        string moneyAwards = string.Empty;
        foreach (socket_struct.StructReward data in datas)
        {
            if (data.type == 1)
            {
                // 如果是经验
                fight._expLab.text = ExlDataMgr.GetText(3003) + "+" + string.Format("{0:d}", data.arg1);
            }
            else if (data.type == 2)
            {
                if (moneyAwards != string.Empty)
                    moneyAwards += ",";

                // 金钱
                moneyAwards = moneyAwards + ExlDataMgr.GetText(3004) + "+" + string.Format("{0:d}", data.arg1);
            }
            else if (data.type == 3)
            {
                // 物品
                ExlRow_bw itemData = ExlDataMgr.Item.GetRowByIndex((int)data.arg1);

                if (itemData == null)
                {
                    continue;
                }

                if (itemAwards != string.Empty)
                    itemAwards += " ";


                // The level is parsed from the row value's string. A negative level leaves the
                // colour name empty, so the item is prefixed with "[]".
                int Itemlv = int.Parse(itemData.GetRowField(ExlField_Item.ItemLv).ToString());

                string colorName = string.Empty;
                if (Itemlv >= 0)
                {
                    colorName = GetItemColorName(Itemlv);
                } 
				
                // Each item starts with its own NGUI colour tag picked by level, followed by name,
                // "*" and the quantity from arg2.
                itemAwards += "[" + colorName + "]" + itemData.GetRowField(ExlField_Item.ItemName) + "*" + data.arg2;
            }
            else if (data.type == 4)
            {
                if (moneyAwards != string.Empty)
                    moneyAwards += ",";

                // 绑定金钱
                moneyAwards = moneyAwards + ExlDataMgr.GetText(3005) + "+" + string.Format("{0:d}", data.arg1);
            }
            else if (data.type == 5)
            {
                if (moneyAwards != string.Empty)
                    moneyAwards += ",";

                // 威望
                moneyAwards = moneyAwards + ExlDataMgr.GetText(4031) + "+" + string.Format("{0:d}", data.arg1);
            }
        }
        fight._strLab.text = moneyAwards;
        // Text 6309 fills the item line when no item reward was added, including when every item
        // row lookup failed.
        if (itemAwards == string.Empty)
        {
            fight._awardLab.text = ExlDataMgr.GetText(6309);
        }
        else
        {
            fight._awardLab.text = itemAwards;
        }
    }

    void Awake()
    {
        // Subscribed in Awake rather than OnEnable, so hang events update rows and timers even
        // while the panel is hidden.
        Game.Instance.HangBeginEvt += HangBeginHandler_bw;
        Game.Instance.HangCancelEvt += HangCancelHandler_bw;
        Game.Instance.HangActionEvt += HangRountHandler_bw;
        Game.Instance.HangAccelerateEvt += HangAccelerateHandler_bw;
    }

    void OnDestroy()
    {
        Game.Instance.HangBeginEvt -= HangBeginHandler_bw;
        Game.Instance.HangCancelEvt -= HangCancelHandler_bw;
        Game.Instance.HangActionEvt -= HangRountHandler_bw;
        Game.Instance.HangAccelerateEvt -= HangAccelerateHandler_bw;
    }

    void OnEnable()
    {
        // Rows and monster cells are emptied on every activation. A hang's earlier rows are not
        // kept, and only later action events refill them.
        EmpthFightCells_bw();

        EmpthMonsterCells_bw();
        if (_ifStart)
        {
            SetFightCountChecked(0);
            SetMonsterItemList_bw();
        }

        Reset();

        // Requires at least four entries in _fightCountList. Their user_data 0–3 is what
        // OnChoosedButton receives, and entry 0 is selected by default.
        UIRadioButton item_radio = _fightCountList[0].GetComponent<UIRadioButton>();
        item_radio.user_data = 0;

        _fightCountList[0].GetComponent<UIRadioButton>().SendMessage("Set", true, SendMessageOptions.DontRequireReceiver);

        item_radio = _fightCountList[1].GetComponent<UIRadioButton>();
        item_radio.user_data = 1;

        item_radio = _fightCountList[2].GetComponent<UIRadioButton>();
        item_radio.user_data = 2;

        item_radio = _fightCountList[3].GetComponent<UIRadioButton>();
        item_radio.user_data = 3;

        SetMonsterItemList_bw();

        _ifStart = true;
    }
    #endregion

    #region 活力消耗


    private void BattleEnergyCost()
    {
        int battlevel = (int)ExlDataMgr.GameCopy.GetField(_currentBattleId, ExlField_GameCopy.Strength_1);

        // Strength levels 1 to 4 read the energy table; any other value keeps the previous
        // _energyCost.
        switch (battlevel)
        {
            case 1:
                _energyCost = ExlField_Energy.GetEnergyById(1);
                break;
            case 2:
                _energyCost = ExlField_Energy.GetEnergyById(2);
                break;
            case 3:
                _energyCost = ExlField_Energy.GetEnergyById(3);
                break;
            case 4:
                _energyCost = ExlField_Energy.GetEnergyById(4);
                break;
        }

        _tiliValLab.text = (_energyCost * 2).ToString();
    }




    #endregion

    #region 协议区

    void SetTime_bw()
    {
        // Example: 3725 seconds gives hour = 1, sec = (3725 − 3600) / 60 = 2 and min = 3725 − 3600
        // − 120 = 5, printed in that order as "01:02:05".
        int hour = (int)(_totalHangTime / 60 / 60),
            sec = (int)((_totalHangTime - hour * 60 * 60) / 60),
            min = (int)(_totalHangTime - hour * 60 * 60 - sec * 60);

        string s = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, sec, min);

        _leftTime.text = s;
    }

    string GetItemColorName(int Quanlity)
    {
        // The item level indexes this eight-entry table, so only levels 0 to 7 have an entry.
        string[] colArr = { "000000", "a9a9a9", "ffffff", "00ff00", "0070dd", "a335ee", "ff9b00", "ff0000" };
        return colArr[Quanlity];
    }

    /// <summary>
    /// Number of result rows shown; also sets row placement and scroll offset.
    /// </summary>
    private int _fightCount = 0;
    /// <summary>
    /// 1 or 0 from the checkbox through OnActivate; sent with the start request.
    /// </summary>
    private int _sellGoodsAuto = 0;

    /// <summary>
    /// Seconds left in the hang, from the server's leftTime; Update decrements it.
    /// </summary>
    float _totalHangTime;
    /// <summary>
    /// Collects frame time until a full second has passed.
    /// </summary>
    float _currentHangTime = 0f;
    int _hangTotalCount;
    bool _hangBegin;

    void Update()
    {
        if (!_hangBegin)
            return;

        _currentHangTime += Time.deltaTime;
        if (_currentHangTime >= 1f)
        {
            // Exactly one second is removed per tick. The accumulator then restarts at 0 and drops
            // any overshoot, so slow frames make the countdown lag.
            _totalHangTime--;
            _currentHangTime = 0f;
            if (_totalHangTime <= 0)
            {
                _totalHangTime = 0;
                // When the time runs out, the request timer is zeroed so an action request goes
                // out this same frame. Requests then continue every interval while _hangBegin
                // stays true.
                _currentHangReqestCheckTime = 0f;
            }

            SetTime_bw();
        }

        // This timer runs separately from the one-second tick. Example: a check time of 3 sends a
        // request about every 3 seconds.
        _currentHangReqestCheckTime -= Time.deltaTime;

        if (_currentHangReqestCheckTime <= 0f)
        {
            _currentHangReqestCheckTime = _totalHangRequestCheckTime;

			
            GameSendMsg.CopyHangAction_bw(_currentBattleId);
        }
    }

    #endregion

    private void SetFightCountChecked(int index)
    {
        _fightCountList[index].GetComponent<UIRadioButton>().SendMessage("Set", true, SendMessageOptions.DontRequireReceiver);
    }

    #region NGUI
    private void AutoFightCloseHandle_bw()
    {
        // A cancel request is sent only while a hang is running; the labels are reset either way.
        if (_hangBegin)
        {
			GameSendMsg.CopyHangCancel_bw(_currentBattleId);
        }

        Reset();
    }

    public void OnChoosedButton(System.Object data)
    {
        // Receives the radio button's user_data, 0 to 3, as a boxed int.
        _fightCountIndex = (int)data;
    }

    private void OnActivate(bool ischecked)
    {
        // The name matches UICheckBoxEx_bw's default functionName, so a checkbox whose receiver is
        // this object sets the sell flag.
        _sellGoodsAuto = ischecked ? 1 : 0;
    }
    #endregion

    #region 离开挂机地图界面回到主界面

    private void HangBeginHandler_bw(int sceneId, int tCount, int aCount, int checkTime, int leftTime, List<socket_struct.StructAfkReward> awardList, List<socket_struct.StructMonsterCount> monsterList)
    {
        // Both timers start at the server's check time. Rows are cleared and the countdown starts
        // with the next Update.
        _currentHangReqestCheckTime = checkTime;
        _totalHangRequestCheckTime = checkTime;
        _totalHangTime = leftTime;
        _hangTotalCount = tCount;
        EmpthFightCells_bw();
      

        _beginLab.text = ExlDataMgr.GetText(6016);
        _hangBegin = true;
    }

    private void HangCancelHandler_bw(int sceneId, int tcount, int aCount, int checkTime, int leftTime, List<socket_struct.StructAfkReward> awardList, List<socket_struct.StructMonsterCount> monsterList)
    {
        _hangBegin = false;
        Reset();
    }

    private void HangRountHandler_bw(int sceneid, int tcount, int acount, int checkTime, int leftTime, List<socket_struct.StructAfkReward> awardList, List<socket_struct.StructMonsterCount> monsterList)
    {
        // Only the request timer is taken from the event; new rows are appended after the existing
        // ones.
        _currentHangReqestCheckTime = checkTime;

        foreach (socket_struct.StructAfkReward item in awardList)
        {
            AddFighItem_bw(item);
        }
    }

    private void HangAccelerateHandler_bw(int sceneid, int tcount, int acount, int checkTime, int leftTime, List<socket_struct.StructAfkReward> awardList, List<socket_struct.StructMonsterCount> monsterList)
    {
    }

    public void HangOfflineActionHandler_bw(int sceneid, int tcount, int acount, int checkTime, int lefttime, List<socket_struct.StructAfkReward> awardList, List<socket_struct.StructMonsterCount> monsterList)
    {
        // Restores a hang after offline play: it adopts the scene id and timers and rebuilds the
        // rows from awardList. A leftTime of 0 keeps _hangBegin false, so the rows show but no
        // countdown or requests run.
        _currentBattleId = sceneid;
        _totalHangRequestCheckTime = checkTime;
        _currentHangReqestCheckTime = checkTime;
        _totalHangTime = lefttime;
        _hangTotalCount = tcount;

        EmpthFightCells_bw();

        foreach (socket_struct.StructAfkReward item in awardList)
        {
            AddFighItem_bw(item);
        }

        _beginLab.text = ExlDataMgr.GetText(6016);

        _hangBegin = (lefttime == 0 ? false : true);
    }
    private void AutoFightEnterHandle_bw()
    {
        if (_hangBegin)
        {
            MessageBox msgBox = new MessageBox();

            //之前发现进入挂机时剩余时间显示的不对 刚打开挂机界面只显示59分59秒，仔细分析还参考了服务器的代码发现是后台
            //往前端发送的数据有问题：
            //上线发了一次HangBegin协议，告知的剩余时间是3600秒;
            //收到HangBegin后是通过HangAction协议调的，刚收到的时候发现协议发的剩余时间竟然是3599秒，这个原因是因为进入挂机到这里服务器经过
            //第一次checkTime3秒造成的，往后每次checkTime都是经过3秒直接将剩余时间减去3秒所以没有发现逻辑有问题。显然这个剩余时间不对所以我
            //们将这里3599加1就好。
            int leftMinutes = (int)(_totalHangTime / 60);
            // Example: 3599 seconds gives 59 whole minutes, shown as 60.
            leftMinutes++;

            msgBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310),leftMinutes), gameObject, () =>
            {
                GameSendMsg.CopyHangSpeed_bw(_currentBattleId);
            }, null, -99999);
            return;

        }

        // Rows are emptied before the monster lookup, so they are cleared even when it fails and
        // nothing is sent.
        EmpthFightCells_bw();

        List<MonsterData_bw> roundMonsterList;
        List<MonsterData_bw> bossMonsterList;
        List<int> victoryStar = new List<int>();

        if (!Game.GainMonsterListByCopyID_bw(_currentBattleId, _currentBattleId, out roundMonsterList, out bossMonsterList, victoryStar))
        {
            return;
        }

        List<socket_struct.StructCount> monsterDataList;

        Game.PBCountMonsterInfo_bw(roundMonsterList, out monsterDataList);

        int cout = -1;
        // Index 0 keeps −1, index 1 gives 2 runs, index 2 gives 4, and index 3 needs a positive
        // integer typed in. Any other index, including the initial −1, keeps −1.
        switch (_fightCountIndex)
        {
            case 0: // 直到不打
                cout = -1;
                break;
            case 1: // 2次
                cout = 2;
                break;
            case 2: // 4次
                cout = 4;
                break;
            case 3: // 指定次
                if (!int.TryParse(_AutoFightInputCount.text, out cout))
                {
                    return;
                }
                if (cout <= 0)
                {
                    return;
                }
                break;
        }

        // 直到不打
        if (cout == -1)
        {
            // A count of −1 needs confirmation in a message box under the parent object; the
            // lambda sends the start with the monster data captured here.
            MessageBox msgBox = new MessageBox();
            string inputStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9629).ToString();
            msgBox.Show(inputStr, gameObject.transform.parent.gameObject, () =>
            {
                GameSendMsg.CopyHangStart_bw(_currentBattleId, cout, _sellGoodsAuto, monsterDataList);
            }, null, -500);
        }
        else
        {
            GameSendMsg.CopyHangStart_bw(_currentBattleId, cout, _sellGoodsAuto, monsterDataList);
        }
    }
    #endregion
}
