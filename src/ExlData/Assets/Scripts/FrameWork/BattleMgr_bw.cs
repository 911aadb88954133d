/*
 * Runs the life cycle of a battle for this manager. It loads scene segments from JSON config into
 * monsters, cargo and traps, and builds the player actors from Game.PlayerInfoList for multiplayer
 * PVE, AI or team PVP, and player PVP. It pauses and resumes the actors in _friendList and
 * _enemyList through their Working flags and _gameBegin, and handles the end of each battle type.
 * Starting a battle takes two calls: each start method (BattleVSAiEnd_bw,
 * BattleVSEnvironmentEnd_bw, BattleMultiplayerStart_bw, BattleVSPlayerPlay_bw) does its work only
 * if _ifGameBeginAfterGameStart was already true, and always leaves it true, so whichever of
 * "start" or "loaded" comes second actually begins the battle. It also caches equipment avatar
 * names, builds the bullet pool and looks up actors by session id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using socket_struct;

/**
 * 战斗逻辑处理
 */
public partial class BattleMgr_bw : MonoBehaviour
{
	/// <summary>
	/// 游戏暂停
	/// </summary>
	public void BattlePause_bw()
	{		
		// Clearing _gameBegin first marks the battle as not running. BattlePauseStart_bw,
		// BattleOrderStart_bw and BattleSceneBegin_bw set it back.
		_gameBegin = false;	
		if(_enemyList!=null){
			//停止遍历所有玩家动作
			foreach (ActorObjectPojo_bw info in _enemyList.Values) {
				if(info!=null && info.Valid){
					// Dead actors are not told to stop moving, but every valid actor, dead or
					// alive, has Working cleared. Null or invalid entries are left untouched.
					if (info._actionMgr.CurrentActionStatus!=(int)EnumFighterAction.DEAD) {
						info._moveMgr.StopMove_bw ();
					}
					info.Working = false;					
				}
			}
		}
		if(_friendList!=null){
			foreach (ActorObjectPojo_bw info in _friendList.Values) {
				if(info!=null && info.Valid){
					if (info._actionMgr.CurrentActionStatus!=(int)EnumFighterAction.DEAD) {
						info._moveMgr.StopMove_bw ();
					}
					info.Working = false;				
				}
			}
		}		

	}
	
	/// <summary>
	/// Counterpart of BattlePause_bw: it sets Working on every valid actor on both sides and then
	/// sets _gameBegin. It does not restart any movement that the pause stopped.
	/// </summary>
	public void BattlePauseStart_bw(){
		if(_enemyList!=null){
			foreach (ActorObjectPojo_bw info in _enemyList.Values) {
				if(info!=null && info.Valid){					
					info.Working = true;		
				}		
			}
		}
		if(_friendList!=null){
			foreach (ActorObjectPojo_bw info in _friendList.Values) {
				if(info!=null && info.Valid){					
					info.Working = true;		
				}
			}
		}	
		_gameBegin = true;
	}
	
	/// <summary>
    /// 主战场初始化
	/// </summary>
    private void BattleSceneFirstOrderInitBefore_bw()
	{
		//第一序列预先加载
		int orderNum = 1;
        // Only the first segment (index 0) is loaded here, so an empty or null segment list loads
        // nothing. Later segments go through BattleSceneOrderInitBeforeByIndex_bw.
        if (_battleSceneSegments != null && orderNum > 0 && orderNum <= _battleSceneSegments.Count)
        {
            JSONObject SceneObject = _battleSceneSegments[orderNum - 1] as JSONObject;
            if (SceneObject != null)
            {
                JSONArray sceneMonsters = SceneObject["Monster"] as JSONArray;
                float BattleMapGridHeight = 0;
                float currentBattleMapGridWidth = 0;
                // A cell width is the map length divided by ColumnNum, and a cell height is the
                // vertical span TopMax - BottomMax divided by LineNum. For example, a length of
                // 1200 with 12 columns gives a width of 100. Either size stays 0 when its key
                // check fails, and it is passed on as 0.
                if (SceneObject.ContainsKey("LineNum") && _battleMoveRange != null)
                {
                    currentBattleMapGridWidth = _currentBattleMapLength / Convert.ToInt32(SceneObject["ColumnNum"]);
                }
                if (SceneObject.ContainsKey("ColumnNum"))
                {
                    BattleMapGridHeight = (_battleMoveRange.TopMax - _battleMoveRange.BottomMax) / Convert.ToInt32(SceneObject["LineNum"]);
                }
                if (sceneMonsters != null)
                {
                    int totalMonsterCount = sceneMonsters.Count;
                    for (int nn = 0; nn < totalMonsterCount; nn++)
                    {
                        JSONObject monsterObj = sceneMonsters[nn] as JSONObject;
                        if (monsterObj != null)
                        {
                            SceneMonsterPojo_bw pojo = new SceneMonsterPojo_bw();
                            pojo.ParseJSON(monsterObj);

                            // Each JSON entry spawns MonNum copies, with at least one. MonNum 3
                            // makes three Add calls, and MonNum 0 or less makes one.
                            int maxNum = 1;
                            if (pojo.MonNum > 0)
                            {
                                maxNum = pojo.MonNum;
                            }
                            for(int mm = 0; mm < maxNum; mm++){
                                // The match on MonStyle is case-sensitive: "Cargo" becomes goods,
                                // "trap" becomes a trap, and any other value, missing ones
                                // included, is treated as a monster.
                                if(pojo.MonStyle == "Cargo"){
                                    AddBattleBeforGoods_bw(orderNum, pojo, currentBattleMapGridWidth, BattleMapGridHeight);
                                }else if(pojo.MonStyle == "trap"){
                                    AddBattleBeforTrap_bw(orderNum, pojo, currentBattleMapGridWidth, BattleMapGridHeight);
                                }else{
                                    AddBattleBeforMonster_bw(orderNum, pojo, currentBattleMapGridWidth, BattleMapGridHeight);
                                }
                            }
                        }
                    }
                }
            }
        }
	}
	
	/// <summary>
	/// 末尾战斗场景初始化(主要处理奖励集合)
	/// </summary>
	/// <param name="oid"></param>
	public bool AddEndGoods_bw(int oid)
	{	
		//副本与场景关部分，副本跳过不放
		if(BattleType == (int)BattleTypeEnum.Multiplayer && !Game.CurSceneAttrInfo.IfPveDuorenServer){
			// Multiplayer rooms that are not server-run PVE place no end rewards and report false.
			return false;
		}
		bool flag = false;
		// The oid is only checked against the segment count. The entries scanned come from
		// _battleSegmentMonsters, whichever segment filled it.
		if (_battleSegmentMonsters != null && oid > 0 && oid <= _battleSceneSegments.Count)
		{
			for (int nn = 0; nn < _battleSegmentMonsters.Count; nn++)
			{
				JSONObject monsterObj = _battleSegmentMonsters[nn] as JSONObject;
				SceneMonsterPojo_bw pojo = new SceneMonsterPojo_bw();
				pojo.ParseJSON(monsterObj);
				// Only cargo entries whose MonAppear is 4 count as end rewards. The result is true
				// if at least one was added.
				if(pojo.MonStyle == "Cargo" && pojo.MonAppear == 4){
					AddBattleEndSceneGoods_bw(pojo);
					flag = true;
				}
			}
		}
		
		return flag;
	}
	
	/// <summary>
	/// 按次序依次将场景怪物装载到战场地图对象中去
	/// </summary>
	/// <param name="oid">地图次序</param>
	private void BattleSceneOrderInitBeforeByIndex_bw(int oid)
	{
		// _needBeforeLoad works as an in-progress flag. While it is true, every call returns here.
		// It is cleared only when an Add call succeeds, so a segment that never produces a
		// successful add blocks all later calls.
		if (_needBeforeLoad)
		{
			return;
		}
		_needBeforeLoad = true;
		if (_battleSceneSegments != null && oid > 0 && oid <= _battleSceneSegments.Count)
		{
			JSONObject SceneObject = _battleSceneSegments[oid - 1] as JSONObject;
			if (SceneObject != null)
			{
				JSONArray sceneMonsters = SceneObject["Monster"] as JSONArray;
                float BattleMapGridHeight = 0;
                float currentBattleMapGridWidth = 0;
                if (SceneObject.ContainsKey("LineNum") && _battleMoveRange != null)
                {
                    currentBattleMapGridWidth = _currentBattleMapLength / Convert.ToInt32(SceneObject["ColumnNum"]);
                }
                if (SceneObject.ContainsKey("ColumnNum"))
                {
                    BattleMapGridHeight = (_battleMoveRange.TopMax - _battleMoveRange.BottomMax) / Convert.ToInt32(SceneObject["LineNum"]);
                }
				// _beforeLoadIndex persists between calls, so loading resumes at the first entry
				// not yet consumed. Once it passes the end of the list, nothing more is loaded.
				if (sceneMonsters != null && _beforeLoadIndex < sceneMonsters.Count)
				{
					while(_beforeLoadIndex < sceneMonsters.Count)
					{
						JSONObject monsterObj = sceneMonsters[_beforeLoadIndex] as JSONObject;
						if (monsterObj != null)
						{
							SceneMonsterPojo_bw pojo = new SceneMonsterPojo_bw();
							pojo.ParseJSON(monsterObj);
							
							int maxNum = 1;
							if (pojo.MonNum > 0)
							{
								maxNum = pojo.MonNum;
							}
							// All copies of one entry are tried even after one succeeds.
							// _alreadyBeforeLoad keeps only the result of the last copy. For
							// example, results true, false, false leave _needBeforeLoad false but
							// _alreadyBeforeLoad false.
							for(int mm = 0; mm < maxNum; mm++){
								bool flag = false;
								if(pojo.MonStyle == "Cargo"){
									flag = AddBattleBeforGoods_bw(oid, pojo, currentBattleMapGridWidth, BattleMapGridHeight);
								}else if(pojo.MonStyle == "trap"){
									flag = AddBattleBeforTrap_bw(oid, pojo, currentBattleMapGridWidth, BattleMapGridHeight);
								}else{
									flag = AddBattleBeforMonster_bw(oid, pojo, currentBattleMapGridWidth, BattleMapGridHeight);
								}
								_alreadyBeforeLoad = flag;
								if(flag)
								{
									_needBeforeLoad = false;
								}
							}
						}
						// The index advances past the entry whether or not it parsed. After the
						// first entry that has any success, the load time is stamped and the
						// method returns, so each call loads at most one entry. Failing entries
						// are skipped in the same call.
						_beforeLoadIndex++;
						if(!_needBeforeLoad){
							_lastBeforeLoadTime = Game.GainServerTimeInMills_bw();
							return;
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
    /// 战场配置初始化
	/// </summary>
    private void BattleSceneConfigInit_bw()
	{
		// Config is loaded only when a non-empty config name is set. The order and session are
		// reset either way.
		if(_currentBattleSceneUseConfig != null && _currentBattleSceneUseConfig != string.Empty){
			BattleSceneDataLoad_bw(_currentBattleSceneUseConfig);
		}
		_currentBattleSceneOrder = 1;
        // The session base is the scene id's text with "1000" appended. A scene id that prints as
        // 25 gives 251000.
        _currentAddMonsterSession = Convert.ToInt64(_currentBattleSceneId.ToString() + "1000");
	}

    private void BattleSceneBeforeInit_bw()
    {
        // Pausing right after the first segment loads keeps its freshly added actors idle until
        // the battle starts.
        BattleSceneFirstOrderInitBefore_bw();
        BattlePause_bw();
    }
	
	/// <summary>
	/// 战场开始
	/// </summary>
	/// <param name="order"></param>
	public void BattleOrderStart_bw(int order)
	{
		// The order being fought is recorded from the current order. The main player is looked up
		// lazily by the client role id when it is not already cached.
		_battleMgrStatus = -1;
		_currentAttackBattleSceneOrder = _currentBattleSceneOrder;
		if(_mainPlayerObject == null){
            _mainPlayerObject = GetActorObject_bw(Game.ClientRoleInfo.role_id);
		}
		if(_mainPlayerObject != null){			
			if(_mainPlayerObject.Valid){
				_mainPlayerObject.Working = true;
                //判断是否需要自动战斗
                PlayerOperatorMgr_bw operatorMgr = _mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>();
                // When the operator is disabled, input is re-enabled only if auto-fight is off.
                // Role is cleared in both cases.
                if (operatorMgr != null && !operatorMgr.OperateEnable_bw)
                {
                    if (!_autoFight)
                        operatorMgr.OperateEnable_bw = true;
                    operatorMgr.Role = false;
                }
			}else{
                // If the main player exists but is not valid, the map's left bound is set for this
                // order instead of resuming the player.
                SetBattleMapLeftRange_bw(order);
            }
		}
		// Only enemies are resumed here. Friends other than the main player keep their current
		// Working state.
		if(_enemyList!=null){
			foreach (ActorObjectPojo_bw enemy in _enemyList.Values) {
				if(enemy!=null && enemy.Valid){
					enemy.Working = true;		
				}		
			}
		}
        _gameBegin = true;

        if (_battlePlayMessage != null)
        {
            _battlePlayMessage.Visible = false;
        }
    }
	
	public void BattleStopPause_bw()
	{		
		// Unlike BattlePause_bw, this stops only the enemies and the main player, not other
		// friends. The main player is handled even when it is not valid.
		_gameBegin = false;		
		if(_enemyList!=null){
			//停止遍历所有玩家动作
			foreach (ActorObjectPojo_bw enemy in _enemyList.Values) {
				if(enemy!=null && enemy.Valid){
					if (enemy._actionMgr.CurrentActionStatus!=(int)EnumFighterAction.DEAD) {
						enemy._moveMgr.StopMove_bw ();
					}
					enemy.Working = false;				
				}
			}
		}
		if(_mainPlayerObject!=null){
			if (_mainPlayerObject._actionMgr.CurrentActionStatus!=(int)EnumFighterAction.DEAD) {
                _mainPlayerObject._moveMgr.StopMove_bw();
			}
			_mainPlayerObject.Working = false;	
		}
		
	}

    private bool SwithBattleSceneTest_bw(int oid)
    {
        // Returns true only for a positive oid with at least one goods manager on that segment
        // whose cargo type is TRIGGER.
        if(oid > 0){
            if(_goodsList != null){
                foreach(GoodsMgr_bw mgr in _goodsList){
                    if(mgr != null && mgr.BattleSceneOrderId == oid && mgr.Data.CargoType == (int)CargoEffectEnum.TRIGGER){
                        return true;
                    }
                }
            }
        }
        return false;
    }
	
	/// <summary>
    /// 战场通关结束游戏
	/// </summary>
	public void BattleEnvironmentEnd_bw(int res, int star, int time, int count)
    {
		_battleMgrStatus = -1;
        // A res of 1 is a win. Every other value takes the failure path. Both paths report the
        // result, with the room id and the main player's _anyMoney, before any local UI changes.
        if (res == 1)
		{
            _gameEnd = true;
            GameSendMsg.MutiplePveServerEnd_bw(1, Game.CurSceneAttrInfo.RoomId, _mainPlayerObject._anyMoney);

            BattleWin_bw();
        }
        else
        {
            // On failure, the summary opens at once with the time, combo, count, star and kill
            // list. The battle is then marked ended and paused.
            GameSendMsg.MutiplePveServerEnd_bw(0, Game.CurSceneAttrInfo.RoomId, _mainPlayerObject._anyMoney);
            if(_musicChoose != null){
                _musicChoose.PlayFailMusic();
            }
            if (_exitBtnObj != null)
                _exitBtnObj.SetActiveRecursively(false);
            if (_summaryUINew != null)
                _summaryUINew.Open(false, time, _maxComboCount, count, star, _monsterDeadList, _battlePlayType);
            _gameEnd = true;
            BattlePause_bw();
		}
        // Rebirth objects are destroyed after both outcomes.
        if (_battleMultipeReborn != null)
        {
            _battleMultipeReborn.DestroyAll_bw();
        }
    }

    public void BattleVSPlayerTimeEnd_bw()
    {
        // The current time is clamped to the total so the timer reads as expired before both sides
        // are reported.
        _battleCurrentTime = _battleTotalTime;
        BattlePause_bw();
        GameSendMsg.PvpGameInfo_bw(_friendList, _enemyList);
    }

	public int GetLiveFriendCount_bw(){
		// Counts only non-null, valid friends. It returns 0 when the list is null.
		int count = 0;
		if (_friendList != null)
		{
			foreach (ActorObjectPojo_bw info in _friendList.Values)
			{
				if (info != null && info.Valid)
				{
					count++;
				}
			}
		}
		return count;
	}

    public void BattleVSPlayerGameEnd_bw(int MonStyle, List<StructReward> awardlist)
    {
        _awardlist = awardlist;
        BattlePause_bw();
        _battleMgrStatus = -1;
        if (_musicChoose != null)
        {
            _musicChoose.PlayWinMusic();
        }
        _battlePlayerFrientNum = 0;
        // flag decides whether the PVP summary opens here. On a loss, or with no friend list, it
        // stays true.
        bool flag = true;
        if (_friendList != null && MonStyle == (int)BattleResultEnum.WIN)
        {
            // In the first pass, valid friends have their name labels hidden and those with a win
            // manager are counted.
            flag = false;
            foreach (ActorObjectPojo_bw friend in _friendList.Values)
            {
                if (friend != null)
                {
                    if (friend.Valid)
                    {
                        if (friend._displayName != null)
                        {
                            friend._displayName.Visible = false;
                        }

                        if (friend._winMgr != null)
                        {
                            _battlePlayerFrientNum++;
                        }
                    }
                }
            }
            // The second pass numbers the win managers 1..N out of the total. For example, three
            // valid friends get calls (1,3), (2,3) and (3,3), each given BattleWin_bw as a
            // callback.
            int frientIndex = 0;
            foreach (ActorObjectPojo_bw friend in _friendList.Values)
            {
                if (friend != null)
                {
                    if (friend.Valid)
                    {
                        if (friend._winMgr != null)
                        {
                            frientIndex++;
                            friend._winMgr.BattleWin_bw(BattleWin_bw, frientIndex, _battlePlayerFrientNum);
                        }
                    }else if(friend != null && friend.SessionId == Game.ClientRoleInfo.role_id && !friend.Valid){
                        // If the local player's own actor is present but no longer valid, it plays
                        // no win animation, so the summary is opened directly.
                        flag = true;
                    }
                }
            }
        }

        // Whenever the summary opens here, the fail music is played after the win music started
        // above.
        if (flag)
        {
            _pvpSummary.BattleVSPlayerOpen_bw(MonStyle == (int)BattleResultEnum.WIN, awardlist);
            if (_musicChoose != null)
            {
                _musicChoose.PlayFailMusic();
            }
        }
        // Send delay is switched back off once the PVP battle is over.
        Game.ClientNetWork.SetSocketSendNoDeley(false);
    }
	
	/// <summary>
    /// 战场格效果初始化
	/// </summary>
	private void BattleSceneCellInit_bw(int index)
	{
		// The index is zero-based and must be below both _battleMapTotalOrder and the segment
		// count. _currSceneObject is stored for use elsewhere.
		if(index >= 0 && index < _battleMapTotalOrder && _battleSceneSegments != null && _battleSceneSegments.Count > index){
            _currSceneObject = _battleSceneSegments[index] as JSONObject;
			//每格战场大小
			if(_currSceneObject != null){
			    //计算地图宽度
                if (_currSceneObject.ContainsKey("LineNum") && _battleMoveRange != null)
                {
                    // This width divides the move range's horizontal span, RightMax - LeftMax,
                    // rather than _currentBattleMapLength. For example, a span of 60 over 6
                    // columns gives 10.
                    _battleMapGridWidth = (_battleMoveRange.RightMax - _battleMoveRange.LeftMax) / Convert.ToInt32(_currSceneObject["ColumnNum"]);
                }

			    //计算地图高度
			    if(_currSceneObject.ContainsKey("ColumnNum")){
					_battleMapGridHeight = (_battleMoveRange.TopMax-_battleMoveRange.BottomMax)/Convert.ToInt32(_currSceneObject["LineNum"]);
				}
			}
		}
	}

    public void BattleMultiplayerInitEnd_bw()
    {
        BattleWaitingOtherPlayer_bw();
        // Setting the start flag here means the next BattleMultiplayerStart_bw call begins at
        // once. The server is told that this client has loaded the room copy.
        _battleMgrStatus = (int)BattlePlayMgrEnum.Readying;
        _ifGameBeginAfterGameStart = true;
        GameSendMsg.MutiplePveRoomCopyLoad_bw(Game.CurSceneAttrInfo.RoomId);
    }

    public void BattleWaitingOtherPlayer_bw()
    {
        if (_battlePlayMessage != null)
        {
            // The waiting message is the configured text 6001.
            _battlePlayMessage.BattlePlayMsgDisplay(ExlDataMgr.GetText(GCGameText_bw.GC_Text_6001));
        }
    }

    /// <summary>
    /// 多人关卡模式初始化
    /// </summary>
    private void BattleMultiplayerInit_bw()
    {
        //读关卡 非pvpmgr
        if (BattleType == (int)BattleTypeEnum.Multiplayer)
        {
            _gameBegin = false;
 			BattleSceneConfigInit_bw();

            // Each player info is mapped from its profession to a role id. Entries that map to 0
            // or less, or that have no role row, are skipped.
            if (Game.PlayerInfoList != null && Game.PlayerInfoList.Count > 0)
			{
                int playerIndex = 0;
                foreach (StructPlayerInfo info in Game.PlayerInfoList)
				{
                    if (info != null)
                    {
                        int PlayerId = PlayerPojo_bw.GetPlayerByOccupation(info.profession);
                        if (PlayerId > 0)
                        {
                            PlayerPojo_bw po = CreatePlayerPo_bw(PlayerId);

                            if (po != null)
                            {
                                // The local player is built from client-side role, skill and
                                // battle data. Other players use the values sent in their info.
                                if (info.role_id == Game.ClientRoleInfo.role_id)
                                {
                                    po.ValidSkillList = Game.RoleSkillList.GetValidSkillList();
                                    po.SetPlayerData(Game.ClientRoleInfo);
                                    po.SetFightData(Game.RoleBattleData.Battle);
                                }
                                else
                                {
                                    po.SetPlayerData(info);
                                    po.SetFightData(info.fightAttr);
                                    po.ParseSkills(info.skills);
                                }
                                int bodyId = info.body;
                                int weaponId = info.weapon;
                                // A fashion id replaces the body and gives its own weapon. If the
                                // fashion table has no weapon, 0 or less, the original weapon is
                                // kept.
                                if (info.fashion_id > 0)
                                {
                                    bodyId = info.fashion_id;
                                    weaponId = ExlField_Fashion.GetFashionWeapon(bodyId);
                                    if (weaponId <= 0){
                                        weaponId = info.weapon;
                                    }
                                }
                                // All players are placed as friends. playerIndex counts only the
                                // players actually created, so skipped entries leave no gap in
                                // positions.
                                InitFriendActorPo_bw(Game.PlayerInfoList.Count, -1, info.role_id, po, playerIndex, GetEquipName_bw(bodyId, (int)BodyWaponNumEnum.BODY), GetEquipName_bw(weaponId, (int)BodyWaponNumEnum.WEAPON), info.beast);
                                if (info.fashion_id > 0 && _friendList.ContainsKey(info.role_id))
                                {
                                    _friendList[info.role_id].FashionAddSpeed_bw(info.fashion_id);
                                }
                                // The local player gets no side-panel entry. Only teammates are
                                // added to the left panel.
                                if (info.role_id != Game.ClientRoleInfo.role_id)
                                {
                                    CreatePlayerDataUI_bw(_leftPlayerInfoPanel, (int)BattleSideEnum.LEFT, info.role_id, po);
                                }
                                playerIndex++;
                            }
                        }
                    }
				}
				
                // The first segment's actors are loaded and paused before the goal text is shown.
                // The battle then stays paused until a start call.
                BattleSceneBeforeInit_bw();
                if (_battlePlayType == (int)BattlePlayTypeEnum.TIME_BATTLE && _battlePlayText != null)
                {
					_battlePlayText.BattlePlayTimeDisplay_bw(_battleTotalTime/1000.0f, _battleTotalMonster);
                }
                else if (_battlePlayType == (int)BattlePlayTypeEnum.KILL_BATTLE_TOTAL || _battlePlayType == (int)BattlePlayTypeEnum.KILL_BOSS_IN_LIMITTIME)
                {
                    if (_battlePlayText != null)
                    {
                        _battlePlayText.BattlePlayAttackDisplay_bw(_battleTotalMonster);
                    }
                }
                _ifWinInTheEnd = false;
                // The final win is reset and the battle paused once more after all actors exist.
                BattlePause_bw();
            }
        }
    }

    private void BattleVSPlayerInited_bw()
	{
		//pvp
		if (BattleType == (int)BattleTypeEnum.Ai || BattleType == (int)BattleTypeEnum.TeamBattlePVPpart)
		{
            // AI and team-PVP battles use a total time of 180. Every player info is placed on the
            // enemy side.
            _battleTotalTime = 180;
            if (Game.PlayerInfoList != null && Game.PlayerInfoList.Count > 0)
			{
                int playerIndex = 0;
                int UIIndex = 0;
                // All opponents share one UI slot: 1 when there is more than one player, otherwise
                // 0.
                if (Game.PlayerInfoList.Count > 1)
                {
                    UIIndex = 1;
                }

				foreach (StructPlayerInfo info in Game.PlayerInfoList)
				{
                    if (info != null)
                    {
                        int PlayerId = PlayerPojo_bw.GetPlayerByOccupation(info.profession);
                        if (PlayerId > 0)
                        {
                            PlayerPojo_bw po = CreatePlayerPo_bw(PlayerId);

                            if (po != null)
                            {
                                po.SetPlayerData(info);
                                po.SetFightData(info.fightAttr);
                                po.ParseSkills(info.skills);
                                int bodyId = info.body;
                                int weaponId = info.weapon;
                                if (info.fashion_id > 0)
                                {
                                    bodyId = info.fashion_id;
                                    weaponId = ExlField_Fashion.GetFashionWeapon(bodyId);
                                    if (weaponId <= 0) {
                                        weaponId = info.weapon;
                                    }
                                }
                                InitEnemyActorPo_bw(3, (int)BattleVSIndexEnum.OneVSOne, info.role_id, po, playerIndex, GetEquipName_bw(bodyId, (int)BodyWaponNumEnum.BODY), GetEquipName_bw(weaponId, (int)BodyWaponNumEnum.WEAPON), info.beast);
                                CreatePlayerDataUI_bw(_rightPlayerInfoPanel, UIIndex, info.role_id, po);
                                if (info.fashion_id > 0 && _enemyList.ContainsKey(info.role_id))
                                {
                                    _enemyList[info.role_id].FashionAddSpeed_bw(info.fashion_id);
                                }
                                playerIndex++;
                            }
                        }
                    }
				}
			}

			if(_battlePlayText != null){
				_battlePlayText.BattlePlayTimeDisplay_bw(_battleCurrentTime);
			}

            // This goes through the two-call start handshake, so the fight starts only if the
            // other side of the handshake already fired.
            BattleVSAiEnd_bw();
		}
	}

    private void CreatPlayerList_bw(int beginIndex, int MonStyle)
    {
        // beginIndex must be a valid list index. Players are taken every second entry from it: 0
        // gives 0, 2, 4… and 1 gives 1, 3, 5…
        if (beginIndex >= 0 && beginIndex < Game.PlayerInfoList.Count)
        {

            int playListIndex = 0;
            // The side that starts at index 0 gets body index -1, and the side at index 1 gets 1.
            int bodyIndex = 1;
            if (beginIndex <= 0)
            {
                bodyIndex = -1;
            }
            // Team size is passed as half the player count. Six players give 3 per side.
            for (int i = beginIndex; i < Game.PlayerInfoList.Count; i = i + 2)
            {
                StructPlayerInfo info = Game.PlayerInfoList[i];
                if (info != null)
                {
                    int PlayerId = PlayerPojo_bw.GetPlayerByOccupation(info.profession);
                    if (PlayerId > 0)
                    {
                        PlayerPojo_bw po = CreatePlayerPo_bw(PlayerId);
                        if (po != null)
                        {
                            if (Game.ClientRoleInfo != null && po != null && Game.ClientRoleInfo.role_id == info.role_id)
                            {
                                po.ValidSkillList = Game.RoleSkillList.GetValidSkillList();
                            }
                            po.SetPlayerData(info);
                            po.SetFightData(info.fightAttr);
                            if (Game.ClientRoleInfo.role_id != info.role_id)
                            {
                                po.ParseSkills(info.skills);
                            }
                            int UIIndex = 0;

                            // With more than two players in total, the UI uses the 3v3 front slot.
                            // Otherwise it uses 0.
                            if (_battlePlayerCount > (int)BattlePlayCountEnum.OneVSOne * 2)
                            {
                                UIIndex = (int)BattleVSIndexEnum.ThreeVSThree_Front;
                            }
                            int bodyId = info.body;
                            int weaponId = info.weapon;
                            if (info.fashion_id > 0)
                            {
                                bodyId = info.fashion_id;
                                weaponId = ExlField_Fashion.GetFashionWeapon(bodyId);
                                if (weaponId <= 0) {
                                    weaponId = info.weapon;
                                }
                            }
                            // MonStyle 0 builds friends on the left panel, skipping the local
                            // player. Any other value builds enemies on the right panel.
                            if (MonStyle == 0)
                            {
                                InitFriendActorPo_bw(Game.PlayerInfoList.Count / 2, bodyIndex, info.role_id, po, playListIndex, GetEquipName_bw(bodyId, (int)BodyWaponNumEnum.BODY), GetEquipName_bw(weaponId, (int)BodyWaponNumEnum.WEAPON), info.beast);
                                if (info.role_id != Game.ClientRoleInfo.role_id)
                                {
                                    CreatePlayerDataUI_bw(_leftPlayerInfoPanel, UIIndex, info.role_id, po);
                                }
                            }
                            else
                            {
                                InitEnemyActorPo_bw(Game.PlayerInfoList.Count / 2, bodyIndex, info.role_id, po, playListIndex, GetEquipName_bw(bodyId, (int)BodyWaponNumEnum.BODY), GetEquipName_bw(weaponId, (int)BodyWaponNumEnum.WEAPON), info.beast);
                                CreatePlayerDataUI_bw(_rightPlayerInfoPanel, UIIndex, info.role_id, po);
                            }
                            // The role is looked up in both dictionaries, because the same code
                            // fills either side.
                            if (info.fashion_id > 0)
                            {
                                if (_friendList != null && _friendList.ContainsKey(info.role_id))
                                {
                                    _friendList[info.role_id].FashionAddSpeed_bw(info.fashion_id);
                                }
                                if (_enemyList != null && _enemyList.ContainsKey(info.role_id))
                                {
                                    _enemyList[info.role_id].FashionAddSpeed_bw(info.fashion_id);
                                }
                            }
                            playListIndex++;
                        }
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// 战斗场景开始
	/// </summary>
	private void BattleScenePlay_bw()
	{
		// The battle begins first, and then the fight and ready prompts are destroyed.
		BattleSceneBegin_bw();
		BattleGameBeginDestory_bw();
	}

    public void BattleSceneBegin_bw()
    {
        // The timer, the hit counter and the start time are reset before the actors are resumed.
        _battleCurrentTime = 0;
        _beAttackedCount = 0;
        _beginGameTime = 0;
        // Unlike the pause methods, this sets Working on every non-null actor without checking
        // Valid. It also enables their camera managers.
        if (_friendList != null)
        {
            foreach (ActorObjectPojo_bw hero in _friendList.Values)
            {
                if (hero != null)
                {
                    hero.Working = true;
                    if(hero.CameraMgr_bw != null){
                        hero.CameraMgr_bw.Working = true;
                    }
                }
            }
        }

        if (_enemyList != null)
        {
            foreach (ActorObjectPojo_bw enemy in _enemyList.Values)
            {
                if (enemy != null)
                {
                    enemy.Working = true;
                    if (enemy.CameraMgr_bw != null)
                    {
                        enemy.CameraMgr_bw.Working = true;
                    }
                }
            }
        }
		
        // The PVE battle types get a fresh kill list, resume play and begin the spawn order from
        // 0.
        if (BattleType == (int)BattleTypeEnum.Multiplayer || BattleType == (int)BattleTypeEnum.Environment || BattleType == (int)BattleTypeEnum.TeamBattlePVEpart)
        {
            _monsterDeadList = new List<StructMonsterCount>();
			_needBushMonster = false;
            BattlePauseStart_bw();
			BattleSceneOrderBegin_bw(0);
			
			// Monsters are pushed for server-run multiplayer, single-player environment and team
			// PVE. Multiplayer without a server instead restarts its segment monster index at 0.
			if((BattleType == (int)BattleTypeEnum.Multiplayer && Game.CurSceneAttrInfo.IfPveDuorenServer) || (BattleType == (int)BattleTypeEnum.Environment) || (BattleType == (int)BattleTypeEnum.TeamBattlePVEpart)){
				_needBushMonster = true;
			}
			if(BattleType == (int)BattleTypeEnum.Multiplayer && !Game.CurSceneAttrInfo.IfPveDuorenServer){
				_currentSegmentMonsterIndex = 0;
			}
        }

        // While a dialog panel is showing, _gameBegin stays false. _ifGameBeginFlag is set either
        // way.
        if (_dialogPanelUI == null || !_dialogPanelUI.gameObject.active)
        {
            _gameBegin = true;
        }
        _ifGameBeginFlag = true;
    }

    public void BattleGameBeginDestory_bw()
    {
        DestoryBattleFight_bw();
        DestoryBattleReady_bw();
    }
	
    private void BattleVSPlayerInit_bw()
    {
        if (BattleType == (int)BattleTypeEnum.Player)
        {
			// Player PVP starts its total time at 0 and needs at least two player infos.
			_battleTotalTime = 0;
            if (Game.PlayerInfoList != null && Game.PlayerInfoList.Count >= 2)
            {
                int playerIndex = 0;
                int leftIndex = 0;
				int rightIndex = 0;                
				_battlePlayerCount = Game.PlayerInfoList.Count;

                foreach (StructPlayerInfo info in Game.PlayerInfoList)
                {
                    if (info != null)
                    {
						// playerIndex is the 1-based position among non-null infos. If the local
						// player is found at an odd position, leftIndex is 0 and friends come from
						// list indices 0, 2, 4…; an even position puts friends on 1, 3, 5….
						playerIndex ++;
                        if (info.role_id == Game.ClientRoleInfo.role_id)
                        {							
							if(playerIndex % 2 == 0){
								leftIndex = 1;
								rightIndex = 0;
							}else{
								leftIndex = 0;
								rightIndex = 1;
							}
                            break;
                        }
                    }
                }
                // If the local player is not found, both indices stay 0, so no actors are built
                // and the status is left unchanged.
                if (leftIndex != 0 || rightIndex != 0)
                {
					CreatPlayerList_bw(leftIndex, 0);
					CreatPlayerList_bw(rightIndex, 1);
					_battleMgrStatus = (int)BattlePlayMgrEnum.Normal;
                }

				if(_battlePlayText != null){
					_battlePlayText.BattlePlayTimeDisplay_bw(_battleTotalTime);
				}
            }
        }
    }
	
	public void BattleGameStart_bw()
	{
		// Dispatches to the start method for the battle type. Each of them follows the two-call
		// handshake.
		if(BattleType == (int)BattleTypeEnum.Environment || BattleType == (int)BattleTypeEnum.TeamBattlePVEpart){
			BattleVSEnvironmentEnd_bw();			
		}else if(BattleType == (int)BattleTypeEnum.Multiplayer){
          BattleMultiplayerStart_bw();
        }else if(BattleType == (int)BattleTypeEnum.Ai || BattleType == (int)BattleTypeEnum.TeamBattlePVPpart){
			BattleVSAiEnd_bw();
		}else if(BattleType == (int)BattleTypeEnum.Player){
			// -10 tells BattleVSPlayerPlay_bw to keep the current total time.
			BattleVSPlayerPlay_bw(-10);
		}
		
		// The main player falls back to the friend entry keyed by the client role id.
		if(_mainPlayerObject == null && _friendList != null){
			_mainPlayerObject = _friendList[Game.ClientRoleInfo.role_id];
		}
		if(_mainPlayerObject != null){
			//pvp组队部分单独处理血量
			if(!Singleton<Game>.Instance._TeamBattlePVP){
				// Outside team PVP, the main player's fight data is reloaded from the client's
				// battle data. Team PVP keeps the health it was given.
				_mainPlayerObject._beAttackMgr.Data.SetFightData(Game.RoleBattleData.Battle);
				if(BattleType == (int)BattleTypeEnum.Player || BattleType == (int)BattleTypeEnum.Ai || BattleType == (int)BattleTypeEnum.TeamBattlePVPpart){
					// In the PVP types, blood is multiplied by ten, so 500 becomes 5000, before
					// life is initialised.
					_mainPlayerObject._beAttackMgr.Data.Blood *= 10;
				}
			}
		    _mainPlayerObject._beAttackMgr.LifeInit_bw();
		}
	}
	
	public void BattleVSPlayerInitEnd_bw()
	{
		BattleWaitingOtherPlayer_bw();
		// Team PVP reports its land and team id. Other PVP reports a plain game load.
		if(Singleton<Game>.Instance._TeamBattlePVP)
		{
			GameSendMsg.TeamBattlePVPLoaded(Singleton<Game>.Instance._TeamBattleLand.landId,Singleton<Game>.Instance._TeamBattlePVPTeamId);
		}
		else
		{
		   GameSendMsg.PvpGameLoad_bw();
		}
	}
	
	public void BattleVSAiEnd_bw()
	{
		BattlePause_bw();
        // The fight intro plays only when the flag was already set by the other half of the
        // handshake. The battle stays paused either way.
        if (_ifGameBeginAfterGameStart)
        {
            //游戏开始播放
            BattlePlayFight_bw();
        }
        // The flag is left true so the second of the two calls starts the battle.
        _ifGameBeginAfterGameStart = true;
	}

    public void BattleVSEnvironmentEnd_bw()
    {
        if (_ifGameBeginAfterGameStart)
        {
            BattleSceneBegin_bw();
            // The ready animation plays only when it is allowed and has not played yet.
            if (IfReadyCanBegin && !IfReadyPlayed)
            {
                BattleReadyPlay_bw();
            }

        }
        _ifGameBeginAfterGameStart = true;
    }
	
	public void BattleMultiplayerStart_bw()
    {
		// Only on the second half of the handshake does this hide the waiting message, begin the
		// scene and play the ready animation.
		if(_ifGameBeginAfterGameStart){
			_battleMgrStatus = -1;
			if(_battlePlayMessage != null && _battlePlayMessage.Visible){
				_battlePlayMessage.Visible = false;
			}
			//开始场景类型关Ready字样时间
			BattleSceneBegin_bw();
			//播放QTE Ready动画
			BattleReadyPlay_bw();
		}
		_ifGameBeginAfterGameStart = true;
    }
	
	public void BattleVSPlayerPlay_bw(int time){
		// -10 is a sentinel that keeps _battleTotalTime. Any other value replaces it.
		if(time != -10){
			_battleTotalTime = time;
		}
		if(_ifGameBeginAfterGameStart){
			_battleMgrStatus = -1;
			if(_battlePlayMessage != null && _battlePlayMessage.Visible){
				_battlePlayMessage.Visible = false;
			}
			BattlePlayFight_bw();
		}
		_ifGameBeginAfterGameStart = true;
	}
	
	public string GetEquipName_bw(int eid, int MonStyle)
	{		
		if(eid > 0){
			// Each slot caches one id and name pair. A repeat lookup of the same id returns the
			// cached name without touching the table, unless the cached name is empty.
			if(MonStyle == (int)BodyWaponNumEnum.BODY && _bodyId == eid && _bodyName != null && _bodyName != string.Empty){
				return _bodyName;
			}
			if(MonStyle == (int)BodyWaponNumEnum.WEAPON && _weaponId == eid && _weaponName != null && _weaponName != string.Empty){
				return _weaponName;
			}
			// If the avatar field is missing, or eid is 0 or less, this returns null and the cache
			// is left as it was.
			if(ExlDataMgr.GameEquip != null)
			{
				ExlRow_bw gameEquipRow = ExlDataMgr.GameEquip.GetRowByIndex(eid);
				if(gameEquipRow.GetRowField(ExlField_GameEquip.Avatars) != null)
				{
					string equipName =  gameEquipRow.GetRowField(ExlField_GameEquip.Avatars).ToString();
					// Any MonStyle other than BODY is cached in the weapon slot.
					if(MonStyle == (int)BodyWaponNumEnum.BODY){
						_bodyName = equipName;
						_bodyId = eid;
					}else{
						_weaponName = equipName;
						_weaponId = eid;
					}
					return equipName;
				}
			}
		}
		return null;
	}

    private void CreatePlayerDataUI_bw(UIPlayerDataPanel_bw panel, int MonStyle, long session, PlayerPojo_bw po)
    {
        if (panel != null)
        {
			// The bar defaults to almost full. In team PVP it shows remaining over maximum blood,
			// so 300 of 1000 gives 0.3.
			float yellowNum = 0.999999f;
			if(Singleton<Game>.Instance._TeamBattlePVP){
				yellowNum = (float)po.LastBlood/(float)po.Blood;
			}
            UIPlayerData_bw obj = panel.AddPlayerInfo_bw(MonStyle, session, po.Name, po.B_Level, yellowNum);
            if (obj != null)
            {
                obj.SetPlayerHeadImg_bw(po.Head_Tex);
            }
        }
    }

    //战场上攻击范围管理
    public AttackRangeHandle_bw AttackRangeMgr {
        get {
            return _attackRangeHandle;
        }
    }

    //渡劫子弹初始化
    public void BulletListInit_bw()
    {
        // Builds _bulletInitCount bullets from the prefab, at the prefab's position and rotation.
        // The dictionary is created on first use, and later calls add more bullets.
        GameObject itemObj = GetBattleBulletPrefab_bw();
        if (itemObj != null)
        {
            Transform originDummyTransform = itemObj.transform;
            if (_bulletList == null)
            {
                _bulletList = new Dictionary<long, BulletMgr_bw>();
            }
            for (int nn = 0; nn < _bulletInitCount; nn++)
            {
                GameObject curGameObj = (GameObject)Instantiate(itemObj, originDummyTransform.position, originDummyTransform.rotation);
                BulletMgr_bw info = curGameObj.GetComponent<BulletMgr_bw>();
                // Ids continue from the current count. With 5 bullets already present, the new
                // ones get 6, 7 and so on.
                info.SessionId = _bulletList.Count + 1;
                if(BattleType == (int)BattleTypeEnum.Player || BattleType == (int)BattleTypeEnum.Multiplayer){
                    info.IfSendMessage = true;//可以用来服务器判断伤害
                }
                // Each bullet is stopped before it is pooled, so it starts idle.
                info.Stop();
                _bulletList.Add(info.SessionId, info);
            }
        }
    }
	
	public ActorObjectPojo_bw GetActorObject_bw(long sessionId)
	{
		if(sessionId > 0){
			// Friends are checked before enemies. A session id of 0 or less, or one not found,
			// gives null.
			if(_friendList != null && _friendList.ContainsKey(sessionId)){
				return _friendList[sessionId];
			}else if(_enemyList != null && _enemyList.ContainsKey(sessionId)){
				return _enemyList[sessionId];
			}
		}
		return null;
	}
	
	public PlayerPojo_bw CreatePlayerPo_bw(int id)
	{
		// Returns null for an id of 0 or less, a missing role table, or a missing row. Otherwise
		// the new pojo is filled from the role row.
		if(id>0 && ExlDataMgr.Role!=null)
		{
			ExlRow_bw roleRow = ExlDataMgr.Role.GetRowByIndex(id);
			if(roleRow != null){
				PlayerPojo_bw po = new PlayerPojo_bw();
				po.LoadConfig_bw(ExlDataMgr.Role, roleRow);
				return po;
			}
		}
		return null;
	}
}
