/*
 * Tracks the player's quest state on the client. Every non-daily quest id sits in one of five
 * status sets (cannot accept, can accept, accepted, finishable, finished). Daily quest ids are
 * kept in a separate list, and progress counters are kept for kill, scene, dialog and other
 * targets. Outgoing requests go through GameSendMsg; the server's replies come back through the
 * On*, *Delegate and *Handler_bw methods, which move ids between sets, update QuestPojo_bw objects
 * and raise Game.Monitor* notifications. Init must run first to build the quest objects from the
 * Task table, and Clear undoes it, including the level-up event subscription.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class GameQuestManager_bw
{
	#region 共享属性
	/// <summary>
	/// Not read or written anywhere else in this class.
	/// </summary>
	public int _QuestNum = 0;
	/// <summary>
	/// Quest id the guide points at, chosen by RefeshGuideQuest_bw; 0 means no quest of type Main
	/// or Side qualified.
	/// </summary>
	private int _guideQuestId = 0;		//指引的
	private int _arenaCount = 0;	//竞技场胜利次数

    /// <summary>
    /// Set to -1 after every main quest completion in FinishQuestDelegate; other writers are
    /// outside this class.
    /// </summary>
    public int BattleMapId = -1;
    #endregion

    #region private
    private List<int> _dailyQuestList = new List<int>();
    private HashSet<int> _cannotAcceptQuestList = new HashSet<int>();
    private HashSet<int> _hasFinishedQuestList = new HashSet<int>();
    private HashSet<int> _canFinishQuestList = new HashSet<int>();
    private HashSet<int> _hasAcceptQuestList = new HashSet<int>();
    private HashSet<int> _canAcceptQuestList = new HashSet<int>();
	/// <summary>
	/// Scratch buffer for the two TestQuestAcceptable_bw overloads, emptied at the end of each
	/// call.
	/// </summary>
	private List<int> _currentTempCanAcceptQuestList = new List<int>();
	/// <summary>
	/// One QuestPojo_bw per Task table id, created once by InitQuest_bw and looked up through
	/// GetQuest.
	/// </summary>
	private Dictionary<int,QuestPojo_bw> _allQuestList = new Dictionary<int, QuestPojo_bw>();

	/// <summary>
	/// Monster id to kill count, filled from server data; a missing key reads as 0.
	/// </summary>
	private Dictionary<int,int> _monsterKillList = new Dictionary<int, int>();		//杀怪
	private Dictionary<int,int> _passedSceneList = new Dictionary<int, int>();		//关卡完成
	/// <summary>
	/// NPC id to (dialog id to progress value); a dialog counts as done only when its value is
	/// above 0.
	/// </summary>
	private Dictionary<int,Dictionary<int,int>> _dialogList = new Dictionary<int, Dictionary<int,int>>();		//对话
	
	/// <summary>
	/// Scalar counters start at -1 and stay there until BeginQuestFactorCount_bw,
	/// QuestFactorHandler_bw or Clear writes them.
	/// </summary>
	private int _attributeCount = -1;		//角色加点
	private int _petBeastCount = -1;		//神兽加点
	private int _eggCount = -1;		//神兽的蛋
	private int _powerCount = -1;		//战力
	private int _scenePassedCount = -1;	//通关总数
	private int _battleVSPlayerOrAICount = -1;		//连斩或者竞技场
	private int _costDiamondCount = -1;		//消耗钻石
	private int _battleVsPlayerCount = -1;	//连斩
	private int _dragonParelCount = -1;		//龙珠数量
	private int _skillUpCount = -1;			//升级技能
	private int _skillUpPassiveCount = -1;			//升级被动技能
	private int _strengthenCount = -1;			//强化装备
	private int _alchemyCount = -1;			//炼金
	private int _equipCount = -1;			//装备
	#endregion


	//判断是否NPC有任务对话
	public bool HaveDialog_bw(int npc,out int dialog)
	{
		// Scans accepted quests only, so finishable quests never report a dialog; HashSet order is
		// unspecified, so with two matches either may win.
		foreach(int id in _hasAcceptQuestList)
		{
			QuestPojo_bw quest = this.GetQuest(id);
			if(quest.HaveDialog_bw(npc,out dialog))
			{
				return true;
			}
		}
		// Out value must be assigned on the false path; -1 marks no dialog.
		dialog = -1;
		return false;
	}

    //是否有此任务
    public bool HaveQuest_bw(int id)
    {
        // Acceptable and finished quests both return false; only accepted or finishable ones count
        // as held.
        if (this._hasAcceptQuestList.Contains(id))
        {
            return true;
        }
        else if (this._canFinishQuestList.Contains(id))
        {
            return true;
        }
        return false;
    }

    #region count 正序
	
	//消耗钻石数量
	public int CostDiamondCount
	{
		get{return _costDiamondCount;}
	}
	//战力值
	public int PowerCount
	{
		get{return _powerCount;}
        // The only counter with a public setter; everything else changes only through this class's
        // handlers.
        set { _powerCount = value; }
	}
	//属性点加点总和
	public int AttributeCount
	{
		get{return _attributeCount;}
	}
	//神兽加点总和
	public int PetBeastCount
	{
		get{return _petBeastCount;}
	}
	//神兽蛋
	public int EggCount
	{
		get{return _eggCount;}
	}
	//龙珠数
	public int DragonParelCount
	{
		get{return _dragonParelCount;}
	}
	//连斩或者竞技场
	public int BattleVSPlayerOrAICount
	{
		get{return _battleVSPlayerOrAICount;}
	}
	//竞技场胜利次数
	public int ArenaCount
	{
		get{return _arenaCount;}
	}
	//连斩胜利次数
	public int BattleVsPlayerCount
	{
		get{return _battleVsPlayerCount;}
	}
	//被动技能升级
	public int SkillUpPassiveCount
	{
		get{return _skillUpPassiveCount;}
	}
	//升级技能
	public int SkillUpCount
	{
		get{return _skillUpCount;}
	}
	//装备数量
	public int EquipCount
	{
		get{return _equipCount;}
	}

	//判断对话
	public bool GetNpcDialogId_bw(int npc,int dialog)
	{
		// Both keys are checked first because the Dictionary indexer throws on a missing key.
		if(_dialogList.ContainsKey(npc) && _dialogList[npc].ContainsKey(dialog))
		{
			return _dialogList[npc][dialog] > 0;
		}
		return false;
	}

	//炼金数量
	public int AlchemyCount
	{
		get{return _alchemyCount;}
	}

	//强化装备数量
	public int StrengthenCount
	{
		get{return _strengthenCount;}
	}

	//杀怪数量
	public int GetKilledMonsterCount_bw(int id)
	{
		if(_monsterKillList.ContainsKey(id))
		{
			return _monsterKillList[id];
		}
		// An unknown monster id returns 0, the same value a reset entry holds.
		return 0;
	}

	//过关数量
	public int GetPassSceneCount_bw(int id)
	{
		if(_passedSceneList.ContainsKey(id))
		{
			return _passedSceneList[id];
		}
		return 0;
	}

	//通关关卡总数
	public int ScenePassedCount
	{
		get{return _scenePassedCount;}
	}

	/// <summary>
	/// 是否已经通关
	/// </summary>
	public bool PassedScene(int sceneId)
	{
		if(_passedSceneList.ContainsKey(sceneId))
		{
			// An entry that exists but was reset to 0 still reads as not passed.
			return _passedSceneList[sceneId] > 0;
		}
		return false;
	}
	#endregion

	#region xml&服务器 管理
	//清理进度太大可能会丢失功能
	public void ClearQuestFactorCount_bw(QuestFactor_bw factor)
	{
		// Stays true only if no accepted or finishable quest still uses this factor; in that case
		// keyed entries are deleted instead of zeroed.
		bool isTrue = true;
		foreach(int each in _hasAcceptQuestList)
		{
			QuestPojo_bw item = this.GetQuest(each);
			if(item.HaveFinishFactor_bw(factor))
			{
				//如果是接的任务 不删除
				isTrue = false;
				break;
			}
		}
		
		// Finishable quests are checked too, because their progress must survive until they are
		// handed in.
		foreach(int each in _canFinishQuestList)
		{
			QuestPojo_bw item = this.GetQuest(each);
			if(item.HaveFinishFactor_bw(factor))
			{
				//如果是接的任务 不删除
				isTrue = false;
				break;
			}
		}

		switch(factor._factorType)
		{
			case QuestFactorType_bw.ScenePass:
			{
				if(_passedSceneList.ContainsKey(factor.QuestFactorParem1))
				{
					if(isTrue)
					{
						// Example: finishing a daily quest that needs scene 12, while no held
						// quest needs it, deletes key 12; if an accepted quest also needs 12, the
						// entry is set to 0 instead.
						_passedSceneList.Remove(factor.QuestFactorParem1);
					}
					else
					{
						_passedSceneList[factor.QuestFactorParem1] = 0;
					}
				}
				break;
			}
			case QuestFactorType_bw.ScenePassCount:
			{
				// Scalar counters are reset whatever isTrue says, so another held quest on the
				// same counter also loses its progress.
				_scenePassedCount = 0;//通关关卡总数
				break;
			}
			case QuestFactorType_bw.MonsterKillNum:
			{
				if(_monsterKillList.ContainsKey(factor.QuestFactorParem1))
				{
					if(isTrue)
					{
						_monsterKillList.Remove(factor.QuestFactorParem1);
					}
					else
					{
						_monsterKillList[factor.QuestFactorParem1] = 0;
					}
				}
				break;
			}
			case QuestFactorType_bw.Strengthen:
			{
				_strengthenCount = 0;//强化装备
				break;
			}
			case QuestFactorType_bw.Alchemy:
			{
				_alchemyCount = 0;//炼金
				break;
			}
			case QuestFactorType_bw.Dialog:
			{
				if(_dialogList.ContainsKey(factor.QuestFactorParem1) && _dialogList[factor.QuestFactorParem1].ContainsKey(factor.QuestFactorParem2))
				{
					if(isTrue)
					{
						_dialogList[factor.QuestFactorParem1].Remove(factor.QuestFactorParem2);
					}
					else
					{
						_dialogList[factor.QuestFactorParem1][factor.QuestFactorParem2] = 0;
					}
				}
				break;
			}
			case QuestFactorType_bw.Equipment:
			{
				_equipCount = 0;		//装备
				break;
			}
			case QuestFactorType_bw.SkillUp:
			{
				_skillUpCount = 0;		//升级技能
				break;
			}
			case QuestFactorType_bw.SkillUpPassive:
			{
				_skillUpPassiveCount = 0;		//升级被动技能
				break;
			}
			case QuestFactorType_bw.SkillUpPassiveFairy:
			{			
				break;
			}
			case QuestFactorType_bw.Pvp:
			{
				_battleVsPlayerCount = 0;
				break;
			}
			case QuestFactorType_bw.Arena:
			{
				_arenaCount = 0;
				break;
			}
			case QuestFactorType_bw.ArenaOrPvp:
			{
				_battleVSPlayerOrAICount = 0;
				break;
			}
			case QuestFactorType_bw.DragonPearl:
			{
				_dragonParelCount = 0;
				break;
			}
			case QuestFactorType_bw.Power:
			{
				_powerCount = 0;
				break;
			}
			case QuestFactorType_bw.CostDiamond:
			{
				_costDiamondCount = 0;
				break;
			}
			case QuestFactorType_bw.Attribute:
			{
				_attributeCount = 0;
				break;
			}
			case QuestFactorType_bw.PetBeast:
			{
				_petBeastCount = 0;
				break;
			}
			case QuestFactorType_bw.Egg:
			{
				_eggCount = 0;
				break;
			}
		}
	}
	
	/// <summary>
	/// Prepares the counter for one finish condition when a quest starts; called for each condition
	/// of an accepted daily quest.
	/// </summary>
	public void BeginQuestFactorCount_bw(QuestFactor_bw factor)
	{
		switch(factor._factorType)
		{
			case QuestFactorType_bw.ScenePass:
			{
				// Existing scene entries keep their value, so a scene already passed stays passed.
				if(!_passedSceneList.ContainsKey(factor.QuestFactorParem1))
				{
					_passedSceneList[factor.QuestFactorParem1] = 0;
				}
				break;
			}
			case QuestFactorType_bw.ScenePassCount:
			{
				_scenePassedCount = 0;//通关关卡总数
				break;
			}
			case QuestFactorType_bw.MonsterKillNum:
			{
				// Unlike scenes and dialogs, a kill entry is always reset to 0, even if it exists.
				_monsterKillList[factor.QuestFactorParem1] = 0;
				break;
			}
			case QuestFactorType_bw.Strengthen:
			{
				_strengthenCount = 0;//强化装备
				break;
			}
			case QuestFactorType_bw.Alchemy:
			{
				_alchemyCount = 0;//炼金
				break;
			}
			case QuestFactorType_bw.Dialog:
			{
				// The inner dictionary is created on demand before the dialog key can be written.
				if(!_dialogList.ContainsKey(factor.QuestFactorParem1))
				{
					_dialogList[factor.QuestFactorParem1] = new Dictionary<int, int>();
				}
				if(!_dialogList[factor.QuestFactorParem1].ContainsKey(factor.QuestFactorParem2))
				{
					_dialogList[factor.QuestFactorParem1][factor.QuestFactorParem2] = 0;
				}
				break;
			}
			case QuestFactorType_bw.Equipment:
			{
				_equipCount = 0;		//装备
				break;
			}
			case QuestFactorType_bw.SkillUp:
			{
				_skillUpCount = 0;		//升级技能
				break;
			}
			case QuestFactorType_bw.SkillUpPassive:
			{
				_skillUpPassiveCount = 0;		//升级被动技能
				break;
			}
			case QuestFactorType_bw.SkillUpPassiveFairy:
			{			
				break;
			}
			case QuestFactorType_bw.Arena:
			{
				_arenaCount = 0;
				break;
			}
			case QuestFactorType_bw.Pvp:
			{
				_battleVsPlayerCount = 0;
				break;
			}
			case QuestFactorType_bw.ArenaOrPvp:
			{
				_battleVSPlayerOrAICount = 0;
				break;
			}
			case QuestFactorType_bw.DragonPearl:
			{
				_dragonParelCount = 0;
				break;
			}
			case QuestFactorType_bw.Power:
			{
				_powerCount = 0;
				break;
			}
			case QuestFactorType_bw.CostDiamond:
			{
				_costDiamondCount = 0;
				break;
			}
			case QuestFactorType_bw.Attribute:
			{
				_attributeCount = 0;
				break;
			}
			case QuestFactorType_bw.PetBeast:
			{
				_petBeastCount = 0;
				break;
			}
			case QuestFactorType_bw.Egg:
			{
				_eggCount = 0;
				break;
			}
		}
	}
    #endregion

    #region 提交任务
    /// <summary>
    /// Looks up each finishable quest's Task row and compares its TaskEnd field with the NPC id.
    /// </summary>
    public bool CanFinishQuestInNPC_bw(int npc)
    {
        foreach (int id in _canFinishQuestList)
        {
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(id);
            if (npc == (int)row.GetRowField(ExlField_Task.TaskEnd))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same as the check above, but it runs over acceptable quests and compares the row's TaskStart
    /// field.
    /// </summary>
    public bool CanAcceptQuestInNPC_bw(int npc)
    {
        foreach (int id in _canAcceptQuestList)
        {
            ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(id);
            if (npc == (int)row.GetRowField(ExlField_Task.TaskStart))
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region private
    #region 检查下个任务
    /// <summary>
    /// Handler for Game.Instance.ChangeRoleLevelExpEvt, attached in Init; it reacts only when lvUp
    /// is true.
    /// </summary>
    public void ChangeRoleLevelExpDelegate(bool lvUp)
	{
		if(lvUp)
		{
			// Level changes can satisfy a quest's own acceptance test, so every locked quest is
			// retested, not just those tied to one prerequisite.
			this.TestQuestAcceptable_bw();
			this.RefeshGuideQuest_bw();
			if(this._guideQuestId != 0)
			{
				// The beginner-guide update is raised only while some guide quest exists.
				Game.MonitorBeginnerGuideUpdate_bw();
			}
		}
	}
	
	//指引任务
	private bool RefeshGuideQuest_bw(QuestType_bw t)
	{
		// Searches finishable, then acceptable, then accepted quests, so a quest ready to hand in
		// is preferred over one still to be taken.
		bool beHave = false;
		
		foreach(int id in _canFinishQuestList)
		{
			QuestPojo_bw quest = this.GetQuest(id);
			if(quest.Type == t)
			{
				this._guideQuestId = id;
				beHave = true;
				break;
			}
		}
		
		if(beHave == false)
		{
			foreach(int id in _canAcceptQuestList)
			{
				QuestPojo_bw quest = this.GetQuest(id);
				if(quest.Type == t)
				{
					this._guideQuestId = id;
					beHave = true;
					break;
				}
			}
		}
		
		if(beHave == false)
		{
			foreach(int id in _hasAcceptQuestList)
			{
				QuestPojo_bw quest = this.GetQuest(id);
				if(quest.Type == t)
				{
					this._guideQuestId = id;
					beHave = true;
					break;
				}
			}
		}
		
		
		if(beHave == false)
		{
			// A miss clears the guide id, so a stale quest id is never left behind.
			this._guideQuestId = 0;
		}
		return beHave;
	}
	private void RefeshGuideQuest_bw()
	{
		// Main quests win; Side quests are used only when no Main quest is in any of the three
		// sets, and otherwise the id ends at 0.
		if(!RefeshGuideQuest_bw(QuestType_bw.Main))
		{
			RefeshGuideQuest_bw(QuestType_bw.Side);
		}
	}
    #endregion

    #region 关于日常任务
    #region evt
    public void GetDailyQuestEvt(List<StructMissionState> list)
    {
        // InitDailyQuest_bw appends, so the list is emptied first; without this a repeated reply
        // would duplicate ids.
        this._dailyQuestList.Clear();
        this.InitDailyQuest_bw(list);
        Game.MonitorGetDailyQuest_bw();
    }
    #endregion

    #region 尝试获取日常任务
    public void GetDailyQuestData()
    {
        GameSendMsg.GetDailyMission_bw();
    }
    #endregion


    #region evt
    public void OnAcceptedDailyQuest(int id)
    {
        QuestPojo_bw item = this.GetQuest(id);
        item.Status = QuestStatus_bw.Accepted;
        foreach(QuestFactor_bw each in item.FininshConditions)
        {
            // Goes through Game.QuestMgr to set each finish condition's counter to its starting
            // value.
            Game.QuestMgr.BeginQuestFactorCount_bw(each);
        }
        Game.MonitorFinishDailyQuest_bw();
    }
    #endregion
    #region 接受任务
    public void AcceptedDailyQuest(int id)
    {
    }
    #endregion

    #region
    public void OnFinishedDailyQuest(int id)
    {
        QuestPojo_bw item = this.GetQuest(id);
        item.Status = QuestStatus_bw.Finished;
        // The id is dropped from the daily list, and each of its conditions is then cleared with
        // ClearQuestFactorCount_bw.
        this._dailyQuestList.Remove(id);
        foreach(QuestFactor_bw each in item.FininshConditions)
        {
            Game.QuestMgr.ClearQuestFactorCount_bw(each);
        }
        Game.MonitorFinishDailyQuest_bw();
    }
    public void DiamondFinishedDailyQuest_bw(int id)
    {
    }
    #endregion

    #region 日常任务完成
    public void FinishedDailyQuest(int id, int ClickType)
    {
        // ClickType is passed to the server unchanged; the local state changes later in
        // OnFinishedDailyQuest.
        GameSendMsg.DailyMissionFinish_bw(id, ClickType);
    }


    public void ClickFinishDailyReward()
    {
        GameSendMsg.ClickQuestDailyReward_bw();
    }
    #endregion

    #region 任务
    public void GetQuestDaily(int id)
    {
        GameSendMsg.MissionGetQuest_bw(id);
    }
    #endregion

    #region 日常任务逻辑

    #region evt
    public void FangQiDailyQuest(int id,int ClickType)
    {
        GameSendMsg.SendFangQiDailyQuest_bw(id);
    }
    #endregion

    #region evt
    public void RefreshDailyQuest(int id, int ClickType)
    {
        GameSendMsg.SendRefreshDailyQuest_bw(id);
    }

    public void RefreshAllDailyQuest(int id, int ClickType)
    {
        GameSendMsg.SendRefreshAllDailyQuest_bw(id);
    }

    public void OnRefreshDailyQuest(int id,int state,int lv)
    {
        QuestPojo_bw item = this.GetQuest(id) ;
        // Only the level is stored on the quest; state is passed to the monitor and is not kept
        // here.
        item.Level = lv;
        Game.MonitorRefreshDailyQuest_bw(id, state,lv);
    }
    public void RefreshDailyQuest(int id)
    {
    }
    #endregion
    #endregion
    #endregion

    #region 放弃任务
    public void GiveUpDailyQuestHandler_bw(int id)
    {
        QuestPojo_bw item = GetQuest(id);
        // Status goes back to UnAccept and the counters are cleared, so taking the quest again
        // starts from fresh progress.
        item.Status = QuestStatus_bw.UnAccept;
        foreach(QuestFactor_bw each in item.FininshConditions)
        {
            Game.QuestMgr.ClearQuestFactorCount_bw(each);
        }
        this._dailyQuestList.Remove(id);
        Game.MonitorAbandonDailyQuest_bw(id);
    }

    public void GiveUpDailyQuest_bw(int id)
    {
    }
    #endregion


    #region 主线任务完成回调
    /// <summary>
    /// Server confirmation of a finished main or side quest. It moves the id from finishable to
    /// finished, then unlocks follow-up quests.
    /// </summary>
    public void FinishQuestDelegate(int id)
	{
		QuestPojo_bw quest = this.GetQuest(id);
		this._canFinishQuestList.Remove(id);
		this._hasFinishedQuestList.Add(id);
		quest.QuestFinished_bw();
		
		//结束任务后，如果要显示下一个任务可接
		this.TestQuestAcceptable_bw(id);
		
		// The guide is recomputed only when the finished quest was the one it pointed at, and only
		// after new quests may have become acceptable.
		if(this._guideQuestId == id)
		{
			this.RefeshGuideQuest_bw();
		}

        this.BattleMapId = -1;
		
		Game.MonitorFinishQuest_bw(id);
	}
	
	//任务完成时发送
	public void FinishQuest(int id)
	{
		GameSendMsg.MissionFinish_bw(id);
	}
	#endregion
	
	#region 主线任务接受
	//任务接受时发送
	public void AcceptQuest(int id)
	{
		GameSendMsg.MissionAccept_bw(id);
	}

	/// <summary>
	/// Server confirmation of acceptance; moves the id from acceptable to accepted before calling
	/// quest.QuestAccepted_bw.
	/// </summary>
	public void AcceptQuestDelegate(int id)
	{
		this._canAcceptQuestList.Remove(id);
		this._hasAcceptQuestList.Add(id);
		
		QuestPojo_bw quest = this.GetQuest(id);
		quest.QuestAccepted_bw();
		// Only accepting a Main quest changes the guide; accepting a Side quest leaves it as is.
		if(quest.Type == QuestType_bw.Main)
		{
			this.RefeshGuideQuest_bw();
		}
		Game.MonitorAcceptQuest_bw(id);
	}
	#endregion

	#region 收到任务状态
	public void RefeshQuestStateHandler_bw(List<StructMissionState> list)
	{
        foreach(StructMissionState each in list)
		{
            QuestPojo_bw item = this.GetQuest(each.mission_id);
			// Daily quests only get their status updated; they never enter the five status sets.
			if(item.Type == QuestType_bw.Daily)
			{
                item.Status = (QuestStatus_bw)each.state;
			}
			else
			{
                // Removes the id from the set that matches its current Status before the new
                // status is written; if the order were reversed, the id would stay in its old set.
                switch(item.Status)
				{
					case QuestStatus_bw.UnAccept:
                        _cannotAcceptQuestList.Remove(each.mission_id);
		                break;
					case QuestStatus_bw.Acceptable:
                        _canAcceptQuestList.Remove(each.mission_id);
		                break;
					case QuestStatus_bw.Accepted:
                        _hasAcceptQuestList.Remove(each.mission_id);
		                break;
					case QuestStatus_bw.Finishable:
                        _canFinishQuestList.Remove(each.mission_id);
		                break;
					case QuestStatus_bw.Finished:
                        _hasFinishedQuestList.Remove(each.mission_id);
		                break;
					default:
						UnityEngine.Debug.Log("QuestStatus Error");
						break;
				}
				
                item.Status = (QuestStatus_bw)each.state;
                switch(item.Status)
                {
                    case QuestStatus_bw.UnAccept:
                        _cannotAcceptQuestList.Add(each.mission_id);
                        break;
                    case QuestStatus_bw.Acceptable:
                        _canAcceptQuestList.Add(each.mission_id);
                        break;
                    case QuestStatus_bw.Accepted:
                        _hasAcceptQuestList.Add(each.mission_id);
                        break;
                    case QuestStatus_bw.Finishable:
                        _canFinishQuestList.Add(each.mission_id);
                        // Finishable is the only state that raises its own extra notification,
                        // beyond the generic refresh below.
                        Game.MonitorQuestFinishable_bw(each.mission_id);//任务可完成消息
                        break;
                    case QuestStatus_bw.Finished:
                        _hasFinishedQuestList.Add(each.mission_id);
                        break;
                    default:
                        UnityEngine.Debug.Log("QuestStatus Error");
                        break;
                }
                Game.MonitorRefreshQuestStatus_bw(each.mission_id);
                // The guide is recomputed once per non-daily entry, so a list of n entries runs it
                // n times.
                RefeshGuideQuest_bw();
			}
		}
	}
	#endregion
	
	#region 房间传过来的任务目标
	/// <summary>
	/// Overwrites local progress with the server's values. Types not listed in the switch are
	/// ignored.
	/// </summary>
	public void QuestFactorHandler_bw(List<StructMissionRequire> data)
	{
        foreach(StructMissionRequire each in data)
		{
            switch((QuestFactorType_bw)each.type)
			{
				case QuestFactorType_bw.MonsterKillNum:
				{
					uint key = each.arg1;
					if(_monsterKillList.ContainsKey((int)key))
					{
						// Remove then Add works as an overwrite; Add alone would throw on an
						// existing key.
						_monsterKillList.Remove((int)each.arg1);
					}
					_monsterKillList.Add((int)each.arg1,each.arg2);
					break;
				}
				case QuestFactorType_bw.ScenePass:
				{
					uint key = each.arg1;
					if(_passedSceneList.ContainsKey((int)key))
					{
						_passedSceneList.Remove((int)each.arg1);
					}
					_passedSceneList.Add((int)each.arg1,each.arg2);
					break;
				}
				case QuestFactorType_bw.ScenePassCount:
				{
					// Scalar counters take arg1; keyed entries use arg1 as the key and a later arg
					// as the value.
					_scenePassedCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.Dialog:
				{
					uint key1 = each.arg1;
					if(!_dialogList.ContainsKey((int)key1))
					{
						_dialogList.Add((int)key1, new Dictionary<int, int>());
					}
					// For dialogs, arg1 is the NPC, arg2 the dialog and arg3 the progress value.
					_dialogList[(int)key1][each.arg2] = each.arg3;
					break;
				}
				case QuestFactorType_bw.Strengthen:
				{
					_strengthenCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.Alchemy:
				{
					_alchemyCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.Equipment:
				{
					_equipCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.SkillUp:
				{
					_skillUpCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.SkillUpPassive:
				{
					_skillUpPassiveCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.SkillUpPassiveFairy:
				{					
					break;
				}
				case QuestFactorType_bw.Pvp:
				{
					_battleVsPlayerCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.ArenaOrPvp:
				{
					_battleVSPlayerOrAICount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.Arena:
				{
					_arenaCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.DragonPearl:
				{
					_dragonParelCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.Power:
				{
					_powerCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.CostDiamond:
				{
					_costDiamondCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.Attribute:
				{
					_attributeCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.PetBeast:
				{
					_petBeastCount = (int)each.arg1;
					break;
				}
				case QuestFactorType_bw.Egg:
				{
					_eggCount = (int)each.arg1;
					break;
				}
			}
		}
		
		// After all counters are written, each accepted quest refreshes its targets so it sees the
		// new values.
		foreach(int id in _hasAcceptQuestList)
		{
			QuestPojo_bw quest = this.GetQuest(id);
			quest.RefreshQuestTarget_bw();
		}
	}
	#endregion
	
	#region 检查是否任务可接
	//前置任务列表 任务完成后每次都测试 可以接下一个任务了没有
	private void TestQuestAcceptable_bw(int curId)
	{
		foreach(int id in _cannotAcceptQuestList)
		{
			// Column 3 of the Task row holds the prerequisite quest id.
			int preTask = (int)ExlDataMgr.Task.GetField(id,3);
			if(preTask == curId)		//前置任务就是这个
			{
				QuestPojo_bw quest = this.GetQuest(id);
				if(quest.TestQuestAcceptable_bw())
				{
					//为可接状态
					quest.Status = QuestStatus_bw.Acceptable;
					// Ids are collected first, because removing from _cannotAcceptQuestList while
					// enumerating it would throw InvalidOperationException.
					_currentTempCanAcceptQuestList.Add(id);
				}
			}
		}
		
		// Example: finishing quest 101 unlocks 102 (prerequisite 101), if 102 passes its own test;
		// 102 moves to the acceptable set and its monitor event fires.
		foreach(int id in _currentTempCanAcceptQuestList)
		{
			this._cannotAcceptQuestList.Remove(id);
			this._canAcceptQuestList.Add(id);
			Game.MonitorQuestAcceptable_bw(id);
		}
		_currentTempCanAcceptQuestList.Clear();
	}
	
	private void TestQuestAcceptable_bw()
	{
		foreach(int id in _cannotAcceptQuestList)//任务表中未接的任务列表
		{
			int preTask = (int)ExlDataMgr.Task.GetField(id, 3);
			//没有前置任务 或前置任务已完成
			if(preTask == -1 || _hasFinishedQuestList.Contains(preTask))
			{
				//前置任务完成 则可以接受该任务
				QuestPojo_bw quest = this.GetQuest(id);//此任务 类
				// The quest's own test must also pass, so a met prerequisite alone is not enough.
				if(quest.TestQuestAcceptable_bw())
				{
                    //为可接状态
					quest.Status = QuestStatus_bw.Acceptable;
					_currentTempCanAcceptQuestList.Add(id);
				}
			}
		}
		
		foreach(int id in _currentTempCanAcceptQuestList)
		{
			this._cannotAcceptQuestList.Remove(id);
			this._canAcceptQuestList.Add(id);
			Game.MonitorQuestAcceptable_bw(id);
		}

		_currentTempCanAcceptQuestList.Clear();
	}
	#endregion

	#region 获取任务对象
	public QuestPojo_bw GetQuest(int id)
	{
		// Ids of 0 or below return null without logging; unknown positive ids log and also return
		// null.
		if(id > 0)
		{
			if(this._allQuestList.ContainsKey(id))
			{
				return this._allQuestList[id];
			}else{
				UnityEngine.Debug.Log("invalidate quest id=" + id);
			}
		}
		return null;
	}
	#endregion

	#region 错误处理
	//出错打LOG然后先退出客户端
	private void OutPutErrorLog_bw(string msg)
	{
		UnityEngine.Debug.Log(msg);
		// Application.Quit has no effect inside the Unity editor, so there only the log remains.
		Application.Quit();
	}
	#endregion

	#region 完成任务回调
	//从EXL 表读取某任务存储初始化
	private void InitQuest_bw(int id)
	{
		// Repeated calls keep the existing object, so quest state survives a second pass over the
		// table.
		if(!_allQuestList.ContainsKey(id))
		{
			QuestPojo_bw item = new QuestPojo_bw(id);
			_allQuestList.Add(id,item);
		}
	}
	#endregion
    #endregion

    /// <summary>
    /// Order matters: counters are loaded first, then one quest object is made per Task row, and
    /// then server states move ids out of the locked set.
    /// </summary>
    public void Init(List<StructMissionRequire> data, List<StructMissionState> questList)
    {
        // Loading counters before any quest object exists means no target refresh runs on this
        // first pass, because the accepted set is still empty.
        QuestFactorHandler_bw(data);

        //任务表所有任务
        for (int i = 0; i < ExlDataMgr.Task.GetRowCount(); i++)
        {
            // Column 0 of each Task row is the quest id.
            int id = (int)ExlDataMgr.Task.GetFieldByRowAndNum(i, 0);//某任务id

            this.InitQuest_bw(id);
            //除日常任务
            QuestPojo_bw quest = this.GetQuest(id);//主线或支线任务
            if (quest.Type != QuestType_bw.Daily)
            {
                // Every non-daily quest starts locked; the server list below moves the ones it
                // names into their real sets.
                _cannotAcceptQuestList.Add(id);
            }
        }

        foreach (StructMissionState each in questList)
        {
            // Server ids missing from the Task table are skipped, so no null quest object is used.
            if (!ExlDataMgr.Task.ContainsIndex(each.mission_id))
            {
                continue;
            }
            // An id named by the server leaves the locked set whatever its state, including states
            // that reach only the default log branch.
            _cannotAcceptQuestList.Remove(each.mission_id);
            switch ((QuestStatus_bw)each.state)
            {
                case QuestStatus_bw.Acceptable:
                    {
                        QuestPojo_bw item = this.GetQuest(each.mission_id);
                        _canAcceptQuestList.Add(each.mission_id);
                        item.Status = QuestStatus_bw.Acceptable;
                        break;
                    }
                case QuestStatus_bw.Accepted:
                    {
                        QuestPojo_bw item = this.GetQuest(each.mission_id);
                        _hasAcceptQuestList.Add(each.mission_id);
                        item.Status = QuestStatus_bw.Accepted;
                        break;
                    }
                case QuestStatus_bw.Finishable:
                    {
                        QuestPojo_bw item = this.GetQuest(each.mission_id);
                        _canFinishQuestList.Add(each.mission_id);
                        item.Status = QuestStatus_bw.Finishable;
                        break;
                    }
                case QuestStatus_bw.Finished:
                    {
                        _hasFinishedQuestList.Add(each.mission_id);
                        break;
                    }
                default:
                    {
                        UnityEngine.Debug.Log("QuestStatus Error");
                        break;
                    }
            }
        }

        // Run Clear before calling Init again, since each Init adds another copy of the handler to
        // the event.
        this.RefeshGuideQuest_bw();
        //换级升级后，检测下任务的进度完成状况----
        Game.Instance.ChangeRoleLevelExpEvt += ChangeRoleLevelExpDelegate;
    }

    #region 日常任务

    #region 存储日常任务
    public void InitDailyQuest_bw(List<StructMissionState> data)
    {
        foreach (StructMissionState each in data)
        {
            // Appends without checking for duplicates; GetDailyQuestEvt empties the list first.
            QuestPojo_bw item = this.GetQuest(each.mission_id);
            item.Status = (QuestStatus_bw)each.state;
            item.Level = each.level;
            this._dailyQuestList.Add(each.mission_id);
        }
    }
    #endregion

    public void Clear()
    {
        #region 枚举任务集合
        this._dailyQuestList.Clear();
        this._canAcceptQuestList.Clear();
        this._hasAcceptQuestList.Clear();
        this._canFinishQuestList.Clear();
        this._hasFinishedQuestList.Clear();
        this._cannotAcceptQuestList.Clear();
        #endregion

        #region 任务对象
        // Removing the quest objects means GetQuest returns null until Init runs again.
        this._allQuestList.Clear();
        #endregion

        #region 流程性变量---不要缓存进度
        this._monsterKillList.Clear();
        this._passedSceneList.Clear();
        this._dialogList.Clear();

        // Counters return to 0, not to the starting -1; _guideQuestId, BattleMapId and _QuestNum
        // keep their values.
        this._strengthenCount = 0;
        this._alchemyCount = 0;
        this._equipCount = 0;
        this._skillUpCount = 0;
        this._skillUpPassiveCount = 0;
        this._arenaCount = 0;
        this._battleVsPlayerCount = 0;
        this._dragonParelCount = 0;
        this._attributeCount = 0;
        this._petBeastCount = 0;
        this._eggCount = 0;
        this._powerCount = 0;
        this._scenePassedCount = 0;
        this._battleVSPlayerOrAICount = 0;
        this._costDiamondCount = 0;
        #endregion

        #region event 测试任务接受条件
        // Detaches the level-up handler that Init attached, so a cleared manager no longer reacts
        // to level-ups.
        Game.Instance.ChangeRoleLevelExpEvt -= ChangeRoleLevelExpDelegate;
        #endregion
    }

    #endregion

    #region property
    public int GuideQuestId
    {
        get { return this._guideQuestId; }
    }

    /// <summary>
    /// This and the set properties below return the live collections, not copies, so changes made
    /// by callers alter the manager's state.
    /// </summary>
    public List<int> DailyQuests
    {
        get
        {
            return this._dailyQuestList;
        }
    }

    public HashSet<int> CanAcceptQuestList
    {
        get { return _canAcceptQuestList; }
    }

    public HashSet<int> HasAcceptQuestList
    {
        get { return _hasAcceptQuestList; }
    }

    public HashSet<int> CanFinishQuestList
    {
        get { return _canFinishQuestList; }
    }

    public HashSet<int> HasFinishedQuestList
    {
        get { return _hasFinishedQuestList; }
    }

    public HashSet<int> CannotAcceptQuestList
    {
        get { return _cannotAcceptQuestList; }
    }
    #endregion
}
