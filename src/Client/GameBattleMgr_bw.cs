/*
 * Decides when a battle has been won or lost and reports the result. It also spawns monsters and
 * goods from the current scene entry, scores the run, loads prefabs and tears the battle down.
 * BattleResultCheckCommon_bw picks win or loss from _battlePlayType. A win runs
 * BattleResultCheckWin_bw, then BattleWinSendMessage_bw, then BattleWin_bw; a loss sends its
 * result and opens the summary directly. _gameEnd is the shared latch: once any path sets it,
 * BattleWinSendMessage_bw does nothing. Spawning shares _enemyList, _currentAddMonsterSession and
 * the display/dead counters that the result checks read. GetBattleStar_bw is built on
 * GetBattleScore_bw, which can clamp _battleCurrentTime before that time is sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleMgr_bw : MonoBehaviour {

    /// <summary>
    /// Runs only for BattleType 5, and only until _ifWinInTheEnd is set, so the summary opens at
    /// most once per battle.
    /// </summary>
    private void BattleVSChallengeAiResultCheck_bw() {
        if (BattleType == 5) {
            if (!_ifWinInTheEnd) {
                // Both flags start true and are cleared when a valid actor is found. friendIsWin
                // ends true when no friend is valid, including when the dictionary is empty.
                bool friendIsWin = true;
                bool enemyIsWin = true;
                foreach (ActorObjectPojo_bw _friendList_item in _friendList.Values) {
                    if (_friendList_item != null && _friendList_item.Valid) {
                        friendIsWin = false;
                    }
                }
                if (!friendIsWin) {
                    // Enemies are scanned only while friends remain and time is left. Otherwise
                    // enemyIsWin keeps its initial true, but the branch below catches the timeout
                    // first.
                    if (_battleCurrentTime < _battleTotalTime && _enemyList != null) {
                        foreach (ActorObjectPojo_bw _enemyList_item in _enemyList.Values) {
                            if (_enemyList_item != null && _enemyList_item.Valid) {
                                enemyIsWin = false;
                            }
                        }
                    }
                }
                // This branch is checked before the enemy branch, so running out of time or having
                // no valid friend is reported as false even if no enemy is valid either. The time
                // is clamped to the total so the summary shows the full duration.
                if (friendIsWin || _battleCurrentTime >= _battleTotalTime) {
                    StopAllCoroutines();
                    BattlePause_bw();
                    this._gameBegin = false;
                    _ifWinInTheEnd = true;
                    if (_musicChoose != null) {
                        _musicChoose.PlayFailMusic();
                    }
                    _battleCurrentTime = _battleTotalTime;
                    _summaryUINew.ChallengeVSAiOpen_bw(false, Game.PlayerInfoList[0]);
                } else if (enemyIsWin) {
                    StopAllCoroutines();
                    BattlePause_bw();
                    _ifWinInTheEnd = true;
                    _summaryUINew.ChallengeVSAiOpen_bw(true, Game.PlayerInfoList[0]);
                }
            }
        }
    }

    /// <summary>
    /// Sets _ifWinInTheEnd before sending. BattleWinSendMessage_bw returns early when _gameEnd is
    /// already set, so repeated calls send the result only once.
    /// </summary>
    public void BattleResultCheckWin_bw() {
        if (_musicChoose != null) {
            _musicChoose.PlayWinMusic();
        }
        _ifWinInTheEnd = true;
        BattleWinSendMessage_bw();
        if (_rightPlayerInfoPanel != null) {
            _rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();
        }
    }

    /// <summary>
    /// Handles BattleType 0 and 4, and BattleType 1 only while the multiplayer flag is set
    /// (BattleRmFriend_bw can clear it mid-battle).
    /// </summary>
    private void BattleResultCheckCommon_bw() {
        if (this.BattleType == 0 || this.BattleType == 4 || (this.BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer)) {
            bool friendIsDead = true;
            if (_friendList != null && _friendList.Count > 0) {
                foreach (ActorObjectPojo_bw _friendList_item in _friendList.Values) {
                    if (_friendList_item.Valid) {
                        friendIsDead = false;
                        break;
                    }
                }
            }
            bool gameWin = false;
            // Reset on every call, so _gameEndPlay means "ended this check" and does not carry
            // over from an earlier frame.
            _gameEndPlay = false;
            // Play type 1 is lost when time expires with kills below the total. It is won when the
            // kill total is reached, or when the last scene order has been passed with no live
            // monsters and every segment monster displayed. Example: total 20, dead 20, wins even
            // before the timer ends. The timeout test comes first, so 19 of 20 at timeout loses.
            if (_battlePlayType == 1) {
                if (_battleCurrentTime >= _battleTotalTime && _deadMonsters < _battleTotalMonster) {
                    _gameEndPlay = true;
                } else if ((_deadMonsters >= _battleTotalMonster || ((_currentBattleSceneOrder > _battleMapTotalOrder) && GetCurrentMonsterCount_bw <= 0 && _currentMonsterDisplayNum >= _currentSegmentMonsterTotalNum))) {
                    gameWin = true;
                    _gameBegin = false;
                }
            } else if (_battlePlayType == 2) {
                // Play type 2 has no time-based loss here; only the kill count decides the win.
                if (_deadMonsters >= _battleTotalMonster) {
                    gameWin = true;
                    _gameBegin = false;
                }
            } else if (_battlePlayType == 4) {
                // Play type 4 is lost as soon as escapes exceed the allowance, e.g. limit 3 and 4
                // escaped. A cleared segment sets _gameEndPlay too, but gameWin is tested first
                // below, so that case takes the win path.
                if (_currentEscapeMonsters > _totalEscapeMonsters) {
                    _gameEndPlay = true;
                    _gameBegin = false;
                } else if (GetCurrentMonsterCount_bw <= 0 && _currentMonsterDisplayNum >= _currentSegmentMonsterTotalNum) {
                    _gameEndPlay = true;
                    if (_currentEscapeMonsters <= _totalEscapeMonsters) {
                        gameWin = true;
                        _gameBegin = false;
                    }
                }
            } else if (_battlePlayType == 3) {
                // Play type 3 is won only by passing the last scene order with the segment fully
                // spawned and no live monsters. It has no loss condition here.
                if (_currentBattleSceneOrder > _battleMapTotalOrder && GetCurrentMonsterCount_bw <= 0 && _currentMonsterDisplayNum >= _currentSegmentMonsterTotalNum) {
                    gameWin = true;
                    _gameBegin = false;
                }
            }
            // If SwithBattleSceneTest_bw or, for BattleType 1, AddEndGoods_bw returns true,
            // _gameEnd is set and no result is sent here. Because of that latch, a later
            // BattleResultCheckWin_bw will not send one either.
            if (gameWin) {
                if (SwithBattleSceneTest_bw(_currentAttackBattleSceneOrder) == true) {
                    _gameEnd = true;
                    return;
                }
                if (this.BattleType == 1 && AddEndGoods_bw(_currentAttackBattleSceneOrder) == true) {
                    _gameEnd = true;
                } else {
                    BattleResultCheckWin_bw();
                }
            } else if (_gameEndPlay) {
                // Failure path. It stops coroutines, computes stars, sends a per-type result,
                // hides the exit button and opens the summary in failure mode, then latches
                // _gameEnd and pauses.
                StopAllCoroutines();
                if (_musicChoose != null) {
                    _musicChoose.PlayFailMusic();
                }
                // GetBattleStar_bw calls GetBattleScore_bw, which clamps _battleCurrentTime for
                // play types 1, 2 and 3. Every time sent below is therefore the clamped value.
                int currentStar = GetBattleStar_bw();
                if (this.BattleType == 0) {
                    //保存游戏结果
                    if (_battleSceneId == 1000) {
                        // Scene 1000 passes 1 in the third argument, the value the win path uses;
                        // other scenes pass 0 here.
                        GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 1, (int)_battleCurrentTime, _maxComboCount, currentStar, _monsterDeadList, 0, _bossId, 0);
                    } else {
                        Debug.Log("BattleResultCheckCommon_bw- = " + GetBattleScore_bw());
                        GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 0, (int)_battleCurrentTime, _maxComboCount, currentStar, _monsterDeadList, 0, _bossId, 0);
                    }
                }
                else if (this.BattleType == 4) {
                    //保存爬塔结果
                    GameSendMsg.SendTowerOut(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 0, (int)_battleCurrentTime, _maxComboCount, currentStar, _monsterDeadList, 0, _bossId);
                } else if (this.BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
                    // The multiplayer result goes out as two messages. The first carries stars,
                    // time and kills; the second carries the room id and the main player's money.
                    // 0 marks the outcome in both.
                    GameSendMsg.MutiplePveEnd_bw(0, GetBattleStar_bw(), (int)_battleCurrentTime, _deadMonsters);
                    GameSendMsg.MutiplePveServerEnd_bw(0, Game.CurSceneAttrInfo.RoomId, _mainPlayerObject._anyMoney);
                }
                if (_exitBtnObj != null) {
                    _exitBtnObj.SetActiveRecursively(false);
                }
                if (_summaryUINew != null) {
                    // On this path the fifth argument is the star count. BattleWin_bw passes the
                    // score in the same position.
                    _summaryUINew.Open(false, (int)_battleCurrentTime, _maxComboCount, _deadMonsters, currentStar, _monsterDeadList, _battlePlayType);
                }
                // Latching _gameEnd here makes any later BattleWinSendMessage_bw call a no-op.
                this._gameEnd = true;
                this.BattlePause_bw();
            }
        }
    }


    /// <summary>
    /// Takes control away from the player by clearing Role and OperateEnable_bw, then starts a move
    /// to p. PlayerMovePositionHandler_bw is the callback that hands control back. Invalid or null
    /// actors are ignored.
    /// </summary>
    public void PlayerMovePosition_bw(ActorObjectPojo_bw po, Vector3 p) {
        if (po != null && po.Valid) {
            PlayerOperatorMgr_bw _PlayerOperatorMgr_bw = po._gameObject.GetComponent<PlayerOperatorMgr_bw>();
            if (_PlayerOperatorMgr_bw != null) {
                _PlayerOperatorMgr_bw.Role = false;
                _PlayerOperatorMgr_bw.OperateEnable_bw = false;
            }
            // Pending moves are stopped first so the new move does not compete with an earlier
            // one.
            po._moveMgr.StopAll_bw();
            po._moveMgr.BeginMove_bw(0, p, Vector3.zero, PlayerMovePositionHandler_bw);
        }
    }

    /**
     * 在角色不在运动状态设置自动战斗中的目标
     */
    public void SetAutoFightTarget() {
        // Acts only in auto fight, on the main player's AI component; the same steps end
        // PlayerMovePositionHandler_bw.
        if (_autoFight) {
            PlayerAIMgr_bw _PlayerAIMgr_bw = _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
            if (_PlayerAIMgr_bw != null) {
                _PlayerAIMgr_bw._autoFightWorking = true;
                _PlayerAIMgr_bw.SetAutoFightAttackTarget();
            }
        }
    }

    /// <summary>
    /// Looks the actor up by session and restores Role. Manual input comes back only when auto
    /// fight is off, and movement is stopped. The auto-fight retarget below runs even when the
    /// lookup fails.
    /// </summary>
    private void PlayerMovePositionHandler_bw(Int64 sessionId) {
        ActorObjectPojo_bw po = GetActorObject_bw(sessionId);
        if (po != null) {
            PlayerOperatorMgr_bw _PlayerOperatorMgr_bw = po._gameObject.GetComponent<PlayerOperatorMgr_bw>();
            if (_PlayerOperatorMgr_bw != null) {
                _PlayerOperatorMgr_bw.Role = true;
                if (!_autoFight) {
                    _PlayerOperatorMgr_bw.OperateEnable_bw = true;
                }
            }
            po._moveMgr.StopAll_bw();
        }
        if (_autoFight) {
            PlayerAIMgr_bw _PlayerAIMgr_bw = _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
            if (_PlayerAIMgr_bw != null) {
                _PlayerAIMgr_bw._autoFightWorking = true;
                _PlayerAIMgr_bw.SetAutoFightAttackTarget();
            }
        }
    }

    /**
     * 添加战斗前的怪物
     */
    public bool AddBattleBeforMonsterMessage_bw(int id, int orderId, Int64 session, Vector3 position, int outType, int dir, float zoom) {
        // Registers a monster whose session id comes from the caller rather than the local
        // counter. Returns false when any id is not positive or no monster object is available.
        if (id > 0 && orderId > 0 && session > 0) {
            ActorObjectPojo_bw po = GetMonsterPo_bw(id);
            if (po != null) {
                po.Valid = true;
                po.SessionId = session;
                // The local counter moves past the given id so AddBattleMonster_bw keeps numbering
                // after it. Example: session 57 makes the next locally spawned monster 58.
                _currentAddMonsterSession = session + 1;
                po.SetAttackTarget_bw(1);
                po._beAttackMgr.LifeInit_bw();
                // Sending is enabled and then disabled again for BattleTypes 0, 3, 4 and 5, so
                // only the remaining types keep it on.
                po.SendMsgSet_bw(true);
                if (this.BattleType == 0 || this.BattleType == 4 || this.BattleType == 3 || this.BattleType == 5) {
                    po.SendMsgSet_bw(false);
                }
                MonsterAIMgr_bw _MonsterAIMgr_bw = po._gameObject.GetComponent<MonsterAIMgr_bw>();
                if (_MonsterAIMgr_bw != null) {
                    // MainAi is changed only for BattleType 1; other types keep the component's
                    // existing value.
                    if (this.BattleType == 1) {
                        _MonsterAIMgr_bw.MainAi = Game.CurSceneAttrInfo.IfPveDuorenServer;
                    }
                    _MonsterAIMgr_bw.InitWaitingAction_bw(dir, position, zoom);
                    _MonsterAIMgr_bw.Working = true;
                    _MonsterAIMgr_bw.SessionId = po.SessionId;
                }
                // Range checking is on only for monsters whose Model_Out is 0.
                po._moveMgr.CheckRange = po._moveMgr.PlayerPojo.Model_Out == 0;
                po.BattleSceneOrderId = orderId;
                if (_enemyList == null) {
                    _enemyList = new Dictionary<Int64, ActorObjectPojo_bw>();
                }
                // Dictionary.Add throws if a monster with this session is already listed.
                _enemyList.Add(po.SessionId, po);
                return true;
            }
        }
        return false;
    }

    /**
    * 添加战斗场景中的物品
    */
    public void AddBattleSceneGoods_bw() {
        // Copy-task entries with no dialog for _taskId are skipped by just advancing the scene
        // cursor. Otherwise goods are created for MonAppear values other than 3 and 4; 4 is
        // handled by AddBattleEndSceneGoods_bw.
        if (_battleSceneMonsterPojo.IsCopyTask == 1 && !HasDialogThisBattle_bw(_taskId)) {
            CurrentBattleScenePoUpdate_bw();
        } else {
            int goodsId = _battleSceneMonsterPojo.GetId();
            // po is used only to check that this goods id is available; the manager itself comes
            // from AddBattleGoods_bw.
            GoodsPojo_bw po = GetGoodsPo_bw(goodsId);
            if (po != null && _battleSceneMonsterPojo.MonAppear != 3 && _battleSceneMonsterPojo.MonAppear != 4) {
                GoodsMgr_bw _GoodsMgr_bw = AddBattleGoods_bw(goodsId);
                if (_GoodsMgr_bw != null) {
                    _GoodsMgr_bw._initMgr.SetInitData_bw(_mainPlayerObject, _battleMoveRange.TopMax, _battleMoveRange.BottomMax, _battleMoveRange.LeftMax, _battleMoveRange.RightMax, _battleMapGridWidth, _battleMapGridHeight);
                    _GoodsMgr_bw.BattleSceneOrderId = _currentAttackBattleSceneOrder;
                    _GoodsMgr_bw.OutType = _battleSceneMonsterPojo.MonDisappear;
                    // Sending defaults to on, is turned off for BattleTypes 0 and 4, and is forced
                    // back on below for multiplayer BattleType 1.
                    _GoodsMgr_bw.IfSendMessage = true;
                    if (this.BattleType == 0 || this.BattleType == 4) {
                        _GoodsMgr_bw.IfSendMessage = false;
                    }
                    int appearStyle = 0;//物品出现方式
                    // appearStyle is 0 without plot and 1 with plot. It becomes 2 when the segment
                    // cursor is at the last entry. Example: 5 segment entries and index 4 gives 2.
                    if (_battleSceneMonsterPojo.Plot > 0) {
                        appearStyle = 1;//怪物旁白出现
                        if (_currentSegmentMonsterIndex >= _battleSegmentMonsters.Count - 1) {
                            appearStyle = 2;//物品出现在最后一个普通怪物旁白
                        }
                    }
                    // MonAppear 1 enters at the configured grid cell. MonAppear 2 pauses the
                    // battle and enters at the main player's position. Other values leave the
                    // manager created but never entered.
                    if (_battleSceneMonsterPojo.MonAppear == 1) {
                        _GoodsMgr_bw.Enter(4, _battleSceneMonsterPojo.LineNum, _battleSceneMonsterPojo.ColumnNum, 1, _battleSceneMonsterPojo.Plot, appearStyle, Plot);
                    } else if (_battleSceneMonsterPojo.MonAppear == 2) {
                        if (_mainPlayerObject != null) {
                            BattlePause_bw();
                            _GoodsMgr_bw.Enter(_battleSceneMonsterPojo.Area, _mainPlayerObject._gameObject.transform.position, _battleSceneMonsterPojo.Plot, appearStyle, Plot);
                        }
                    }
                    // Broadcast after Enter so the position sent is the one Enter assigned.
                    if (this.BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
                        _GoodsMgr_bw.IfSendMessage = true;
                        GameSendMsg.MutiplePvePreInit_bw(2, goodsId, _GoodsMgr_bw.SessionId, _GoodsMgr_bw.BattleSceneOrderId, _GoodsMgr_bw.transform.position, _battleSceneMonsterPojo.MonDisappear, _GoodsMgr_bw.Dir, 1, _battleSceneMonsterPojo.MonDisappear);
                    }
                }
            }
            // The cursor advances whether or not goods were created, so a missing goods id does
            // not stall the scene.
            CurrentBattleScenePoUpdate_bw();
        }
    }

    /// <summary>
    /// Handles only MonAppear 4 entries for a given scene entry and records its NextCopy on the
    /// goods. Unlike AddBattleSceneGoods_bw, it never advances the scene cursor.
    /// </summary>
    public void AddBattleEndSceneGoods_bw(SceneMonsterPojo_bw po) {
        int goodsId = po.GetId();
        if (po.IsCopyTask == 1 && !HasDialogThisBattle_bw(_taskId)) {
            return;
        }
        if (po.MonAppear == 4) {
            GoodsMgr_bw _GoodsMgr_bw = AddBattleGoods_bw(goodsId);
            if (_GoodsMgr_bw != null) {
                _GoodsMgr_bw._initMgr.SetInitData_bw(_mainPlayerObject, _battleMoveRange.TopMax, _battleMoveRange.BottomMax, _battleMoveRange.LeftMax, _battleMoveRange.RightMax, _battleMapGridWidth, _battleMapGridHeight);
                _GoodsMgr_bw.BattleSceneOrderId = _currentAttackBattleSceneOrder;
                _GoodsMgr_bw.OutType = po.MonDisappear;
                _GoodsMgr_bw.NextScene = po.NextCopy;
                _GoodsMgr_bw.IfSendMessage = true;
                if (this.BattleType == 0 || this.BattleType == 4) {
                    _GoodsMgr_bw.IfSendMessage = false;
                }
                _GoodsMgr_bw.Enter(4, po.LineNum, po.ColumnNum, 1, po.Plot, 0, null);
                if (this.BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
                    _GoodsMgr_bw.IfSendMessage = true;
                    // Here the last argument is NextScene, where AddBattleSceneGoods_bw sends
                    // MonDisappear.
                    GameSendMsg.MutiplePvePreInit_bw(2, goodsId, _GoodsMgr_bw.SessionId, _GoodsMgr_bw.BattleSceneOrderId, _GoodsMgr_bw.transform.position, _GoodsMgr_bw.OutType, _GoodsMgr_bw.Dir, 1, _GoodsMgr_bw.NextScene);
                }
            }
        }
    }

    /**
     * 添加战斗场景中的怪物
     */
    public void AddBattleMonster_bw() {
        // Spawns at most one monster per call. If the current entry is exhausted, is ComeStage 5
        // or has no valid id, the cursor advances once first. The spawn then happens only if the
        // new entry qualifies and _currentAddMonsterNum is still positive.
        if (_battleSceneMonsterPojo != null) {
            int monsterId = _battleSceneMonsterPojo.GetId();
            if (_battleSceneMonsterPojo.MonNum <= 0 || _battleSceneMonsterPojo.ComeStage == 5 || monsterId <= 0) {
                this.CurrentBattleScenePoUpdate_bw();
                monsterId = _battleSceneMonsterPojo.GetId();
            }
            if (_battleSceneMonsterPojo.MonNum > 0 && _battleSceneMonsterPojo.ComeStage != 5 && _currentAddMonsterNum > 0) {
                ActorObjectPojo_bw po = GetMonsterPo_bw(monsterId);
                if (po != null) {
                    po.BattleSceneOrderId = _currentAttackBattleSceneOrder;
                    // The session comes from the local counter and also names the object. Example:
                    // counter 58 gives "Monster58" and leaves 59 for the next spawn.
                    po.SessionId = _currentAddMonsterSession;
                    po._gameObject.name = "Monster" + _currentAddMonsterSession;
                    _currentAddMonsterSession++;
                    po.SetAttackTarget_bw(1);
                    po._beAttackMgr.LifeInit_bw();
                    po.SendMsgSet_bw(true);
                    if (this.BattleType == 0 || this.BattleType == 4 || this.BattleType == 3 || this.BattleType == 5) {
                        po.SendMsgSet_bw(false);
                    }
                    MonsterAIMgr_bw _MonsterAIMgr_bw = po._gameObject.GetComponent<MonsterAIMgr_bw>();
                    if (_MonsterAIMgr_bw != null) {
                        // battle_state 1 starts the AI in the state set by SetBattleState(false,
                        // battle_radius).
                        if (_battleSceneMonsterPojo.battle_state == 1) {
                            _MonsterAIMgr_bw.SetBattleState(false, _battleSceneMonsterPojo.battle_radius);
                        }
                        // MainAi defaults to true, and for BattleType 1 follows the multiplayer
                        // flag.
                        _MonsterAIMgr_bw.MainAi = true;
                        if (this.BattleType == 1) {
                            _MonsterAIMgr_bw.MainAi = Game.CurSceneAttrInfo.IfPveDuorenServer;
                        }
                        if (po._initMgr != null) {
                            po._initMgr.SetInitData_bw(_MonsterAIMgr_bw.CurrentAttackTarget_bw(), _battleMoveRange.TopMax, _battleMoveRange.BottomMax, _battleMoveRange.LeftMax, _battleMoveRange.RightMax, _battleMapGridWidth, _battleMapGridHeight);
                            po._initMgr.PlayerPojo = po._moveMgr.PlayerPojo;
                            po._initMgr.SessionId = po.SessionId;
                            // Stages 7 and 9 take a per-monster row from the index Count - MonNum.
                            // Example: Count 4 and MonNum 3 gives index 1, the second monster of
                            // the group. A result of -1 falls back to LineNum.
                            int rowCount = -1;
                            if (_battleSceneMonsterPojo.ComeStage == 7 || _battleSceneMonsterPojo.ComeStage == 9) {
                                rowCount = _battleSceneMonsterPojo.GetRowCountsByIndex(_battleSceneMonsterPojo.Count - _battleSceneMonsterPojo.MonNum);
                            }
                            if (rowCount == -1) {
                                rowCount = _battleSceneMonsterPojo.LineNum;
                            }
                            po._initMgr.Init(_battleSceneMonsterPojo.ComeStage, _currentAttackBattleSceneOrder, rowCount, _battleSceneMonsterPojo.ColumnNum, po._moveMgr.PlayerPojo.B_Zoom);
                            if (this.BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
                                po._initMgr.IfSendMessage = true;
                            }
                        }
                        po._moveMgr.Working = true;
                        _MonsterAIMgr_bw.Working = true;
                        _MonsterAIMgr_bw.SessionId = po.SessionId;
                        _MonsterAIMgr_bw.LoadMonsterAISpeakPo_bw(po._moveMgr.PlayerPojo.B_Talk);
                        _MonsterAIMgr_bw.LoadMonsterAISkillSpeak_bw(po._moveMgr.PlayerPojo.B_Talk);
                        _MonsterAIMgr_bw._ifSpeakStart = true;
                        _MonsterAIMgr_bw.InitMonsterAIEvent_bw();
                        // Stages 1 and 6 start the AI in state 2.
                        if (_battleSceneMonsterPojo.ComeStage == 1 || _battleSceneMonsterPojo.ComeStage == 6) {
                            _MonsterAIMgr_bw.BeginAIState = 2;
                        }
                        // Stages 7 and 8 send the monster to 100 units left of LeftMax at its
                        // current height, with range checking off so it can leave the area. The
                        // move id is parsed from the Monsters table's B_Move field; int.Parse
                        // throws if that field is not numeric.
                        if (_battleSceneMonsterPojo.ComeStage == 7 || _battleSceneMonsterPojo.ComeStage == 8) {
                            Vector3 dest = new Vector3(_battleMoveRange.LeftMax - 100, po._moveMgr.gameObject.transform.position.y, 0);
                            Vector3 offset = new Vector3(-1.0f, 0, 0);//往左出
                            po._moveMgr.CheckRange = false;
                            ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(monsterId);
                            int moveId = int.Parse(row.GetRowField(ExlField_Monsters.B_Move).ToString());
                            po._moveMgr.AddMovePo_bw(moveId);
                            po._moveMgr.BeginMove_bw(moveId, dest, offset);
                        } else if (_battleSceneMonsterPojo.ComeStage == 9 || _battleSceneMonsterPojo.ComeStage == 10) {
                            // Stages 9 and 10 target RightMax minus 100 with a rightward offset,
                            // again with range checking off.
                            Vector3 dest = new Vector3(_battleMoveRange.RightMax - 100, po._moveMgr.gameObject.transform.position.y, 0);
                            Vector3 offset = new Vector3(1.0f, 0, 0);//往右出
                            po._moveMgr.CheckRange = false;
                            ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(monsterId);
                            int moveId = int.Parse(row.GetRowField(ExlField_Monsters.B_Move).ToString());
                            po._moveMgr.AddMovePo_bw(moveId);
                            po._moveMgr.BeginMove_bw(moveId, dest, offset);
                        } else {
                            po._moveMgr.CheckRange = po._moveMgr.PlayerPojo.Model_Out == 0;
                        }
                    }
                    // _enemyList must already exist here; unlike AddBattleBeforMonsterMessage_bw,
                    // this method does not create it.
                    _enemyList.Add(po.SessionId, po);
                    MonsterNameDisplay_bw(po);
                    // These counters feed the segment-cleared tests in BattleResultCheckCommon_bw.
                    // When the group runs out, its time is stamped for the spawn pacing.
                    _currentMonsterDisplayNum++;
                    _currentAddMonsterNum--;
                    _battleSceneMonsterPojo.MonNum--;
                    if (_battleSceneMonsterPojo.MonNum <= 0) {
                        _lastAddMonsterGroupTime = Game.GainServerTimeInMills_bw();
                    }
                    // The monster becomes valid only after setup, so validity scans never see a
                    // half-initialised monster.
                    po.Valid = true;
                    if (_battlePlayGOText != null && _battlePlayGOText.Working) {
                        _battlePlayGOText.GOTextStop();
                    }
                }
            }
        }
        // Runs even when nothing spawned, so spawn mode is switched off as soon as the pending
        // count reaches zero.
        if (_currentAddMonsterNum <= 0) {
            _currentIfAddMonster = false;
        }
        _lastAddMonsterTime = Game.GainServerTimeInMills_bw();
    }

    /**
    * 通关发送游戏结果信息
    */
    private void BattleWinSendMessage_bw() {
        // The latch means only the first win call sends anything. The failure path and the
        // scene-switch path set _gameEnd too, so after them this sends nothing and never reaches
        // BattleWin_bw.
        if (_gameEnd) {
            return;
        }
        StopAllCoroutines();
        _gameEnd = true;
        // Stars are computed before the time is sent because scoring can clamp _battleCurrentTime.
        // BattleTypes 2 and 3 send nothing here but still reach BattleWin_bw.
        int currentStar = GetBattleStar_bw();
        if (this.BattleType == 0) {
            Debug.Log("BattleWinSendMessage_bw- = " + GetBattleScore_bw());
            GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 1, (int)_battleCurrentTime, _maxComboCount, currentStar, _monsterDeadList, _mainPlayerObject._anyMoney, _bossId, (int)GetBattleScore_bw());
        } else if (this.BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
            GameSendMsg.MutiplePveEnd_bw(1, currentStar, (int)_battleCurrentTime, _deadMonsters);
            GameSendMsg.MutiplePveServerEnd_bw(1, Game.CurSceneAttrInfo.RoomId, _mainPlayerObject._anyMoney);
        } else if (this.BattleType == 4) {
            GameSendMsg.SendTowerOut(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 1, (int)_battleCurrentTime, _maxComboCount, currentStar, _monsterDeadList, _mainPlayerObject._anyMoney, _bossId);
        }
        BattleWin_bw();
    }

    /**
     * 所有怪物死亡
     */
    public void AllMonsterDeath_bw(int deathId, Vector3 attackPosition, long attackSession) {
        // Credits every monster not yet displayed in the segment as killed, without spawning it.
        // The loop walks scene entries until the display count reaches the segment total, or until
        // CurrentBattleScenePoUpdate_bw returns false. Example: total 10, displayed 6, entries of
        // 2 and 5 count 2, advance, then count 2 more.
        BattlePause_bw();
        while (_currentMonsterDisplayNum < _currentSegmentMonsterTotalNum) {
            if (_battleSceneMonsterPojo.MonNum <= 0) {
                bool isNext = CurrentBattleScenePoUpdate_bw();
                if (isNext == false) {
                    break;
                }
            }
            // The comparison with "Cargo" is exact and case-sensitive. Those entries are zeroed
            // without adding to _deadMonsters or the dead list.
            if (_battleSceneMonsterPojo.MonStyle != "Cargo" && _battleSceneMonsterPojo.MonNum > 0) {
                int monsterId = _battleSceneMonsterPojo.GetId();
                AddBattleMonsterDeadList_bw(monsterId);
                _deadMonsters++;
                _currentMonsterDisplayNum++;
                _battleSceneMonsterPojo.MonNum--;
            } else {
                _battleSceneMonsterPojo.MonNum = 0;
            }
        }
        if (_enemyList != null) {
            // Live enemies are killed directly for BattleTypes 0, 1 and 4, except those whose
            // B_Type is 3.
            if (this.BattleType == 0 || this.BattleType == 4 || this.BattleType == 1) {
                foreach (ActorObjectPojo_bw _enemyList_item in _enemyList.Values) {
                    if (_enemyList_item._beAttackMgr.Data.B_Type != 3) {
                        _enemyList_item._beAttackMgr.DeathDirect_bw(deathId, attackPosition, attackSession);
                    }
                }
            }
        }
        // The display count is forced to the segment total even if the loop stopped early. The
        // segment-cleared conditions in BattleResultCheckCommon_bw can then hold once no live
        // monsters remain.
        _sceneStart = false;
        _needBushMonster = false;
        _currentAddMonsterNum = 0;
        _currentMonsterDisplayNum = _currentSegmentMonsterTotalNum;
    }

    /// <summary>
    /// Drops cached UI references and runs each per-subsystem destroy helper. It then closes the
    /// map UI, destroys all players and the battle map. Asset bundles are released last, after
    /// everything built from them has been destroyed.
    /// </summary>
    public void BattleUIAllDestory_bw() {
        _attackNumPrefab = null;
        _playerNameObj = null;
        _exitBtnObj = null;
        DestoryBattleBullet_bw();
        DestoryBufferMgr_bw();
        DestoryBattleBulletPo_bw();
        DestoryBattleFriendList_bw();
        DestoryBattleEnemy_bw();
        DestroyBattleTrap_bw();
        DestoryAllBattleEnemy_bw();
        DestoryAllBattleGoods_bw();
        DestoryBattleMonsterDead_bw();
        DestoryBattleData_bw();
        DestoryBattleDeathPo_bw();
        DestoryBattleEffectPo_bw();
        DestoryBattleEffectMgr_bw();
        DestoryBattlePrefab_bw();
        DestoryBattleMonsterPo_bw();
        DestoryBattlePlayerPo_bw();
        DestoryBattleCombo_bw();
        DestoryBattleRoleData_bw();
        DestoryBattlePlayerUIPanel_bw();
        DestoryBattleDialogPanel_bw();
        DestoryBattlePlayText_bw();
        DestoryBattleGoodsPo_bw();
        DestoryBattleAttackNum_bw();
        DestoryBattleGO_bw();
        DestoryBattleDamageNum_bw();
        DestoryBattleMoneyDrop_bw();
        DestoryBattleSummary_bw();
        DestoryBattleFight_bw();
        DestoryBattleVSPlayerSummary_bw();
        DestoryBattleReady_bw();
        DestoryPlayerRebornUI_bw();
        DestoryBattleSpeakPanel_bw();
        DestoryBattleBackTown_bw();
        GameMapMgr_bw.CloseGameMap();
        if (_playerMgr != null) {
            _playerMgr.DestoryAll_bw();
        }
        DestoryBattleMap_bw();
        Global.Instance.BundleManagerN.DestoryAllBundle(true);
    }

    /**
     * 胜利
     */
    void BattleWin_bw() {
        // Attack buttons are disabled only under manual control; auto fight leaves them as they
        // are.
        if (_playerOperateUI != null && !_autoFight) {
            _playerOperateUI.NormalAttackEnable = false;
            _playerOperateUI.SkillAttack1Enable = false;
            _playerOperateUI.SkillAttack2Enable = false;
            _playerOperateUI.SkillAttack3Enable = false;
            _playerOperateUI.SkillAttack4Enable = false;
        }
        // BattleTypes 0, 1 and 4 open the shared summary in win mode with the score. 2 and 3 use
        // the PvP summary instead.
        if (this.BattleType == 0 || this.BattleType == 4 || this.BattleType == 1) {
            if (_summaryUINew != null) {
                _summaryUINew.Open(true, (int)_battleCurrentTime, _maxComboCount, _deadMonsters, (int)GetBattleScore_bw(), _monsterDeadList, _battlePlayType);
            }
        } else if (this.BattleType == 2) {
            DestoryBattleSummary_bw();
            // Each call counts down remaining friends, and the PvP summary opens only when none
            // remain. Example: 2 friends, the first call leaves 1 and opens nothing, the second
            // opens it.
            _battlePlayerFrientNum--;
            if (_battlePlayerFrientNum <= 0) {
                _pvpSummary.BattleVSPlayerOpen_bw(true, _awardlist);
            }
        } else if (this.BattleType == 3) {
            // The current opponent is cleared and the end is sent before the summary opens, and
            // _ifWinInTheEnd stops further result checks.
            Game.BattleVSPlayer.Present = null;
            GameSendMsg.PvAIEnd_bw(1);
            this._gameBegin = false;
            _ifWinInTheEnd = true;
            _pvpSummary.BattleVSAiOpen_bw(true);
        }
        if (this.BattleType == 0) {
            _autoFightGo.SetActive(false);
        }
    }

    /**
     * 获取剧情关或指定怪物数量关的星级
     */
    private int GetBattleStar_bw() {
        // Maps the score to 1 to 3 stars: at or above the gold threshold gives 3, at or above
        // silver gives 2, otherwise 1. Play types 1 and 3 use the pass thresholds, 2 the kill
        // thresholds, and any other type the run-away ones.
        float time = GetBattleScore_bw();
        if (_battlePlayType == 1 || _battlePlayType == 3) {
            if (time >= GamePlayerConfig_bw.JudgePassSceneGoldStarTime) {
                return 3;
            } else if (time >= GamePlayerConfig_bw.JudgePassSceneSilverStarTime) {
                return 2;
            }
            return 1;
        } else if (_battlePlayType == 2) {
            if (time >= GamePlayerConfig_bw.JudgeKillMonsterGoldStarTime) {
                return 3;
            } else if (time >= GamePlayerConfig_bw.JudgeKillMonsterSilverStarTime) {
                return 2;
            }
            return 1;
        }
        if (time >= GamePlayerConfig_bw.JudgeRunAwayGoldStarTime) {
            return 3;
        } else if (time >= GamePlayerConfig_bw.JudgeRunAwaySilverStarTime) {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// Besides returning a score, this clamps _battleCurrentTime to the configured maximum for play
    /// types 1, 2 and 3, which changes the time later callers send. _currentBattleSceneId 1000
    /// always scores 900.
    /// </summary>
    private float GetBattleScore_bw() {
        if (_currentBattleSceneId == 1000)//新手关
        {
            return 900;
        }
        // Example with max 300, time 200, combo 10, hits 4, dead 12: combo score 20, hit penalty
        // 8. Score = 100*3 + 15 + 60 - 8 = 367, floored. A result of 0 or less becomes 100.
        if (_battlePlayType == 1 || _battlePlayType == 3)//闯关类型
        {
            if (_battleCurrentTime > GamePlayerConfig_bw.CopyJudgePassSceneStarMaxTime) {
                _battleCurrentTime = GamePlayerConfig_bw.CopyJudgePassSceneStarMaxTime;
            }
            float comboscore = _maxComboCount * 2;
            float attackedscore = this._beAttackedCount * 2;
            // The hit penalty is capped at the combo score, so a run with no combo loses nothing
            // for being hit.
            if (attackedscore > comboscore) {
                attackedscore = comboscore;
            }
            double score = (GamePlayerConfig_bw.CopyJudgePassSceneStarMaxTime - _battleCurrentTime) * 3 + comboscore * 0.75 + _deadMonsters * 5 - attackedscore;
            float result = (float)System.Math.Floor(score);
            if (result <= 0) {
                result = 100;
            }
            return result;
        } else if (_battlePlayType == 2)//杀指定怪的数量
        {
            if (_battleCurrentTime > GamePlayerConfig_bw.CopyJudgeKillMonsterStarMaxTime) {
                _battleCurrentTime = GamePlayerConfig_bw.CopyJudgeKillMonsterStarMaxTime;
            }
            // There is no cap here and the hit count is doubled twice. Example with max 180, time
            // 120, combo 6, dead 10, hits 3: 60*5 + 6 + 40 - 12 = 334, not floored.
            float comboscore = _maxComboCount * 1;
            float attackedscore = this._beAttackedCount * 2;
            float score = (GamePlayerConfig_bw.CopyJudgeKillMonsterStarMaxTime - _battleCurrentTime) * 5 + comboscore * 1 + _deadMonsters * 4 - attackedscore * 2;
            if (score <= 0) {
                score = 100;
            }
            return score;
        } else//逃离类型
        {
            // Escape score is 1000 less 100 per surviving monster, with survivors capped at 10.
            // Example: total 30, dead 25 gives 500; 10 or more survivors give 0, which is replaced
            // with 100.
            int monsters = _battleTotalMonster - _deadMonsters;
            if (monsters > 10) {
                monsters = 10;
            }
            float result = 1000 - monsters * 100;
            if (result <= 0) {
                result = 100;
            }
            return result;
        }
    }


    /// <summary>
    /// Caches Resources.Load results by path and creates the cache on first use. Null or empty
    /// names return null. A failed load is not cached, so it is retried on every call.
    /// </summary>
    public GameObject GetPrefab_bw(string name) {
        if (_prefabList == null) {
            _prefabList = new Dictionary<string, GameObject>();
        }
        if (name != null && name != string.Empty) {
            if (_prefabList.ContainsKey(name)) {
                return _prefabList[name];
            } else {
                GameObject result = (GameObject)Resources.Load(name, typeof(GameObject));
                if (result != null) {
                    _prefabList.Add(name, result);
                }
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// Each of these getters keeps its prefab in a field and loads it through GetPrefab_bw only
    /// while the field is null.
    /// </summary>
    public GameObject GetBattleEffectPrefab_bw() {
        if (_effectPrefab == null) {
            _effectPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Effect_bw");
        }
        return _effectPrefab;
    }

    /**
     * 获取战斗中子弹的预制
     */
    public GameObject GetBattleBulletPrefab_bw() {
        if (_bulletPrefab == null) {
            _bulletPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Bullet_bw");
        }
        return _bulletPrefab;
    }

    public GameObject GetBattleGoodsPrefab_bw() {
        if (_goodsPrefab == null) {
            _goodsPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Goods_bw");
        }
        return _goodsPrefab;
    }

    public GameObject GetBattleTrapPrefab_bw() {
        if (_trapPrefab == null) {
            _trapPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Trap_bw");
        }
        return _trapPrefab;
    }

    /**
     * 从BattleMgr和ui中删除好友
     */
    public void BattleRmFriend_bw(Int64 id, bool clear) {
        // Marks the friend invalid and hides its name and beast. BattleTypes 3 and 5 return before
        // removal, so the entry stays even when clear is true.
        if (id > 0 && _friendList != null && _friendList.ContainsKey(id)) {
            ActorObjectPojo_bw po = _friendList[id];
            if (po != null) {
                po.Valid = false;
                if (po._displayName != null) {
                    po._displayName.Visible = false;
                }
                if (po._BeastMgr_bw != null) {
                    po._BeastMgr_bw.Visible = false;
                }
                if (this.BattleType == 3 || this.BattleType == 5) {
                    return;
                }
                if (BattleType == 1) {
                    bool lookAtMe = false;
                    if (po.SessionId == Game.ClientRoleInfo.role_id) {
                        //当前好友是主玩家
                        lookAtMe = true;
                    } else {
                        ActorObjectPojo_bw mainPo = null;
                        _friendList.TryGetValue(Game.ClientRoleInfo.role_id, out mainPo);
                        // The camera is handed to a random friend when the removed actor is the
                        // local role. It is also handed over when the local role has no entry, or
                        // is invalid while CheckCameraMgr_bw(po) holds.
                        if (mainPo == null || (!mainPo.Valid && CheckCameraMgr_bw(po))) {
                            lookAtMe = true;
                        }
                    }
                    if (lookAtMe) {
                        RmCameraMgr_bw(po);
                        AddCameraMgr_bw(GetRandomFriendActor_bw());
                        // Clearing this flag makes later result checks skip BattleType 1 and
                        // changes how MainAi is set for newly spawned monsters.
                        Game.CurSceneAttrInfo.IfPveDuorenServer = false;
                    }
                }
                if (clear) {
                    _friendList.Remove(po.SessionId);
                }
            }
        }
    }

    /// <summary>
    /// The right panel is tried only when removal from the left panel returns false.
    /// </summary>
    public void RmPlayerInfoUI_bw(Int64 id) {
        if (!RmPlayerInfoUI_bw(id, _leftPlayerInfoPanel)) {
            RmPlayerInfoUI_bw(id, _rightPlayerInfoPanel);
        }
    }
}
