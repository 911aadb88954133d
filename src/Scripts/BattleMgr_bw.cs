/*
 * Sets up the local player for a battle, loads battle JSON to hide pooled monsters and goods,
 * spawns and tracks enemies by session ID, and tears everything down on exit. PlayerInit_bw fills
 * the player's data object from role info and equipment, then creates the player actor.
 * LoadBattleDataAsset_bw passes each entry to LoadBattleDataPlayer_bw, which sends each "Monster"
 * item to either the goods or the monster loader. AddBattleBeforMonster_bw (local) and
 * AddBattleMonsterMessage_bw (network) put spawned monsters into _enemyList, and
 * RefeshBattleScene_bw and CurrentBattleScenePoUpdate_bw control how many are added per segment.
 * The Destory* methods null each field after cleanup, so calling one again does nothing and lazy
 * creators can rebuild the field later.
 */
using UnityEngine;
using System;
using System.Timers;
using System.Collections.Generic; 
using EasyMotion2D;

public partial class BattleMgr_bw : MonoBehaviour 
{   
	/// <summary>
	/// Builds the data object for _professionId, works out two avatar strings from the equipment
	/// bag, creates the player actor for the battle type, then sets up the scene and the play-type
	/// HUD.
	/// </summary>
	private void PlayerInit_bw()
	{
        PlayerPojo_bw playerPO = GetBattlePlayerPo_bw(_professionId);
        // Role data, skills and fight data are copied in only when both the role info and the data
        // object exist.
        if (Game.ClientRoleInfo !=null && playerPO != null)
        {
          playerPO.ValidSkillList = Game.RoleSkillList.GetValidSkillList(); 
            playerPO.SetPlayerData(Game.ClientRoleInfo);
            playerPO.SetFightData(Game.RoleBattleData.Battle);
        }
		string weaponfashion = string.Empty;
		string weapon = string.Empty;
		ClientItem clientItemFashion = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
		ClientItem clientItemWeapon = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        ClientItem clientItemBody = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
		// With a fashion item, weapon holds the fashion's own name (flag 0), and weaponfashion
		// holds its linked weapon's name (flag 1) or the real weapon's avatar. Without fashion,
		// weaponfashion comes from the weapon slot and weapon from the body slot. An empty slot
		// leaves the string empty.
		if (clientItemFashion != null && clientItemFashion.Const != null) 
		{
			weapon = GetEquipName_bw(clientItemFashion.GetItemID_bw(), 0);
			int fashionWeaponId = ExlField_Fashion.GetFashionWeapon(clientItemFashion.GetItemID_bw()); 
			if (fashionWeaponId > 0) 
			{ 
				weaponfashion = GetEquipName_bw(fashionWeaponId, 1);
			} 
			else 
 			{ 
                // The fashion has no linked weapon (ID 0 or below), so the equipped weapon's
                // avatar is used.
                if (clientItemWeapon != null)
                {
  					weaponfashion = clientItemWeapon.Const.GetEquipAvatar_bw();
                }
			} 
		} 
		else 
		{ 
			if (clientItemWeapon != null && clientItemWeapon.Const != null) 
			{
                weaponfashion = clientItemWeapon.Const.GetEquipAvatar_bw(); 
			} 
            if (clientItemBody != null && clientItemBody.Const != null)
			{ 
                weapon = clientItemBody.Const.GetEquipAvatar_bw();
			} 
		} 

        //创建玩家模型
        if (BattleType == 0 || BattleType == 4)
		{
			// Battle types 0 and 4 pass 3 as the first argument, types 3 and 5 pass 2, and any
			// other type creates no local actor here.
			InitFriendActorPo_bw(3, -1, Game.ClientRoleInfo.role_id, playerPO, 0, weapon, weaponfashion, Game.ClientRoleInfo.beast);
		}
        else if (BattleType == 3 || BattleType == 5)
        {
			InitFriendActorPo_bw(2, -1, Game.ClientRoleInfo.role_id, playerPO, 0, weapon, weaponfashion, Game.ClientRoleInfo.beast);
        }
		if (clientItemFashion != null && clientItemFashion.Const != null) 
		{
            int fashionId = clientItemFashion.GetItemID_bw(); 
			// Applies a speed bonus keyed by the fashion item's ID.
			_mainPlayerObject.FashionAddSpeed_bw(fashionId);
		}

		//创建战斗场景
		if (BattleType == 0 || BattleType == 1 || BattleType == 4)
		{ 
            // Scene pre-initialisation runs only for battle types 0, 1 and 4.
            BattleSceneBeforeInit_bw();
		}

        if (_battlePlayType == 1 && _battlePlayText != null)
        {
            // Play type 1 shows the time limit in seconds: _battleTotalTime is in milliseconds, so
            // 90000 displays as 90. Type 2 shows the monster total and type 4 the escape count.
            _battlePlayText.BattlePlayTimeDisplay_bw(_battleTotalTime / 1000f, _battleTotalMonster);
        }
        else if (_battlePlayType == 2 && _battlePlayText != null)
        {
            _battlePlayText.BattlePlayAttackDisplay_bw(_battleTotalMonster);
        }
        else if (_battlePlayType == 4 && _battlePlayText != null)
        {
            _battlePlayText.BattlePlayEscapeDisplay_bw(_totalEscapeMonsters);
        } 
	}
    
	/// <summary>
	/// Each array entry is cast to JSONObject. An entry that is not an object becomes null and is
	/// skipped by LoadBattleDataPlayer_bw.
	/// </summary>
	private void LoadBattleDataAsset_bw(JSONArray json)
	{ 
		if (json != null) 
		{
            for (int i = 0; i < json.Count; i++)
			{ 
				this.LoadBattleDataPlayer_bw(json[i] as JSONObject); 
			} 
		} 
	}
	 
	private void LoadBattleDataPlayer_bw(JSONObject json)
	{
		if (json != null) 
		{
			JSONArray monsterList = json["Monster"] as JSONArray; 
			if (monsterList != null) 
			{
                for (int j = 0; j < monsterList.Count; j++) 
				{ 
                    JSONObject m = monsterList[j] as JSONObject; 
					string monStyle = string.Empty;
					// A missing MonStyle leaves the string empty, so the entry is handled as a
					// monster.
					if (m.ContainsKey("MonStyle")) 
					{
						monStyle = m["MonStyle"].ToString(); 
					}
					if (monStyle == "Cargo") 
					{
						LoadBattleDataGoods_bw(m);
					} 
					else 
					{
						LoadBattleDataMonster_bw(m);
					} 
				} 
			}
		}
	} 
	 
	/// <summary>
	/// Parses one monster-group entry and sets Valid to false on the actor that GetMonsterPo_bw
	/// returns for each positive ID. The parsed object is then released with DestoryAll_bw.
	/// Non-positive IDs are skipped.
	/// </summary>
	private void LoadBattleDataMonster_bw(JSONObject json)
	{
		SceneMonsterPojo_bw po = new SceneMonsterPojo_bw();
		po.ParseJSON(json);
		if (po.IdList != null) 
		{
          foreach(int id in po.IdList) 
			{
				if (id > 0) 
				{
					ActorObjectPojo_bw monsterPo = GetMonsterPo_bw(id); 
					if (monsterPo != null) 
					{
						monsterPo.Valid = false;
					} 
				} 
			} 
			po.DestoryAll_bw();
		}
	} 
	
	private void LoadBattleDataGoods_bw(JSONObject json)
	{
		// MonID is read as text and converted, so non-numeric text throws FormatException.
		int id = Convert.ToInt32(json["MonID"].ToString()); 
		if (id > 0) 
		{ 
			// The goods object is created now but kept hidden.
			GoodsMgr_bw goods = AddBattleGoods_bw(id);
			goods.Visible = false;
		} 
	} 
	 
	/// <summary>
	/// Calls DestroyAll_bw on every enemy, then clears and nulls the dictionary. The spawn methods
	/// create a new one when they next add an enemy.
	/// </summary>
	private void DestoryBattleEnemy_bw()
	{
		if (_enemyList != null) 
		{
			foreach (long key in _enemyList.Keys) 
			{
				_enemyList[key].DestroyAll_bw();
			} 
			_enemyList.Clear(); 
			_enemyList = null;
		} 
	}
	 
	/// <summary>
	/// Entries of _allEnemyList are lists, so each element is destroyed and nulled before its list
	/// is cleared. The right-side info panel is hidden even when there are no enemies.
	/// </summary>
	private void DestoryAllBattleEnemy_bw()
	{
		if (_allEnemyList != null) 
		{
			foreach (int key in _allEnemyList.Keys) 
			{
				if (_allEnemyList[key] != null) 
				{
					for (int i = 0; i < _allEnemyList[key].Count; ++i)
					{
						if (_allEnemyList[key][i] != null) 
						{
							_allEnemyList[key][i].DestroyAll_bw();
                            _allEnemyList[key][i] = null; 
						} 
					} 
					_allEnemyList[key].Clear();
				} 
			} 
			_allEnemyList.Clear(); 
			_allEnemyList = null;
		} 

		if (_rightPlayerInfoPanel != null) 
		{
			_rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();
		} 
	}
	 
	private void DestoryAllBattleGoods_bw()
	{
		if (_goodsList != null) 
		{
			for (int i = 0; i < _goodsList.Count; ++i)
			{
				_goodsList[i].DestroyAll_bw();
			} 
			_goodsList.Clear();
			_goodsList = null;
		} 
	}
	 
	private void DestroyBattleTrap_bw()
	{
		if (TrapMgrList != null) {
			for (int i = 0; i < TrapMgrList.Count; i++) {
				TrapMgrList[i].DestroyAll_bw();
			}
			TrapMgrList.Clear();
			TrapMgrList = null;
		}
	}
	 
	/// <summary>
	/// Null bullet entries are skipped. Every other entry gets DestoryAll_bw before the dictionary
	/// is dropped.
	/// </summary>
	private void DestoryBattleBullet_bw()
	{
		if (_bulletList != null)
		{
			foreach (long key in _bulletList.Keys) 
			{
				if (_bulletList[key] != null)
				{
					_bulletList[key].DestoryAll_bw();
				}
			}
			_bulletList.Clear(); 
			_bulletList = null;
		} 
	}

	/// <summary>
	/// Emitter and bullet lists hold data objects with no destroy step, so clearing and nulling is
	/// enough.
	/// </summary>
	private void DestoryBattleBulletPo_bw()
	{
		if (_emitterPOList != null) 
		{
			_emitterPOList.Clear(); 
			_emitterPOList = null;
		} 
		 
		if (_bulletPOList != null) 
		{
			_bulletPOList.Clear(); 
			_bulletPOList = null;
		} 
	}
	
	/// <summary>
	/// ExitBattleScene_bw assigns a new empty list to this field before sending results, so this
	/// teardown and that reset are independent.
	/// </summary>
	private void DestoryBattleMonsterDead_bw()
	{
		if (_monsterDeadList != null)
		{
			for (int i = 0; i < _monsterDeadList.Count;i++)
			{
				_monsterDeadList[i] = null;
			}
			_monsterDeadList.Clear();
			_monsterDeadList = null;
		}
	}
	 
	/// <summary>
	/// Releases the segment tables that CurrentBattleScenePoUpdate_bw reads, plus the current
	/// scene-object collection.
	/// </summary>
	private void DestoryBattleData_bw()
	{
		if (_battleSceneSegments != null) 
		{
            for (int i = 0; i < _battleSceneSegments.Count; i++)
			{ 
				_battleSceneSegments[i] = null;
			} 
			_battleSceneSegments.Clear(); 
			_battleSceneSegments = null;
		} 
		if (_battleSegmentMonsters != null) 
		{
            for (int i = 0; i < _battleSegmentMonsters.Count; i++) 
			{ 
				_battleSegmentMonsters[i] = null;
			} 
			_battleSegmentMonsters.Clear(); 
			_battleSegmentMonsters = null;
		}
		if (_currSceneObject != null) 
		{
			_currSceneObject.Clear();
			_currSceneObject = null;
		}
	}
	
	/// <summary>
	/// Effect managers need DestoryAll_bw before removal. Their plain data lists are released
	/// separately in DestoryBattleEffectPo_bw.
	/// </summary>
	private void DestoryBattleEffectMgr_bw()
	{
		if (_effectMgrList != null) 
		{
			for (int i = 0; i < _effectMgrList.Count; ++i) 
			{
				_effectMgrList[i].DestoryAll_bw(); 
				_effectMgrList[i] = null;
			} 
			_effectMgrList.Clear(); 
			_effectMgrList = null;
		} 
	}
	
	private void DestoryBattleDeathPo_bw()
	{
		if (_deathPOList != null) 
		{
            for (int i = 0; i < _deathPOList.Count; ++i) 
			{
				_deathPOList[i] = null;
			} 
			_deathPOList.Clear(); 
			_deathPOList = null;
		} 
	}
	
	private void DestoryBattleEffectPo_bw()
	{
		if (_effectPOList != null) 
		{
			for (int i = 0; i < _effectPOList.Count; ++i) 
			{
				_effectPOList[i] = null;
			} 
			_effectPOList.Clear(); 
			_effectPOList = null;
		} 
	}
	
	private void DestoryBattlePrefab_bw()
	{
		if (_prefabList != null) 
		{
			_prefabList.Clear(); 
			_prefabList = null;
		} 
	}
	
	/// <summary>
	/// Empties the cache filled by GetPlayerPo_bw, so the next lookup reloads from the Monsters
	/// table and applies the difficulty again.
	/// </summary>
	private void DestoryBattleMonsterPo_bw()
	{
		if (_monsterPOList != null) 
		{
            for (int i = 0; i < _monsterPOList.Count; ++i) 
			{
				_monsterPOList[i] = null;
			} 
			_monsterPOList.Clear(); 
			_monsterPOList = null;
		} 
	}
	
	/// <summary>
	/// Empties the cache filled by GetBattlePlayerPo_bw.
	/// </summary>
	private void DestoryBattlePlayerPo_bw()
	{
		if (_playerPOList != null) 
		{
            for (int i = 0; i < _playerPOList.Count; ++i) 
			{
				_playerPOList[i] = null;
			} 
			_playerPOList.Clear(); 
			_playerPOList = null; 
		} 
	}
	
	private void DestoryBufferMgr_bw()
	{
		if (_bufferMgrList != null) 
		{
			for (int i = 0; i < _bufferMgrList.Count; ++i) 
			{
				_bufferMgrList[i].DestoryAll_bw();
				_bufferMgrList[i] = null;
			} 
			_bufferMgrList.Clear(); 
			_bufferMgrList = null;
		} 
	}
	
	private void DestoryBattleCombo_bw()
	{
		if (_battlePlayComboText != null) 
		{
			_battlePlayComboText.DestroyAll_bw(); 
			_battlePlayComboText = null;
		} 
	}
	
	/// <summary>
	/// _playerDataUI is also destroyed in DestoryBattlePlayerUIPanel_bw. Whichever runs first
	/// destroys it and the other finds null.
	/// </summary>
	private void DestoryBattleRoleData_bw()
	{
		if (_playerDataUI != null) 
		{
			_playerDataUI.DestroyAll_bw();
			_playerDataUI = null;
		} 
	}
	
	/// <summary>
	/// Destroys both side info panels, the boss panel and the player data panel, nulling each one.
	/// </summary>
	private void DestoryBattlePlayerUIPanel_bw()
	{
		if (_leftPlayerInfoPanel != null) 
		{
			_leftPlayerInfoPanel.DestroyAll_bw();
			_leftPlayerInfoPanel = null;
		} 
		if (_rightPlayerInfoPanel != null) 
		{
			_rightPlayerInfoPanel.DestroyAll_bw();
			_rightPlayerInfoPanel = null;
		} 
		if (_bossDataInfoUI != null) 
		{
			_bossDataInfoUI.DestroyAll_bw();
			_bossDataInfoUI = null;
		} 
		if (_playerDataUI != null) 
		{
			_playerDataUI.DestroyAll_bw();
			_playerDataUI = null;
		} 
	}
	 
	private void DestoryBattleDialogPanel_bw()
	{
		if (_dialogPanelUI != null) 
		{
			_dialogPanelUI.DestroyAll_bw(); 
			_dialogPanelUI = null;
		} 
	}
	 
	/// <summary>
	/// These HUD fields are components, so their whole GameObject is destroyed rather than calling
	/// a DestroyAll_bw method.
	/// </summary>
	private void DestoryBattlePlayText_bw()
	{
		if (_battlePlayText != null) 
		{ 
			Destroy(_battlePlayText.gameObject);
			_battlePlayText = null;
		} 
	}
	
	/// <summary>
	/// The map object is found by its scene name "GameMap" and destroyed, but only when a move
	/// range was set.
	/// </summary>
	private void DestoryBattleMap_bw()
	{
		if (_battleMoveRange != null) 
		{ 
			_battleMoveRange = null;
			GameObject battleGameMap = GameObject.Find("GameMap"); 
			Destroy(battleGameMap); 
		} 
	}
	 
	private void DestoryBattleGoodsPo_bw()
	{
		if (_goodsPOList != null) 
		{ 
			for (int i = 0; i < _goodsPOList.Count; ++i) 
			{
				_goodsPOList[i] = null;
			} 
			_goodsPOList.Clear(); 
			_goodsPOList = null;
		} 
	}
	 
	private void DestoryBattleAttackNum_bw()
	{
		if (_attackNumlist != null) 
		{
			for (int i = 0; i < _attackNumlist.Count; ++i) 
			{
                Destroy(_attackNumlist[i].gameObject); 
                _attackNumlist[i] = null; 
			} 
			_attackNumlist.Clear(); 
			_attackNumlist = null;
		} 
	}
	
	/// <summary>
	/// The field is nulled even when it was already null, so the reference is cleared in every
	/// case.
	/// </summary>
	private void DestoryBattleGO_bw()
	{ 
		if (_battlePlayGOText != null) 
		{ 
			Destroy(_battlePlayGOText.gameObject);
		} 
        _battlePlayGOText = null;
	}
	
	private void DestoryBattleDamageNum_bw()
	{
		// Also checks the component's GameObject before calling DestoryAll_bw.
		if (_damgeNum != null && _damgeNum.gameObject != null) 
		{ 
			_damgeNum.DestoryAll_bw();
			_damgeNum = null;
		} 
	}
	
	private void DestoryBattleMoneyDrop_bw()
	{
		if (_moneyDrop != null) 
		{
			// Money drop gets its own cleanup first and then has its GameObject destroyed.
			_moneyDrop.DestoryAll_bw(); 
			Destroy(_moneyDrop.gameObject);
		} 
        _moneyDrop = null;
	}
	
	private void DestoryBattleSummary_bw()
	{
		if (_summaryUINew != null) 
		{
            Destroy(_summaryUINew.gameObject);
		} 
        _summaryUINew = null;
	}
	 
	private void DestoryBattleFight_bw()
	{
		if (_battlePlayFight != null) 
		{
			Destroy(_battlePlayFight.gameObject); 
        } 
        _battlePlayFight = null;
	}
	
	private void DestoryBattleVSPlayerSummary_bw()
	{
		if (_pvpSummary != null) 
		{
			Destroy(_pvpSummary.gameObject);
		} 
        _pvpSummary = null;
	}
	
	/// <summary>
	/// The field is cleared whether or not DestoryAll ran.
	/// </summary>
	private void DestoryBattleReady_bw()
	{
		if (_battleReady != null) 
		{ 
			_battleReady.DestoryAll();
		} 
        _battleReady = null;
	}
	 
	private void DestoryPlayerRebornUI_bw()
	{
		if (_playerRebornUI != null) 
		{
			// Destroy is given the field itself, not a .gameObject.
			Destroy(_playerRebornUI);
		} 
		_playerRebornUI = null;
	}
	 
	private void DestoryBattleBackTown_bw()
	{
		if (_backTownBtn != null) 
		{
			Destroy(_backTownBtn);
		} 
		_backTownBtn = null;
	}
	 
	private void DestoryBattleSpeakPanel_bw()
	{
		if (_speakPanel != null) 
		{
			_speakPanel.DestoryAll_bw();
		} 
		_speakPanel = null;
	}
	
	private void DestoryBattleFriendList_bw()
	{
		if (_friendList != null) 
		{
			foreach (long key in _friendList.Keys) 
			{
				_friendList[key].DestroyAll_bw();
			} 
			_friendList.Clear(); 
			_friendList = null;
		} 
	}
	
	/// <summary>
	/// Pauses a running battle first, then releases the player manager. The collections are left
	/// for the Destory* methods.
	/// </summary>
	public void DestroyBattleSceneObjects_bw() 
	{ 
		if (_gameBegin) 
		{
			BattlePause_bw();
		} 
		if (_playerMgr != null) 
		{
			_playerMgr.DestoryAll_bw();
		} 
	} 
	 
	/// <summary>
	/// Sends the result message for the battle type, turns socket no-delay off, tears down the
	/// battle UI and loads the next scene.
	/// </summary>
	public void ExitBattleScene_bw()
	{
		// An empty dead-monster list goes into the copy-passed and tower-out messages.
		_monsterDeadList = new List<socket_struct.StructMonsterCount>();
        if (BattleType == 0)
		{
            // Type 0 reports the copy as passed with elapsed time (as an int), highest combo, star
            // rating and boss ID.
            GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 0, (int)_battleCurrentTime, _maxComboCount, GetBattleStar_bw(), _monsterDeadList, 0, _bossId, 0);
        }
        else if (BattleType == 1)
        {
            GameSendMsg.MutiplePveRoomEnd(Game.CurSceneAttrInfo.RoomId);
        }
        else if (BattleType == 4)
        {
            GameSendMsg.SendTowerOut(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 0, (int)_battleCurrentTime, _maxComboCount, GetBattleStar_bw(), _monsterDeadList, 0, _bossId);
        }
        else if (BattleType == 2)
		{
            GameSendMsg.ActorDeathInPVPNotice_bw(Game.ClientRoleInfo.role_id);
		} 
        else if (BattleType == 3)
        {
            // Type 3 clears the current opponent before ending the AI match with 0.
            Game.BattleVSPlayer.Present = null;
            GameSendMsg.PvAIEnd_bw(0); 
        }
			 
        Game.ClientNetWork.SetSocketSendNoDeley(false); 
        // Default destination. Most branches below overwrite it, while the team-PVP and
        // high-active branches load a scene without changing it.
        Game.NextScene = "GameCity";
		int monsterLife = 0;
		if (Singleton<Game>.Instance._TeamBattlePVP)
		{ 
			if (_enemyList != null) 
			{
				// Team PVP reports enemy life divided by 10 with integer division, so 1234 becomes
				// 123. With several enemies, the last one iterated sets the value.
				foreach (KeyValuePair<long, ActorObjectPojo_bw> kvp in _enemyList)
				{
                    monsterLife = kvp.Value._beAttackMgr.Life / 10;
				}
			}
		}
		// The enemy life above is read before this teardown call.
		BattleUIAllDestory_bw();
        // Next scene by type: 2 goes to TeamBattleUI or BattlePlayerUI, 5 to Charts, 3 to
        // BattleAIUI, 4 to TowerUI, 1 to BattleMultipleUI. Type 0 and others go to HighActiveUI
        // when flagged, otherwise to GameCity.
        if (BattleType == 2)
		{
			if (Singleton<Game>.Instance._TeamBattlePVP) 
			{
				GameSendMsg.TeamBattlePVPResult(Singleton<Game>.Instance._TeamBattleLand.landId,Singleton<Game>.Instance._TeamBattlePVPTeamId, _mainPlayerObject.SessionId,monsterLife);
				Singleton<Game>.Instance.LoadSceneLevelAsync_bw("TeamBattleUI", GameClientStatus_bw.GC_TeamBattleUI);
			} 
			else 
			{
                Game.NextScene = "BattlePlayerUI";
				Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_PvplayerUI);
			} 
		}
        else if (BattleType == 5)
        {
            Game.NextScene = "Charts";
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.E_CS_CHALLENGAI);
        }
        else if (BattleType == 3)
        {
            Game.NextScene = "BattleAIUI";
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_PvplayerAsync);
        }
        else if (BattleType == 4)
        {
            Game.NextScene = "TowerUI";
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.E_CS_Tower);
        }
        else if (BattleType == 1)
        {
            Game.NextScene = "BattleMultipleUI";
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_PveMulity);
        } 
        else if(Game.IsFromHighActiveUI)
        {
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw("HighActiveUI", GameClientStatus_bw.GC_HighActive);
        }
		else 
		{
			Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_GameCity);
		} 
	} 

	/// <summary>
	/// Activates a pre-placed monster: non-Cargo, ComeStage 5. Returns true when an actor was found
	/// and registered in _enemyList, false otherwise.
	/// </summary>
	private bool AddBattleBeforMonster_bw(int orderId, SceneMonsterPojo_bw po, float cellw, float cellh)
	{
		if (po != null && po.MonStyle!="Cargo" && po.ComeStage == 5) 
		{
			int id = po.GetId();
			ActorObjectPojo_bw monsterPo = GetMonsterPo_bw(id);
			if (monsterPo != null) 
			{ 
				monsterPo.Valid = true; 
				// Takes the next local session and then increments the counter. With the counter
				// at 7, the actor is named "MonsterBefore7" and the counter becomes 8.
				monsterPo.SessionId = _currentAddMonsterSession;
				monsterPo._gameObject.name = "MonsterBefore" + _currentAddMonsterSession;
				_currentAddMonsterSession++;  
				monsterPo.SetAttackTarget_bw(1); 
				monsterPo._beAttackMgr.LifeInit_bw(); 
				// Set to true first and then back to false for types 0, 4, 3 and 5, so only the
				// other types keep sending messages.
				monsterPo.SendMsgSet_bw(true); 
						if (BattleType == 0 || BattleType == 4 || BattleType == 3 || BattleType == 5) 
						{
					monsterPo.SendMsgSet_bw(false); 
						} 

				MonsterAIMgr_bw monsterAI = monsterPo._gameObject.GetComponent<MonsterAIMgr_bw>(); 
				if (monsterAI != null) 
				{ 
					// battle_state 1 calls SetBattleState with false and the group's radius.
					if (po.battle_state == 1) 
					{
						monsterAI.SetBattleState(false, po.battle_radius); 
					} 
					if (BattleType == 1) 
					{
						monsterAI.MainAi = Game.CurSceneAttrInfo.IfPveDuorenServer;
					} 
					if (_brushMonsterType == 1) 
					{
						// Brush type 1 offsets each order by one map length. With left range 0,
						// length 1000 and order 3, the X value is 2000. Other brush types use
						// LeftMax.
						monsterAI.InitWaitingAction_bw(-1, _currentLeftRange + _currentBattleMapLength * (orderId - 1), _battleMoveRange.BottomMax, cellw, cellh, po.LineNum, po.ColumnNum, monsterPo._attackMgr.PlayerPojo.B_Zoom); 
					} 
					else 
					{ 
						monsterAI.InitWaitingAction_bw(-1, _battleMoveRange.LeftMax,  _battleMoveRange.BottomMax,  cellw, cellh, po.LineNum, po.ColumnNum, monsterPo._attackMgr.PlayerPojo.B_Zoom);
					} 
					monsterAI.Working = true; 
					monsterAI.SessionId = monsterPo.SessionId;  
					monsterAI.LoadMonsterAISpeakPo_bw(monsterPo._moveMgr.PlayerPojo.B_Talk);
                    monsterAI.LoadMonsterAISkillSpeak_bw(monsterPo._moveMgr.PlayerPojo.B_Talk);
					monsterAI._ifSpeakStart = false; 
					monsterAI.InitMonsterAIEvent_bw();
					// Only monsters of order 1 start ready to speak.
					if (orderId == 1) 
					{
						monsterAI._ifSpeakStart = true;
					} 
				} 
				// Model_Out 0 turns range checking on; any other value turns it off.
				if (monsterPo._moveMgr.PlayerPojo.Model_Out == 0) 
				{
					monsterPo._moveMgr.CheckRange = true;
				} 
				else 
				{
					monsterPo._moveMgr.CheckRange = false;
				} 
				monsterPo.BattleSceneOrderId = orderId; 
				MonsterNameDisplay_bw(monsterPo);
				if (_enemyList == null) 
				{
					_enemyList = new Dictionary<long, ActorObjectPojo_bw>();
				} 
				// Dictionary.Add throws ArgumentException if this session is already a key.
				_enemyList.Add(monsterPo.SessionId, monsterPo); 
				// On a multiplayer PVE server, monsters after order 1 are announced to the other
				// clients with position, direction and zoom.
				if ((BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) && orderId != 1) 
				{
					GameSendMsg.MutiplePvePreInit_bw(1, id, monsterPo.SessionId, orderId, monsterPo._gameObject.transform.position, po.MonDisappear, (int)monsterPo._actionMgr.CurrentDirection().x, monsterPo._moveMgr.PlayerPojo.B_Zoom, 0);
				} 
				return true;
			} 
		} 
		return false;
	}
	 
	/// <summary>
	/// Spawns a monster reported by the server. It is ignored when session or poid is not positive,
	/// the boss is dead, or the session is already registered.
	/// </summary>
	public void AddBattleMonsterMessage_bw(int index, long session, int poid, int order,long tsession,Vector3 position,int dir) 
	{
		if (session > 0 && poid > 0 && !BossDead) 
		{ 
			if (_enemyList == null || !_enemyList.ContainsKey(session)) 
			{
				// Index and loader are out of step, so the index is moved back one and
				// CurrentBattleScenePoUpdate_bw loads that entry and advances it. For index 3 this
				// loads entry 2 and the index ends at 3.
				if (_currentSegmentMonsterIndex != index || _battleSceneMonsterPojo == null) 
				{
					_currentSegmentMonsterIndex = index - 1; 
					CurrentBattleScenePoUpdate_bw(); 
					_currentSegmentMonsterIndex = index;
				} 
				ActorObjectPojo_bw monsterPo = GetMonsterPo_bw(poid);
				if (monsterPo != null) 
				{
					monsterPo.Valid = true;
					monsterPo.SessionId = session;
					monsterPo._gameObject.name = "MonsterMessage" + session;
					// The local counter moves past the server's session, so monsters added locally
					// later do not reuse it.
					_currentAddMonsterSession = session + 1;
					monsterPo.SetAttackTarget_bw(1); 
					monsterPo._beAttackMgr.LifeInit_bw();
					monsterPo.BattleSceneOrderId = order;
					MonsterAIMgr_bw monsterAI = monsterPo._gameObject.GetComponent<MonsterAIMgr_bw>();
					monsterPo.SendMsgSet_bw(true);
					if (monsterAI != null) 
					{
						// The server drives this monster, so its AI is not the main one here.
						monsterAI.MainAi = false;
						monsterAI.Working = true; 
						monsterAI.SessionId = session; 
						monsterAI.LoadMonsterAISpeakPo_bw(monsterPo._moveMgr.PlayerPojo.B_Talk);
                        monsterAI.LoadMonsterAISkillSpeak_bw(monsterPo._moveMgr.PlayerPojo.B_Talk);
						monsterAI._ifSpeakStart = true;  
						monsterAI.InitMonsterAIEvent_bw();
						if (monsterPo._initMgr != null) 
						{
							monsterPo._initMgr.SetInitData_bw(monsterAI.CurrentAttackTarget_bw(), _battleMoveRange.TopMax, _battleMoveRange.BottomMax, _battleMoveRange.LeftMax, _battleMoveRange.RightMax, _battleMapGridWidth, _battleMapGridHeight);
							monsterPo._initMgr.PlayerPojo = monsterPo._moveMgr.PlayerPojo; 
							monsterPo._initMgr.SessionId = monsterPo.SessionId;
							monsterPo._initMgr.InitPositionMessage_bw(tsession,position,dir); 
							// On a multiplayer PVE server the init manager is set to send
							// messages.
							if((BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer)) 
							{
								monsterPo._initMgr.IfSendMessage = true;
							} 
						} 
					} 
					if (_enemyList == null) 
					{
						_enemyList = new Dictionary<long, ActorObjectPojo_bw>();
					} 
					_enemyList.Add(monsterPo.SessionId, monsterPo); 
					_currentMonsterDisplayNum++;
					if (_battleSceneMonsterPojo != null) 
					{
						// Each arrival lowers the group's remaining count. When it reaches zero,
						// the server time is recorded for timing the next group.
						_battleSceneMonsterPojo.MonNum--;
						if (_battleSceneMonsterPojo.MonNum <= 0) 
						{
							_lastAddMonsterGroupTime = Game.GainServerTimeInMills_bw();
						} 
						_battleSceneMonsterPojo.UpdateIdIndex(poid);
					}
					if (_battlePlayGOText != null && _battlePlayGOText.Working) 
					{ 
						_battlePlayGOText.GOTextStop();
					} 
				} 
			} 
		} 
	} 

	/// <summary>
	/// Works out how many monsters to add now: free slots on the field, capped by how many of the
	/// segment are still unshown. Max 5, alive 2, total 10 and shown 8 gives 3, capped to 2.
	/// </summary>
	public void RefeshBattleScene_bw()
	{
		_currentIfAddMonster = false; 
		_currentAddMonsterNum = 0;
		if (JudgeCurrOrderHaveMonster()) 
		{ 
			_currentAddMonsterNum = _currentSegmentMonsterMaxNum - GetCurrentMonsterCount_bw;
			if (_currentAddMonsterNum > _currentSegmentMonsterTotalNum - _currentMonsterDisplayNum)
			{
				_currentAddMonsterNum = _currentSegmentMonsterTotalNum - _currentMonsterDisplayNum;
			} 
			if (_currentAddMonsterNum > 0)
			{
				_currentIfAddMonster = true;
			} 
		} 
	} 
	 
	public bool JudgeCurrOrderHaveMonster()
	{
		// True only while some of the segment's monsters are unshown and the field is below its
		// limit.
		if (_currentMonsterDisplayNum < _currentSegmentMonsterTotalNum && GetCurrentMonsterCount_bw < _currentSegmentMonsterMaxNum)
		{
			return true;
		}
		return false;
	} 

	public int CurrentAddMonsterNum
	{
		get { return _currentAddMonsterNum; }
	}
	
	/// <summary>
	/// Loads the segment at the current index, reads optional add and next-group times, resets
	/// Count to MonNum and advances the index. Returns false when the index is out of range or the
	/// entry is not a JSON object.
	/// </summary>
	public bool CurrentBattleScenePoUpdate_bw()
	{
		if (_battleSegmentMonsters != null && _currentSegmentMonsterIndex >= 0 && _currentSegmentMonsterIndex < _battleSegmentMonsters.Count)
		{
			JSONObject json = _battleSegmentMonsters[_currentSegmentMonsterIndex] as JSONObject;
			if (json != null) 
			{
				if (_battleSceneMonsterPojo == null)
				{ 
					_battleSceneMonsterPojo = new SceneMonsterPojo_bw();
				}
				if (json.ContainsKey("add_monster_time")) 
				{
					_monsterAddCurrentTime = Convert.ToSingle(json["add_monster_time"]); 
				} 
				if (json.ContainsKey("next_monster_group_time")) 
				{
					_monsterGroupAddCheckTime = Convert.ToSingle(json["next_monster_group_time"]); 
				} 
				_battleSceneMonsterPojo.ParseJSON(json); 
				_battleSceneMonsterPojo.Count = _battleSceneMonsterPojo.MonNum; 
				_currentSegmentMonsterIndex++; 
				return true; 
			} 
		} 
		return false;
	} 

	public int GetCurrentMonstersIndex_bw()
	{
		return _currentSegmentMonsterIndex;
	}

	/// <summary>
	/// Returns the cached monster data for id, or builds it from the Monsters table, applies the
	/// difficulty type and caches it under po.Id. Returns null for id 0 or below or when no row
	/// exists.
	/// </summary>
	public PlayerPojo_bw GetPlayerPo_bw(int id)
	{
		if (id > 0) 
		{
			if (_monsterPOList == null) 
			{
				_monsterPOList = new Dictionary<int, PlayerPojo_bw>();
			} 
			if (_monsterPOList.ContainsKey(id)) 
			{
				return _monsterPOList[id];
			} 
			else 
			{
				if (ExlDataMgr.Monsters != null) 
				{
					ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(id);
					if (row != null) 
					{ 
						PlayerPojo_bw po = new PlayerPojo_bw();
						po.LoadConfig_bw(ExlDataMgr.Monsters, row);
						po.DifficultyAddtion(_battleDifficultyType);
						_monsterPOList.Add(po.Id, po);
						return po;
					} 
				} 
			} 
		} 
		return null;
	}
	 
	/// <summary>
	/// A null result from CreatePlayerPo_bw is not cached, so a later call tries again.
	/// </summary>
	public PlayerPojo_bw GetBattlePlayerPo_bw(int id)
	{
		if (id > 0)
		{
			if (_playerPOList == null)
			{ 
				_playerPOList = new Dictionary<int, PlayerPojo_bw>();
			} 
			if (_playerPOList.ContainsKey(id)) 
			{
				return _playerPOList[id]; 
			} 
			else 
			{
				PlayerPojo_bw po = CreatePlayerPo_bw(id);
				if (po != null) 
				{
					_playerPOList.Add(po.Id, po); 
				} 
				return po; 
			} 
		} 
		return null; 
	} 

	/// <summary>
	/// Decides a type-3 AI battle once; _ifWinInTheEnd blocks repeats. playerWin stays true when no
	/// friend actor is Valid. That, or running out of time, ends in the fail path.
	/// </summary>
	private void BattleVSAiResultCheck_bw()
	{
		if (BattleType == 3 && !_ifWinInTheEnd) 
		{ 
			bool playerWin = true;
            bool monsterWin = true;
			foreach (ActorObjectPojo_bw monsterPo in _friendList.Values) 
			{ 
				if (monsterPo != null && monsterPo.Valid)
				{
                   playerWin = false;
				} 
			} 
			// Enemies are checked only while a friend is alive and time remains. If no enemy is
			// Valid, or the list is null, monsterWin stays true.
			if (!playerWin && _battleCurrentTime < _battleTotalTime) 
			{
               if (_enemyList != null)
               {
					foreach (ActorObjectPojo_bw monsterPo in _enemyList.Values)
					{ 
						if (monsterPo != null && monsterPo.Valid)
						{
                          monsterWin = false;
						} 
					} 
               } 
			} 
			if (playerWin || _battleCurrentTime >= _battleTotalTime) 
			{ 
				StopAllCoroutines();
				BattlePause_bw();
				_gameBegin = false; 
				_ifWinInTheEnd = true; 
				if (_musicChoose != null) 
				{
					_musicChoose.PlayFailMusic(); 
				} 
				// Time is clamped to the limit so later time checks see the battle as finished.
				_battleCurrentTime = _battleTotalTime; 
                Game.BattleVSPlayer.Present = null;
                GameSendMsg.PvAIEnd_bw(0);
                _pvpSummary.BattleVSAiOpen_bw(false);
			} 
            else if(monsterWin)
			{ 
                StopAllCoroutines();
                BattlePause_bw();
                _gameBegin = false; 
                _ifWinInTheEnd = true; 
				if (_musicChoose != null)
				{
					_musicChoose.PlayWinMusic(); 
				} 
				
				// Finds the main player actor if needed. A win manager plays the win with
				// BattleWin_bw as its callback; without one, BattleWin_bw is called directly.
				if (_mainPlayerObject == null) 
				{ 
					_mainPlayerObject = GetFriendActorObject_bw(Game.ClientRoleInfo.role_id); 
				}
				if (_mainPlayerObject != null && _mainPlayerObject._winMgr == null) 
				{
					_mainPlayerObject._winMgr = _mainPlayerObject._gameObject.GetComponent<BattleWinMgr_bw>(); 
				}
				if (_mainPlayerObject != null && _mainPlayerObject._winMgr != null)
				{
					_mainPlayerObject._winMgr.BattleWin_bw(BattleWin_bw, 1, 1);
				} 
				else 
				{
					BattleWin_bw();
				} 
			} 
		} 
	} 
} 
