/*
 * Movement component for a battle actor. It works out the actor's run speed from a move-speed
 * config row plus two bonus slots and passes that speed to the ActionMgr_bw that plays the run,
 * stand, gap-move and skill-move actions. Moves started locally are reported through GameSendMsg
 * when IfSendMessage is set. Moves received from the network go through the *Message_bw methods,
 * which first run the actor back to the reported position if it has drifted too far. Update drives
 * the timed run/pause loop of gap moves and polls for the end of a move so a MoveEndCallback can
 * fire once. Stealth_bw and Display switch the actor's display flag and, for the client's own
 * role, its transparency.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using EasyMotion2D;

//角色身上带的移动组件
public class MoveMgr_bw : BaseBattleMgr_bw
{
    /// <summary>
    /// Receives the SessionId of the actor whose move ended. MoveEndHandler_bw calls it once and
    /// then clears it.
    /// </summary>
    public delegate void MoveEndCallback(long sessionid);

    /// <summary>
    /// Run speed handed to the ActionMgr_bw. Each path that starts a move or applies a bonus
    /// overwrites it with Move_Speed plus both bonus slots.
    /// </summary>
    public float _moveTotalSpeed = 200;

    /// <summary>
    /// When false, every BeginMove/StealthMove entry point returns without doing anything. Stop
    /// methods do not check it.
    /// </summary>
    public bool CanMove = true;
	
	/// <summary>
	/// Set only by Stealth_bw and cleared only by Display. Display does nothing while it is false.
	/// </summary>
	private bool _ifStealth=false;
	
	public bool IFStealth
	{
		get
		{
			return _ifStealth;
		}
		set
		{
			_ifStealth=value;
        }
    }
	
    /** ---------------------可见性控制 ---------------------------*/
    public void Stealth_bw()
    {
        ActorObjectPojo_bw actorObject = null;
        // Target 2 looks the actor up in the battle manager's friend list. Any other value uses
        // the enemy list. If nothing is found, the stealth flag stays unchanged.
        if (Target == 2)
        {
            actorObject = _battleMgr.GetFriendActorObject_bw(SessionId);
        }
        else
        {
            actorObject = _battleMgr.GetEnemyActorObject_bw(SessionId);
        }
        if (actorObject != null)
        {
            actorObject.Display_bw = false;
			IFStealth=true;
            // 设置透明度
            if (SessionId == Game.ClientRoleInfo.role_id && _actionMgr.SpriteRender != null)
			{
                // Only the client's own role gets this look: half alpha, additive render mode and
                // a sprite that stays visible. Other actors are only flagged as not displayed.
                _actionMgr.CartoonTree.SetAlpha(0.5f);
                _actionMgr.CartoonTree.SetRenderMode(RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._Additive);
                _actionMgr.CartoonTree.SetColored = true;

                _actionMgr.SpriteRender.visible = true;
            }
        }
    }

    public void Display()
    {
        // Guard so that calling Display on a visible actor does not reset render settings or
        // re-query the battle manager.
        if (!IFStealth)
        {
            return;
        }
        ActorObjectPojo_bw actorObject = null;
        if (Target == 2)
        {
            actorObject = _battleMgr.GetFriendActorObject_bw(SessionId);
        }
        else
        {
            actorObject = _battleMgr.GetEnemyActorObject_bw(SessionId);
        }
        if (actorObject != null)
        {
            actorObject.Display_bw = true;
			IFStealth=false;
            //恢复透明度
            if (SessionId == Game.ClientRoleInfo.role_id)
            {
                // Restores the own role to full alpha with the alpha-blend render mode, the same
                // settings OnDisable and OnDestroy apply.
                _actionMgr.CartoonTree.SetAlpha(1f);
                _actionMgr.CartoonTree.SetRenderMode(RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._AlphaBlend);
                _actionMgr.CartoonTree.SetColored = false;
            }
        }
    }
	

    /// <summary>
    /// Id of the move config row in use. Zero until set; the speed-bonus methods then fall back to
    /// the player's B_Move row.
    /// </summary>
    int _currentMovePoId = 0;//当前移动配置表对应ID

    Vector3 _stopPoint;//移动终点

    SkillAttackMgr_bw _SkillAttackMgr;

    EffectMgr_bw _effectMgr;

    /// <summary>
    /// 移动终点
    /// </summary>
    public Vector3 StopPoint { get { return _stopPoint; } set { _stopPoint = value; } }

    SpriteAnimationState _animationState;
    /// <summary>
    /// Base playback speed of the "Run" animation state. It is read from the state the first time
    /// AddMoveSpeed_bw finds that state, and ResumeMoveSpeed_bw restores the state to this value.
    /// </summary>
    float _moveSpeed = -100f;
    int _currentMoveType;

    /// <summary>
    /// Cache of move config rows keyed by id. Filled only by AddMovePo_bw; GetMovePo_bw reads only
    /// from here.
    /// </summary>
    Dictionary<int, MovePojo_bw> _movePoList;

    /// <summary>
    /// Direction of the last network move handled by BeginMoveMessage_bw. The skill-stop path turns
    /// the actor to face it.
    /// </summary>
    Vector3 _skillDirection;
    Vector3 _moveDirection;


    /// <summary>
    /// 增加移动速度
    /// </summary>
    /// <param name="percent">增加速度倍率</param>
    /// 
    public void AddPercentMoveSpeed_bw(float percent, int effectId,bool isFashion=false)
    {
        // Converts a ratio of the current row's Move_Speed into a flat bonus. If no row is found,
        // the bonus is 0, which still clears the chosen slot in AddMoveSpeed_bw.
        int addSpeed = 0;
        if (_currentMovePoId <= 0)
        {
            _currentMovePoId = PlayerPojo.B_Move;
        }
        if (_currentMovePoId > 0)
        {
            MovePojo_bw movePo = GetMovePo_bw(_currentMovePoId);
            if (movePo != null)
            {
                // Example: Move_Speed 200 and percent 0.25 give addSpeed 50. The int cast drops
                // any fraction, so 0.333 gives 66.
                addSpeed = (int)(movePo.Move_Speed * percent);
            }
        }
        AddMoveSpeed_bw(addSpeed, effectId, isFashion);
    }

    /// <summary>
    /// 增加移动速度
    /// </summary>
    /// <param name="effectId">增加速度主动效果表ID</param>
    /// 
    public void AddMoveSpeed_bw(int addSpeed, int effectId,bool isFashion=false)
    {
        // The same fallback as AddPercentMoveSpeed_bw, so a bonus applied before any move has
        // started still finds a config row.
        if (_currentMovePoId <= 0)
        {
            _currentMovePoId = PlayerPojo.B_Move;
        }
        
        float addPercent = 0;
        // There are two separate bonus slots. A call replaces its slot and does not add to it, so
        // the last normal bonus and the last fashion bonus each count once.
        if (isFashion)
        {
            _moveFashionAddSpeed = addSpeed;
        }
        else
        {
            _moveAddSpeed = addSpeed;
        }
        
        if (_currentMovePoId > 0)
        {
            MovePojo_bw movePo = GetMovePo_bw(_currentMovePoId);
            if (movePo != null)
            {
                // Example: Move_Speed 200, normal bonus 50, fashion bonus 0 gives a total speed of
                // 250.
                _moveTotalSpeed = movePo.Move_Speed + _moveAddSpeed + _moveFashionAddSpeed;
                addPercent = (_moveAddSpeed + _moveFashionAddSpeed) / movePo.Move_Speed;
            }
        }
        // Finds the run animation state lazily and stores its base speed once. Later calls scale
        // from that stored base, so repeated bonuses do not compound the animation speed.
        if (_animationState == null)
        {
            _animationState = GetAnimationStateByName_bw(m_sTreeRunState);
            if (_animationState != null)
            {
                _moveSpeed = _animationState.speed;
            }
        }
        if (_animationState != null)
        {
            _animationState.speed = _moveSpeed * (1 + addPercent);
        }
        // The speed is pushed to the action manager even when no config row was found. In that
        // case it keeps its earlier value.
        _actionMgr.Speed = _moveTotalSpeed;

        if (effectId > 0)
        {
            PlayEffectAnimation_bw(effectId);
        }
    }

    public SpriteAnimationState GetAnimationStateByName_bw(string name)
    {
        if (_actionMgr != null)
        {
            SpriteAnimation spriteAnimation = this._actionMgr.CartoonTree._Animation;
            if (spriteAnimation != null)
            {
                string animationClipName = GetAnimationClipNameByState(name);
                // Maps a cartoon-tree state name to its clip name, then indexes the
                // SpriteAnimation by that clip. Returns null when there is no action manager or no
                // animation.
                return spriteAnimation[animationClipName];
            }
        }
        return null;
    }

    public string GetAnimationClipNameByState(string state)
    {
        if (_actionMgr != null && _actionMgr.CartoonTree != null && _actionMgr.CartoonTree._CartoonNodes != null)
        {
            // Linear scan for the first node whose name matches the state. Returns null when no
            // node matches or the tree is not ready.
            foreach (CartoonNodeInstance_bw node in _actionMgr.CartoonTree._CartoonNodes)
            {
                if (node != null && node._CartoonNode._Name == state)
				{
                    CartoonStatusInstance_bw status = node as CartoonStatusInstance_bw;
                    return status._CartoonName;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 播放效果动画
    /// </summary>
    /// <param name="effectId"></param>
    /// 
    public void PlayEffectAnimation_bw(int effectId)
    {
        // The effect manager is fetched again after PlayEffectCallback_bw has cleared the stored
        // reference.
        if (_effectMgr == null)
        {
            _effectMgr = _battleMgr.GetEffectMgr_bw();
        }
        if (_effectMgr != null)
        {
            // The effect starts at the actor's current position. Update keeps moving it onto the
            // actor while the effect is visible.
            _effectMgr.PlayEffectAnimation_bw(effectId, 1, this.transform.position.x, this.transform.position.y, PlayEffectCallback_bw);
        }
    }

    public void PlayEffectCallback_bw()
    {
        // Clearing the reference stops Update from moving the effect.
        _effectMgr = null;
    }

    /// <summary>
    /// 停止效果动画
    /// </summary>
    public void StopMoveEffect_bw()
    {
        // Only stops an effect that is still stored and visible.
        if (_effectMgr != null && _effectMgr.Visible)
        {
            _effectMgr.Stop_bw();
        }
    }
    void OnDisable()
    {
        // Returns the cartoon tree to normal rendering so a stealthed actor is not left
        // transparent when the component is disabled.
        if (_actionMgr != null && _actionMgr.CartoonTree != null)
        {
            _actionMgr.CartoonTree.SetAlpha(1f);
            _actionMgr.CartoonTree.SetRenderMode(RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._AlphaBlend);
            _actionMgr.CartoonTree.SetColored = false;
        }
    }
    void OnDestroy()
    {
        // Removes both speed bonuses before the render settings are restored.
        ResumeMoveSpeed_bw();
        if (_actionMgr != null && _actionMgr.CartoonTree != null)
        {
            _actionMgr.CartoonTree.SetAlpha(1f);
            _actionMgr.CartoonTree.SetRenderMode(RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._AlphaBlend);
            _actionMgr.CartoonTree.SetColored = false;
        }
    }

    /// <summary>
    /// 恢复移动速度
    ///     恢复增加速度
    /// </summary>
    public void ResumeMoveSpeed_bw()
    {
        // Both bonus slots are cleared first, so speed goes back to the bare Move_Speed of the
        // current row.
        _moveAddSpeed = 0;
        _moveFashionAddSpeed = 0;
        if (_currentMovePoId > 0)
        {
            MovePojo_bw movePo = GetMovePo_bw(_currentMovePoId);
            if (movePo != null)
            {
                _moveTotalSpeed = movePo.Move_Speed;
            }
            if (_animationState != null)
            {
                // Animation speed and action speed are assigned only when they differ from the
                // target value.
                if (_animationState.speed != _moveSpeed)
                {
                    _animationState.speed = _moveSpeed;
                }
            }
        }
        if (_actionMgr != null && _actionMgr.Speed != _moveTotalSpeed)
        {
            _actionMgr.Speed = _moveTotalSpeed;
        }
    }

    /// <summary>
    /// 初始化移动速度
    /// </summary>
    public void InitMoveSpeed_bw()
    {
        // Uses the player's B_Move row and ignores the two bonus slots. Nothing changes if the row
        // is not cached.
        if (PlayerPojo != null)
        {
            MovePojo_bw movePo = GetMovePo_bw(PlayerPojo.B_Move);
            if (movePo != null)
            {
                _moveTotalSpeed = movePo.Move_Speed;
            }
        }
    }
    

    /// <summary>
    /// 玩家控制角色走动
    /// </summary>
    public Vector3 MoveDirection { get { return _moveDirection; } set { _moveDirection = value; } }

    /// <summary>
    /// Set by BeginMove_bw and StealthMove_bw. Nothing in this class clears it.
    /// </summary>
    bool _ifMoving = false;

    public bool Moving { get { return _ifMoving; } set { _ifMoving = value; } }

    /// <summary>
    /// 间歇移动
    /// </summary>
    public void GapMove_bw(Vector3 d, float speed, Vector3 stop, ActionMgr_bw.PlayEndCallback callback)
    {
        if (_actionMgr != null)
        {
            // Plays the "interim" action with the given direction, speed and stop point. The
            // callback goes to the action manager.
            _actionMgr.Init(m_sInterim, d, speed, stop, callback);
            if (IfSendMessage)
            {
                // Only the sign of the horizontal direction is sent: 1 for zero or right, -1 for
                // left.
                int dir = 1;
                if (_actionMgr.CurrentDirection().x < 0)
                {
                    dir = -1;
                }

                GameSendMsg.ActorInterimNotice_bw(SessionId, dir, 0, stop);
            }
        }
    }
    public void GapMoveMessage_bw(int dir, float speed, Vector3 stop)
    {
        if (_actionMgr != null)
        {
            // Rebuilds the direction from the sent sign as (dir, 1, 0), matching what GapMove_bw
            // sends.
            Vector3 d = Vector3.zero;
            d.y = 1;
            d.x = dir;
            _actionMgr.Init(m_sInterim, d, speed, stop, null);
        }
    }
    /// <summary>
    /// Action and state names passed to ActionMgr_bw and to the cartoon-tree lookup.
    /// </summary>
    static string _runName = "run";
    public static string _standName = "stand";
    static string _enterName = "enter";
    static string m_sInterim = "interim";
    static string m_sIntermission = "intermission";
    static string m_sTreeRunState = "Run";
	
	public void BeginMove_bw()
	{
		// Starts a move with the current _moveDirection and StopPoint. BeginMove_bw(id, ...) sets
		// those fields first.
		if (!Working)
		{
			return;
		}
		if (CanMove)
        {
            // While status 5 with IfSkillMove set, the skill's own MoveSpeed is used instead of
            // _moveTotalSpeed, and the method returns before the run path.
            if (_actionMgr.CurrentActionStatus == 5 && _actionMgr.IfSkillMove)
			{
				float speed=SkillAttackMgr.GetSkillPo_bw(SkillAttackMgr._currentSkillId).MoveSpeed;
				_actionMgr.PlaySkillMoveAction_bw(speed, _moveDirection, StopPoint);
				
				if (IfSendMessage)
				{
                    GameSendMsg.SkillMove_bw(SessionId, transform.position, _moveDirection, speed);
				}
				return;
            }
            // The run is started, Moving set and the move reported only if the action manager
            // accepts this name, speed and direction.
            if (_actionMgr.CanMove(_runName, _moveTotalSpeed, _moveDirection))
            {
                _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed, _moveDirection, StopPoint, null);

                Moving = true;

                if (IfSendMessage)
                {
                    GameSendMsg.ActorMove_bw(SessionId, transform.position, _moveDirection, _moveTotalSpeed, StopPoint);
                }
            }
		}
	}
    public void BeginMove_bw(int id, Vector3 stop, Vector3 vdir, MoveEndCallback callback = null)
    {
        if (!Working)
        {
            return;
        }
        if (CanMove)
        {
            MovePojo_bw movePo = null;
            // An id of zero or less uses the player's B_Move row. If the row is not cached, the
            // call does nothing.
            if (id > 0)
            {
                movePo = GetMovePo_bw(id);
            }
            else
            {
                movePo = GetMovePo_bw(PlayerPojo.B_Move);
            }
            if (movePo != null)
            {
                _currentMovePoId = movePo.Id;
                _currentMoveType = movePo.Move_Type;
                _moveTotalSpeed = movePo.Move_Speed+_moveAddSpeed+_moveFashionAddSpeed;

                StopPoint = stop;
                _moveDirection = vdir;

                // _ifMoveState is set only when a callback is passed. Update then polls for the
                // end of the move and fires the callback once.
                _ifMoveState = false;

                _moveEndCallback = callback;

                if (_moveEndCallback != null)
                {
                    _ifMoveState = true;
                }

                // Move_Type 1 is a plain run, 2 is a timed run/pause loop, and 3 is a run in
                // stealth. Other values only update the stored fields.
                switch (_currentMoveType)
                {
                    case 1:
                        BeginMove_bw();
                        break;
                    case 2:
                        _gapMoveMinTime = movePo.Min_Time;
                        _gapMoveMaxTime = movePo.Max_Time;
                        _gapMoveWaitMinTime = movePo.Wait_Min_Time;
                        _gapMoveWaitMaxTime = movePo.Wait_Max_Time;
                        BeginGapMove_bw();
                        break;
                    case 3:
                        StealthMove_bw();
                        break;
                }
            }
        }
    }

    public void BeginGapMove_bw()
    {
        if (!Working)
        {
            return;
        }
        if (CanMove && _moveTotalSpeed > 0 && _actionMgr.CanMove())
        {
            // Gap moves always follow the direction the actor currently faces. _moveDirection is
            // not used here.
            _ifGapMove = true;
            _gapMoveCurrentTime = Game.GainServerTimeInMills_bw();
            // Example: Min_Time 1000 and Max_Time 3000 give a first run phase of 1000 to 2999 ms
            // of server time.
            _gapMoveTotalTime = GetRamdom_bw((int)_gapMoveMinTime, (int)_gapMoveMaxTime);
            _gapMoveState = 1;

            if (IfSendMessage)
            {
                GameSendMsg.ActorMove_bw(SessionId, transform.position, _actionMgr.CurrentDirection(), _moveTotalSpeed, StopPoint);
            }
            _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed, _actionMgr.CurrentDirection(), StopPoint, MoveEndHandler_bw);
        }
    }

    public void BeginMoveInGameCity_bw(Vector3 stop)
    {
        if (!Working)
        {
            return;
        }
        if (CanMove && _actionMgr.CanMove())
        {
            // The same speed formula as the other entry points, but it always uses the player's
            // B_Move row.
            MovePojo_bw movePo = GetMovePo_bw(PlayerPojo.B_Move);
            _moveTotalSpeed = movePo.Move_Speed+_moveAddSpeed+_moveFashionAddSpeed;
            StopPoint = stop;
            if (IfSendMessage)
            {
                GameSendMsg.CityActorMove_bw(SessionId, transform.position, _actionMgr.CurrentDirection(), _moveTotalSpeed, StopPoint);
            }
            _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed, _actionMgr.CurrentDirection(), StopPoint, MoveEndHandler_bw);
			
			// Records the stop point as the role position, with z fixed at 2.
			Game._RolePos = new Vector3(StopPoint.x,StopPoint.y,2f);
        }
    }

    /// <summary>
    /// 帮战城跑动
    /// </summary>
    /// <param name="stop"></param>
    public void BeginMoveInTeamBattleCity_bw(Vector3 stop)
    {
        if (!Working)
        {
            return;
        }
        if (CanMove && _actionMgr.CanMove())
        {
            // Same as BeginMoveInGameCity_bw but reported with the team-battle city message, and
            // it does not update Game._RolePos.
            MovePojo_bw movePo = GetMovePo_bw(PlayerPojo.B_Move);
            _moveTotalSpeed = movePo.Move_Speed+_moveAddSpeed+_moveFashionAddSpeed;
            StopPoint = stop;
            if (IfSendMessage)
            {
                GameSendMsg.TeamBattleCityActorMove_bw(SessionId, transform.position, _actionMgr.CurrentDirection(), _moveTotalSpeed, StopPoint);
            }
            _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed, _actionMgr.CurrentDirection(), StopPoint, MoveEndHandler_bw);
        }
    }

    public bool CheckRange
    {
        set {
            // Fetches ActionMgr_bw on demand so the flag can be set before Awake has run.
            if (_actionMgrField == null)
            {
                _actionMgrField = GetComponent<ActionMgr_bw>();
            }
            _actionMgr._ifRangeCheck = value; }
    }

    /// <summary>
    /// 止步
    /// </summary>
    public void StopMove_bw()
    {
        if (!Working)
        {
            return;
        }

        // Same status 5 with IfSkillMove test as BeginMove_bw. In that case the stop is sent as a
        // skill-move stop and a skill stand is played.
        if (_actionMgr.CurrentActionStatus == 5 && _actionMgr.IfSkillMove)
        {
            if (IfSendMessage)
            {
                GameSendMsg.SkillMoveStop_bw(SessionId, transform.position, _actionMgr.CurrentDirection());
            }
            _actionMgr.PlaySkillStandAction_bw(_actionMgr.CurrentDirection());
            
            return;
        }
        else if(_actionMgr.CanMove() && _actionMgr.CurrentActionStatus != 1)
        {
            if (IfSendMessage)
            {
                GameSendMsg.ActorMoveStop_bw(SessionId, transform.position, _actionMgr.CurrentDirection());
            }
            _actionMgr.PlayStandAction_bw(_standName, _actionMgr.CurrentDirection());
        }
    }

    public void DestoryAll_bw()
    {
    }

    public void StopAll_bw()
    {
        if (!Working)
        {
            return;
        }
        // Statuses 1 and 6, dead and fly are left alone. Any other status is reported and switched
        // to stand.
        if (_actionMgr.CurrentActionStatus != 1
            && _actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION
            && _actionMgr.CurrentActionStatus != 6
            && _actionMgr.CurrentActionStatus != ActionMgr_bw.FLY_ACTION)
        {
            if (IfSendMessage)
            {
                GameSendMsg.ActorMoveStop_bw(SessionId, transform.position, _actionMgr.CurrentDirection());
            }
            _actionMgr.PlayStandAction_bw(_standName, _actionMgr.CurrentDirection());
        }
    }

    /// <summary>
    /// 适用于进入城镇没有加载地图，角色默认站立
    /// </summary>
    public void Stand()
    {
        if (!Working)
        {
            return;
        }
        // The stop message is sent only when the actor could move and is not in status 1. The
        // "stand1" action is played in every case.
        if (_actionMgr.CanMove())
        {
            if (_actionMgr.CurrentActionStatus != 1)
            {
                if (IfSendMessage)
                {
                    GameSendMsg.ActorMoveStop_bw(SessionId, transform.position, _actionMgr.CurrentDirection());
                }
            }
        }

        _actionMgr.PlayStandAction_bw("stand1", _actionMgr.CurrentDirection());
    }

    public void StopMove_bw(Vector3 dir)
    {
        if (!Working)
        {
            return;
        }
        if (_actionMgr.CanMove())
        {
            if (IfSendMessage)
            {
                // The message carries the current facing, but the stand action uses dir.
                GameSendMsg.ActorMoveStop_bw(SessionId, transform.position, _actionMgr.CurrentDirection());
            }
            _actionMgr.PlayStandAction_bw(_standName, dir);
        }
    }

    public void ForceStop_bw()
    {
        // Passes the actor's own position, so unless that is the origin the distance is 0, the
        // action manager's _appendAttack gets the position, and no catch-up run starts.
        _appendAttack(transform.position, _actionMgr.CurrentDirection());
        _actionMgr.PlayForceStandAction_bw(_standName, _actionMgr.CurrentDirection());
    }

    public void BeginMoveMessage_bw(Vector3 direction, Vector3 position, Vector3 stop)
    {
        if (!Working)
        {
            return;
        }
        // Network moves are ignored while dead or in status 4, 5, 6 or fly.
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION)
        {
            return;
        }
        if (_actionMgr.CurrentActionStatus == 4 || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION || _actionMgr.CurrentActionStatus == 5 || _actionMgr.CurrentActionStatus == 6)
        {
            return;
        }
        MovePojo_bw movePo = GetMovePo_bw(PlayerPojo.B_Move);
        _moveTotalSpeed = movePo.Move_Speed + _moveAddSpeed + _moveFashionAddSpeed;
        // A catch-up is tried while the actor is still short of stop along the direction, or when
        // the facing differs from the sent direction.
        if ((direction.x > 0 && transform.position.x < stop.x) || (direction.x < 0 && transform.position.x > stop.x) || direction.x != _actionMgr.CurrentDirection().x)
        {
            // If the reported position is more than 50 away, the actor first runs there at double
            // speed and the real move is queued as command 2.
            bool ifTrue = _appendAttack(position, direction);
            if (ifTrue)
            {
                _actionMgr.PushMoveCommand_bw(2, _runName, _moveTotalSpeed, direction, stop);
                return;
            }
        }
        _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed, direction, stop, MoveEndHandler_bw);
        // Stored for StopSkillMoveMessage_bw, which stands the actor facing this direction.
        _skillDirection = direction;
    }

    public void BeginSkillMoveMessage_bw(float speed, Vector3 direction, Vector3 stop)
    {
        if (!Working)
        {
            return;
        }
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION)
        {
            return;
        }
        // Skill-move messages are applied only while status 5 with IfSkillMove set. Otherwise they
        // are dropped.
        if (_actionMgr.CurrentActionStatus == 5 && _actionMgr.IfSkillMove)
        {
            if ((direction.x > 0 && transform.position.x < stop.x) || (direction.x < 0 && transform.position.x > stop.x))
            {
                // Catch-up to the stop point runs at 2.5 times the skill speed. Example: speed 100
                // catches up at 250.
                bool ifTrue = SetSkillMoveLocationPosition_bw(stop, direction, speed * 2.5f);
                if (ifTrue)
                {
                    // Once the catch-up starts, the skill move is queued with the action manager's
                    // default stop point.
                    _actionMgr.PushSkillMoveCommand_bw(5, speed, direction, ActionMgr_bw.DefaultStopPoint);
                    return;
                }
            }
            _actionMgr.PlaySkillMoveAction_bw(speed, direction, stop);
        }
    }

    public void StopMoveMessage_bw(Vector3 position, Vector3 direction)
    {
        if (!Working)
        {
            return;
        }
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION)
        {
            return;
        }
        if (_actionMgr.CurrentActionStatus != 1 || _actionMgr.CurrentActionStatus != 3 || _actionMgr.CurrentActionStatus != 1)
        {
            // Catch-up is only tried when the sent x or y differs from the local position.
            if (position.x != transform.position.x || position.y != transform.position.y)
            {
                bool ifTrue = _appendAttack(position, direction);
                if (ifTrue)
                {
                    _actionMgr.PushStopCommand_bw(_standName, direction);
                    return;
                }
            }
			// Plays stand unless the actor is already in status 1.
			if(_actionMgr.CurrentActionStatus!=1)
			{
				_actionMgr.PlayStandAction_bw(_standName, direction);
			}
        }
    }

    public void StopSkillMoveMessage_bw(Vector3 position, Vector3 direction)
    {
        if (!Working)
        {
            return;
        }
        if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION)
        {
            return;
        }
        if (_actionMgr.CurrentActionStatus == 5 && _actionMgr.IfSkillMove)
        {
            if (position.x != transform.position.x || position.y != transform.position.y)
            {
                // Catch-up runs at twice _moveTotalSpeed, not at the skill's speed.
                bool ifTrue = SetSkillMoveLocationPosition_bw(position, direction, _moveTotalSpeed * 2);
                if (ifTrue)
                {
                    // Both the queued stop and the direct stop face _skillDirection, not the
                    // direction argument.
                    _actionMgr.PushSkillStopCommand_bw(_skillDirection);
                    return;
                }
            }
            _actionMgr.PlaySkillStandAction_bw(_skillDirection);
        }
    }

    private bool _appendAttack(Vector3 position, Vector3 direction)
    {
        // A position of (0,0,0) counts as "no position": no snap, no catch-up, result false.
        if (position.x != 0 || position.y != 0 || position.z != 0)
        {
            float distance = AttackRangeHandle_bw.GetDistance_bw(position, this.transform.position);
            // Within 50 units the actor is passed to the action manager's _appendAttack and false
            // tells the caller to act at once. Beyond that it runs to the position at double speed
            // and true tells the caller to queue its command.
            if (distance <= 50f)
            {
                _actionMgr._appendAttack(position);
                return false;
            }
            else
            {
                // StopPoint is overwritten with the catch-up target, so later moves that read
                // StopPoint see this position.
                StopPoint = position;
                _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed * 2f, direction, StopPoint, MoveEndHandler_bw);
                return true;
            }
        }
        return false;
    }

    private bool SetSkillMoveLocationPosition_bw(Vector3 position, Vector3 direction, float speed)
    {
        float distance = AttackRangeHandle_bw.GetDistance_bw(position, this.transform.position);
        // The threshold is one frame of travel. Example: speed 200 and deltaTime 0.02 give 4
        // units; closer than that, no catch-up run starts.
        if (distance < (_moveTotalSpeed * Time.deltaTime))
        {
            _actionMgr._appendAttack(position);
            return false;
        }
        else
        {
            StopPoint = position;
            _actionMgr.PlaySkillMoveAction_bw(speed, direction, StopPoint);
            return true;
        }
    }

    public MovePojo_bw GetMovePo_bw(int id)
    {
        // Returns null for ids of zero or less, before any AddMovePo_bw call, or for ids never
        // added.
        if (id > 0 && _movePoList != null && _movePoList.ContainsKey(id))
        {
            return _movePoList[id];
        }
        return null;
    }

    public void AddMovePo_bw(int id)
    {
        if (_movePoList == null)
        {
            _movePoList = new Dictionary<int, MovePojo_bw>();
        }

        // Duplicate ids are ignored, and rows not in the MoveSpeed table are not cached.
        if (id > 0 && !_movePoList.ContainsKey(id) && ExlDataMgr.MoveSpeed != null)
        {
            ExlRow_bw row = ExlDataMgr.MoveSpeed.GetRowByIndex(id);
            if (row != null)
            {
                MovePojo_bw movePo = new MovePojo_bw();
                movePo.LoadConfig_bw(ExlDataMgr.MoveSpeed, row);
                _movePoList.Add(id, movePo);
            }
        }
    }

    void Awake()
    {
        // Start() is run before the action manager is looked up and given "stand" as its default
        // action.
        Start();

        if (_actionMgrField == null)
        {
            _actionMgrField = GetComponent<ActionMgr_bw>();
        }

        _actionMgr.DefaultAction = _standName;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps a visible effect on the actor's position each frame.
        if (_effectMgr != null && _effectMgr.Visible)
        {
            _effectMgr.transform.position = transform.position;
        }

        // Gap moving needs Min_Time below Max_Time. Equal or reversed values end the loop on the
        // next frame.
        if (_ifGapMove && _gapMoveMinTime<_gapMoveMaxTime)
        {
            // Any status other than 3, 2 or AMChangeAttack ends the gap loop, so another action
            // interrupts it for good.
            if (_actionMgr.CurrentActionStatus == 3 || _actionMgr.CurrentActionStatus == 2 || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMChangeAttack)
            {
                // When the phase time is used up, the phase toggles: run (1) switches to the
                // "intermission" pause with a wait-time length, and pause (2) switches back to run
                // with a run-time length.
                if (Game.GainServerTimeInMills_bw() - _gapMoveCurrentTime > _gapMoveTotalTime)
                {
                    if (_gapMoveState == 1)
                    {
                        _gapMoveState = 2;
                        _actionMgr.PlayGapMoveAction_bw(m_sIntermission, _actionMgr.CurrentDirection());
                        _gapMoveTotalTime = GetRamdom_bw((int)_gapMoveWaitMinTime, (int)_gapMoveWaitMaxTime);
                    }
                    else
                    {
                        _gapMoveState = 1;
                        _gapMoveTotalTime = GetRamdom_bw((int)_gapMoveMinTime, (int)_gapMoveMaxTime);
                        _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed, _actionMgr.CurrentDirection(), StopPoint, MoveEndHandler_bw);
                    }

                    // The phase clock restarts only after a switch.
                    _gapMoveCurrentTime = Game.GainServerTimeInMills_bw();
                }
            }
            else
            {
                _ifGapMove = false;
            }
        }
        else
        {
            _ifGapMove = false;
        }

        // Polls for the end of a callback move: once the status is neither 3 nor 2, the callback
        // fires once.
        if (_ifMoveState)
        {
            if (_actionMgr.CurrentActionStatus != 3 && _actionMgr.CurrentActionStatus != 2)
            {
                _ifMoveState = false;
                MoveEndHandler_bw();
            }
        }
    }

    /// <summary>
    /// Bonus slots written by AddMoveSpeed_bw and cleared by ResumeMoveSpeed_bw. Every speed
    /// formula adds both.
    /// </summary>
    int _moveAddSpeed = 0;
    int _moveFashionAddSpeed = 0;

    int GetRamdom_bw(int min, int max)
    {
        // With int arguments, UnityEngine.Random.Range includes min and excludes max, so min equal
        // to max returns min.
        return UnityEngine.Random.Range(min,max);
    }

    MoveEndCallback _moveEndCallback;

    bool _ifGapMove = false;
    /// <summary>
    /// Gap phase: 1 is running and 2 is paused. Times are in server milliseconds.
    /// </summary>
    int _gapMoveState = 0;
    long _gapMoveCurrentTime = 0;
    long _gapMoveTotalTime = 0;
    long _gapMoveMinTime = 0;
    long _gapMoveMaxTime = 0;
    float _gapMoveWaitMinTime = 0;
    float _gapMoveWaitMaxTime = 0;

    bool _ifMoveState = false;

    void MoveEndHandler_bw()
    {
        // Fires at most once per stored callback and only while a battle manager exists. Otherwise
        // the callback is kept.
        if (_moveEndCallback != null && _battleMgr != null)
        {
            _moveEndCallback(SessionId);
            _moveEndCallback = null;
        }
    }
	
	
    public void StealthMove_bw()
    {
        if (!Working)
        {
            return;
        }
        if (CanMove)
        {
            // Moving is set before the CanMove check, so it is true even if the action manager
            // refuses the run.
            Moving = true;
            if (_actionMgr.CanMove(_runName, _moveTotalSpeed, _moveDirection))
            {
                // Any move effect is stopped before the actor turns stealthed and starts running.
                StopMoveEffect_bw();

                //隐身
                Stealth_bw();

                _actionMgr.PlayMoveAction_bw(_runName, _moveTotalSpeed, _moveDirection, StopPoint, MoveEndHandler_bw);

                if (IfSendMessage)
                {
                    GameSendMsg.ActorMove_bw(SessionId, transform.position, _moveDirection, _moveTotalSpeed, StopPoint);
                }
            }
        }
    }
	
    SkillAttackMgr_bw SkillAttackMgr
    {
        get
        {
            // Looks up the SkillAttackMgr_bw on the same GameObject once and keeps it for later
            // calls.
            if(_SkillAttackMgr == null)
            {
                _SkillAttackMgr = this.gameObject.GetComponent<SkillAttackMgr_bw>();
            }
            return _SkillAttackMgr;
        }
    }
}
