/*
 * Drives one pickup or prop object in a battle scene, from its entry onto the map to its removal.
 * Init loads its data row, animation and drop table, and one of the Enter overloads places it and
 * sets _status to 1. Update then walks a small state machine in _status: 1 waits for the entry
 * action to end, 2 lets the local player's character pick it up by overlap, and 4 hides it once it
 * has moved off screen. The pickup handlers and EndOperate apply the effect (money, life, scene
 * switch or a weighted random drop) and may report it through GameSendMsg. The Visible setter is
 * the common exit: it resets _status and clears the drop table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EasyMotion2D;

public class GoodsMgr_bw : BaseBattleMgr_bw
{
    /// <summary>
    /// Invoked from Update once the entry action reaches End, with the two values saved by Enter
    /// and this object; Update ignores the returned bool.
    /// </summary>
    public delegate bool PlayEndCallback(int id, int type, GoodsMgr_bw goods);

    /// <summary>
    /// Set by the Enter overloads and cleared after its single call in Update, or when the object
    /// is hidden.
    /// </summary>
    private PlayEndCallback _playEndHanterHandler;
    private GoodsPojo_bw _goodsPo;
    private string _standName = "stand";
    private string _attackName = "attack";
    private string _moveName = "run";
    private string _deadName = "dead";
    /// <summary>
    /// Movement speed passed to EnterSceneMove_bw by the walk-in Enter overload.
    /// </summary>
    private float _speed = 300;
    private MoveMgr_bw _moveMgr;
    public InitMgr_bw _initMgr;
    private MoveArea_bw _moveArea;
    private Camera2D _camera2D;
    /// <summary>
    /// State used by Update: 0 idle or hidden, 1 entering, 2 settled and pickable, 3 set once
    /// OutNext rolls a drop, 4 leaving the screen after ClearOperate.
    /// </summary>
    private int _status = 0;

    /// <summary>
    /// Weighted drop entries built by InitOutNext, kept sorted by ascending Probability so
    /// RandomAIState_bw can walk the running sum.
    /// </summary>
    private List<DropOutPo_bw> _dropOutList;
    /// <summary>
    /// Sum of all drop probabilities, raised to at least 10000; it is the upper bound of the random
    /// roll.
    /// </summary>
    private int _fenmu = 0;


    private int _param1;
    private int _param2;
    /// <summary>
    /// Milliseconds after settling (status 2) before Update starts checking for pickup by the local
    /// player.
    /// </summary>
    public long m_lValidBeginTime = 200;
    /// <summary>
    /// Server time in milliseconds taken when the entry action ended; the pickup delay is measured
    /// from it.
    /// </summary>
    private long _currentTime;
    /// <summary>
    /// Amount taken from the data row's Number in Init(po); MonsterMoneyEnd adds it to the picker's
    /// money.
    /// </summary>
    public int Count = 0;
    public int Dir = -1;
    public bool IsMain = true;

    /// <summary>
    /// Selects how EndOperate, EndOperateMsg and ClearOperate finish: 2 plays attack (if a drop
    /// exists) and then moves off screen, 1 plays the dead and clear animations and then hides.
    /// </summary>
    public int OutType = 0;
    /// <summary>
    /// Battle scene order this object belongs to; ChuanSongCheck_bw compares it with the current
    /// order, and OutNext copies it to what it spawns.
    /// </summary>
    public int BattleSceneOrderId = 0;
    public bool Checked = false;
    public long SessionId = 0;
    /// <summary>
    /// Index of the SuperDoor row used by ChuanSongEnd_bw; 0 or less means a win check instead of a
    /// scene switch.
    /// </summary>
    public int NextScene = 0;
    /// <summary>
    /// Money granted by MoneyEnd; only Init(int, int) sets it, so other paths keep -1.
    /// </summary>
    public int mTotalMoney = -1;

    public GoodsMgr_bw()
    {

    }

    /// <summary>
    /// Grid-cell entry: it acts only when enterType is positive and the init component exists, and
    /// it saves the callback and its two values for Update.
    /// </summary>
    public void Enter(int enterType, int row, int column, int zoom, int paras1, int paras2, PlayEndCallback enterHander)
    {
        if (enterType > 0)
        {
            if (_initMgr != null)
            {

                _status = 1;
                _initMgr.InitFixedPosition_bw(row, column);
                _param1 = paras1;
                _param2 = paras2;
                _playEndHanterHandler = enterHander;
                _actionMgr.UpdateDepth();

            }
        }
    }

    /// <summary>
    /// Entry at a cell of a grid given by its left, bottom and cell size; no end callback is kept.
    /// </summary>
    public void Enter(int dir, float left, float bottom, float cellWidth, float cellHeight, int row, int column)
    {
        if (_initMgr != null)
        {
            this.Dir = dir;
            _status = 1;
            _initMgr.InitFixedPosition_bw(dir, left, bottom, cellWidth, cellHeight, row, column);
            _playEndHanterHandler = null;
            _actionMgr.UpdateDepth();
        }
    }

    /// <summary>
    /// Entry standing at a given position; a zoom of 0 or less keeps the current scale.
    /// </summary>
    public void Enter(Vector3 position, int dir, float zoom)
    {
        if (_initMgr != null)
        {
            if (zoom > 0)
            {
                _actionMgr.Scale = zoom;

            }
            _status = 1;
            _initMgr.EnterSceneStand_bw(position, dir);
            _playEndHanterHandler = null;
            _actionMgr.UpdateDepth();
        }
    }

    /// <summary>
    /// Walk-in entry: the object starts 100 units outside the screen edge on the side away from the
    /// target and moves to dis units short of it. Example: camera x 0, screenWidth 800, target x
    /// 200, dis 50 gives start x -500, dir 1 and stop x 150. It reads _goodsPo.Move, so Init must
    /// have run first.
    /// </summary>
    public void Enter(float dis, Vector3 vTarget, int paras1, int paras2, PlayEndCallback enterHander)
    {
        Vector3 enterTarget = vTarget;
        int dir = 1;
        if (_camera2D != null)
        {
            enterTarget.x = _camera2D.gameObject.transform.position.x - _camera2D.screenWidth / 2 - 100;
            // A target left of the camera centre flips the start to the right edge and the
            // direction to -1.
            if (vTarget.x < _camera2D.gameObject.transform.position.x)
            {
                dir = -1;
                enterTarget.x = _camera2D.gameObject.transform.position.x + _camera2D.screenWidth / 2 + 100;
            }

            this.gameObject.transform.position = enterTarget;
        }

        if (_initMgr != null)
        {
            // Stops dis units before the target on the side the object comes from.
            enterTarget.x = vTarget.x - dir * dis;
            _initMgr.EnterSceneMove_bw(this._goodsPo.Move, enterTarget, _speed);
        }
        _param1 = paras1;
        _param2 = paras2;
        _playEndHanterHandler = enterHander;

        // Update now waits for the entry action to end before running the callback and allowing
        // pickup.
        _status = 1;

        _actionMgr.UpdateDepth();
    }

    #region generate random ai state

    /// <summary>
    ///  按概率排序(小的放在前面) 分母
    /// </summary>
    private void SortDataListByProbability()
    {
        // Selection sort by ascending Probability that also builds _fenmu from the sorted entries.
        if (_dropOutList != null)
        {
            int nMinIndex = 0;
            DropOutPo_bw tmpData;
            for (int i = 0; i < _dropOutList.Count; i++)
            {
                nMinIndex = i;
                tmpData = _dropOutList[nMinIndex];
                for (int j = i + 1; j < _dropOutList.Count; j++)
                {
                    if (tmpData.Probability > _dropOutList[j].Probability)
                    {
                        tmpData = _dropOutList[j];
                        nMinIndex = j;
                    }
                }
                if (nMinIndex != i)
                {
                    _dropOutList[nMinIndex] = _dropOutList[i];
                    _dropOutList[i] = tmpData;
                }

                // Adds each entry once, after it has reached its final slot.
                this._fenmu += _dropOutList[i].Probability;
            }

            // A floor of 10000 means tables that add up to less leave a share of rolls that match
            // nothing. Example: 2000 + 3000 = 5000 becomes 10000, so about half the rolls give no
            // drop.
            if (_fenmu < 10000)
            {
                _fenmu = 10000;
            }
        }
    }

    /// <summary>
    /// Rolls a weighted drop, or returns null when the list is missing or the roll exceeds every
    /// running sum.
    /// </summary>
    private DropOutPo_bw RandomAIState_bw()
    {
        if (_dropOutList != null)
        {
            // With int arguments Range excludes the max, so the roll is 0 to _fenmu inclusive.
            // Example: entries 2000 and 3000 with _fenmu 10000: a roll of 1500 picks the first,
            // 4000 picks the second (sum 5000), and 7000 returns null.
            float random = UnityEngine.Random.Range(0, _fenmu + 1);
            float sumprobability = 0f;
            foreach (var item in this._dropOutList)
            {
                sumprobability += item.Probability;
                if (random <= sumprobability)
                {
                    return item;
                }
            }
        }

        return null;
    }

    #endregion

    /// <summary>
    /// Rebuilds the drop table from the ten numbered output slots of the data row and then sorts
    /// it.
    /// </summary>
    private void InitOutNext()
    {
        if (this._goodsPo != null)
        {
            if (this._dropOutList != null)
            {
                this._dropOutList.Clear();
            }
            // Reset before sorting, because SortDataListByProbability only adds to _fenmu.
            this._fenmu = 0;
            this._dropOutList = new List<DropOutPo_bw>();
            // A slot counts only when both its type and its id are positive; its probability is
            // taken as it is, even 0.
            if (this._goodsPo.Output_1 > 0 && this._goodsPo.Op_1 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_1;
                tmpOutPut.Id = this._goodsPo.Op_1;
                tmpOutPut.Probability = this._goodsPo.Pro_1;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_2 > 0 && this._goodsPo.Op_2 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_2;
                tmpOutPut.Id = this._goodsPo.Op_2;
                tmpOutPut.Probability = this._goodsPo.Pro_2;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_3 > 0 && this._goodsPo.Op_3 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_3;
                tmpOutPut.Id = this._goodsPo.Op_3;
                tmpOutPut.Probability = this._goodsPo.Pro_3;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_4 > 0 && this._goodsPo.Op_4 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_4;
                tmpOutPut.Id = this._goodsPo.Op_4;
                tmpOutPut.Probability = this._goodsPo.Pro_4;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_5 > 0 && this._goodsPo.Op_5 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_5;
                tmpOutPut.Id = this._goodsPo.Op_5;
                tmpOutPut.Probability = this._goodsPo.Pro_5;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_6 > 0 && this._goodsPo.Op_6 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_6;
                tmpOutPut.Id = this._goodsPo.Op_6;
                tmpOutPut.Probability = this._goodsPo.Pro_6;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_7 > 0 && this._goodsPo.Op_7 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_7;
                tmpOutPut.Id = this._goodsPo.Op_7;
                tmpOutPut.Probability = this._goodsPo.Pro_7;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_8 > 0 && this._goodsPo.Op_8 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_8;
                tmpOutPut.Id = this._goodsPo.Op_8;
                tmpOutPut.Probability = this._goodsPo.Pro_8;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_9 > 0 && this._goodsPo.Op_9 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_9;
                tmpOutPut.Id = this._goodsPo.Op_9;
                tmpOutPut.Probability = this._goodsPo.Pro_9;
                this._dropOutList.Add(tmpOutPut);
            }
            if (this._goodsPo.Output_10 > 0 && this._goodsPo.Op_10 > 0)
            {
                DropOutPo_bw tmpOutPut = new DropOutPo_bw();
                tmpOutPut.Type = this._goodsPo.Output_10;
                tmpOutPut.Id = this._goodsPo.Op_10;
                tmpOutPut.Probability = this._goodsPo.Pro_10;
                this._dropOutList.Add(tmpOutPut);
            }
            SortDataListByProbability();
        }
    }

    /// <summary>
    /// Looks up the data row by id through BattleMgr and stores the money amount; ids of 0 or less
    /// are ignored.
    /// </summary>
    public void Init(int id, int totalMoney)
    {
        if (id > 0)
        {
            this.mTotalMoney = totalMoney;
            Visible = true;
            if (_battleMgr == null)
            {
                _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
            }
            var tmpPo = _battleMgr.GetGoodsPo_bw(id);
            Init(tmpPo);
        }
    }

    /// <summary>
    /// Visible = true runs before InitOutNext because the setter clears the drop table; turning the
    /// order around would wipe the table just built.
    /// </summary>
    public void Init(GoodsPojo_bw po)
    {
        if (po != null)
        {
            Visible = true;
            _goodsPo = po;
            Count = _goodsPo.Number;
            InitOutNext();
            if (_goodsPo.CartoonModel > 0)
            {
                // Loads the cargo animation only when the row names a model above 0.
                _actionMgr.LoadCartoonTree_bw("CartoonTree/Cargo", _goodsPo.CartoonModel,
                    _goodsPo.Clothes_1, string.Empty, _goodsPo.Clothes_2, string.Empty, string.Empty, false);
            }
            // Starts movement using the row's move data; this assumes a MoveMgr_bw component sits
            // on the same object.
            _moveMgr = gameObject.GetComponent<MoveMgr_bw>();
            _moveMgr.Working = true;
            _moveMgr.AddMovePo_bw(_goodsPo.Move);
            _initMgr = gameObject.GetComponent<InitMgr_bw>();

            // A missing "NearMap" only logs an error and leaves _moveArea unset.
            GameObject tmpGameObject = GameObject.Find("NearMap");
            if (tmpGameObject == null)
            {
                Debug.LogError("no map load");
            }
            else
            {
                _moveArea = tmpGameObject.GetComponent<MoveArea_bw>();
            }
            _camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();

        }
    }

    /// <summary>
    /// Clears the drop table, lets the action component release its resources and then destroys the
    /// whole game object.
    /// </summary>
    public void DestroyAll_bw()
    {
        this.ClearOutNexts();
        _goodsPo = null;
        _goodsPo = null;
        _initMgr = null;
        _actionMgr.DestoryAll_bw();
        GameObject.Destroy(this.gameObject);
    }

    public void ClearOutNexts()
    {
        if (this._dropOutList != null)
        {
            this._dropOutList.Clear();
        }
    }

    /// <summary>
    /// Reads the game object's active state. Each assignment resets _status to 0 and clears the
    /// drop table. Hiding also drops any pending end callback and stops movement; showing resets
    /// Checked and restores a white sprite tint.
    /// </summary>
    public bool Visible
    {
        get
        {
            return gameObject.active;
        }
        set
        {
            _status = 0;
            if (this._actionMgr.SpriteRender != null)
            {
                _actionMgr.SpriteRender.visible = value;
                if (value)
                {
                    _actionMgr.SpriteRender.color = Color.white;
                }
            }
            this.gameObject.SetActiveRecursively(value);
            if (_initMgr != null)
            {
                _initMgr.Working = value;
            }
            if (value == false)
            {
                _playEndHanterHandler = null;
                _moveMgr.Working = false;
            }
            if (value)
            {
                Checked = false;
            }
            this.ClearOutNexts();
        }
    }


    /// <summary>
    /// Resolves each component and scene object that is still null: MoveMgr_bw, InitMgr_bw, the
    /// "NearMap" move area and the "Camera2D" camera.
    /// </summary>
    private void Awake()
    {
        Start();
        if (_moveMgr == null)
        {
            _moveMgr = gameObject.GetComponent<MoveMgr_bw>();
        }
        if (_initMgr == null)
        {
            _initMgr = gameObject.GetComponent<InitMgr_bw>();
        }

        if (_moveArea == null)
        {
            GameObject tmpGameObject = GameObject.Find("NearMap");
            if (tmpGameObject == null)
            {
                Debug.LogError("no map load");
            }
            else
            {
                _moveArea = tmpGameObject.GetComponent<MoveArea_bw>();
            }
        }
        if (_camera2D == null)
        {
            _camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
        }
    }

    private void Update()
    {
        if (_status == 1)
        {
            // The callback fires once, because _status moves to 2 at once and the handler is
            // cleared after the call.
            if (_actionMgr.CurrentActionStatus == (int)ActionMgr_bw.ActionStatus.End)
            {
                _status = 2;
                _currentTime = Game.GainServerTimeInMills_bw();
                _actionMgr.UpdateDepth();
                if (_playEndHanterHandler != null)
                {
                    _playEndHanterHandler(_param1, _param2, this);
                    _playEndHanterHandler = null;
                }
            }
        }
        // Leaving state: it hides the object once it is more than 100 units past the screen edge
        // it faces.
        if (_status == 4)
        {
            if (_camera2D != null)
            {
                if ((_actionMgr.CurrentDirection().x >= 0 && this.gameObject.transform.position.x > _camera2D.gameObject.transform.position.x + _camera2D.screenWidth / 2 + 100)
                    || (_actionMgr.CurrentDirection().x < 0 && this.gameObject.transform.position.x < _camera2D.gameObject.transform.position.x - _camera2D.screenWidth / 2 - 100))
                {
                    this.Visible = false;
                }
            }
        }
        else if (_status == 2)
        {
            // Only blood, money, trigger and monsterMoney cargo can be picked up by contact.
            if (Data != null)
            {
                if (Data.CargoType == (int)GoodsPojo_bw.effectOperate.blood
                    || Data.CargoType == (int)GoodsPojo_bw.effectOperate.money || Data.CargoType == (int)GoodsPojo_bw.effectOperate.trigger || Data.CargoType == (int)GoodsPojo_bw.effectOperate.monsterMoney)
                {
                    // Pickup starts only after m_lValidBeginTime ms have passed since the object
                    // settled.
                    if (Game.GainServerTimeInMills_bw() - _currentTime > m_lValidBeginTime && _battleMgr != null && _battleMgr._friendList != null)
                    {
                        foreach (var friend in _battleMgr._friendList.Values)
                        {
                            if (friend != null)
                            {
                                // Only the character whose SessionId matches the local role id can
                                // pick up, and only while its position is inside the sprite box.
                                if (friend.SessionId == Game.ClientRoleInfo.role_id && JudgyCollided(friend._gameObject.transform.position) && Data != null)
                                {
                                    if (Data.CargoType == (int)GoodsPojo_bw.effectOperate.blood)
                                    {
                                        BloodEnd(friend, true);
                                    }
                                    else if (Data.CargoType == (int)GoodsPojo_bw.effectOperate.money)
                                    {
                                        MoneyEnd(friend, true);
                                    }
                                    else if (Data.CargoType == (int)GoodsPojo_bw.effectOperate.trigger)
                                    {
                                        // A trigger acts, and hides the object, only when
                                        // ChuanSongCheck_bw reports the scene order has moved on
                                        // or the game has ended.
                                        bool isEnd = ChuanSongCheck_bw();
                                        if (isEnd)
                                        {
                                            this.Visible = false;
                                        }
                                    }
                                    else if (Data.CargoType == (int)GoodsPojo_bw.effectOperate.monsterMoney)
                                    {
                                        MonsterMoneyEnd(friend, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true, after running ChuanSongEnd_bw, when the battle has passed this object's scene
    /// order or the game has ended. BattleMgr is looked up again if needed.
    /// </summary>
    private bool ChuanSongCheck_bw()
    {
        if (Data.CargoType == (int)GoodsPojo_bw.effectOperate.trigger)
        {
            if (_battleMgr == null)
            {
                GameObject tmp = GameObject.Find("BattleMgr");
                if (tmp != null)
                {
                    _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();

                }
            }

            if (_battleMgr != null)
            {
                if (_battleMgr.CurrentBattleSceneOrder > this.BattleSceneOrderId || _battleMgr._gameEnd)
                {
                    ChuanSongEnd_bw();
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Switches to the map and copy named in SuperDoor row NextScene; when there is no next scene
    /// or no SuperDoor table, it runs the win check instead.
    /// </summary>
    private void ChuanSongEnd_bw()
    {
        if (NextScene > 0 && ExlDataMgr.SuperDoor != null)
        {
            int useCopy = 0;
            string useScene = string.Empty;
            string sceneName = string.Empty;
            var superdoorRow = ExlDataMgr.SuperDoor.GetRowByIndex(NextScene);
            // A missing row or field leaves that name as an empty string before it is passed to
            // SwitchBattleScene_bw.
            if (superdoorRow != null && superdoorRow.GetRowField(ExlField_SuperDoor.UseCopy) != null)
            {
                sceneName = superdoorRow.GetRowField(ExlField_SuperDoor.UseCopy).ToString();
            }

            if (superdoorRow != null && superdoorRow.GetRowField(ExlField_SuperDoor.UseMap) != null)
            {
                useScene = superdoorRow.GetRowField(ExlField_SuperDoor.UseMap).ToString();
            }

            _battleMgr.SwitchBattleScene_bw(useScene, sceneName);
        }
        else
        {
            _battleMgr.BattleResultCheckWin_bw();
        }
    }

    public void EndOperate(ActorObjectPojo_bw mgobj)
    {
        if (mgobj != null && _goodsPo != null)
        {
            switch (_goodsPo.CargoType)
            {
                case (int)GoodsPojo_bw.effectOperate.produce:
                    break;
                case (int)GoodsPojo_bw.effectOperate.blood:
                    break;
                case (int)GoodsPojo_bw.effectOperate.attack:
                    break;
                case (int)GoodsPojo_bw.effectOperate.money:
                    break;
                case 6:
                    break;
                default:
                    break;
            }
        }
    }

    public GoodsPojo_bw Data
    {
        get
        {
            return _goodsPo;
        }
    }

    /// <summary>
    /// Rolls and spawns a drop first, reports the clear when the base object's IfSendMessage is
    /// true, and then plays the finishing animation chosen by OutType.
    /// </summary>
    public void EndOperate()
    {

        if (_goodsPo != null && _actionMgr != null)
        {
            this.OutNext();
            if (this.IfSendMessage)
            {
                GameSendMsg.MutiplePveGoodsClear_bw(Data.ID, SessionId, 1);
            }
            // OutType 2 plays attack only while the drop table has entries; ClearOperate then
            // sends the object off screen.
            if (this.OutType == 2 && JudgyOutNext())
            {
                _actionMgr.PlayActionAnimation_bw(_attackName, null, ClearOperate);
            }
            else if (this.OutType == 2)
            {
                ClearOperate();
            }
            else if (this.OutType == 1)
            {
                // Marking the action Disppear keeps repeated calls from queuing the dead and clear
                // animations again.
                if (this._actionMgr.CurrentActionStatus != (int)ActionMgr_bw.ActionStatus.Disppear)
                {
                    _actionMgr.PlayActionAnimation_bw(_standName, null, null);
                    _actionMgr.PlayActionAnimation_bw(_deadName, null, null);
                    _actionMgr.PlayActionAnimation_bw("clear", null, ClearOperate);
                    this._actionMgr.CurrentActionStatus = (int)ActionMgr_bw.ActionStatus.Disppear;
                }
            }
        }
    }

    /// <summary>
    /// Runs the same finish as EndOperate without rolling a drop or sending a message.
    /// </summary>
    public void EndOperateMsg()
    {
        if (_goodsPo != null && _actionMgr != null)
        {
            if (this.OutType == 2 && JudgyOutNext())
            {
                _actionMgr.PlayActionAnimation_bw(_attackName, null, ClearOperate);
            }
            else if (this.OutType == 2)
            {
                ClearOperate();
            }
            else if (this.OutType == 1)
            {
                _actionMgr.PlayActionAnimation_bw(_deadName, null, ClearOperate);
                _actionMgr.PlayActionAnimation_bw("clear", null, ClearOperate);
            }
        }
    }

    /// <summary>
    /// Looks up the character by session and grants money with reporting; an unknown session does
    /// nothing.
    /// </summary>
    public void MoneyEnd(long targetSession)
    {
        ActorObjectPojo_bw friend = this.GetTargetObj(targetSession);
        if (friend != null)
        {
            MoneyEnd(friend, true);
        }
    }

    /// <summary>
    /// Same as MoneyEnd(long) but without sending a message.
    /// </summary>
    public void MoneyEndMsg(long targetSession)
    {
        ActorObjectPojo_bw friend = this.GetTargetObj(targetSession);
        if (friend != null)
        {
            this.MoneyEnd(friend, false);
        }
    }

    /// <summary>
    /// Looks up the character by session and restores life with reporting.
    /// </summary>
    public void BloodEnd(long targetSession)
    {
        ActorObjectPojo_bw friend = this.GetTargetObj(targetSession);
        if (friend != null && Data != null)
        {
            BloodEnd(friend, true);
        }
    }

    /// <summary>
    /// Same as BloodEnd(long) but without sending a message.
    /// </summary>
    public void BloodEndMsg(long targetSession)
    {
        ActorObjectPojo_bw friend = this.GetTargetObj(targetSession);
        if (friend != null && Data != null)
        {
            BloodEnd(friend, false);
        }
    }

    /// <summary>
    /// Adds Count to the character's money, plays the drop effect and reports the clear when
    /// BattleType is 1 and sendMsg is set. The object is hidden even when mObj is null.
    /// </summary>
    public void MonsterMoneyEnd(ActorObjectPojo_bw mObj, bool sendMsg)
    {
        if (mObj != null)
        {
            mObj._anyMoney += this.Count;
            if (_battleMgr != null)
            {
                _battleMgr._moneyDrop.MoneyDropPlay_bw(this.Count, mObj, Color.red, Color.yellow);

                if (_battleMgr.BattleType == 1 && sendMsg)
                {
                    GameSendMsg.MutiplePveGoodsClear_bw(Data.Id, SessionId, mObj.SessionId);
                }
            }
        }
        Visible = false;
    }

    /// <summary>
    /// Passes any lookup result through, including null, so an unknown session still hides the
    /// object.
    /// </summary>
    public void MonsterMoneyEndMsg(long targetSession)
    {
        var friend = this.GetTargetObj(targetSession);
        this.MonsterMoneyEnd(friend, false);
    }

    /// <summary>
    /// Same flow as MonsterMoneyEnd but grants mTotalMoney instead of Count.
    /// </summary>
    public void MoneyEnd(ActorObjectPojo_bw mObj, bool sendMsg)
    {
        if (mObj != null)
        {
            mObj._anyMoney += mTotalMoney;
            if (_battleMgr != null)
            {
                _battleMgr._moneyDrop.MoneyDropPlay_bw(mTotalMoney, mObj, Color.red, Color.yellow);
                if (_battleMgr.BattleType == 1 && sendMsg)
                {
                    GameSendMsg.MutiplePveGoodsClear_bw(Data.Id, SessionId, mObj.SessionId);
                }
            }
        }
        Visible = false;
    }

    /// <summary>
    /// Restores life of Data.Number / 100 (for example Number 2500 gives 25) with the row's special
    /// effect, then hides the object.
    /// </summary>
    public void BloodEnd(ActorObjectPojo_bw mObj, bool sendMsg)
    {
        if (mObj != null && Data != null)
        {
            mObj._beAttackMgr.AddLife(Data.Number / 100f, Data.SpecialEffects);
            if (_battleMgr.BattleType == 1 && sendMsg)
            {
                GameSendMsg.MutiplePveGoodsClear_bw(Data.Id, SessionId, mObj.SessionId);
            }
        }
        Visible = false;
    }

    /// <summary>
    /// Trims the text and strips one trailing "%" before parsing, so " 15% " gives 15. Null gives
    /// 0, and non-numeric text makes Convert.ToSingle throw.
    /// </summary>
    public float GetCount(string value)
    {
        if (value != null)
        {
            value = value.Trim();
            if (value.EndsWith("%"))
            {
                value = value.Substring(0, value.Length - 1);
            }
            return System.Convert.ToSingle(value);
        }
        return 0;
    }

    /// <summary>
    /// Linear scan of BattleMgr's friend list for the first matching SessionId; sessions of 0 or
    /// less return null.
    /// </summary>
    public ActorObjectPojo_bw GetTargetObj(long targetSession)
    {
        if (targetSession > 0 && _battleMgr != null && _battleMgr._friendList != null)
        {
            foreach (var friend in _battleMgr._friendList.Values)
            {
                if (friend != null)
                {
                    if (friend.SessionId == targetSession)
                    {
                        return friend;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Box test around the object's position: within half the sprite width on each side, and
    /// vertically from half the height below to a full height above.
    /// </summary>
    public bool JudgyCollided(Vector3 targetPosit)
    {
        if (_actionMgr != null && _actionMgr.SpriteRender != null)
        {
            Rect spritePosition = _actionMgr.SpriteRender.boundingAABB.position;
            if(targetPosit.x >= gameObject.transform.position.x - spritePosition.width/2)
            {
                if(targetPosit.x <= gameObject.transform.position.x +spritePosition.width/2)
                {
                    if(targetPosit.y >= gameObject.transform.position.y -spritePosition.height/2)
                    {
                        if(targetPosit.y <= gameObject.transform.position.y + spritePosition.height)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// For OutType 2 it moves horizontally, opposite the current facing and with range checks off,
    /// so Update's state 4 can hide it off screen. Any other OutType hides it at once.
    /// </summary>
    public void ClearOperate()
    {

        _status = 4;
        if (this.OutType == 2)
        {
            Vector3 direction = (Vector3)_actionMgr.CurrentDirection();
            direction.x *= -1;
            direction.y = 0;
            _moveMgr._actionMgr._ifRangeCheck = false;
            _moveMgr.BeginMove_bw(_goodsPo.Move, ActionMgr_bw.DefaultStopPoint, direction, null);
        }
        else
        {
            Visible = false;
            _status = 0;
        }
    }

    /// <summary>
    /// True while the drop table has at least one entry.
    /// </summary>
    public bool JudgyOutNext()
    {
        if (this._dropOutList != null && this._dropOutList.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rolls one drop. Type 1 spawns another goods object at this position, facing -1 at scale 1,
    /// and copies the scene order. Any other type spawns a monster facing this object's direction.
    /// </summary>
    public void OutNext()
    {
        if (_goodsPo != null)
        {
            DropOutPo_bw tmpPo = RandomAIState_bw();
            if (tmpPo != null)
            {
                _status = 3;
                if (tmpPo.Type == 1)
                {
                    GoodsMgr_bw tmpGoodsMgr = _battleMgr.AddBattleGoods_bw(tmpPo.Id);
                    if (tmpGoodsMgr != null)
                    {
                        tmpGoodsMgr.BattleSceneOrderId = BattleSceneOrderId;
                        tmpGoodsMgr.Enter(this.gameObject.transform.position, -1, 1);
                        if (this.IfSendMessage)
                        {
                            GameSendMsg.MutiplePveGoods_bw(tmpPo.Id, tmpGoodsMgr.SessionId, this.BattleSceneOrderId,
                                gameObject.transform.position, 1, -1, 1, tmpGoodsMgr.Count);
                        }
                    }
                }
                else
                {
                    _battleMgr.AddBattleMonster_bw(tmpPo.Id, gameObject.transform.position, (Vector3)_actionMgr.CurrentDirection(), this.BattleSceneOrderId, this.IfSendMessage);
                }
            }
        }
    }
}
