/*
 * Runs a side-scrolling battle scene. Start reads the copy's table row for map, music, difficulty,
 * drop and relive values, loads the map through InitMap, then sets up scene config and cells.
 * Update drives per-frame work: the battle timer display, preloading the next scene order,
 * periodic monster refresh and add, and advancing the map bounds as the main player moves right.
 * Traps and cargo goods marked to appear before battle are placed by scene order, and in
 * server-synced multi-player PvE goods are announced and rebuilt from messages through
 * AddGoodsMessage_bw. A coroutine polls the result check every 0.05 s, and OnDestroy resets time
 * scale and shared Game flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public partial class BattleMgr_bw : MonoBehaviour
{
    #region 武学属性增加显示飘字
    /// <summary>
    /// 0原始状态，1闪避，2暴击，3破击
    /// </summary>
    public void PlayAttackNum_bw(int MonStyle, float x, float y)
    {
        // Only styles 1 to 3 play an effect; 0 returns before any attack-number object is fetched.
        if (MonStyle > 0)
        {
            // GetAttackNum_bw may return null, in which case nothing is shown.
            AttackNum_bw attackNum = GetAttackNum_bw();
            if (attackNum != null)
            {
                switch (MonStyle)
                {
                    case 1:
                        attackNum.PlayDodgeEffect_bw(x, y);
                        break;
                    case 2:
                        attackNum.PlayCritEffect_bw(x, y);
                        break;
                    case 3:
                        attackNum.PlaySunderEffect_bw(x, y);
                        break;
                }
            }
        }
    }
    #endregion

    #region 战前添加
    //Trap   3 当前场景开始前创建, 2 当前场景开始后  1 当前场景之前子节点，0 当前场景子节点 -1 当前场景之后子节点
    //怪物  -1 消失 0 默认,1 0 当前场景子节点 4 前置节点清理后加载
    public bool AddBattleBeforTrap_bw(int orderId, SceneMonsterPojo_bw po, float cellw, float cellh)
    {
        // Only traps with MonAppear 3 are added here; every other entry returns false without
        // touching the trap manager.
        if (po != null && po.MonStyle == "trap" && po.MonAppear == 3)
        {
            return AddBattleTrap_bw(orderId, po, cellw, cellh);
        }
        return false;
    }

    /// <summary>
    /// The trap manager receives the current left bound, the order id and the per-order map length
    /// along with the trap data and cell size.
    /// </summary>
    private bool AddBattleTrap_bw(int orderId, SceneMonsterPojo_bw po, float cellw, float cellh)
    {
        if (po != null && po.MonStyle == "trap")
        {
            TrapControl trapMgr = GetBattleTrapMgr_bw();

            if (trapMgr != null)
            {
                trapMgr.Create(po, cellw, cellh, _currentLeftRange, orderId, _currentBattleMapLength);
                // When the trap belongs to the order currently being fought, the current scene
                // data is refreshed right away.
                if (orderId == _currentAttackBattleSceneOrder)
                {
                    CurrentBattleScenePoUpdate_bw();
                }
                return true;
            }
        }
        // The refresh also runs when no trap was created (non-trap entry or no trap manager);
        // false tells the caller nothing was added.
        if (orderId == _currentAttackBattleSceneOrder)
        {
            CurrentBattleScenePoUpdate_bw();
        }
        return false;
    }
    #endregion
    #region 战前添加
    /// <summary>
    /// Adds a pre-battle cargo entry (MonAppear 3) as a goods object; returns true only if the
    /// goods object was created and placed.
    /// </summary>
    public bool AddBattleBeforGoods_bw(int orderId, SceneMonsterPojo_bw po, float cellw, float cellh)
    {
        if (po != null && po.MonStyle == "Cargo" && po.MonAppear == 3)
        {
            // Copy-task cargo is skipped unless the battle's task has dialog in this battle.
            if (po.IsCopyTask == 1)
            {
                if (!HasDialogThisBattle_bw(_taskId))
                {
                    return false;
                }
            }

            int id = po.GetId();
            GoodsMgr_bw goodsMgr = AddBattleGoods_bw(id);
            
            if (goodsMgr != null)
            {
                goodsMgr.OutType = po.MonDisappear;
                goodsMgr.BattleSceneOrderId = orderId;
                goodsMgr.NextScene = po.NextCopy;
                goodsMgr.IfSendMessage = true;
                // Common and single-team battles turn messaging off; every other battle type keeps
                // IfSendMessage true.
                if (BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM)
                {
                    goodsMgr.IfSendMessage = false;
                }

                // Brush type 1 lays orders side by side: x = left bound + map length × (order −
                // 1), e.g. left 0, length 2000, order 3 gives 4000; other types use the move
                // area's left edge. Both sit at the area's bottom.
                if (_brushMonsterType == 1)
                {
                    goodsMgr.Enter(-1, _currentLeftRange + _currentBattleMapLength * (orderId - 1), _battleMoveRange.BottomMax, cellw, cellh, po.LineNum, po.ColumnNum);
                }
                else
                {
                    goodsMgr.Enter(-1, _battleMoveRange.LeftMax, _battleMoveRange.BottomMax, cellw, cellh, po.LineNum, po.ColumnNum);
                }

                // In server-synced multi-player PvE, goods from order 2 onward are announced with
                // id, session, order, position, disappear type, direction, scale 1 and next scene
                // 0, in the same order AddGoodsMessage_bw takes its arguments.
                if (BattleType == (int)BattleMgrStatus.PVE_MULTIPLE && Game.CurSceneAttrInfo.IfPveDuorenServer && orderId != 1)
                {
                    GameSendMsg.MutiplePvePreInit_bw(2,
                                            id, goodsMgr.SessionId, orderId, goodsMgr.transform.position,
                                            po.MonDisappear, goodsMgr.Dir, 1.0f, 0);
                }

                return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Rebuilds a goods object from a received message; id, order and session must all be positive
    /// or nothing happens. The object is marked non-main and working and placed at the given
    /// position instead of one computed from the order.
    /// </summary>
    public void AddGoodsMessage_bw(int id, int orderId, long session, Vector3 position, int outType, int dir, float zoom, int nextScene)
    {
        if (id > 0 && orderId > 0 && session > 0)
        {
            GoodsMgr_bw goodsMgr = AddBattleGoods_bw(id);
            if (goodsMgr != null)
            {
                goodsMgr.SessionId = session;
                goodsMgr.OutType = outType;
                goodsMgr.IsMain = false;
                goodsMgr.BattleSceneOrderId = orderId;
                goodsMgr.NextScene = nextScene;
                goodsMgr.Enter(position, dir, zoom);
                goodsMgr.Working = true;

                //触发下一个场景开启
                if (goodsMgr.Data.CargoType == 5)
                {
                    _currentBattleSceneOrder = orderId + 1;
                    _gameEnd = true;
                }
            }
        }
    }

    public void InitMap(string name)
    {
        // An empty name skips loading; otherwise the prefab is loaded from its bundle path, handed
        // to the map loader, then the bundle is destroyed.
        if (name != string.Empty)
        {
            string bundlePath = "Assets/Resources/" + name + ".prefab";
            GameObject gameObject = Global.Instance.BundleManagerN.LoadBundleResource(bundlePath, string.Empty, true, typeof(UnityEngine.Object), false) as GameObject;

            GameMapMgr_bw.LoadMap(string.Empty, gameObject);

            Global.Instance.BundleManagerN.DestroyBundle(bundlePath, false);
        }

        // The total map length is split into three per-order lengths, e.g. 6000 gives 2000 per
        // order.
        _currentBattleMapLength = _totalBattleMaplength / 3;

        GameObject nearMap = GameObject.Find("NearMap");
        // Without a NearMap object only an error is logged and the move range and left bound keep
        // their earlier values.
        if (nearMap == null)
        {
            Debug.LogError("no map load name = " + name);
        }
        else
        {
            _battleMoveRange = nearMap.GetComponent<MoveArea_bw>();

            _currentLeftRange = _battleMoveRange.LeftMax;
        }

        // Both bounds start at order 1.
        SetBattleMapRightRange_bw(1);
        SetBattleMapLeftRange_bw(1);


        // Camera references are looked up once on the Camera2D object and reused on later calls.
        if (_camera2D == null)
        {
            _camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
        }

        if (_camera == null)
        {
            _camera = GameObject.Find("Camera2D").GetComponent<Camera>();
        }
    }

    private void BattleSceneInitCoroutine_bw()
    {
        // Only these five battle types get the end-check coroutine; it is started by name and ends
        // with StopAllCoroutines in OnDestroy.
        if (BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_MULTIPLE || BattleType == (int)BattleMgrStatus.BATTLE_VS_AI || BattleType == (int)BattleMgrStatus.BATTLE_VS_AI_CHALLENGE || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM)
        {
            StartCoroutine("BattleEndCheck");
        }
    }

    private IEnumerator BattleEndCheck()
    {
        // Polls every 0.05 s forever; checks run only between _gameBegin and _gameEnd, and
        // multi-player PvE is checked only when server-synced. VS-AI and challenge battles have
        // their own checks, the rest use the common one.
        while (true)
        {
            yield return new WaitForSeconds(0.05f);

            if (_gameBegin && !_gameEnd)
            {
                if (BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM
                    || BattleType == (int)BattleMgrStatus.BATTLE_VS_AI || BattleType == (int)BattleMgrStatus.BATTLE_VS_AI_CHALLENGE
                    || (BattleType == (int)BattleMgrStatus.PVE_MULTIPLE && Game.CurSceneAttrInfo.IfPveDuorenServer))
                {
                    ///对战
                    if (BattleType == (int)BattleMgrStatus.BATTLE_VS_AI)
                    {
                        BattleVSAiResultCheck_bw();
                    }
                    else if(BattleType == (int)BattleMgrStatus.BATTLE_VS_AI_CHALLENGE)
                    {
                        BattleVSChallengeAiResultCheck_bw();
                    }
                    else
                    {
                        BattleResultCheckCommon_bw();
                    }
                }
            }
        }
    }

    private void OnDestroy()
    {
        _musicChoose.Stop();
        // Restores the global time scale so later scenes run at normal speed, then clears shared
        // Game flags and the Instance reference.
        Time.timeScale = 1.0f;
        StopAllCoroutines();

        Game.CurSceneAttrInfo.IfPveDuorenServer = false;
        Singleton<Game>.Instance._TeamBattlePVP = false;
        Instance = null;
    }

    private void DisconnectHandler()
    {
        // On network disconnect the disconnect panel is opened and battle scene objects are torn
        // down.
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        DestroyBattleSceneObjects_bw();
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps the handler attached only while
        // the component is enabled.
        Singleton<Game>.Instance.NetDisconnectEvt += DisconnectHandler;
    }

    private void OnDisable()
    {
        Singleton<Game>.Instance.NetDisconnectEvt -= DisconnectHandler;
    }

    private void Awake()
    {
        // Instance is assigned in Awake, before any Start runs.
        Instance = this;
    }

    private void Update()
    {
        // Each press of P calls PassSceneDirect.
        if (Input.GetKeyDown(KeyCode.P))
        {
            PassSceneDirect();
        }

        #region 战斗显示时间统计
        // VS-AI, challenge and Saodang battles always show the timer; common and PvE types show it
        // only when _battlePlayType is 1.
        if ((BattleType == (int)BattleMgrStatus.BATTLE_VS_AI || BattleType == (int)BattleMgrStatus.BATTLE_VS_AI_CHALLENGE
                || BattleType == (int)BattleMgrStatus.Saodang)
            || ((BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_MULTIPLE || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM) && _battlePlayType == 1))
        {
            BattleTimeDisplay_bw();
        }
        #endregion

        // Reset each frame before the preload step; the monster add below only runs when it is
        // still false.
        _alreadyBeforeLoad = false;
        if (!_needBeforeLoad)
        {
            // Preloads the next order at most every 400 ms of server time and only while the
            // attacked order is between 1 and total − 1, e.g. order 2 of 3 preloads 3; the last
            // order preloads nothing.
            if (Game.GainServerTimeInMills_bw() - _lastBeforeLoadTime > 400)
            {
                if (_currentAttackBattleSceneOrder < _battleMapTotalOrder && _currentAttackBattleSceneOrder > 0)
                {
                    if (BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM
                    || (BattleType == (int)BattleMgrStatus.PVE_MULTIPLE && Game.CurSceneAttrInfo.IfPveDuorenServer))
                    {
                        BattleSceneOrderInitBeforeByIndex_bw(_currentAttackBattleSceneOrder + 1);
                    }
                }
            }
        }

        //多人同步系统没有开始不刷怪
        if (!_gameBegin)
        {
            return;
        }

        // Battle time accumulates only after the game has begun, using the smoothed frame delta.
        _battleCurrentTime += Time.smoothDeltaTime;


        #region 战场清楚场景怪物的主动刷新

        if (BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM
            || (BattleType == (int)BattleMgrStatus.PVE_MULTIPLE))
        {
            // Records whether a monster add ran this frame; a called player is added only in
            // frames without one.
            _ifBrushScene = false;
            if (_needBushMonster)
            {
                // Scene refresh runs every _monsterAddCheckTime ms, and only once the scene has
                // started.
                if (Game.GainServerTimeInMills_bw() - _currentAddMonsterCheckTime >= _monsterAddCheckTime && _sceneStart)
                {
                    RefeshBattleScene_bw();
                    _currentAddMonsterCheckTime = Game.GainServerTimeInMills_bw();
                }

                // Adding needs both the per-monster and per-group intervals to have elapsed and no
                // preload this frame; multi-player PvE adds only when server-synced.
                if (Game.GainServerTimeInMills_bw() - _lastAddMonsterTime >= _monsterAddCurrentTime && !_alreadyBeforeLoad && Game.GainServerTimeInMills_bw() - _lastAddMonsterGroupTime >= _monsterGroupAddCheckTime)
                {
                    if (BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM
                        || (BattleType == (int)BattleMgrStatus.PVE_MULTIPLE && Game.CurSceneAttrInfo.IfPveDuorenServer))
                    {
                        RefreshSceneAdd_bw();
                        _ifBrushScene = true;
                    } 
                }
            }
            if (!_ifBrushScene && _ifAddPlayer)
            {
                RefeshAddPlayer_bw(GetCallPlayerPo_bw());
            }

            // Order progression below applies only to brush type 1, where orders are laid side by
            // side.
            if (_mainPlayerObject != null && _brushMonsterType == 1)
            {
                #region 第一关开始
                if (!_sceneStart)
                {
                    // The order starts once the player reaches 20 units past _moveXOffset, e.g.
                    // offset 1000 needs x ≥ 1020.
                    if (_mainPlayerObject._gameObject.transform.position.x - 20 >= _moveXOffset)
                    {
                        //自动战斗移动下一个点
                        if (_autoFight)
                        {
                            PlayerAIMgr_bw playerAi = _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
                            if (playerAi != null)
                            {
                                playerAi.GotoNextOrderCallback(0);
                            }

                            SetAutoFightTarget();
                        }
                        // Starting the order moves the left bound to it and begins the previous
                        // order index; multi-player also lifts the pause, waits for others, sets
                        // status 1 and sends the order, plus the left bound when there is more
                        // than one friend.
                        SetBattleMapLeftRange_bw(_currentBattleSceneOrder);
                        _playerMgr.Role = true;
                        BattleSceneOrderBegin_bw(_currentBattleSceneOrder - 1);
                        if (BattleType == (int)BattleMgrStatus.PVE_MULTIPLE)
                        {
                            BattleStopPause_bw();
                            BattleWaitingOtherPlayer_bw();
                            _battleMgrStatus = 1;
                            GameSendMsg.MutiplePveCopyOrder_bw(Game.CurSceneAttrInfo.RoomId, _currentBattleSceneOrder, _currentBattleSceneId);
                            if (_friendList.Count > 1)
                            {
                                GameSendMsg.MutiplePveLeftSet_bw(_mainPlayerObject.SessionId, _currentBattleSceneOrder);
                            }
                        }
                    }
                }
                #endregion

                #region 移动切换场景
                if (!_needBushMonster)
                {
                    // Brushing turns on once the player is 300 past the left edge, the offset has
                    // reached the right edge and the order is within the total; the previous
                    // order's goods, enemies and traps are then removed or hidden.
                    if (_mainPlayerObject._gameObject.transform.position.x >= _battleMoveRange.LeftMax + 300 && _moveXOffset == _battleMoveRange.RightMax && _currentBattleSceneOrder <= _battleMapTotalOrder)
                    {
                        _needBushMonster = true;
                        UnDisplayBattleOrderGoods_bw(_currentBattleSceneOrder - 1);
                        RmBattleOrderEnemy_bw(_currentBattleSceneOrder - 1);
                        UnDisplayBattleOrderTrap_bw(_currentBattleSceneOrder - 1);
                    }
                }

                #endregion
                // Trap checks run every frame for brush type 1 once a main player exists.
                TrapProcessCheck_bw();
            }
        }

        #endregion


    }

    private void Start()
    {
        _ifGameBeginAfterGameStart = false;

        GameSendMsg.GetBattlePlayerAttribute_bw();
        //背景音乐播放器
        _musicChoose = GameObject.Find("MusicGameObject").GetComponent<MusicChoose_bw>();

        #region 战斗未开始界面
        if (_battlePlayMessage != null)
        {
            _battlePlayMessage.Visible = false;
        }
        #endregion

        // Stays -1 until a multi-player order begins and sets it to 1.
        _battleMgrStatus = -1;

        // With no role info a common battle is set up with a fixed role (id 1, profession 2, level
        // 1) and a fixed map; otherwise the profession is looked up and a disconnect handler is
        // added.
        if (Game.ClientRoleInfo == null)
        {
            Singleton<Game>.Instance.InitGame_bw();
            Game.CurSceneAttrInfo.BattleType = (int)BattleMgrStatus.BATTLE_COMMON;

            _firstBattleSceneUseConfig = _currentBattleSceneUseConfig = string.Empty;

            Game.ClientRoleInfo = new socket_struct.StructRoleInfo();
            Game.ClientRoleInfo.role_id = 1;
            Game.ClientRoleInfo.profession = 2;
            Game.ClientRoleInfo.role_name = "TheBlackWing";
            Game.ClientRoleInfo.role_level = 1;

            _battleMapName = "Maps/chengbao";
        }
        else
        {
            _professionId = PlayerPojo_bw.GetPlayerByOccupation(Game.ClientRoleInfo.profession);
            Singleton<Game>.Instance.NetDisconnectEvt += NetStateToDisconnent_bw;
        }

        _playersPanel = GameObject.Find("ActorParent");
        #region speak
        GameObject speak = GameObject.Find("Speak");
        if (speak != null)
        {
            _speakPanel = speak.GetComponent<SpeakPanel_bw>();
        }

        #endregion
        
        BattleType = Game.CurSceneAttrInfo.BattleType;

        _battleSceneId = Game.CurSceneAttrInfo.ID;

        // Each field is read only when the row exists and the field is non-null; otherwise earlier
        // values remain. Convert throws if a numeric field holds non-numeric text.
        if (_battleSceneId > 0 && ExlDataMgr.GameCopy != null)
        {
            ExlRow_bw csFileRow = ExlDataMgr.GameCopy.GetRowByIndex(_battleSceneId);
            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.UseCopy) != null)
            {
                _firstBattleSceneUseConfig = _currentBattleSceneUseConfig = csFileRow.GetRowField(ExlField_GameCopy.UseCopy).ToString();
            }

            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.CopyMap) != null)
            {
                _battleMapName = csFileRow.GetRowField(ExlField_GameCopy.CopyMap).ToString();
            }

            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.Strength_1) != null)
            {
                BattleDifficulty = Convert.ToInt32(csFileRow.GetRowField(ExlField_GameCopy.Strength_1).ToString());
            }

            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.B_Drop) != null)
            {
                _moneyDropTotalNum = Convert.ToInt32(csFileRow.GetRowField(ExlField_GameCopy.B_Drop).ToString());
            }

            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.B_Pro) != null)
            {
                _moneyDropProbability = Convert.ToInt32(csFileRow.GetRowField(ExlField_GameCopy.B_Pro).ToString());
            }

            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.Continue) != null)
            {
                _totalReLiveCount = Convert.ToInt32(csFileRow.GetRowField(ExlField_GameCopy.Continue).ToString());
            }

            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.CopyMuisc) != null)
            {
                _bgMusic = csFileRow.GetRowField(ExlField_GameCopy.CopyMuisc).ToString();
            }

            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.Strength_2) != null)
            {
                _battleDifficultyType = Convert.ToSingle(csFileRow.GetRowField(ExlField_GameCopy.Strength_2).ToString());
            }
            if (csFileRow != null && csFileRow.GetRowField(ExlField_GameCopy.Relive_Add) != null)
            {
                RelivAddPro = Convert.ToInt32(csFileRow.GetRowField(ExlField_GameCopy.Relive_Add).ToString());
            }
            // Music plays, looped, only when a name is set and the music component was found.
            if (_bgMusic != null && _bgMusic != string.Empty && _musicChoose != null)
            {
                AudioClip music = Global.Instance.BundleManagerN.LoadMusic(_bgMusic);
                _musicChoose.Play(music, true);
            }
        }

        // Attack-area config is loaded before the map and scenes are set up.
        _attackRangeHandle = new AttackRangeHandle_bw();
        _attackRangeHandle.LoadAttackAreaConfig_bw();

        InitMap(_battleMapName);

        // The battle area config table is loaded only for these three types.
        if (BattleType == (int)BattleMgrStatus.BATTLE_COMMON || BattleType == (int)BattleMgrStatus.PVE_MULTIPLE || BattleType == (int)BattleMgrStatus.PVE_SINGLE_TEAM)
        {
            //加载战斗区域配置表
            BattleSceneConfigInit_bw();
        }

        BattleSceneCellInit_bw(0);
        BattelSceneInit_bw();

        // The auto-fight control is hidden for every type but common battle.
        if (BattleType != (int)BattleMgrStatus.BATTLE_COMMON)
        {
            _autoFightGo.SetActive(false);

        }

        // Forces a garbage collection once loading is done.
        System.GC.Collect();
    }
    public int RelivAddPro
    {
        get
        {
            return _RelivAddPro;
        }
        set
        {
            _RelivAddPro = value;
        }
    }
}
