/*
 * Runs one battle session of this partial class: loading the scene config, spawning and removing
 * monsters per scene segment (the "order"), pooling goods and traps, playing plot dialogs, and
 * handling player death and reborn. BattleSceneDataLoad_bw parses the config into segments and
 * dialogs. AddBattleMonster_bw registers monsters in _enemyList by session id, and
 * BattleRmEnemy_bw removes them and, once a segment is cleared, advances _currentBattleSceneOrder.
 * That advance can be paused by Plot and is then completed by BattleDialogPlayEnd_bw. Reborn runs
 * from PlayerReborn_bw to PlayerRebornHandler_bw or PlayerRebornMessage_bw, and server traffic
 * goes through GameSendMsg.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using socket_struct;

public partial class BattleMgr_bw : MonoBehaviour {
	/// <summary>
	/// Hides the player's entry instead of removing it, and returns true only when BattleType is 1
	/// or 2 and the panel has an entry for this id.
	/// </summary>
	public bool RmPlayerInfoUI_bw(long id,UIPlayerDataPanel_bw panel)
	{
		if (panel != null) 
		{
			if(BattleType == 1 || BattleType == 2)
			{
				UIPlayerData_bw tmp = panel.GetPlayerInfo_bw(id);
				if(tmp != null)
				{
					tmp.Visible = false;
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Returns the first valid friend, other than the local role, whose object carries a
	/// CameraMgr_bw; "first" follows the dictionary's enumeration order, and null means no friend
	/// has the camera.
	/// </summary>
	public ActorObjectPojo_bw GetActorPoWithCamera_bw()
	{
		foreach (ActorObjectPojo_bw po in _friendList.Values) 
		{
			if (po != null) 
			{
				if(po.Valid && po.SessionId != Game.ClientRoleInfo.role_id)
				{
					if(CheckCameraMgr_bw(po))
					{
						return po;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Only tests whether the component is present; a non-null actor must have a non-null
	/// _gameObject.
	/// </summary>
	private bool CheckCameraMgr_bw(ActorObjectPojo_bw po)
	{
		if (po != null)
		{
			CameraMgr_bw tmg = po._gameObject.GetComponent<CameraMgr_bw>();
			if(tmg != null)
			{
				return true;
			}
			
		}
		return false;
	}
	
	/// <summary>
	/// Destroys only the camera component, leaving the actor's object in place.
	/// </summary>
	public void RmCameraMgr_bw(ActorObjectPojo_bw mr)
	{
		if(mr != null)
		{
			CameraMgr_bw tmg = mr._gameObject.GetComponent<CameraMgr_bw>();
			if(tmg != null)
			{
				GameObject.Destroy(tmg);
			}
		}
	}
	
	/// <summary>
	/// Draws a random start index and returns the first valid friend at or after it; for example,
	/// with 4 entries and a draw of 2, entries 0 and 1 are skipped and entry 2 is returned if
	/// valid, otherwise entry 3.
	/// </summary>
	public ActorObjectPojo_bw GetRandomFriendActor_bw()
	{
		if(_friendList != null && GetLiveFriendCount_bw() > 0)
		{
			int count = _friendList.Count;
			
			// Unity's integer Random.Range excludes the upper bound, so the draw lies in 0 to
			// count-1.
			int indexArea = Random.Range(0,count);
			int index =0;
			foreach(ActorObjectPojo_bw po in _friendList.Values)
			{
				if(index >= indexArea)
				{
					if(po != null && po.Valid)
					{
						return po;
					}
				}
				index ++;
			}
			
			// When nothing valid lies at or after the drawn index, the method calls itself to draw
			// a new start index.
			return GetRandomFriendActor_bw();
		}
		return null;
	}
	
	/// <summary>
	/// Adds the component only when it is absent, so repeated calls do not stack cameras; Working
	/// is set only on a newly added component.
	/// </summary>
	public void AddCameraMgr_bw(ActorObjectPojo_bw mr)
	{
		if(mr != null)
		{
			CameraMgr_bw tmg = mr._gameObject.GetComponent<CameraMgr_bw>();
			if(tmg == null)
			{
				tmg = mr._gameObject.AddComponent<CameraMgr_bw>();
				tmg.Working = true;
			}
		}
	}
	
	/// <summary>
	/// Tallies kills per monster model id in _monsterDeadList, which is later sent with the battle
	/// result; for example, kills of models 7, 7, 9 give entries {7:2, 9:1}.
	/// </summary>
	private void AddBattleMonsterDeadList_bw(int modelId)
	{
		if (_monsterDeadList == null)
		{
			_monsterDeadList = new List<StructMonsterCount>();
		}
		
		foreach (StructMonsterCount mc in _monsterDeadList)
		{
			if (mc != null)
			{
				if (mc.monster_id == modelId)
				{
					// StructMonsterCount is a reference type (the loop compares it to null and
					// changes it), so this increments the stored entry in place.
					mc.count++;
					return;
				}
			}
		}
		
		StructMonsterCount smc = new StructMonsterCount();
		smc.count = 1;
		smc.monster_id = modelId;
		
		_monsterDeadList.Add(smc);
	}
	
	/// <summary>
	/// Applies a segment order that arrives from outside; _ifPlayGo is set only when the order
	/// actually changes, which later stops BattleRmEnemy_bw from incrementing the order a second
	/// time in BattleType 1.
	/// </summary>
	public void SetBattleOrderAndPlayGo_bw(int order)
	{
		if (_currentBattleSceneOrder != order)
		{
			_currentBattleSceneOrder = order;
			_ifPlayGo = true;
		}
		// The right range and GO text are refreshed even when the order is unchanged, and segment
		// spawning is stopped.
		SetBattleMapRightRange_bw(_currentBattleSceneOrder);
		_sceneStart = false;
		_needBushMonster = false;
		_battlePlayGOText.GOTextPlay();
		
		// 玩家玩过了场景去场景的右边
		Vector3 passPos = _mainPlayerObject._gameObject.transform.position;
		// The target is 2000 units right of the current position; the range for the new order was
		// set above, before the move.
		passPos.x += 2000f;
		PlayerMovePosition_bw(_mainPlayerObject, passPos);
		
		// Hides an open multiplayer reborn panel once play moves on.
		if(_battleMultipeReborn != null && _battleMultipeReborn.gameObject.activeSelf && _battleMultipeReborn.isDisplay)
		{
			_battleMultipeReborn.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Continues after a plot dialog ends, according to the _dialogType that Plot stored. Type 2 is
	/// the end-of-segment dialog, so this finishes the segment advance that BattleRmEnemy_bw
	/// abandoned when Plot returned true.
	/// </summary>
	public void BattleDialogPlayEnd_bw()
	{
		// The order is captured before the increment below, so the goods cleanup further down
		// targets the segment that has just ended.
		int GetCurSegementID = _currentBattleSceneOrder;
		BattlePauseStart_bw();
		if(IfReadyCanBegin == false)
		{
			IfReadyCanBegin = true;
		}
		if(_dialogType == 2)
		{
			// This matches the increment BattleRmEnemy_bw skipped; for example, a dialog at the
			// end of order 2 moves play to order 3.
			_currentBattleSceneOrder ++;
			// When end goods are added, the method returns at once and skips the goods cleanup and
			// the ready play below.
			if(AddEndGoods_bw(_currentAttackBattleSceneOrder))
			{
				return ;
			}
			if(_currentBattleSceneOrder <= _battleMapTotalOrder)
			{
				if(BattleType == 0 || BattleType == 4)
				{
					SetBattleMapRightRange_bw(_currentBattleSceneOrder);
					
					if(_autoFight)
					{
						PlayerAIMgr_bw ai_bw = _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
						if(ai_bw != null)
						{
							_mainPlayerObject.Working = true;
							ai_bw._autoFightWorking = _autoFight;
							Vector3 passPos = _mainPlayerObject._gameObject.transform.position;
							passPos.x += 2000f;
							PlayerMovePosition_bw(_mainPlayerObject, passPos);
						}
					}
				}
			}
		}
		else if(_battleSceneId == 1000 && _currentAttackBattleSceneOrder == 1)
		{
			if(!_autoFight)
			{
				OperateUIDisplay_bw();
			}
		}
		
		// Type 1 dialogs only resume the auto-fight AI, without moving the player.
		if(_dialogType == 1)
		{
			if(_autoFight)
			{
				PlayerAIMgr_bw ai_bw = _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
				if(ai_bw != null)
				{
					_mainPlayerObject.Working = true;
					ai_bw._autoFightWorking = _autoFight;
				}
			}
		}
		// Closes still-visible goods of CargoType 1 that belong to the segment captured at the
		// start.
		if(_goodsList != null)
		{
			for(int i =0, j = _goodsList.Count;i < j;i ++)
			{
				GoodsMgr_bw goods = _goodsList[i] as GoodsMgr_bw;
				if(goods != null)
				{
					if(goods.Visible)
					{
						if(goods.BattleSceneOrderId == GetCurSegementID)
						{
							if(goods.Data.CargoType == 1)
							{
								goods.EndOperate();
							}
						}
					}
				}
			}
		}
		// IfReadyCanBegin is already true at this point, so BattleReadyPlay_bw runs only while
		// IfReadyPlayed is still false.
		if(IfReadyCanBegin && IfReadyPlayed == false)
		{
			BattleReadyPlay_bw();
		}
	}
	
	public int GetBattleCurrentOrder_bw()
	{
		return _currentBattleSceneOrder;
	}
	
	/// <summary>
	/// Dialogs play only while the quest _taskId is held.
	/// </summary>
	private bool HasDialogThisBattle_bw(int taskId)
	{
		return Game.QuestMgr.HaveQuest_bw(taskId);
	}
	
	/// <summary>
	/// Shows the dialog for a plot id in BattleType 0 or 4 and returns true only when it was
	/// displayed. _dialogType is stored before the lookup, so it changes even when false is
	/// returned.
	/// </summary>
	public bool Plot(int id,int MonStyle,GoodsMgr_bw goodsMgr)
	{
		if(id > 0 && _dialogPanelUI != null)
		{
			if(BattleType == 0 || BattleType == 4)
			{
				if(HasDialogThisBattle_bw(_taskId))
				{
					_dialogType = MonStyle;
					JSONObject dialog = GetBattleDialogPo_bw(id);
					if(dialog != null)
					{
						// Picks the per-profession column; for example, profession 0 reads key
						// "P1".
						string key = "P" + (Game.ClientRoleInfo.profession +1).ToString();
						if(dialog.ContainsKey(key))
						{
							// Zero or a negative value means this profession has no dialog for the
							// plot.
							int content = System.Convert.ToInt32( dialog[key].ToString());
							if(content > 0)
							{
								if(_exitBtnObj != null)
								{
									_exitBtnObj.SetActiveRecursively(false);
								}
								_dialogPanelUI.DisplayDialog_bw(content,false);
								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Stores the callback before branching. BattleType 4 skips reborn and ends the run with a
	/// summary and a tower-out message, and IsFromHighActiveUI opens the summary with zeroed stats.
	/// Otherwise the reborn UI is built only while _playerRebornUI is null.
	/// </summary>
	public void PlayerReborn_bw(PlayerRebornUI_bw.CallbackHandler callback)
	{
		_rebornUIHandler = callback;
		if(BattleType == 4)
		{
			int crtBattleStar = GetBattleStar_bw();
			if(_summaryUINew != null)
			{
				_summaryUINew.Open(false,(int)_battleCurrentTime,_maxComboCount,_deadMonsters,crtBattleStar,_monsterDeadList, _battlePlayType);
			}
			GameSendMsg.SendTowerOut(Game.CurSceneAttrInfo.ID,Game.CurSceneAttrInfo.BattleType,0,(int)_battleCurrentTime,_maxComboCount,crtBattleStar,_monsterDeadList,0,_bossId);
			return ;
		}
		if(Game.IsFromHighActiveUI == true)
		{
			if(_summaryUINew != null)
			{
				_summaryUINew.Open(false,0,0,0,0,_monsterDeadList, _battlePlayType);
			}
			return ;
		}
		if(_playerRebornUI == null)
		{
			GameObject parentObj = GameObject.Find("BattleSummaryUI");
			if(parentObj != null)
			{
				GameObject rebornPrefab = GetPrefab_bw("PrefabN/BattleSummary/SceneReborn_bw");
				if(rebornPrefab != null)
				{
					Transform parent = rebornPrefab.transform;
					// The clone is created with the prefab's world transform and then parented;
					// the prefab's position, rotation and scale are copied into local values after
					// parenting.
					GameObject obj = (GameObject)GameObject.Instantiate(rebornPrefab,parent.position,parent.rotation);
					if(obj != null)
					{
						obj.transform.parent = parentObj.transform;
						
						obj.transform.localPosition = parent.position;
						obj.transform.localRotation = parent.rotation;
						obj.transform.localScale = parent.localScale;
						
						_playerRebornUI = obj.GetComponent<PlayerRebornUI_bw>();
						// Integer arithmetic; for example, one earlier reborn and RelivAddPro 150
						// give 2*150/100 = 3.
						int curCost = ((int)_alreadyReLiveCount+1) * RelivAddPro / 100;
						
						_playerRebornUI.Display_bw(curCost,GamePlayerConfig_bw.RoleReLiveCost,_alreadyReLiveCount,_totalReLiveCount,GamePlayerConfig_bw.RoleReliveTime,GetRebornAward_bw(),new PlayerRebornUI_bw.CallbackHandler(PlayerRebornHandler_bw));
						PlayerOperateDisplay_bw(false);
						
						if(_autoFight)
						{
							// The coroutine is started by name so that PlayerRebornHandler_bw can
							// stop it with the same string.
							StartCoroutine("AutoReborn");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// After three seconds it sends the same reborn request as a manual choice of 1.
	/// </summary>
	IEnumerator AutoReborn()
	{
		yield return new WaitForSeconds(3f);
		GameSendMsg.CopyReborn_bw(_battleSceneId);
	}
		
	/// <summary>
	/// Toggles the main player's input; Role is set to true whether input is enabled or disabled.
	/// </summary>
	public void PlayerOperateDisplay_bw(bool display)
	{
		if (_mainPlayerObject != null)
		{
			PlayerOperatorMgr_bw op = _mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>();
			if(op != null)
			{
				op.OperateEnable_bw = display;
				op.Role = true;
			}
		}
	}
	
	/// <summary>
	/// Reborn award by count: 0 or less gives 150, exactly 1 gives 200, and 2 or more gives 300.
	/// </summary>
	public int GetRebornAward_bw()
	{
		if(_alreadyReLiveCount <=0)
		{
			return 150;
		}
		else if(_alreadyReLiveCount <=1) 
		{
			return 200;
		}
		return 300;
	}
	/// <summary>
	/// The pending auto reborn is stopped first, so a manual choice and the timer cannot both send
	/// a request. Choice 1 requests a reborn. Any other value closes the UI, forwards the choice,
	/// reports the loss in BattleType 0 or 4, and loads GameCity. The game is then marked ended and
	/// paused.
	/// </summary>
	public void PlayerRebornHandler_bw(int MonStyle)
	{
		StopCoroutine("AutoReborn");
		if(MonStyle == 1)
		{
			GameSendMsg.CopyReborn_bw(_battleSceneId);
		}
		else
		{
			if(_rebornUIHandler != null)
			{
				if(_playerRebornUI != null)
				{
					_playerRebornUI.DestroyAll_bw();
				}
				_rebornUIHandler(MonStyle);
				if(BattleType == 0 || BattleType == 4)
				{
					if(_musicChoose !=null)
					{
						_musicChoose.PlayFailMusic();
					}
					
					int crtBattleStar = GetBattleStar_bw();
					if(BattleType == 0)
					{
						// Both report calls send the same data and differ only in the third
						// argument; the lose-guide hook runs only outside scene 1000.
						if(_battleSceneId == 1000)
						{
							GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID,Game.CurSceneAttrInfo.BattleType,1,(int)_battleCurrentTime,_maxComboCount,crtBattleStar,_monsterDeadList,_mainPlayerObject._anyMoney,_bossId,0);
						}
						else
						{
							Debug.Log("PlayerRebornHandler_bw- = " + GetBattleScore_bw());
							GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID,Game.CurSceneAttrInfo.BattleType,0,(int)_battleCurrentTime,_maxComboCount,crtBattleStar,_monsterDeadList,_mainPlayerObject._anyMoney,_bossId,0);
							Game.GuideMgr.OnPVAILose_bw();
						}
					}
					else if(BattleType == 4)
					{
						GameSendMsg.SendTowerOut(Game.CurSceneAttrInfo.ID,Game.CurSceneAttrInfo.BattleType,0,(int)_battleCurrentTime,_maxComboCount,crtBattleStar,_monsterDeadList,0,_bossId);	
					}
					
					if(_exitBtnObj != null)
					{
						_exitBtnObj.SetActiveRecursively(false);
					}
					Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity",GameClientStatus_bw.GC_GameCity);
				}
				_gameEnd = true;
				BattlePause_bw();
			}
		}
	}
	
	/// <summary>
	/// Applies the reborn count received in the message, restores controls unless auto-fight is on,
	/// and closes the reborn UI.
	/// </summary>
	public void PlayerRebornMessage_bw(int count)
	{
		_alreadyReLiveCount = count;
		if(_autoFight == false)
		{
			PlayerOperateDisplay_bw(true);
		}
		if(_playerRebornUI != null)
		{
			_playerRebornUI.DestroyAll_bw();
			_playerRebornUI = null;
		}
		if(BattleType == 1)
		{
			// In BattleType 1 the camera is taken off the friend that held it before it is added
			// back to the main player, and the main player reappears at that friend's position.
			ActorObjectPojo_bw po = GetActorPoWithCamera_bw();
			RmCameraMgr_bw(po);
			if (_mainPlayerObject != null)
			{
				if(po != null)
				{
					_mainPlayerObject._gameObject.transform.position = po._gameObject.transform.position;
					_mainPlayerObject.Working = true;
					_mainPlayerObject._displayName.Visible = true;
					_mainPlayerObject._BeastMgr_bw.Visible = true;
				}
				AddCameraMgr_bw(_mainPlayerObject);
			}
			_battleMgrStatus = -1;
			if(_battlePlayMessage != null)
			{
				_battlePlayMessage.Visible = false;
			}
		}
		if(_rebornUIHandler != null)
		{
			// The stored callback is always told 1 here, whatever choice opened the UI.
			_rebornUIHandler(1);
		}
	}
	
	//多人死亡复活
	public void PlayerRebornInMultiplayer_bw(PlayerRebornUI_bw.CallbackHandler callback)
	{
		// Multiplayer variant built from a different prefab; it shows no cost or award and starts
		// no auto reborn. The panel is kept in _battleMultipeReborn, which
		// SetBattleOrderAndPlayGo_bw hides.
		_rebornUIHandler = callback;
		if(_playerRebornUI == null)
		{
			GameObject parentObj = GameObject.Find("BattleSummaryUI");
			if(parentObj != null)
			{
				GameObject rebornPrefab = GetPrefab_bw("PrefabN/BattleSummary/SceneMultipReborn_bw");
				if(rebornPrefab != null)
				{
					Transform parent = rebornPrefab.transform;
					GameObject obj = (GameObject)GameObject.Instantiate(rebornPrefab,parent.position,parent.rotation);
					if(obj != null)
					{
						obj.transform.parent = parentObj.transform;
						
						obj.transform.localPosition = parent.position;
						obj.transform.localRotation = parent.rotation;
						obj.transform.localScale = parent.localScale;
						
						_battleMultipeReborn = obj.GetComponent<UIBattleMultipeReborn_bw>();
						
						_battleMultipeReborn.Display_bw(_totalReLiveCount,_alreadyReLiveCount,new UIBattleMultipeReborn_bw.CallbackHandler(PlayerRebornInMultiplayerHandler_bw));
						PlayerOperateDisplay_bw(false);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only choice 1 sends a request; every other value does nothing.
	/// </summary>
	public void PlayerRebornInMultiplayerHandler_bw(int MonStyle)
	{
		if (MonStyle == 1) 
		{
			GameSendMsg.CopyReborn_bw (_battleSceneId);
		}
	}
	
	/// <summary>
	/// Linear scan for the first dialog whose PlotID matches. It relies on ParseBattleDialog_bw
	/// having replaced each array entry with a JSONObject; entries that fail the cast are skipped.
	/// </summary>
	public JSONObject GetBattleDialogPo_bw(int id)
	{
		if(id > 0)
		{
			if(_battleSceneDialogs != null)
			{
				for(int i =0,j =_battleSceneDialogs.Count;i < j;i++)
				{
					JSONObject po = _battleSceneDialogs[i] as JSONObject;
					if(po != null)
					{
						if(po.ContainsKey("PlotID"))
						{
							int curId = System.Convert.ToInt32(po["PlotID"]);
							if(curId == id)
							{
								return po;
							}
						}
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Pools traps: the first hidden trap is reused, and a new one is instantiated and added to the
	/// list only when none is free.
	/// </summary>
	public TrapControl GetBattleTrapMgr_bw()
	{
		if(TrapMgrList == null)
		{
			TrapMgrList = new List<TrapControl>();
		}
		foreach(TrapControl mo in TrapMgrList)
		{
			if(mo != null)
			{
				if(mo.Visible == false)
				{
					return mo;
				}
			}
		}
		GameObject prefab = GetBattleTrapPrefab_bw(); 
		Transform trans = prefab.transform;
		
		GameObject obj = (GameObject)GameObject.Instantiate(prefab,trans.position,trans.rotation);
		if(obj != null)
		{
			TrapControl po = obj.GetComponent<TrapControl>();
			TrapMgrList.Add(po);
			return po;
		}
		return null;
	}
	
	/// <summary>
	/// Instantiates a fresh goods object on every call, with no reuse. Only BattleType 1 marks it
	/// to send messages.
	/// </summary>
	public GoodsMgr_bw AddBattleGoods_bw(int id)
	{
		if(_goodsList == null)
		{
			_goodsList = new List<GoodsMgr_bw>();
		}
		if(id > 0)
		{
			GameObject prefab = GetBattleGoodsPrefab_bw(); 
			Transform trans = prefab.transform;
			
			GameObject obj = (GameObject)GameObject.Instantiate(prefab,trans.position,trans.rotation);
			if(obj != null)
			{
				GoodsMgr_bw goods = obj.GetComponent<GoodsMgr_bw>();
				goods.Init(id,_moneyDropTotalNum);
				// The id is the scene id plus the list size before the add; for example, scene
				// 1000 with 3 goods gives 1003.
				goods.SessionId = _battleSceneId + _goodsList.Count;
				_goodsList.Add(goods);				
				
				if( BattleType == 1)
				{
					goods.IfSendMessage = true;
				}
				else
				{
					goods.IfSendMessage = false;
				}
				
				return goods;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Hides goods but keeps them in _goodsList, so BattleGoodsCliear_bw can still find them by
	/// session id.
	/// </summary>
	public void UnDisplayAllGoods_bw()
	{
		if(_goodsList != null)
		{
			foreach(GoodsMgr_bw goods in _goodsList)
			{
				if(goods != null)
				{
					if(goods.Visible)
					{
						goods.Visible = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Order ids must be positive; zero or negative hides nothing.
	/// </summary>
	public void UnDisplayBattleOrderGoods_bw(int orderId)
	{
		if(_goodsList != null)
		{
			if(orderId > 0)
			{
				foreach(GoodsMgr_bw goods in _goodsList)
				{
					if(goods != null)
					{
						if(goods.Visible)
						{
							if(goods.BattleSceneOrderId == orderId)
							{
								goods.Visible = false;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same rule as the goods version, matched on the trap's SceneOrder.
	/// </summary>
	public void UnDisplayBattleOrderTrap_bw(int orderId)
	{
		if(TrapMgrList != null)
		{
			if(orderId > 0 )
			{
				foreach(TrapControl goods in TrapMgrList)
				{
					if(goods != null)
					{
						if(goods.Visible )
						{
							if(goods.SceneOrder == orderId)
							{
								goods.Visible = false;
							}
						}
					}
				}
			}
		}
	}
	
	public void RmBattleOrderEnemy_bw(int orderId)
	{
		if(_enemyList != null && _enemyList.Count > 0)
		{
			if(orderId > 0)
			{
				// Iterates over a copy because removing from a Dictionary while enumerating it
				// throws InvalidOperationException.
				foreach(ActorObjectPojo_bw mr in new List<ActorObjectPojo_bw>(_enemyList.Values))
				{
					if(mr != null)
					{
						if(mr.Valid)
						{
							if(mr.BattleSceneOrderId == orderId)
							{
								mr.Valid = false;
								_enemyList.Remove(mr.SessionId);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns a pooled monster for segment orderId unless the boss is dead. It assigns the next
	/// session id, initialises life, AI and bounds, registers it in _enemyList, and raises the
	/// counters that BattleRmEnemy_bw compares.
	/// </summary>
	public void AddBattleMonster_bw(int id,Vector3 position,Vector3 vdir,int orderId,bool ifSendMessage)
	{
		if(id > 0 && !BossDead)
		{
			ActorObjectPojo_bw po = GetMonsterPo_bw(id);
			if (po != null)
			{
				po.Valid = true;
				
				// For example, a counter of 12 gives session 12 and the name "Monster12"; the next
				// monster gets 13.
				po.SessionId = _currentAddMonsterSession;
				po._gameObject.name = "Monster" + _currentAddMonsterSession;
				_currentAddMonsterSession ++;
				
				po.SetAttackTarget_bw(1);
				po._beAttackMgr.LifeInit_bw();

				po.BattleSceneOrderId = orderId;
				
				// Sending defaults to on and is switched back off for BattleType 0, 4, 3 and 5, so
				// only the other types keep it.
				po.SendMsgSet_bw(true);
				if(BattleType == 0 || BattleType == 4 || BattleType == 3 || BattleType == 5)
				{
					po.SendMsgSet_bw(false);
				}
				MonsterAIMgr_bw aiMgr = po._gameObject.GetComponent<MonsterAIMgr_bw>();
				if(aiMgr != null)
				{
					if(BattleType == 1)
					{
						aiMgr.MainAi = Game.CurSceneAttrInfo.IfPveDuorenServer;
					}
					if(po._initMgr != null)
					{
						po._initMgr.SetInitData_bw(aiMgr.CurrentAttackTarget_bw(),_battleMoveRange.TopMax,_battleMoveRange.BottomMax,_battleMoveRange.LeftMax,_battleMoveRange.RightMax,_battleMapGridWidth,_battleMapGridHeight);
						po._initMgr.PlayerPojo = po._moveMgr.PlayerPojo;
						po._initMgr.SessionId = po.SessionId;
					
						if(BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer )
						{
							po._initMgr.IfSendMessage = true;
						}
					}
					
					aiMgr.Working = true;
					aiMgr.SessionId = po.SessionId;
					
					aiMgr.LoadMonsterAISpeakPo_bw(po._moveMgr.PlayerPojo.B_Talk); 
					aiMgr.LoadMonsterAISkillSpeak_bw(po._moveMgr.PlayerPojo.B_Talk); 
					aiMgr._ifSpeakStart = true;
				
					aiMgr.InitMonsterAIEvent_bw();
				}
				
				po._actionMgr.SetDirection_bw(vdir.x,vdir.y);
				// Dictionary.Add throws ArgumentException if this session id is already a key.
				_enemyList.Add(po.SessionId,po);
				
				MonsterNameDisplay_bw(po);


				// _currentMonsterDisplayNum and _currentSegmentMonsterTotalNum rise together here;
				// BattleRmEnemy_bw needs the first to reach the second before it ends a segment.
				_currentMonsterDisplayNum ++;
				_battleTotalMonster ++;
				_currentSegmentMonsterTotalNum ++;
				
				if(ifSendMessage)
				{
					GameSendMsg.MutiplePveMonsterAddition_bw(GetCurrentMonstersIndex_bw(),po.SessionId,id,orderId,aiMgr.CurrentAttackTarget_bw().SessionId,po._gameObject.transform.position,(int)po._actionMgr.CurrentDirection().x);
				}
			}
		}
	}
	
	/// <summary>
	/// Only B_Type 2 (magenta) and B_Type 3 (red) get a name label; all other types show none.
	/// </summary>
	private void MonsterNameDisplay_bw(ActorObjectPojo_bw po)
	{
		if(po != null)
		{
			bool display = false;
			Color color = Color.white;
			if(po._moveMgr.PlayerPojo.B_Type == 2)
			{
				color = Color.magenta;
				display = true;
			}
			else if(po._moveMgr.PlayerPojo.B_Type == 3)
			{
				color = Color.red;
				display = true;
			}
			
			if(display)
			{
				DisplayName_bw(po,color,false,false,2);
			}
		}
	}
	//死亡掉落金币
	public void DropMoney_bw(Vector3 p)
	{
		// The drop is tied to _currentAttackBattleSceneOrder, so clearing that order's goods also
		// hides it. In BattleType 1 its id and amount are broadcast.
		int moneyNum = GetDropMoneyNum_bw();
		if(moneyNum > 0)
		{
			GoodsMgr_bw mo = AddBattleGoods_bw(50);//id = 50
			mo.BattleSceneOrderId = _currentAttackBattleSceneOrder;
			mo.Count = moneyNum ;
			mo.Enter(p,-1,1);
			if(BattleType == 1)
			{
				GameSendMsg.MutiplePveGoods_bw(50,mo.SessionId,_currentAttackBattleSceneOrder,mo.transform.position,0,-1,1,moneyNum);
			}
		}
	}
	
	/// <summary>
	/// Builds goods reported from elsewhere; if any of id, session, order or count is not positive,
	/// nothing is created.
	/// </summary>
	public void AddBattleSceneGoods_bw(int id,long session,int orderId , Vector3 position ,int outType,int dir,float zoom,int count)
	{
		if(id > 0 && session > 0 && orderId >0 && count > 0)
		{
			GoodsMgr_bw mo = AddBattleGoods_bw(id);
			mo.BattleSceneOrderId = orderId;
			mo.Count = count ;
			mo.Enter(position,dir,zoom);
		}
 	}
	
	/// <summary>
	/// Ends the goods whose session id matches, with the handler chosen by CargoType; types 1 and 3
	/// share one handler, and other types call nothing.
	/// </summary>
	public void BattleGoodsCliear_bw(int id,long session,long tsession)
	{
		if(id > 0 && session > 0)
		{
			if(_goodsList != null)
			{
				foreach(GoodsMgr_bw goods in _goodsList)
				{
					if(goods != null && goods.SessionId == session && goods.Data != null)
					{
						switch(goods.Data.CargoType)
						{
							case 4:
							goods.MoneyEndMsg(tsession);
							break;
							
							case 2:
							goods.BloodEndMsg(tsession);
							break;
							
							case 3:
							goods.EndOperateMsg();
							break;
							
							case 1:
							goods.EndOperateMsg();
							break;
							
						case 6:
							goods.MonsterMoneyEndMsg(tsession);
							break;
						}
						
						// Stops after the first match, which also leaves the foreach before
						// anything else changes.
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the position of the first CargoType 5 goods, or Vector3.zero when there is none.
	/// </summary>
	public Vector3 GetSwichBattleScenePosition_bw()
	{
		if(_goodsList != null)
		{
			foreach(GoodsMgr_bw goods in _goodsList)
			{
				if(goods != null)
				{
					if(goods.Data.CargoType == 5)
					{
						return goods.transform.position;
					}
				}
			}
		}
		return Vector3.zero;
	}
	
	/// <summary>
	/// Live monster count for the segment currently being attacked.
	/// </summary>
	private int GetCurrentMonsterCount_bw
	{
		get
		{
			return GetBattleOrderMonstersCount_bw(_currentAttackBattleSceneOrder);
		}
	}
	/// <summary>
	/// 玩家杀死一个怪物 触发的事件 当真正的怪物都死亡并且配置里的怪物都刷新出来以后 才增加下一关
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public void BattleRmEnemy_bw(long id,bool trueDead = true)
	{
		// A kill or escape marks the monster invalid and updates the counters. The segment ends
		// only when the attacked order has no monsters left, every configured monster has spawned,
		// and the current order is also empty. It may then pause for a plot, advance the order,
		// add end goods, and either wait for a GO or begin the next segment at once.
		if(id > 0 && _enemyList != null && _enemyList.ContainsKey(id))
		{
			ActorObjectPojo_bw po = _enemyList[id] as ActorObjectPojo_bw;
			if(po != null )
			{
				if(po._monsterAiMgr != null)
				{
					po._monsterAiMgr._ifSpeakStart = false;
				}
				
				if(po._displayName != null)
				{
					po._displayName.Remove();
				}
				
				po.Valid = false;
				// In BattleType 2 the dead monster stays in _enemyList with Valid set to false.
				if(BattleType != 2)
				{
					_enemyList.Remove(id);
				}
				
				if(trueDead)
				{
					_deadMonsters ++;
				}
				else
				{
					_currentEscapeMonsters ++;
				}
				if(_battlePlayText != null)
				{
					if(_battlePlayType == 2)
					{
						_battlePlayText.SetBattlePlayAttackNum_bw(_deadMonsters);
					}
					else if(_battlePlayType == 4)
					{
						_battlePlayText.SetBattlePlayEscapeNum_bw(_currentEscapeMonsters);
					}
				}
				// 如果死的是Boss 停止战斗 死亡
				if(po._beAttackMgr != null)
				{
					if(po._beAttackMgr.Data != null)
					{
						if(po._beAttackMgr.Data.B_Type == 3)
						{
							BattlePauseStart_bw();
						}
					}
				}
				
				// BattleType 3 and 5 keep only the counters and never advance segments here.
				if(BattleType == 3 || BattleType == 5)
				{
					return ;
				}
				
				if(BattleType == 0 || BattleType == 1 || BattleType == 4)
				{
					AddBattleMonsterDeadList_bw(po._moveMgr.PlayerPojo.Id);
					if(GetCurrentMonsterCount_bw <= 0 )
					{
						if(_currentMonsterDisplayNum >= _currentSegmentMonsterTotalNum)
						{
							if(GetBattleOrderMonstersCount_bw(_currentBattleSceneOrder) <= 0)
							{
								_sceneStart = false;
								_needBushMonster = false;
								
								// 编辑器添加了剧情 判断 触发的剧情
								if(BattleType == 0 || BattleType == 4)
								{
									if(_dialogEndId > 0)
									{
										// When the end plot starts, the advance stops here and
										// BattleDialogPlayEnd_bw completes it once the dialog
										// ends.
										if(Plot(_dialogEndId,2,null))
										{
											return ;
										}
									}
								}
								// In BattleType 1, _ifPlayGo being true means
								// SetBattleOrderAndPlayGo_bw has already moved the order, so it is
								// not incremented again.
								if(BattleType == 0 || BattleType == 4 || (BattleType == 1 && _ifPlayGo == false ))
								{
									_currentBattleSceneOrder ++;	
								}
								if(AddEndGoods_bw(_currentAttackBattleSceneOrder))
								{
									_gameBegin = false;
									return ;	
								}
								if(_currentBattleSceneOrder <= _battleMapTotalOrder )
								{
									if(BattleType == 0 || BattleType == 4 || (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer ))
									{
										// Brush type 1 waits for the GO flow and, in BattleType 1,
										// moves the player and broadcasts the new order; other
										// brush types start the next segment immediately.
										if(_brushMonsterType == 1)
										{
											SetBattleMapRightRange_bw(_currentBattleSceneOrder );
											_battlePlayGOText.GOTextPlay();
											
											BattlePauseStart_bw();
											if(BattleType == 1)
											{
												// 玩家杀死玩过了场景去场景的右边
												Vector3 passPos = _mainPlayerObject._gameObject.transform.position;
												passPos.x += 2000f;
												PlayerMovePosition_bw(_mainPlayerObject, passPos);
												
												GameSendMsg.MutiplePveGO_bw(_currentBattleSceneOrder);
											}
										}
										else
										{
											// The call receives the order before the increment;
											// for example, moving from 2 to 3 passes 2. The
											// attacked order then catches up to 3.
											BattleSceneOrderBegin_bw(_currentBattleSceneOrder-1);
											_needBushMonster = true;
											_currentAttackBattleSceneOrder = _currentBattleSceneOrder;
										}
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
	/// Loads the scene JSON by name. The per-battle header is read only when the first and current
	/// config markers match, while the task id, scene id, segments and dialogs are refreshed on
	/// every load.
	/// </summary>
	public void BattleSceneDataLoad_bw(string name)
	{
		if(name != null)
		{
			string fileName = Singleton<GameDataLoader_bw>.Instance.Load("Data/Scenes/" + name).ToString();
			if(fileName != null)
			{
				byte[] utf8B = Encoding.UTF8.GetBytes(fileName);
				fileName = System.Text.Encoding.UTF8.GetString(utf8B);
				JSONObject json = JSONConvert.DeserializeObject(fileName);
				if(json != null)
				{
					_taskId = System.Convert.ToInt32(json["CopyTask"].ToString());
					_currentBattleSceneId = System.Convert.ToInt32(json["CopyID"].ToString());
					if(_firstBattleSceneUseConfig == _currentBattleSceneUseConfig)
					{
						_battleSceneId = System.Convert.ToInt32(json["CopyID"].ToString());
						_battlePlayType =System.Convert.ToInt32( json["CopyTpye"].ToString() );
						// The config value is divided by 1000; for example, 180000 becomes 180.
						_battleTotalTime = System.Convert.ToSingle(json["CopyTime"].ToString()) / 1000f;
						//怪物总数
						_battleTotalMonster = System.Convert.ToInt32(json["CopyMaxMonster"].ToString());
						if(json.ContainsKey("escape_monster"))
						{
							_totalEscapeMonsters = System.Convert.ToInt32(json["escape_monster"].ToString());
						}
						if(json.ContainsKey("CopyMonsterType"))
						{
							_brushMonsterType = System.Convert.ToInt32(json["CopyMonsterType"].ToString());
						}
					}
					if(_battleSceneSegments != null)
					{
						_battleSceneSegments.Clear();
					}
					
					_battleSceneSegments = JSONConvert.DeserializeArray(json["CopyStructure"].ToString());
					ParseBattleSeg_bw(_battleSceneSegments);
					
					if(json.ContainsKey("CopyDialog"))
					{
						if(_battleSceneDialogs != null)
						{
							_battleSceneDialogs.Clear();
						}
						
						_battleSceneDialogs = JSONConvert.DeserializeArray(json["CopyDialog"].ToString());
						ParseBattleDialog_bw(_battleSceneDialogs);
					}
					// The total order equals the segment count; for example, 5 segments allow
					// orders up to 5, which BattleDialogPlayEnd_bw and BattleRmEnemy_bw compare
					// against.
					_battleMapTotalOrder = _battleSceneSegments.Count;
					
					LoadBattleDataAsset_bw(_battleSceneSegments);
				}
			}
		}
	}
	
	/// <summary>
	/// Replaces each string entry of the array in place with a parsed JSONObject, which
	/// GetBattleDialogPo_bw needs for its cast.
	/// </summary>
	private void ParseBattleDialog_bw(JSONArray json)
	{
		if(json != null )
		{
			int max = json.Count;
			for(int i =0;i < max;i ++)
			{
				string lineDate = json[i].ToString();
				json[i] = JSONConvert.DeserializeObject(lineDate);
			}
		}
	}
	
	/// <summary>
	/// Parses in two levels: each segment becomes a JSONObject, and each entry of its Monster array
	/// is parsed too, with the parsed array written back under "Monster".
	/// </summary>
	private void ParseBattleSeg_bw(JSONArray json)
	{
		if(json != null)
		{
			int max = json.Count;
			for(int i =0;i < max;i ++)
			{
				string lineDate = json[i].ToString();
				JSONObject msg = JSONConvert.DeserializeObject(lineDate);
				
				if(msg != null)
				{
					JSONArray monster = JSONConvert.DeserializeArray(msg["Monster"].ToString());
					if(monster != null)
					{
						int countm = monster.Count;
						for(int j =0 ; j < countm;j ++)
						{
							string monsterLine = monster[j].ToString();
							monster[j] = JSONConvert.DeserializeObject(monsterLine);
						}
					}

					msg["Monster"] = monster;
					
					json[i] = msg;
				}
			}
		}
	}
}
