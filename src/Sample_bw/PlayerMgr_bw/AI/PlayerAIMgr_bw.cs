/*
 * Runs the auto-fight AI for a battle actor. Update runs each frame only while Working and
 * _autoFightWorking are both set. It ticks three move cooldowns and replaces a lost target with
 * the nearest enemy. It then either continues the action in progress while _ifProcessing is true,
 * or calls ProcessNextAIState_bw to pick a new one. That choice puts recovery goods first, then
 * clearing the scene order, then a weighted random behaviour from the list built by
 * LoadPlayerAIConfig_bw. The methods share three fields: _currentAiState holds the chosen
 * behaviour, _playerAttackState tracks moving versus attacking, and eatBloodFlag switches the
 * attack target between _actorPo and currentBuildGood.
 */
using UnityEngine;
using System.Collections.Generic;

using EasyMotion2D;

public class PlayerAIMgr_bw : BaseBattleMgr_bw
{
    // 是否AI主控制
    private bool _aiMain = true;

    /// <summary>
    /// Set by CheckHaveBuildGoods; while eatBloodFlag is 1 it replaces _actorPo as the attack
    /// target and the position to approach.
    /// </summary>
    private GoodsMgr_bw currentBuildGood;
    /// <summary>
    /// Set by CheckHaveBloodGoods just before GotoBlood and cleared by GotoBloodCallback when the
    /// move ends.
    /// </summary>
    private GoodsMgr_bw currentBloodGood;
    /// <summary>
    /// Set by CheckHaveDropMoneyGoods just before GotoDropMoney and cleared by its callback.
    /// </summary>
    private GoodsMgr_bw currentDropMoneyGood;

    /// <summary>
    /// Set by CheckHaveChuansongGoods just before GotoChuansong reads its position, and cleared by
    /// GotoChuansongCallback.
    /// </summary>
    private GoodsMgr_bw currentChuansong;

    /// <summary>
    /// 0 means attacks aim at _actorPo; 1 means they aim at currentBuildGood. Update resets it to 0
    /// once an attack sequence ends.
    /// </summary>
    private int eatBloodFlag = 0;

    /// <summary>
    /// Facing passed to BeginMove_bw by AIBeginAttack_bw. AIAttackPoint_bw sets it to +x when the
    /// target is at or right of this actor, and to -x otherwise.
    /// </summary>
    private Vector3 beginMoveDir = Vector3.zero;

    /// <summary>
    /// Cooldowns in seconds. Each is set to 1 when its move is requested and counted down by
    /// Time.deltaTime in Update, so a positive value blocks another request of that kind.
    /// </summary>
    private float forwardTime = 0f;
    private float nextOrderTime = 0f;
    private float chuansongTime = 0f;

    private MoveMgr_bw _moveMgr;
    private NormalAttackMgr_bw _normalAttackMgr;

    /// <summary>
    /// Only used while a moving skill runs (status 5 with IfSkillMove) to steer this actor toward
    /// the enemy.
    /// </summary>
    private Vector3 _lastAttackPosition = Vector3.zero;
    /// <summary>
    /// Current enemy target. SetAutoFightAttackTarget sets it to the nearest enemy and
    /// SetAttackTarget_bw to a random friend-list entry. Update drops it when its object is
    /// destroyed or inactive.
    /// </summary>
    private ActorObjectPojo_bw _actorPo;
    
    // 攻击次数
    private int _playerAttackTotalCount; // 计划总攻击次数

    /// <summary>
    /// Holds the combo index used by the attack just started, i.e. _playerAttackCount before its
    /// increment.
    /// </summary>
    private int _playerAttackCurrCount; // 当前动作攻击计数
    
    private SkillAttackMgr_bw _skillAttackMgr;
    
    private BeAttackedMgr_bw _beAttackedMgr;

    // ai知识列表
    private List<MonsterAIPojo_bw> _aiPoList;
    
    /// <summary>
    /// Raw ids parsed from the config string; each indexes a row of ExlDataMgr.MonsterAIs.
    /// </summary>
    private int[] _aiList;

    // 攻击等待时间
    private float _attackCheckTime = 10f;
    
    // 目标位置检查时间
    private float _CheckAttackTargetPosTime = 300f;

    // 是否在处理状态
    public bool _ifProcessing = false;

    Camera2D _camera2D;

    /// <summary>
    /// Index of the next normal attack in the combo, passed to GetValidSkillPoByIndex_bw. It goes
    /// up on each started attack and is reset to 0 by AIAttackCheck_bw.
    /// </summary>
    private int _playerAttackCount = 0;

    private int _playerAttackState = 0;  //1走动,2攻击

    /// <summary>
    /// Destination picked for the walk-round behaviour.
    /// </summary>
    private Vector3 stop;
    /// <summary>
    /// Server time in ms when the current stand began; case 3 in Update measures elapsed time from
    /// here.
    /// </summary>
    private long _currentStandTime;
    
    private Vector3 _AttackDir = Vector3.zero;
    
    /// <summary>
    /// 1, 4 and 5 start an attack, 2 walks and 3 stands, matching the switch in
    /// ProcessNextAIState_bw. 18 and 19 are trips to goods, and 21 covers moving on when the scene
    /// order has no enemies.
    /// </summary>
    private int _currentAiState;

    /// <summary>
    /// Server time in ms of the last successful attack check or retarget; AIAttackCheck_bw waits
    /// _attackCheckTime past it.
    /// </summary>
    private long _currentTime = 0L;
    private long _checkTargetCurrentTime = 0L;

    /// <summary>
    /// Running sum of entry probabilities added by SortDataListByProbability; RandomAIState_bw
    /// draws its random number below this bound.
    /// </summary>
    private float _denominator = 0;
    ///总站立时间
    private float _totalStandTime = 0;
    
    
    //自动战斗
    public bool _autoFightWorking = false;

    /// <summary>
    /// Returns true only when the current target is alive and no other working, living enemy of the
    /// current scene order is strictly closer in the x-y plane. A null or dead target, or an empty
    /// enemy list, gives false, which makes AIBeginAttack_bw retarget instead of moving.
    /// </summary>
    private bool CheckAutoFightAttackTargetIsMinDistance()
    {
        if (_actorPo != null && _actorPo._actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
        {
            float xtemp;
            float ytemp;
            xtemp = this.transform.position.x - _actorPo._gameObject.transform.position.x;
            ytemp = this.transform.position.y - _actorPo._gameObject.transform.position.y;
            // Plane distance; z is ignored here and in the loop below.
            float distanceTemp = Mathf.Sqrt(xtemp * xtemp + ytemp * ytemp);

            if (_battleMgr._enemyList != null && _battleMgr._enemyList.Count > 0)
            {
                foreach (ActorObjectPojo_bw enemy in _battleMgr._enemyList.Values)
                {
                    // The SessionId check skips the target itself, so only rivals are compared.
                    if (enemy.BattleSceneOrderId == _battleMgr._currentAttackBattleSceneOrder
                        && enemy.Working && enemy.SessionId != _actorPo.SessionId && enemy._actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
                    {
                        xtemp = this.transform.position.x - enemy._gameObject.transform.position.x;
                        ytemp = this.transform.position.y - enemy._gameObject.transform.position.y;
                        float distanceTemp2 = Mathf.Sqrt(xtemp * xtemp + ytemp * ytemp);
 
                        // Strict comparison: an enemy at exactly the same distance keeps the
                        // current target. Example: target 100 away, other enemy 80 away, result
                        // false.
                        if (distanceTemp2 < distanceTemp)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        return false;
    }

    public void SetAutoFightAttackTarget()
    {
        // Starting bound; an enemy farther than this is never chosen.
        float distance = 100000000;

        // Cleared first, so it stays null when no enemy qualifies; ProcessNextAIState_bw then
        // walks forward instead of attacking.
        _actorPo = null;

        if (_battleMgr._enemyList != null && _battleMgr._enemyList.Count > 0)
        {
            foreach (ActorObjectPojo_bw enemy in _battleMgr._enemyList.Values)
            {
                if ( enemy.BattleSceneOrderId == _battleMgr._currentAttackBattleSceneOrder 
                    && enemy.Working && enemy._actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
                {
                    float xtemp = this.transform.position.x - enemy._gameObject.transform.position.x;
                    float ytemp = this.transform.position.y - enemy._gameObject.transform.position.y;
                    float distanceTemp = Mathf.Sqrt(xtemp * xtemp + ytemp * ytemp);

                    if (distanceTemp < distance)
                    {
                        distance = distanceTemp;
                        _actorPo = enemy;
                    }
                }
            }
            // Restarts the attack-check timer, so after each retarget AIAttackCheck_bw waits a
            // full _attackCheckTime before attacking.
            _currentTime = Game.GainServerTimeInMills_bw();
        }
    }

    //有川送传送点
    private bool CheckHaveChuansongGoods()
    {
        // Takes the first visible goods of cargo type 5 in the current scene order. Unlike the
        // other goods searches, it does not test whether the position can be reached.
        foreach (GoodsMgr_bw goodsTemp in _battleMgr._goodsList)
        {
            if (goodsTemp.Visible && goodsTemp.Data.CargoType == 5
                && _battleMgr._currentAttackBattleSceneOrder == goodsTemp.BattleSceneOrderId)
            {
                currentChuansong = goodsTemp;
                return true;
            }
        }

        return false;
    }

	// 判断金币物品位置是否可移动到
	public bool JudgeGoodPosValid(Vector3 vGoodPost)
	{
		// With no movement manager cached yet, every position counts as reachable.
		if(_moveMgr != null && _moveMgr._actionMgr != null)
		    return _moveMgr._actionMgr.JudgePostValidByPlayer(vGoodPost);
		
		return true;
	}

    private bool CheckHaveDropMoneyGoods()
    {
        foreach (GoodsMgr_bw goodsTemp in _battleMgr._goodsList)
        {
            if (goodsTemp.Visible)
            {
                // Cargo types 6 and 4 are handled alike; the first visible, reachable match in the
                // current scene order wins.
                if (goodsTemp.Data.CargoType == 6 || goodsTemp.Data.CargoType == 4)
                {
                    if(_battleMgr._currentAttackBattleSceneOrder == goodsTemp.BattleSceneOrderId && JudgeGoodPosValid(goodsTemp.transform.position))
                    {
                        currentDropMoneyGood = goodsTemp;                    
                        return true;
                    }
                }
            }
        }

        return false;
    }

    private bool CheckHaveEnemyCurrentOrder()
    {
        // The battle manager's own monster check is tried first. Failing that, any listed enemy in
        // the current order counts, whether or not it is working or alive.
        if(_battleMgr.JudgeCurrOrderHaveMonster())
        {
            return true;   
        }
       
        if (_battleMgr._enemyList != null && _battleMgr._enemyList.Count > 0)
        {
            foreach (ActorObjectPojo_bw enemy in _battleMgr._enemyList.Values)
            {
                if (enemy.BattleSceneOrderId == _battleMgr._currentAttackBattleSceneOrder)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private bool CheckHaveBloodGoods()
    {
        foreach (GoodsMgr_bw goodsTemp in _battleMgr._goodsList)
        {
            // Cargo type 2 goods are what GotoBlood walks to when life is low.
            if (goodsTemp.Visible && goodsTemp.Data.CargoType == 2
                && _battleMgr._currentAttackBattleSceneOrder == goodsTemp.BattleSceneOrderId  && JudgeGoodPosValid(goodsTemp.transform.position))
            {
                currentBloodGood = goodsTemp;
                return true;
            }
        }

        return false;
    }

    private bool CheckHaveBuildGoods()
    {
        foreach (GoodsMgr_bw goodsTemp in _battleMgr._goodsList)
        {
            // Cargo type 3 goods become the attack target when life is low and no cargo type 2
            // goods are found.
            if (goodsTemp.Visible && goodsTemp.Data.CargoType == 3
                && _battleMgr._currentAttackBattleSceneOrder == goodsTemp.BattleSceneOrderId && JudgeGoodPosValid(goodsTemp.transform.position))
            {
                currentBuildGood = goodsTemp;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 调用移动
    /// </summary>
    private void GotoBlood()
    {
        // Starts the move only when CheckDefaultStopPoint_bw rejects the goods position. Otherwise
        // _ifProcessing stays false and the next frame chooses again.
        if (currentBloodGood != null)
        {
            if (_moveMgr == null)
            {
                _moveMgr = this.GetComponent<MoveMgr_bw>();
            }
            if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(currentBloodGood.transform.position))
            {
                // The callback clears _ifProcessing when the move completes, handing control back
                // to ProcessNextAIState_bw.
                _moveMgr.BeginMove_bw(0, currentBloodGood.transform.position, Vector3.zero, GotoBloodCallback);
                _ifProcessing = true;
            }
        }
    }

    /// <summary>
    /// 移动完成回调
    /// </summary>
    /// <param name="id"></param>
    private void GotoBloodCallback(long id)
    {
        _ifProcessing = false;
        // Cleared so the next low-life pass searches the goods list again.
        currentBloodGood = null;
    }

    private void GotoDropMoney()
    {
        if (currentDropMoneyGood != null)
        {
            if (_moveMgr == null)
            {
                _moveMgr = this.GetComponent<MoveMgr_bw>();
            }
            if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(currentDropMoneyGood.transform.position))
            {
                _moveMgr.BeginMove_bw(0, currentDropMoneyGood.transform.position, Vector3.zero, GotoDropMoneyCallback);
                _ifProcessing = true;
            }
        }
    }

    private void GotoDropMoneyCallback(long id)
    {
        _ifProcessing = false;
        currentDropMoneyGood = null;
    }
    
    private void GotoForward()
    {
        // In battle play type 4 no forward move is made.
        if (_battleMgr._battlePlayType == 4)
        {
            return;
        }

        if (forwardTime > 0f)
        {
            return;
        }

        // The cooldown is set before the stop-point test, so even a skipped move blocks retries
        // for about one second.
        forwardTime = 1f;

        if (_moveMgr == null)
        {
            _moveMgr = this.GetComponent<MoveMgr_bw>();
        }

        // The destination is measured from the main player object, not from this actor: 200 units
        // to its right.
        Vector3 vec = _battleMgr._mainPlayerObject._gameObject.transform.position;

        vec.x += 200f;
	
        if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(vec))
        {
            _moveMgr.BeginMove_bw(0, vec, Vector3.zero, GotoForwardCallback);
            _ifProcessing = true;
        }

    }

    public void GotoForwardCallback(long id)
    {
        _ifProcessing = false;
    }

    private void GotoNextOrder()
    {
        if (nextOrderTime > 0f)
        {
            return;
        }

        nextOrderTime = 1f;

        if (_moveMgr == null)
        {
            _moveMgr = this.GetComponent<MoveMgr_bw>();
        }

        // Same scheme as GotoForward, but 2000 units right of the main player, to reach the next
        // scene order.
        Vector3 vec = _battleMgr._mainPlayerObject._gameObject.transform.position;

        vec.x += 2000f;

        
        if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(vec))
        {
            _moveMgr.BeginMove_bw(0, vec, Vector3.zero, GotoNextOrderCallback);
            _ifProcessing = true;
        }
    }

    public void GotoNextOrderCallback(long id)
    {
        _ifProcessing = false;
    }

    private void GotoChuansong()
    {
        if (chuansongTime > 0f)
        {
            return;
        }

        chuansongTime = 1f;

        if (_moveMgr == null)
        {
            _moveMgr = this.GetComponent<MoveMgr_bw>();
        }
        // Depends on currentChuansong having just been set by CheckHaveChuansongGoods in
        // ProcessNextAIState_bw.
        if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(currentChuansong.transform.position))
        {
            _moveMgr.BeginMove_bw(0, currentChuansong.transform.position, Vector3.zero, GotoChuansongCallback);
            _ifProcessing = true;
        }
    }

    private void GotoChuansongCallback(long id)
    {
        _ifProcessing = false;
        currentChuansong = null;
    }

    private void PlayerAIEnd()
    {
        // Clearing Working stops Update at its first check, ending the AI.
        Working = false;
    }

    /// <summary>
    /// 处理下一个AI知识
    /// </summary>
    private void ProcessNextAIState_bw()
    {
        if(_actionMgr.CartoonTree == null)
		{
			return;
		}
			
        if (_actionMgr.CurrentActionStatus != ActionMgr_bw.AMLifting
            && _actionMgr.CurrentActionStatus != 6
            && _actionMgr.CurrentActionStatus != ActionMgr_bw.FLY_ACTION
            && _actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION
            && _actionMgr.CurrentActionStatus != 4
			&& _actionMgr.CurrentActionStatus != 5)
        {
            if (_battleMgr._autoFight)
            {

                if (_beAttackedMgr == null)
                {
                    _beAttackedMgr = this.GetComponent<BeAttackedMgr_bw>();
                }
                // At or below 80% life (0.8 itself included), blood goods come first, then build
                // goods. With neither, the code goes on to the normal checks.
                if (_beAttackedMgr.GetLifePercent_bw() <= 0.8f)
                {
                    if (CheckHaveBloodGoods())
                    {
                        _playerAttackState = 0;
                        _currentAiState = 18;
                        GotoBlood();
                        return;
                    }
                    else if (CheckHaveBuildGoods())
                    {
                        _playerAttackState = 0;
                        _currentAiState = 1;
                        // Switches attacks onto currentBuildGood; Update sets this back to 0 when
                        // the attack sequence ends.
                        eatBloodFlag = 1;
                        AIBeginAttack_bw();
                        return;
                    }
                }

                // With no enemy left in this scene order, the order of preference is: money goods,
                // cargo type 5 goods, ending the AI once the current order exceeds the total, and
                // otherwise moving on.
                if (!CheckHaveEnemyCurrentOrder())
                {
                    if (CheckHaveDropMoneyGoods())
                    {
                        _currentAiState = 19;
                        GotoDropMoney();
                        return;
                    }
                    else if (CheckHaveChuansongGoods())
                    {
                        _currentAiState = 21;
                        GotoChuansong();
                        return;
                    }
                    else if (_battleMgr.CurrentBattleSceneOrder > _battleMgr.BattleSceneTotalOrder)
                    {
                        _currentAiState = 21;
                        PlayerAIEnd();
                        return;
                    }
                    else
                    {
                        _currentAiState = 21;
                        GotoNextOrder();
                        return;
                    }
                }
                else
                {
                    // Enemies exist but none qualified as a target, so the actor advances toward
                    // them.
                    if (_actorPo == null)
                    {
                        GotoForward();
                        return;
                    }
                }
            }

            // Also reached when auto fight is off or a target exists. A null result (no list)
            // leaves _ifProcessing false, so the draw is retried next frame.
            MonsterAIPojo_bw ai = RandomAIState_bw();
            if (ai != null)
            {
                _currentAiState = ai.Behavior;
                _playerAttackState = 0;

                // Behaviours 1, 4 and 5 share the attack path; only their planned attack count
                // comes from the entry.
                switch (_currentAiState)
                {
                    case 2:
                        AIWalkRound_bw(ai.Radius);
                        break;
                    case 3:
                        AIStand_bw(ai.MiT, ai.MaT);
                        break;
                    case 1:
                        _playerAttackTotalCount = ai.AttCount;
                        AIBeginAttack_bw();
                        break;
                    case 4:
                        _playerAttackTotalCount = ai.AttCount;
                        AIBeginAttack_bw();
                        break;
                    case 5:
                        _playerAttackTotalCount = ai.AttCount;
                        AIBeginAttack_bw();
                        break;
                }
            }

        }
    }

    /// <summary>
    /// Stops in place for a random whole number of milliseconds; Update case 3 ends the stand when
    /// the elapsed server time reaches it. Example: min 500, max 1500 and a draw of 873.6 give 873
    /// ms.
    /// </summary>
    private void AIStand_bw(float min, float max)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION
            || _actionMgr.CurrentActionStatus == 4
            || _actionMgr.CurrentActionStatus == 6
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
        {
            _ifProcessing = false;
            return;
        }

        _currentStandTime = Game.GainServerTimeInMills_bw();
        // 概率范围，[min, max)
        _totalStandTime = Mathf.Floor( UnityEngine.Random.Range(min, max));
 
        if (_moveMgr == null)
        {
            _moveMgr = this.GetComponent<MoveMgr_bw>(); 
        }

        // Direction makes the stopped actor face its target when one exists.
        _moveMgr.StopMove_bw(Direction); // 停止移动

        _ifProcessing = true;
    }

    /// <summary>
    /// 查找可以AI的点
    /// </summary>
    /// <param name="radius"></param>
    /// <returns></returns>
    private Vector3 RandomAIPoint_bw(float radius)
    {
        if (_actorPo == null)
        {
    		return ActionMgr_bw.DefaultStopPoint;
        }
		
        Vector3 re = Random.insideUnitCircle * radius;

        if (re.x == _actorPo._gameObject.transform.position.x || re.y == _actorPo._gameObject.transform.position.y)
        {
            RandomAIPoint_bw(radius);
        }

        re.x = _actorPo._gameObject.transform.position.x + re.x;
        re.y = _actorPo._gameObject.transform.position.y + re.y;

        // The four clamps keep the point inside _moveArea, so the walk never aims outside it.
        if (re.x > _actionMgr._moveArea.RightMax)
        {
            re.x = _actionMgr._moveArea.RightMax;
        }

        if(re.x < _actionMgr._moveArea.LeftMax)
        {
            re.x = _actionMgr._moveArea.LeftMax;
        }

        if (re.y > _actionMgr._moveArea.TopMax)
        {
            re.y = _actionMgr._moveArea.TopMax;
        }

        if (re.y < _actionMgr._moveArea.BottomMax)
        {
            re.y = _actionMgr._moveArea.BottomMax;
        }

        return re;
    }

    /// <summary>
    /// 开始AI攻击
    /// </summary>
    private void PlayerAIAttack_bw()
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION
            || _actionMgr.CurrentActionStatus == 4
            || _actionMgr.CurrentActionStatus == 6
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
        {
            _ifProcessing = false;
            return;
        }

        if (eatBloodFlag == 0)
        {
            if (_actorPo != null && CheckAIAttackValid_bw())
            {
                if (!PlayerAISkillAttack_bw())
                {
                    PlayerAINormalAttack_bw();
                }
                
            }
            else if (_actorPo == null)
            {
                //回调一下下一的命令
                if (_moveMgr == null)
                {
                    _moveMgr = this.GetComponent<MoveMgr_bw>();
                }
                Vector3 vec = _battleMgr._mainPlayerObject._gameObject.transform.position;

                vec.x += 500f;

                if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(vec))
                {
                    // Reuses GotoNextOrderCallback only to clear _ifProcessing when the move ends.
                    _moveMgr.BeginMove_bw(0, vec, Vector3.zero, GotoNextOrderCallback);
                    _ifProcessing = true;
                }
            }
            else
            {
                // The target exists but is not attackable (not valid, visible or displayed), so
                // control returns to state selection.
                _ifProcessing = false;                
            }
        }
        else if (eatBloodFlag == 1)
        {
            
            if (currentBuildGood != null && CheckAIAttackValid_bw())
            {
                PlayerAINormalAttack_bw();
            }
            else
            {
                _ifProcessing = false;
            }
        }
    }

    /// <summary>
    /// AI普通技攻击
    /// </summary>
    /// <returns></returns>
    private bool PlayerAINormalAttack_bw()
    {
        if (_normalAttackMgr == null)
        {
            _normalAttackMgr = this.GetComponent<NormalAttackMgr_bw>();
        }

        if (_normalAttackMgr != null)
        {
            AttackPojo_bw normalPo = null;
            if (eatBloodFlag ==0)
            {
                normalPo = _normalAttackMgr.GetValidSkillPoByIndex_bw(_actorPo._gameObject.transform.position, _playerAttackCount);
            }
            else if (eatBloodFlag == 1)
            {
                normalPo = _normalAttackMgr.GetValidSkillPoByIndex_bw(currentBuildGood.gameObject.transform.position, _playerAttackCount);
            }

            if (normalPo != null)
            {
                bool re = false;
                if (eatBloodFlag == 0)
                {
                    re = _normalAttackMgr.NormalAttackBegin_bw(normalPo, _actorPo._gameObject.transform.position);
                }
                else if (eatBloodFlag == 1)
                {
                    re = _normalAttackMgr.NormalAttackBegin_bw(normalPo, currentBuildGood.gameObject.transform.position);
                }

                if (re)
                {
                    _currentAiState = 1;
                    _playerAttackState = 2;
                    _ifProcessing = true;                    
                    // Example: with _playerAttackCount 0, the current index becomes 0 and the next
                    // attack will use index 1.
                    _playerAttackCurrCount = _playerAttackCount;
                    _playerAttackCount++;

                    return true;
                }
                else
                {
                    // A failed start steps the manager's attack index back by one.
                    _normalAttackMgr._currenNormalAttackIndex--;
                }

            }
            else
            {
                // No step reaches the target, so movement is halted.
                _moveMgr.StopMove_bw();

                //未攻击
            }
        }

        return false;
    }

    /// <summary>
    /// AI技能攻击
    /// </summary>
    /// <returns></returns>
    private bool PlayerAISkillAttack_bw()
    {
        if (_skillAttackMgr == null)
        {
            _skillAttackMgr = this.GetComponent<SkillAttackMgr_bw>();
        }

        if (_skillAttackMgr != null)
        {
            SkillPojo_bw skillpo = _skillAttackMgr.GetValidSkillPo_bw(_actorPo._gameObject.transform.position);
            if (skillpo != null)
            {
                float skillCDtime = _skillAttackMgr.BeginSkillAttack_bw(skillpo, _actorPo._gameObject.transform.position);
                if (skillCDtime > 0)
                {
                    _currentAiState = 1;
                    _playerAttackState = 2;
                    _ifProcessing = true;
                    _playerAttackCount++;

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 是否AI控制
    /// </summary>
	public bool MainAi
    {
		get
		{
			return _aiMain;
		}
		set 
		{
			_aiMain = value;
		}
	}
	
    /// <summary>
    /// 战斗角色方向
    /// </summary>
    public Vector3 Direction
    {
        get
        {
            if (_actorPo != null)
            {
                if (_actorPo._gameObject.transform.position.x >= this.transform.position.x)
                    return _actionMgr.RightDirection;
                else
                    return _actionMgr.LeftDirection;
            }

            return _actionMgr.CurrentDirection();
        }
    }

    /// <summary>
    /// 导入玩家AI配置脚本
    /// </summary>
    /// <param name="ids"></param>
    public void LoadPlayerAIConfig_bw(string ids)
    {   
        if (ids != null && ids != string.Empty)
        {
            _aiList = SetSplitChars_bw(ids);
            if (_aiList == null || _aiList.Length <= 0)
            {
                return;
            }

            if (ExlDataMgr.MonsterAIs == null)
            {
                return;
            }

            // Entries are appended to any list already present.
            if (_aiPoList == null)
            {
                _aiPoList = new List<MonsterAIPojo_bw>();
            }

            foreach (int ids1 in _aiList)
            {
                ExlRow_bw row = ExlDataMgr.MonsterAIs.GetRowByIndex(ids1);
                if (row != null)
                {
                    MonsterAIPojo_bw po = new MonsterAIPojo_bw();
                    po.LoadConfig_bw(ExlDataMgr.MonsterAIs, row);
                    _aiPoList.Add(po);
                }
            }

            SortDataListByProbability();
        }
    }

    /// <summary>
    /// 走动
    /// </summary>
    private void AIWalkRound_bw(float radius)
    {
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION
            || _actionMgr.CurrentActionStatus == 4
            || _actionMgr.CurrentActionStatus == 6
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
        {
            _ifProcessing = false;
            return;
        }

        // A null target yields DefaultStopPoint, which the following check is used to reject.
        stop = RandomAIPoint_bw(radius);

        if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(stop))
        {
            if (_moveMgr == null)
            {
                _moveMgr = this.GetComponent<MoveMgr_bw>();
            }

            _moveMgr.BeginMove_bw(0, stop, Vector3.zero, null);

            _ifProcessing = true; 
        }
    }
    
    /// <summary>
    /// Marks the actor as moving to attack and attacks at once if AIAttackCheck_bw allows. If that
    /// did not start an attack and the target is still the nearest, it walks to an attack point.
    /// Otherwise it only retargets, and the approach starts on a later call.
    /// </summary>
    private void AIBeginAttack_bw()
    {
        _playerAttackState = 1;
        if (AIAttackCheck_bw())
        {
            PlayerAIAttack_bw();
        }

        if (_playerAttackState != 2)
        {   
            if (CheckAutoFightAttackTargetIsMinDistance())
            {
                Vector3 attackPo = AIAttackPoint_bw();
                // A move is issued only for a point other than the default stop point; the arrival
                // is handled by Update case 1 with attack state 1.
                if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(attackPo))
                {
                    _currentAiState = 1;
                    _moveMgr.BeginMove_bw(0, attackPo, beginMoveDir, null);
                    _playerAttackState = 1;
                    _ifProcessing = true;                    
                }
            }
            else
            {
                SetAutoFightAttackTarget();
            }
        }
    }

    /// <summary>
    /// 查找可攻击的位置点
    /// </summary>
    /// <returns></returns>
    private Vector3 AIAttackPoint_bw()
    {
        float offset = -99999;
        float width = -99999;
        float height = -99999;

        if (eatBloodFlag == 1)
        {
            if(currentBuildGood == null)
                return ActionMgr_bw.DefaultStopPoint;
            

            AttackPojo_bw far = _normalAttackMgr.GetSkillFarPo_bw();
            if (far != null)
            {
                offset = far.Offset;
                width = far.Att_Width;
                height = far.Att_Height;
            }

            if (offset != -99999 && width != -99999 && height != -99999)
            {
                Vector3 vec = Vector3.zero;

                // Against build goods, the stand-off is drawn from the far attack's offset to
                // offset plus width, on the same y as the goods.
                float tempoff = Random.Range(offset, offset + width);

                vec.x = currentBuildGood.gameObject.transform.position.x;
                vec.y = currentBuildGood.gameObject.transform.position.y;
            
                if (currentBuildGood.gameObject.transform.position.x >= transform.position.x)
                {
                    beginMoveDir = new Vector3(1, 0, 0);
                	vec.x -= tempoff;
                }
                else
                {
                    beginMoveDir = new Vector3(-1, 0, 0);
                	vec.x += tempoff;
                }

                return vec;
            }
            else
            {
                return ActionMgr_bw.DefaultStopPoint;
            }
        }
        else
        {
            if (_actorPo == null)
            {
                // No enemy: the point is 500 units right of the main player, as in
                // PlayerAIAttack_bw.
                Vector3 vec = _battleMgr._mainPlayerObject._gameObject.transform.position;

                vec.x += 500f;

                return vec;
            }


            // Offset is still the marker here, so this branch always queries the far attack.
            if (offset == -99999)
            {
                AttackPojo_bw far = _normalAttackMgr.GetSkillFarPo_bw();

                if (far != null)
                {
                    offset = far.Offset;
                    width = far.Att_Width;
                    height = far.Att_Height;
                }
            }

            if (offset != -99999 && width != -99999 && height != -99999)
            {
                Vector3 vec = Vector3.zero;

                // Example: offset 50 and a draw of 120, with the enemy at x 400 and this actor at
                // 300, give x = 280 and a +x facing.
                float tempoff = Random.Range(offset, offset + 100);

                vec.x = _actorPo._gameObject.transform.position.x;

                // y is kept within half the attack height of the enemy, on the side facing this
                // actor. Example: enemy y 200, own y 150 and height 80 give y in [160, 200].
                if (_actorPo._gameObject.transform.position.y > this.transform.position.y)
                {
                    vec.y = Random.Range(_actorPo._gameObject.transform.position.y - height / 2f, _actorPo._gameObject.transform.position.y);

                }
                else
                {
                    vec.y = Random.Range(_actorPo._gameObject.transform.position.y, _actorPo._gameObject.transform.position.y + height / 2f);

                }

                if (_actorPo._gameObject.transform.position.x >= transform.position.x)
                {
                    beginMoveDir = new Vector3(1, 0, 0);
                	vec.x -= tempoff;
                }
                else
                {
                    beginMoveDir = new Vector3(-1, 0, 0);
                	vec.x += tempoff;
                }

                return vec;
            }
            else
            {
                return ActionMgr_bw.DefaultStopPoint;
            }
        }
    }

    /// <summary>
    /// Drops cached component and target references and empties the AI list.
    /// </summary>
    public void DestoryAll_bw()
    {
        if (_skillAttackMgr != null)
        {
            _skillAttackMgr = null;
        }

        if (_camera2D != null)
        {
            _camera2D = null;
        }

        if (_actorPo != null)
        {
            _actorPo = null;
        }

        if (_moveMgr != null)
        {
            _moveMgr = null;
        }

        if (_aiPoList != null)
        {
            for (int i = 0; i < _aiPoList.Count; i++)
            {
                _aiPoList[i] = null;
            }
            _aiPoList.Clear();
            _aiPoList = null;
        }

        if (_normalAttackMgr != null)
        {
            _normalAttackMgr = null;
        }
    }

    void Awake()
    {
        // Runs Start before caching components, so what it sets up is ready first.
        Start();

        if (_moveMgr == null)
        {
            _moveMgr = this.GetComponent<MoveMgr_bw>();
        }
        if (_normalAttackMgr == null)
        {
            _normalAttackMgr = this.GetComponent<NormalAttackMgr_bw>();
        }
        if (_skillAttackMgr == null)
        {
            _skillAttackMgr = this.GetComponent<SkillAttackMgr_bw>();
        }
        // Looks the camera up by object name; InitRandomLeftOrRight_bw reads its position and
        // width.
        _camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();

        // Auto fight starts off and every move cooldown starts expired.
        _autoFightWorking = false;
        forwardTime = 0f;
        nextOrderTime = 0f;
        chuansongTime = 0f;
    }

    /// <summary>
    /// Per frame, in order: tick cooldowns, refresh the auto-fight target, stop in blocked
    /// statuses, service the running action, then pick a new state if none is running.
    /// </summary>
    void Update()
    {
        if (!Working || !_autoFightWorking)
        {
            return;
        }

        // 前进间隔
        if (forwardTime > 0f)
        {
            forwardTime -= Time.deltaTime;
        }

        if (nextOrderTime > 0f)
        {
            nextOrderTime -= Time.deltaTime;
        }

        if (chuansongTime > 0f)
        {
            chuansongTime -= Time.deltaTime;
        }

        if (_battleMgr != null && _battleMgr._autoFight)
        {
            if (_actorPo != null)
            {
                // A destroyed or inactive target object is dropped so a living enemy can be
                // picked.
                if (_actorPo._gameObject == null || !_actorPo._gameObject.activeSelf)
                {
                    _actorPo = null;
                }
            }

            if (_actorPo == null)
                SetAutoFightAttackTarget();
        }

        if (_actionMgr.CurrentActionStatus == 6
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMLifting
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION
            || _actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION)
        {
            return;
        }

        // An attack check can start an attack from any state it allows; once attacking, the rest
        // of this frame is skipped.
        if (_ifProcessing)
        {
            if (AIAttackCheck_bw())
            {
                PlayerAIAttack_bw();
                if (_currentAiState == 1 && _playerAttackState == 2)
                {
                    return;
                }
            }

            if (AttackTargetPosCheck_bw())
            {
                if (_currentAiState == 1 && _playerAttackState == 2)
                {
                    AIBeginAttack_bw();
                }
            }
			
            switch (_currentAiState)
            {
				case 2:
                    // A walk ends when the movement stops, whether or not it reached its point.
                    if (!_actionMgr.Moving)
                    {
                        _ifProcessing = false;
                    }
                    break;
				case 3:
                    // Both sides are milliseconds: the stand ends once _totalStandTime has passed
                    // since _currentStandTime.
                    if (Game.GainServerTimeInMills_bw() - _currentStandTime >= _totalStandTime)
					{
						_ifProcessing = false;
					}
			
					break;
				case 21:

                    // Enemies have appeared, so the state becomes a stand and a target is picked.
                    // The stand check then ends it against the last recorded stand start and
                    // duration.
                    if (CheckHaveEnemyCurrentOrder())
                    {
                        _currentAiState = 3;
                        SetAutoFightAttackTarget();
                    }

					break;
					
                case 1:
                    // The attack state ends as soon as its target for the current eatBloodFlag is
                    // gone.
                    if (eatBloodFlag == 0)
                    {
                        if (_actorPo == null)
                        {
                            _ifProcessing = false;
                            break;
                        }
                    }
                    else if (eatBloodFlag == 1)
                    {
                        if (currentBuildGood == null)
                        {
                            _ifProcessing = false;
                            break;
                        }
                    }

                    // While approaching, attack as soon as the check allows. If the move stopped
                    // and still no attack began, try once directly and give up on failure,
                    // restoring the enemy target mode.
                    if (_playerAttackState == 1)
                    {
                        if (AIAttackCheck_bw())
                        {
                            _playerAttackCount = 0;
                            _playerAttackCurrCount = _playerAttackCount;

                            PlayerAIAttack_bw();
                        }

                        // 判断是否移动到了当前点或距离目标足够近
                        if (!_actionMgr.Moving && _playerAttackState == 1)
                        {
                            _playerAttackCount = 0;
                            _playerAttackCurrCount = _playerAttackCount;
                            PlayerAIAttack_bw();

                            if (_playerAttackState != 2)
                            {
                                eatBloodFlag = 0;
                                _ifProcessing = false;
                            }
                        }
                    }
                    else if (_actionMgr.CurrentActionStatus == 5 && _actionMgr.IfSkillMove)
                    {
                        if (_lastAttackPosition.x != _actorPo._gameObject.transform.position.x || _lastAttackPosition.y != _actorPo._gameObject.transform.position.y)
                        {
                            // Recomputes a stand point from this actor's position and the running
                            // skill's offset, width and height. leftOrRight is +1 when the enemy
                            // is to the right, -1 otherwise.
                            _lastAttackPosition = transform.position;
                            int leftOrRight = 1;
                            float offset = 0;
                            float width = 0;
                            float height = 0;


                            if (_lastAttackPosition.x > _actorPo._gameObject.transform.position.x)
                            {
                                leftOrRight = -1;
                            }

                            SkillPojo_bw poTemp = _skillAttackMgr.GetSkillPo_bw(_skillAttackMgr._currentSkillId);
                            if (poTemp != null)
                            {
                                offset = poTemp.Offset;
                                width = poTemp.Att_Width;
                                height = poTemp.Att_Height;
                            }

                            bool moveFlag = false;

                            // Example: leftOrRight 1, own x 100, offset 60 and width 40 mean an
                            // enemy beyond x 180 triggers a move to enemy x - 60.
                            if (leftOrRight > 0 && _actorPo._gameObject.transform.position.x > _lastAttackPosition.x + leftOrRight * offset + width / 2f ||
                                leftOrRight < 0 && _actorPo._gameObject.transform.position.x < _lastAttackPosition.x + leftOrRight * offset - width / 2f)
                            {
                                _lastAttackPosition.x = _actorPo._gameObject.transform.position.x - leftOrRight * offset;
                                _moveMgr.BeginMove_bw(0, _lastAttackPosition, Vector3.zero, null);
                                moveFlag = true;
                            }

                            // Vertically, the enemy may be up to half the skill height away before
                            // the actor follows it.
                            if (_actorPo._gameObject.transform.position.y > _lastAttackPosition.y + height / 2f ||
                                _actorPo._gameObject.transform.position.y < _lastAttackPosition.y - height / 2f)
                            {
                                _lastAttackPosition.y = _actorPo._gameObject.transform.position.y;
                                moveFlag = true;
                            }

                            if (moveFlag)
                            {
                                _moveMgr.BeginMove_bw(0, _lastAttackPosition, Vector3.zero, null);
                            }
                            else
                            {
                                // In range: no move, just turn toward the enemy.
                                if (_lastAttackPosition.x < _actorPo._gameObject.transform.position.x)
                                {
                                    _moveMgr._actionMgr.SetDirection_bw(1, 1);
                                }
                                else if (_lastAttackPosition.x > _actorPo._gameObject.transform.position.x)
                                {
                                    _moveMgr._actionMgr.SetDirection_bw(-1, 1);
                                }
                            }
                        }
                    }
                    else if (_actionMgr.CurrentActionStatus == 4)
                    {
                        // While a normal attack plays, the next combo step is chained if the
                        // manager allows and the planned AttCount is not yet reached.
                        if (_normalAttackMgr.IfValidNextNormalAttack_bw(_playerAttackCount))
                        {
                            if (_playerAttackCount < _playerAttackTotalCount)
                            {
                                PlayerAINormalAttack_bw();
                            }
                        }
                    }
                    else if (_actionMgr.CurrentActionStatus == 1)
                    {
                        // Status 1 ends the attack sequence. Another attack follows only if
                        // attacks remain and the check timer allows.
                        eatBloodFlag = 0;
                        _ifProcessing = false;

                        if (_playerAttackCount < _playerAttackTotalCount && AIAttackCheck_bw())
                        {
                            PlayerAIAttack_bw();
                        }
                    }

                    break;
            }
        }

        // Reached when the actor is idle and not in a blocked status.
        if (MainAi && !_ifProcessing)
        {
            ProcessNextAIState_bw();
        }
    }

    /// <summary>
    /// 初始化随机出生点
    /// </summary>
    public void InitRandomLeftOrRight_bw()
    {
        Vector3 pos = transform.position;

        pos.y = UnityEngine.Random.Range(_moveMgr._actionMgr._moveArea.BottomMax + 50, _moveMgr._actionMgr._moveArea.TopMax - 51); 
        
        int right = Random.Range(1, 3);

        float left = _camera2D.transform.position.x - _camera2D.screenWidth / 2f;
        float right1 = _camera2D.transform.position.x + _camera2D.screenWidth / 2f;

        if (right == 1)
        {
            pos.x = UnityEngine.Random.Range(left - 80f, left - 40f);
        }
        else
        {
            pos.x = UnityEngine.Random.Range(right1 + 40f, right1 + 80f);
        }

        transform.localPosition = pos;
    }

    /// <summary>
    /// 查找AI的攻击目标
    /// </summary>
    public void SetAttackTarget_bw()
    {
        if (_battleMgr._friendList != null && _battleMgr._friendList.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, _battleMgr._friendList.Count - 1);

            int count = 0;
            foreach (ActorObjectPojo_bw po in _battleMgr._friendList.Values)
            {
                if (count == index)
                {
                    _actorPo = po;
                    return;
                }

                count++;
            }

            _currentTime = Game.GainServerTimeInMills_bw();
        }
    }

    /// <summary>
    /// 按照概率进行排序
    /// </summary>
    private void SortDataListByProbability()
    {
        if (_aiPoList != null)
        {
            int min = 0;
            for (int i = 0; i < _aiPoList.Count; i++ )
            {
                min = i;
                MonsterAIPojo_bw another = _aiPoList[min];
                for (int j = i + 1; j < _aiPoList.Count; j++ )
                {
                    // Strict comparison: equal probabilities are not swapped past each other.
                    if (another.Probability > _aiPoList[j].Probability)
                    {
                        another = _aiPoList[j];
                        min = j;
                    }
                }
                if (min != i)
                {
                    _aiPoList[min] = _aiPoList[i];
                    _aiPoList[i] = another;
                }

                _denominator += _aiPoList[i].Probability;
            }
        }
    }

    public PlayerPojo_bw Data
    {
        set
        {
            PlayerPojo = value;

            if (value != null)
            {
                // B_Check is multiplied into milliseconds for comparison with server-time
                // differences.
                _attackCheckTime = this.PlayerPojo.B_Check * 1000f;
            }
        }
    }

    /// <summary>
    /// 是否进行AI攻击检查
    /// </summary>
    /// <returns></returns>
    private  bool AIAttackCheck_bw()
    {
        if (Game.GainServerTimeInMills_bw() - _currentTime >= _attackCheckTime)
        {
            if (_currentAiState == 3 || _currentAiState == 2 || _currentAiState == 1 && _playerAttackState == 1)
            {
                if ((_actionMgr.CurrentActionStatus != 6 && _actionMgr.CurrentActionStatus != ActionMgr_bw.FLY_ACTION && _actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
                    && _actionMgr.CurrentActionStatus != 4 && _actionMgr.CurrentActionStatus != 5
                    && CheckAIAttackValid_bw())
                {
                    _currentTime = Game.GainServerTimeInMills_bw();
                    _currentAiState = 1;
                    _playerAttackState = 2;
                    _playerAttackCount = 0;
                    _playerAttackCurrCount = _playerAttackCount;
                    return true;
                }
            }
        }

        return false;
    }

    private bool AttackTargetPosCheck_bw()
    {
        // Passes at most once per _CheckAttackTargetPosTime ms, only while moving to attack and
        // outside the blocked statuses.
        if (Game.GainServerTimeInMills_bw() - _checkTargetCurrentTime >= _CheckAttackTargetPosTime )
        {
            if (_currentAiState == 1 && _playerAttackState == 1)
            {

            if ((_actionMgr.CurrentActionStatus != 6 && _actionMgr.CurrentActionStatus != ActionMgr_bw.FLY_ACTION && _actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION)
                    && _actionMgr.CurrentActionStatus != 4 && _actionMgr.CurrentActionStatus != 5)
            {
                _checkTargetCurrentTime = Game.GainServerTimeInMills_bw();
                return true;
            } 
            } 
        }
        return false;
    }

    /// <summary>
    /// 检查AI是否可以攻击
    /// </summary>
    /// <returns></returns>
    public bool CheckAIAttackValid_bw()
    {
        // Enemy mode needs the target to be valid, visible and displayed; build-goods mode only
        // needs the goods to be visible.
        if (eatBloodFlag == 0)
        {
            if (_actorPo != null && _actorPo.Valid && _actorPo.Visible && _actorPo.Display_bw)
            {
                return true;
            }
        }
        else if (eatBloodFlag == 1)
        {
            if (currentBuildGood != null && currentBuildGood.Visible)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 按照规则初始化
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <param name="row"></param>
    /// <param name="column"></param>
    public void Init(int type, int id, int row, int column)
    {
        // Only type 1 has an effect: spawning just off a screen edge.
        switch (type)
        {
            case 1:
                InitRandomLeftOrRight_bw();
                break;
        }
    }
    
    /// <summary>
    /// 随机确定AI是什么状态
    /// </summary>
    private MonsterAIPojo_bw RandomAIState_bw()
    {
        // 根据概率确定行为
        if (_aiPoList != null)
        {
            // 随机要除的数
            float denominator = Random.Range(0, _denominator);

            // 分子数
            float numerator = 0;
            foreach (MonsterAIPojo_bw po in _aiPoList)
            {
                numerator += po.Probability;

                if (denominator <= numerator)
                {
                    return po;
                }

            }
        }

        return null;
    }
}
