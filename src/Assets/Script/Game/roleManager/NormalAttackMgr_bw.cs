/*
 * Drives an actor's normal-attack combo. It walks a configured list of attack entries in order,
 * hands each one to the sibling AttackMgr_bw to play, and keeps _currenNormalAttackIndex as the
 * position in that combo. SetNormalAttackIdList_bw parses the ids and LoadNormalAttackConfig_bw
 * builds the entries, and both must run before any attack entry point. Local input arrives through
 * the two NormalAttackBegin_bw overloads, which can also notify the server through GameSendMsg.
 * NormalAttackBeginMessage_bw and NormalAttackStopPointMessage_bw replay attacks and stop
 * positions received from the network.
 */
using UnityEngine;
using System.Collections.Generic;

//普通攻击状态管理
public class NormalAttackMgr_bw : BaseBattleMgr_bw
{
	private AttackMgr_bw _attackMgr;//攻击mgr
	private AttackCommandPo_bw.PlayStartCallback _attackStartCallback;
	/// <summary>
	/// Parsed from the string given to SetNormalAttackIdList_bw; its length bounds how many steps a
	/// combo can have.
	/// </summary>
	private int [] _normalAttackIdList;//普通攻击的列表
	/// <summary>
	/// Parallel to _normalAttackIdList: slot i holds the entry loaded for id i, or null when the
	/// table has no row for that id.
	/// </summary>
	private AttackPojo_bw [] _normalAttackPoList;//普通攻击列表配置信息
	/// <summary>
	/// Index of the next combo step to play, where 0 starts a new combo. It is reset when an attack
	/// ends or the actor leaves the attack state, and the mouse path sets it from the chosen
	/// entry's id.
	/// </summary>
	public int _currenNormalAttackIndex;//当前普通攻击次数
	/// <summary>
	/// Last stop position per animation state name, filled from network messages; a later message
	/// for the same state replaces the earlier one.
	/// </summary>
	private Dictionary<string, Vector3> _stopPointList;//动作记录坐标信息
    private static string NormalAttackName = "attack";
	private MoveMgr_bw _moveMgr;

	// Use this for initialization
	void Awake () {
		_attackMgr = this.GetComponent<AttackMgr_bw>();
		_stopPointList = new Dictionary<string, Vector3>();
		_moveMgr = this.GetComponent<MoveMgr_bw>();
		_currenNormalAttackIndex = 0;
	}
	
	void Start () {
		base.Start();
		// Retries the lookup when Awake found no MoveMgr_bw.
		if(_moveMgr == null)
		{
			_moveMgr = this.GetComponent<MoveMgr_bw>();
		}
	}

	//普通攻击开始的回调函数
	void NormalAttackStartCallback_bw(float distance, string state, Vector3 direction)
	{
		// Projects the end point along x only, using just the sign of direction. At x = 5 with
		// distance 2 and direction.x = -0.3, the stop point x is 3; y and z are kept.
		Vector3 newPosition = this.transform.position;
		int _directionTemp = 1;
		if(direction.x < 0)
		{
			_directionTemp = -1;
		}
		newPosition.x += _directionTemp * distance;
		if(IfSendMessage)
		{
			GameSendMsg.AttackStopNotice_bw(_sessionId,state,this.transform.position, newPosition);
		}
	}

	//攻击管理器对象
	public AttackMgr_bw AttackMgr
	{
		get
		{
			// Fetched on first access when the field is still null, so the property works before
			// Awake has run.
			if(_attackMgr == null)
			{
				_attackMgr = this.GetComponent<AttackMgr_bw>();
			}
			return _attackMgr;
		}
	}

	//响应玩家键盘的普通攻击
	public void NormalAttackBegin_bw()
	{
		// Keyboard path: each accepted call plays the next combo step and advances the index by
		// one.
		if(this.Working == false)
		{
			return;
		}
		// Input is dropped in Action_Hit, Action_Falldown, Action_Eplosion, Action_Die,
		// Action_SpecialStand or Action_Floating. It is also dropped while already attacking once
		// every configured step has been used.
		if(_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Hit ||
		   	_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Falldown ||
		   	_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Eplosion ||
		   	_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Die ||
		  	_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_SpecialStand || 
			_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Floating || 
		   (_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Attack && //是攻击状态
		    _currenNormalAttackIndex >= _normalAttackIdList.Length))	//但是已经超过配置列表的攻击状态
		{
			return;
		}
		// The attack manager takes this actor's session id when its own is zero or less.
		if(_attackMgr.SessionId <= 0)
		{
			_attackMgr.SessionId = SessionId;
		}
		if(_normalAttackIdList != null && _normalAttackIdList.Length > 0)
		{
			AttackPojo_bw po = null;
			// Leaving the attack state ends the previous combo, so the chain restarts at step 0
			// with queued attack commands cleared.
			if(_actionMgr.CurrentActionStatus != (int)EActionStatus.Action_Attack)
			{
				_currenNormalAttackIndex = 0;
				_attackMgr.ClearAttackCommond_bw();
			}
			// A step above 0 is allowed only while the animation state equals the previous entry's
			// Text_1; a press during any other state is ignored.
			if(IfValidNextNormalAttack_bw())
			{
				po = _normalAttackPoList[_currenNormalAttackIndex];
				if(po != null)
				{
					bool ifPause = false;
					if(po.Pause == 1)
					{
						ifPause = true;
					}
					float movDistance = 0;
					// Re-applies the current facing; movDirection starts as that facing.
					Vector2 movDirection = _actionMgr.CurrentDirection();
					_actionMgr.SetDirection_bw(movDirection.x,movDirection.y);
					// While walking toward the facing side (both x <= 0 or both x > 0), the attack
					// lunges by Mov_Dis. Walking the other way turns the attack toward the move
					// direction with no lunge: facing x = 1 and moving x = -1 gives the move
					// direction and distance 0.
					if(_moveMgr != null && _moveMgr.Moving == true)
					{
						if((_moveMgr.MoveDirection.x <= 0f && _actionMgr.CurrentDirection().x <= 0f) ||
						   (_moveMgr.MoveDirection.x > 0f && _actionMgr.CurrentDirection().x > 0f))
						{
							movDistance = po.Mov_Dis;
						}
						else
						{
							movDirection = _moveMgr.MoveDirection;
						}
					}
					// Only the sign of x is sent, as +1 or -1.
					int _directionTemp = 1;
					if(movDirection.x < 0)
					{
						_directionTemp = -1;
					}
					if(IfSendMessage)
					{
						GameSendMsg.AttackStartNotice_bw(_sessionId,_currenNormalAttackIndex,this.transform.position,_directionTemp,movDistance);
						_attackStartCallback = null;
					}
					else
					{
						_attackStartCallback = null;
					}
					if(_moveMgr == null)
					{
						_moveMgr = this.GetComponent<MoveMgr_bw>();
					}
					if(_moveMgr != null)
					{
						_moveMgr.Display();
					}
					// Data.B_Att selects the first status passed to Attack: Action_Move when it is
					// 4, otherwise Action_Stand. All other arguments are the same.
					if(Data.B_Att == 4)
					{
						_attackMgr.Attack((int)EActionStatus.Action_Move,true,(int)EActionStatus.Action_Attack,NormalAttackName,movDirection,movDistance,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,_attackStartCallback,new AttackCommandPo_bw.PlayEndCallback(NormalAttackEndCallback_bw));
					}
					else
					{
						_attackMgr.Attack((int)EActionStatus.Action_Stand,true,(int)EActionStatus.Action_Attack,NormalAttackName,movDirection,movDistance,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,_attackStartCallback,new AttackCommandPo_bw.PlayEndCallback(NormalAttackEndCallback_bw));
					}
					// Advanced after the attack is issued, so the next press targets the following
					// entry.
					_currenNormalAttackIndex ++;
				}
			}
		}
	}

	//普通攻击播放结束
	void NormalAttackEndCallback_bw()
	{
		// Runs when the attack animation finishes. It reports the stop position when messaging is
		// on, then resets the combo so the next press starts from the first entry.
		if(IfSendMessage)
		{
			GameSendMsg.ActorMoveStop_bw(SessionId,this.transform.position,_actionMgr.CurrentDirection());
		}
		_currenNormalAttackIndex = 0;
	}

	//判断是否当前能否响应指定的普通攻击
	public bool IfValidNextNormalAttack_bw()
	{
		// Also resets the combo when the actor is no longer attacking, the same side effect as in
		// NormalAttackBegin_bw.
		if(_actionMgr.CurrentActionStatus != (int)EActionStatus.Action_Attack)
		{
			_currenNormalAttackIndex = 0;
			_attackMgr.ClearAttackCommond_bw();
		}
		// Step 0 is always valid, and step N needs the animation state to match entry N-1's
		// Text_1. Example: when entry 0's Text_1 equals the current CartoonTreeState, index 1
		// returns true.
		if(_currenNormalAttackIndex <= _normalAttackPoList.Length)
		{
			if(_currenNormalAttackIndex == 0 ||
				_normalAttackPoList[_currenNormalAttackIndex - 1].Text_1 == _actionMgr.CartoonTreeState)
			{
				return true;
			}
		}
		return false;
	}
    //判断是否当前能否响应指定的普通攻击
    public bool IfValidNextNormalAttack_bw(int attackIndex)
    {
        // Same rule as the parameterless overload, but for a given index and without resetting any
        // state.
        if (attackIndex <= _normalAttackPoList.Length)
        {
            if (attackIndex == 0 ||
                _normalAttackPoList[attackIndex - 1].Text_1 == _actionMgr.CartoonTreeState)
            {
                return true;
            }
        }
        return false;
    }
	//响应玩家鼠标点击的普通攻击
	public bool NormalAttackBegin_bw(AttackPojo_bw po,Vector3 position)
	{
		// Mouse path: the caller supplies the entry, and facing comes from the clicked point
		// instead of the current direction. Returns true when an attack was issued.
		if(this.Working == false)
		{
			return false;
		}
		if(_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Hit ||
		   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Falldown ||
		   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Eplosion ||
		   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Die ||
		  _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_SpecialStand ||
		  _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Floating || 
		   (_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Attack && //是攻击状态
		    _currenNormalAttackIndex >= _normalAttackIdList.Length))	//但是已经超过配置列表的攻击状态
		{
			return false;
		}
		if(_attackMgr.SessionId <= 0)
		{
			_attackMgr.SessionId = SessionId;
		}
		if(po != null)
		{
			// Choosing the first entry starts a fresh combo, so queued attack commands are
			// cleared.
			if(_normalAttackPoList != null && _normalAttackPoList.Length > 0 && _normalAttackPoList[0] == po)
			{
				_attackMgr.ClearAttackCommond_bw();
			}
			float movDistance = 0;
			//向前位移
			if(_moveMgr != null && _moveMgr.Moving == true)
			{
				if(_moveMgr.MoveDirection.x == _actionMgr.CurrentDirection().x)
				{
					movDistance = po.Mov_Dis;
				}
			}
			// The index becomes the entry's position in the list, or -1 when the id is not
			// positive or not found.
			_currenNormalAttackIndex = GetSkillIndexById_bw(po.Id);
			float _directionTemp = 1.0f;
			// Facing is left when the point lies left of the actor, and right otherwise, including
			// equal x.
			if(position.x < this.transform.position.x)
			{
				_directionTemp = -1f;
			}
			if(IfSendMessage)
			{
				GameSendMsg.AttackStartNotice_bw(_sessionId,_currenNormalAttackIndex,this.transform.position,(int)_directionTemp,movDistance);
				// With messaging on, the start callback reports the projected stop position once
				// the attack begins.
				_attackStartCallback = new AttackCommandPo_bw.PlayStartCallback(NormalAttackStartCallback_bw);
			}
			else
			{
				_attackStartCallback = null;
			}
			
			_actionMgr.SetDirection_bw(_directionTemp,1f);
			bool ifPause = false;
			if(po.Pause == 1)
			{
				ifPause = true;
			}
			if(_moveMgr == null)
			{
				_moveMgr = this.GetComponent<MoveMgr_bw>();
			}
			if(_moveMgr != null)
			{
				_moveMgr.Display();
			}
			if(Data.B_Att == 4)
			{
				_attackMgr.Attack((int)EActionStatus.Action_Move,true,(int)EActionStatus.Action_Attack,NormalAttackName,_actionMgr.CurrentDirection(),0,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,_attackStartCallback,new AttackCommandPo_bw.PlayEndCallback(NormalAttackEndCallback_bw));
			}
			else
			{
				_attackMgr.Attack((int)EActionStatus.Action_Stand,true,(int)EActionStatus.Action_Attack,NormalAttackName,_actionMgr.CurrentDirection(),0,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,_attackStartCallback,new AttackCommandPo_bw.PlayEndCallback(NormalAttackEndCallback_bw));
			}
			return true;
		}
		return false;
	}

	//根据普通攻击po找出当前攻击的索引
	void SetCurrentNormalAttackIndex_bw(AttackPojo_bw po)
	{
		// The index ends at the list length when po is not in the list, for example 3 for a
		// three-entry list.
		if(po != null && _normalAttackPoList != null)
		{
			_currenNormalAttackIndex = 0;
			foreach(AttackPojo_bw item in _normalAttackPoList)
			{
				if(item == po)
				{
					break;
				}
				_currenNormalAttackIndex ++;
			}
		}
	}

	//获取响应指定索引的普通攻击
	public AttackPojo_bw GetValidSkillPoByIndex_bw(Vector3 position, int index)
	{
		// Returns the entry at index only when position falls inside its hit box. When the actor
		// is not already attacking, entry 0 is tested instead.
		if(_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Hit ||
		  _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Falldown ||
		   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Eplosion)
		{
			return null;
		}
		//找到能够响应的驱邪术，找不到，就不攻击
		if(_normalAttackPoList != null && index < _normalAttackPoList.Length)
		{
			if(index >= _normalAttackPoList.Length ||
				_actionMgr.CurrentActionStatus != (int)EActionStatus.Action_Attack)
			{
				index = 0;
			}
			int _direction = 1;
			// Facing is toward position: left when position lies left of the actor.
			if(this.transform.position.x > position.x)
			{
				_direction = -1;
			}
			AttackPojo_bw po = _normalAttackPoList[index];
			Vector3 heroPosition = this.transform.position;	
			// The box starts Offset beyond the actor on the facing side and is Att_Width wide,
			// ends included. Example: actor x = 10, Offset 2, Att_Width 3, facing right, so
			// position x must lie in 12..15. Vertically the point must be strictly within half of
			// Att_Height above or below the actor.
			if ((_direction >= 0 &&
			     		position.x >= heroPosition.x + po.Offset && 
			     		position.x <= heroPosition.x + po.Offset + po.Att_Width) ||
			    (_direction < 0 &&
			     		position.x <= heroPosition.x - po.Offset && 
			     		position.x >= heroPosition.x - po.Offset - po.Att_Width)
			   )
			{
				//Y轴
				if(position.y > heroPosition.y - po.Att_Height/2 &&
					position.y < heroPosition.y + po.Att_Height/2)
				{
					return po;
				}
			}
		}
		return null;
	}

	//获取响应的驱邪术
	public AttackPojo_bw GetValidSkillPo_bw(Vector3 position)
	{
		// Works like GetValidSkillPoByIndex_bw, but tests the current combo index, uses strict
		// bounds on every side and advances the index on a hit.
		if(_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Hit ||
		  _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Falldown ||
		   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Eplosion)
		{
			return null;
		}
		//找到能够响应的驱邪术，找不到，就不攻击
		if(_normalAttackPoList != null && _currenNormalAttackIndex < _normalAttackPoList.Length)
		{
			if(_currenNormalAttackIndex >= _normalAttackPoList.Length ||
				_actionMgr.CurrentActionStatus != (int)EActionStatus.Action_Attack)
			{
				_currenNormalAttackIndex = 0;
			}
			int _direction = 1;
			if(this.transform.position.x > position.x)
			{
				_direction = -1;
			}
			AttackPojo_bw po = _normalAttackPoList[_currenNormalAttackIndex];
			Vector3 heroPosition = this.transform.position;
		
			if ((_direction > 0 &&
			     		position.x > heroPosition.x + po.Offset && 
			     		position.x < heroPosition.x + po.Offset + po.Att_Width) ||
			    (_direction < 0 &&
			     		position.x < heroPosition.x - po.Offset && 
			     		position.x > heroPosition.x - po.Offset - po.Att_Width)
			   )
			{
				//Y轴
				if(position.y > heroPosition.y - po.Att_Height/2 &&
					position.y < heroPosition.y + po.Att_Height/2)
				{
                    // Consumes the step, so a second call tests the next entry.
                    _currenNormalAttackIndex++;
					return po;
				}
			}
		}
		return null;
	}

	//通过索引获取普通攻击
	public AttackPojo_bw GetPoByIndex_bw(int index)
	{
		// Returns null when there is no list or the index is at or past its end.
		if(_normalAttackPoList != null && index < _normalAttackPoList.Length)
		{
			return _normalAttackPoList[index];
		}
		return null;
	}

	//获取最远的技能po
	public AttackPojo_bw GetSkillFarPo_bw()
	{
		// Picks the entry with the largest Offset, and the first one wins a tie because the
		// comparison is strict. Entries with Offset at or below -1 never qualify. The combo index
		// is also wrapped to 0 when it is past the end.
		if(_actionMgr==null ||_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Hit ||
		   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Falldown ||
		   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Eplosion)
		{
			return null;
		}
		if(_normalAttackPoList != null && _normalAttackPoList.Length > 0)
		{
			if(_currenNormalAttackIndex >= _normalAttackPoList.Length)
			{
				_currenNormalAttackIndex = 0;
			}
			float len = -1f;
			AttackPojo_bw po = null;
			foreach(AttackPojo_bw item in _normalAttackPoList)
			{
				if(item != null && item.Offset > len)
				{
					po = item;
					len = item.Offset;
				}
			}
			return po;
		}
		return null;
	}

	//设置普通攻击列表
	public void SetNormalAttackIdList_bw(string ids)
	{
		// Null or empty input leaves the current list and entries untouched.
		if(ids != null && ids != string.Empty)
		{
			_normalAttackIdList = SetSplitChars_bw(ids);
			LoadNormalAttackConfig_bw();
		}
	}

	//通过普通攻击的技能id获取索引
	public int GetSkillIndexById_bw(int id)
	{
		// Returns the position of the first non-null entry with this id, or -1 for ids of zero or
		// less or ids not in the list.
		if(id > 0)
		{
			int i = -1;
			foreach(AttackPojo_bw item in _normalAttackPoList)
			{
				i ++;
				if(item != null && item.Id == id)
				{
					return i;
				}
			}
		}
		return -1;
	}

	//响应网络包发送开始普通攻击
	public void NormalAttackBeginMessage_bw(int index,Vector3 position,int direction,float distance)
	{
		// Network path: replays an attack step started remotely. A knocked-down actor ignores it,
		// and index 0 starts a new combo, clearing queued commands and stored stop points.
		if(_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Falldown)
		{
			return;
		}
		if(index >= 0 && _normalAttackPoList != null && _normalAttackPoList.Length > index)
		{
			if(index == 0)
			{
				_attackMgr.ClearAttackCommond_bw();
				ClearStopPoints_bw();
			}
			AttackPojo_bw po = _normalAttackPoList[index];
			if(po != null)
			{
				bool ifPause = false;
				if(po.Pause == 1)
				{
					ifPause = true;
				}
				// Only the sign of direction matters: negative picks LeftDirection, anything else
				// RightDirection.
				Vector3 attackDirection = _actionMgr.RightDirection;
				if(direction < 0)
				{
					attackDirection = _actionMgr.LeftDirection;
				}
				// Pending action commands are dropped before the attack is issued.
				_actionMgr.ClearCommands();
				// In explosion, death or hit, the attack is queued with PushAttackCommand_bw
				// instead of started. Neither branch passes start or end callbacks, so this path
				// never changes the combo index.
				if(_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Eplosion ||
				   _actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Die ||
				  	_actionMgr.CurrentActionStatus == (int)EActionStatus.Action_Hit)
				{
					if(Data.B_Att == 4)
					{
						_attackMgr.PushAttackCommand_bw((int)EActionStatus.Action_Move,false,(int)EActionStatus.Action_Attack,NormalAttackName,attackDirection,distance,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,null,null);
					}else
					{
						_attackMgr.PushAttackCommand_bw((int)EActionStatus.Action_Stand,false,(int)EActionStatus.Action_Attack,NormalAttackName,attackDirection,distance,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,null,null);
					}
				}
				else
				{
					if(_moveMgr == null)
					{
						_moveMgr = this.GetComponent<MoveMgr_bw>();
					}
					if(_moveMgr != null)
					{
						_moveMgr.Display();
					}
					if(Data.B_Att == 4)
					{
						_attackMgr.Attack((int)EActionStatus.Action_Move,false,(int)EActionStatus.Action_Attack,NormalAttackName,attackDirection,distance,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,null,null);
					}else{
						_attackMgr.Attack((int)EActionStatus.Action_Stand,false,(int)EActionStatus.Action_Attack,NormalAttackName,attackDirection,distance,-1,po.Sk_Emitters,_attackMgr._attackLevel,false,null,null,null,ifPause,po.Pause_Time,null,null);
					}
				}
			}
		}
	}

	//清除存储坐标的数据
	public void ClearStopPoints_bw()
	{
		if(_stopPointList != null)
		{
			_stopPointList.Clear();
		}
	}

	//响应网络包普通攻击的停止坐标
	public void NormalAttackStopPointMessage_bw(string state,Vector3 position, Vector3 stop)
	{
		// The position goes to _appendAttack only when IfSetPositionOnce_bw returns true for it.
		if(_attackMgr.IfSetPositionOnce_bw(position))
		{
			_actionMgr._appendAttack(position);
		}
		// Empty or null state names are not stored.
		if(state != null && state != string.Empty)
		{
			if(_stopPointList.ContainsKey(state))
			{
				_stopPointList[state] = stop;
			}else
			{
				_stopPointList.Add(state,stop);
			}
		}
	}

    public PlayerPojo_bw Data
    {
        set
        {
            // Setting Data also assigns the value to the attack manager's PlayerPojo, so both are
            // set together.
            if (_attackMgr == null)
            {
                _attackMgr = this.GetComponent<AttackMgr_bw>();
            }
            _attackMgr.PlayerPojo = value;
            _playerPojo = value;
        }
        get
        {
            return _playerPojo;
        }
    }

	//装载普通攻击数据
	public void LoadNormalAttackConfig_bw()
	{
		// Does nothing without ids or without the BaseAtt table.
		if(_normalAttackIdList == null ||
			_normalAttackIdList.Length <= 0 ||
			ExlDataMgr.BaseAtt == null)
		{
			return;
		}
		// The array is sized from the id count only when first created; later loads write into the
		// existing array.
		if(_normalAttackPoList == null)
		{
			_normalAttackPoList = new AttackPojo_bw[_normalAttackIdList.Length];
		}
		int _len = _normalAttackIdList.Length;
		for(int i = 0; i < _len; i ++)
		{
			int _id = _normalAttackIdList[i];
			ExlRow_bw row = ExlDataMgr.BaseAtt.GetRowByIndex(_id);
			if(row != null)
			{
				AttackPojo_bw po = new AttackPojo_bw();
				po.LoadConfig_bw(ExlDataMgr.BaseAtt,row);
				_normalAttackPoList[i] = po;
				// Each loaded entry's emitters are prepared on the attack manager at load time.
				_attackMgr.InitAttackBullet_bw(po.Sk_Emitters);
			}
		}
	}

	//释放资源
	public void DestoryAll_bw()
	{
		// Drops every reference and both combo lists. The attack entry points dereference these,
		// so call this only when the actor is finished.
		if(_stopPointList != null)
		{
			_stopPointList.Clear();
			_stopPointList = null;
		}
		if(_attackMgr != null)
		{
			_attackMgr = null;
		}
		if(_attackStartCallback != null)
		{
			_attackStartCallback = null;
		}
		if(_moveMgr != null)
		{
			_moveMgr = null;
		}
		if(_normalAttackIdList != null)
		{
			_normalAttackIdList = null;
		}
		if(_normalAttackPoList != null)
		{
			int _len = _normalAttackPoList.Length;
			for(int i = 0; i < _len; i ++)
			{
				_normalAttackPoList[i] = null;
			}
			_normalAttackPoList = null;
		}
	}
}
