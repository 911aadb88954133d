/*
 * Drives one monster's battle behaviour. It picks a weighted random AI state from configured rows,
 * or one triggered by an event id, then carries it out through the sibling move, normal-attack and
 * skill-attack managers: standing, wandering, approaching and attacking, running away or keeping
 * distance. Update runs every frame. While _ifProcessing is true it watches the current state
 * until that state finishes, then clears the flag so that ProcessNextAIState_bw can choose again.
 * Targets come from the battle manager's _friendList. Idle speech is drawn from probability-sorted
 * speak lists and shown through the battle manager's SpeakPanel. The Load methods must fill the AI
 * and speak lists before states or speech can be chosen.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

public partial class MonsterAIMgr_bw : BaseBattleMgr_bw
{
	/// <summary>
	/// 必杀技攻击默认动作名
	/// </summary>
	private string _defaultActionName = "enter";

	/// <summary>
	/// 普通攻击次数
	/// </summary>
	private int _monsterAttackAIMaxCount = 1;

	/// <summary>
	/// 攻击间隔判断
	/// </summary>
	private float _monsterAttackCheckTime = 5000.0f;

	/// <summary>
	/// Description:主ai
	/// </summary>
	public int _currentMonsterAIState = 0;
	/// <summary>
	/// When true, the monster may say random lines. MonsterRandomSpeek_bw and HideSpeak_bw also
	/// need _battleMgr to be non-null.
	/// </summary>
	public bool _ifSpeakStart = false;
	/// <summary>
	/// Read and written through MainAi. When false, Update stops choosing new AI states and skips
	/// the waiting-state check, but a state already running still finishes.
	/// </summary>
	private bool _aiMain = true;

	private MoveMgr_bw _moveMgr = null;
	private NormalAttackMgr_bw _normalAttackMgr = null;
	private BeAttackedMgr_bw _beAttackedMgr = null;
	private SkillAttackMgr_bw _skillAttackMgr = null;

	/// <summary>
	/// Found or added lazily by AddEvent, the first time a config row registers an event id of 1 or
	/// more.
	/// </summary>
	private EventMgr_bw m_CEvent = null;

	private int[] _monsterAiIdList = null;

	private List<MonsterAIPojo_bw> _monsterAIPoList = null;

	private List<SpeakPojo_bw> _speakPoList = null;

	private List<SpeakPojo_bw> _skillSpeakPoList = null;

	/// <summary>
	/// A skill chosen by an event id. While it is set, EventProcess_bw will not pick another skill,
	/// and GetMonsterAISkillPoint_bw and MonsterAISkillAttack_bw use it in place of a freshly
	/// selected skill. It is cleared only when ProcessNextAIState_bw() runs its random pick.
	/// </summary>
	private SkillPojo_bw _currentSkillPo = null;

	/// <summary>
	/// Server time in milliseconds of the last accepted event. Together with the 800 ms below, it
	/// throttles EventProcess_bw.
	/// </summary>
	private long _skillAttackCheckCurrentTime = 0;

	private long _skillAttackCheckTatolTime = 800;

	/// <summary>
	/// event状态触发的ai
	/// </summary>
	private MonsterAIPojo_bw m_EventAIModel = null;

	/// <summary>
	/// Running sum of Probability over _monsterAIPoList, built by SortDataListByProbability. It is
	/// the upper bound of the roll in RandomAIState_bw.
	/// </summary>
	private float _denominator = 0.0f;

	/// <summary>
	/// Stand duration in milliseconds, compared in Update against the time elapsed since
	/// _currentStandTime.
	/// </summary>
	private float _totalStandTime = 0.0f;

	private long _currentStandTime = 0;

	/// <summary>
	/// Attacks started since the last reset. Update compares it with _monsterAttackAIMaxCount to
	/// decide whether to chain another attack.
	/// </summary>
	private int _monsterAttackTotalCount = 0;

	/// <summary>
	/// Current attack target. It stays null when the friend list is empty or the randomly picked
	/// entry is not Valid.
	/// </summary>
	private ActorObjectPojo_bw _actorPo = null;

	/// <summary>
	/// Description:主ai状态
	/// </summary>
	private int _monsterAIAttackState = 0;

	/// <summary>
	/// True while an AI state is still running. Update only picks a new state once this is false.
	/// </summary>
	private bool _ifProcessing = false;

	private Vector3 _stopPoint = Vector3.zero;

	/// <summary>
	/// Time of the last successful MonsterAIAttackCheck_bw, or of the last retarget. Attacks are
	/// spaced by _monsterAttackCheckTime measured from it.
	/// </summary>
	private long _currentTime = 0;

	//boss血量
	private float _currentLife = 0f;

	private Camera2D _camera2D = null;

	private Camera _camera = null;

	/// <summary>
	/// _currentSpeakTime, _standerSpeakTime and _currentSpeakId let SpeakId report the id of the
	/// line being shown until its play time has passed.
	/// </summary>
	private long _currentSpeakTime = 0;

	private long _standerSpeakTime = 0;

	private int _currentSpeakId = 0;

	/// <summary>
	/// Description:宾馆开始行为 
	/// </summary>
	private int _beginAIState = 0;
	/// <summary>
	/// Description:宾馆开始行为 
	/// </summary>
	public int BeginAIState {
		get {
			return _beginAIState;
		}
		set {
			_beginAIState = value;
		}
	}

	/// <summary>
	/// 当前AI状态
	/// </summary>
	public int CurrentMonsterAIState {
		get {
			return _currentMonsterAIState;
		}
	}

	/// <summary>
	/// 当前AI攻击的状态
	/// </summary>
	public int CurrentMonsterAIAttackState {
		get {
			return _monsterAIAttackState;
		}
	}

	/// <summary>
	/// 按触发的event进行行为处理
	/// </summary>
	/// <param name='id'>
	/// 触发的event id
	/// </param>
	public void EventProcess_bw(int id)
	{
		//某些条件下，event触发不生效
		if (_beAttackedMgr!= null && _beAttackedMgr._currentBattleOrderId == _battleMgr._currentAttackBattleSceneOrder)
		{
			// An event is accepted only when the id is positive and more than 800 ms have passed
			// since the last accepted event. For example, events at 1000 ms and 1500 ms after a
			// prior accepted one at 900 ms: the first is accepted, the second is dropped.
			if (id > 0 && ( Game.GainServerTimeInMills_bw()- _skillAttackCheckCurrentTime) > _skillAttackCheckTatolTime)
			{
				// A skill bound to the event id takes priority. Finding one forces state 5, and
				// the approach or attack starts at once.
				if (_skillAttackMgr != null && _currentSkillPo == null)
				{
					_currentSkillPo = _skillAttackMgr.GetSkillPoByEventId_bw(id);
					if (_currentSkillPo != null)
					{
						_currentMonsterAIState = 5;
						MonsterAIBeginAttack_bw();
					}
				}
				// If no skill matched and no event model is still pending, an AI row is looked up
				// for the event. A pending model blocks further event rows until the next random
				// pick clears it.
				if (_currentSkillPo == null && m_EventAIModel == null)
				{
					m_EventAIModel = GetMonsterAIPoByEvent(id);
					
					//若与当前ai不同，做处理 
					if(m_EventAIModel != null && m_EventAIModel.Behavior != _currentMonsterAIState)
					{
						// ProcessNextAIState_bw may refuse to change state when the action status
						// blocks it. The check below therefore tests whether the new behaviour
						// actually took effect.
						if(_currentMonsterAIState != m_EventAIModel.Behavior || !_ifProcessing)
						{
							ProcessNextAIState_bw(m_EventAIModel);
							// When the event state took effect and its count is not the unlimited
							// value -1, one use is consumed and the model stays pending. Otherwise
							// it is dropped at once. For example, Things_Count 2 allows two
							// triggered runs before GetMonsterAIPoByEvent stops returning this
							// row.
							if(_currentMonsterAIState == m_EventAIModel.Behavior && _ifProcessing == true
								&& m_EventAIModel.ProcessedEventCount != - 1)
							{
								m_EventAIModel.ProcessedEventCount --;
							}
							else
								m_EventAIModel = null;
						}
					}
				}
				// The throttle timestamp advances even when neither a skill nor an AI row was
				// found.
				_skillAttackCheckCurrentTime = Game.GainServerTimeInMills_bw();
				
			}
		}
	}

	/// <summary>
	/// 按照传入的ai进行下一步行为处理
	/// 为节省时间，只执行对应的model数据
	/// </summary>
	/// <param name='model'>
	/// AI model.
	/// </param>
	private void ProcessNextAIState_bw(MonsterAIPojo_bw model)
	{
		// The whole transition is skipped when the model is null or the action status is lifting,
		// flying, dead, 4, 5 or 6. The previous state then stays in effect.
		if (_actionMgr.CurrentActionStatus != ActionMgr_bw.AMLifting && _actionMgr.CurrentActionStatus != 6
		    && _actionMgr.CurrentActionStatus != ActionMgr_bw.FLY_ACTION && _actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION
		    && _actionMgr.CurrentActionStatus != 4 && _actionMgr.CurrentActionStatus != 5 && model != null) 
		{
			// Retargets when there is no target, the target is invalid or dead, or 3000 ms have
			// passed since the last target change. SetAttackTarget_bw also resets the attack
			// interval timer.
			if (_actorPo == null || _actorPo.Valid == false || _actorPo._actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION ||
				( Game.GainServerTimeInMills_bw() - _attackCheckCurrentTime) > _attackCheckTotalTime)
			{
				SetAttackTarget_bw();
			}

			// The model's Behavior becomes the state number, and Go selects the move config passed
			// to BeginMove_bw. _monsterAIAttackState is reset so that an approach starts fresh.
			_currentMonsterAIState = model.Behavior;
			_currentMovePoId = model.Go;
			_monsterAIAttackState = 0;
			// States 1 and 4 take the model's AttCount as the chain limit. States 10, 11 and 12
			// only differ in how the target is chosen before an ordinary attack approach.
			// Behaviours not listed here set the state without starting anything.
			switch (_currentMonsterAIState)
			{
			case 2:
				MonsterAIWalkRound_bw(model.Radius);
				break;
			case 3:
				MonsterAIStand(model.MiT, model.MaT);
				break;
			case 1:
				_monsterAttackAIMaxCount = model.AttCount;
				MonsterAIBeginAttack_bw();
				break;
			case 4:
				_monsterAttackAIMaxCount = model.AttCount;
				MonsterAIBeginAttack_bw();
				break;
			case 5:
				MonsterAIBeginAttack_bw();
				break;
			case 6:
				RunAway_bw();
				break;
			case 7:
				MonsterAIKeepDistance_bw();
				break;
			case 11:
				SetDistanceAttackTarget_bw(true);
				MonsterAIBeginAttack_bw();
				break;
			case 12:
				SetDistanceAttackTarget_bw(false);
				MonsterAIBeginAttack_bw();
				break;
			case 10:
				SetMinLifeAttackTarget_bw();
				MonsterAIBeginAttack_bw();
				break;
			}
		}
	}

	/// <summary>
	/// 怪物站立状态处理
	/// </summary>
	/// <param name='min'>
	/// 停留最小时间
	/// </param>
	/// <param name='max'>
	/// 停留最大时间
	/// </param>
	private void MonsterAIStand(float min, float max)
	{
		// Stand is refused under the dead, fly, 4 and 6 action statuses. _ifProcessing is cleared
		// so that Update can try again later.
		if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION || _actionMgr.CurrentActionStatus == 4
		    || _actionMgr.CurrentActionStatus == 6 || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
		{
			_ifProcessing = false;
			return;
		}
		_currentMonsterAIState = 3;
		_currentStandTime = Game.GainServerTimeInMills_bw();
		// Duration in milliseconds, floored to a whole number. For example, min 100 and max 200
		// give a value from 100 to 200.
		_totalStandTime = Mathf.Floor(Random.Range(min, max));

		if(_moveMgr == null)
		{
			_moveMgr = GetComponent<MoveMgr_bw>();
		}
		// Movement is stopped while facing Direction, which points toward the current target when
		// there is one.
		_moveMgr.StopMove_bw(Direction);
		_ifProcessing = true;
	}

	//获取随机点
	Vector3 GetRandomPoint(float rRadius,bool selfPosi = false)
	{
		//安全区域范围
		Vector3 random = Random.insideUnitCircle * rRadius;
		
		// With selfPosi the point is taken around _initPosition, which Start recorded. Otherwise
		// it is taken around the target, which must not be null here.
		if(selfPosi)
		{
			random.x = _initPosition.x + random.x;
			random.y = _initPosition.y + random.y;
		}
		else
		{
			//走动后方向判定
			if(random.x == _actorPo._gameObject.transform.position.x || random.y == _actorPo._gameObject.transform.position.y)
			{
				GetRandomPoint(rRadius,false);
			}
			
			// The random circle offset is added to the target's position. For example, radius 100,
			// target at (400, 150) and offset (30, -60) give (430, 90) before clamping.
			random.x = (_actorPo._gameObject.transform.position.x) + random.x;
			random.y = (_actorPo._gameObject.transform.position.y) + random.y;
		}

		// Both axes are clamped into the action manager's move area, so the result never leaves
		// RightMax/LeftMax and TopMax/BottomMax.
		if (random.x > _actionMgr._moveArea.RightMax)
		{
			random.x = _actionMgr._moveArea.RightMax;
		}
		if (random.x < _actionMgr._moveArea.LeftMax)
		{
			random.x = _actionMgr._moveArea.LeftMax;
		}
		if (random.y > _actionMgr._moveArea.TopMax)
		{
			random.y = _actionMgr._moveArea.TopMax;
		}
		if (random.y < _actionMgr._moveArea.BottomMax)
		{
			random.y = _actionMgr._moveArea.BottomMax;
		}		
		
		return random;
	}

	private void MonsterAIStartWalk_bw()
	{
		if(_camera2D == null)
		{
			_camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
		}
		
		if(_camera2D != null)
		{
			// The stop point starts at the camera position. Its x is then moved 200 to 300 units
			// to the side the monster is already on. For example, camera x 1000 and monster x 1100
			// give an x between 1200 and 1300.
			_stopPoint = _camera2D.transform.position;
			//判断怪物偏左还是偏右
			if (transform.position.x >= _stopPoint.x)
			{
				_stopPoint.x = Random.Range(_camera2D.transform.position.x + 200,_camera2D.transform.position.x + 300);
			}
			else
			{
				_stopPoint.x = Random.Range(_camera2D.transform.position.x - 300,_camera2D.transform.position.x - 200);
			}
			// y is chosen anywhere within the vertical move area.
			_stopPoint.y = Random.Range(_actionMgr._moveArea.BottomMax,_actionMgr._moveArea.TopMax);
			
			Walk();
		}
		// The begin state is cleared after a single use, so ProcessMonsterBeginState_bw does not
		// repeat the walk, even when the camera was not found.
		BeginAIState = 0;
	}

	/// <summary>
	/// 移动到攻击状态
	/// </summary>
	private void MonsterAIBeginAttack_bw()
	{
		// If the attack interval has elapsed and the target is attackable, the attack starts on
		// the spot. The check sets _monsterAIAttackState to 2, which skips the approach below.
		if(MonsterAIAttackCheck_bw())
		{
			MonsterAIAttack_bw();
		}

		// Otherwise a stop point is chosen for the state: behind-target for 4, skill range for 5,
		// normal range for the rest. Attack state 1 marks that the monster is moving toward it.
		if(_monsterAIAttackState != 2)
		{
			if(_currentMonsterAIState == 4)
			{
				_stopPoint = GetMonsterAIBackAttackPoint_bw();
			}
			else if(_currentMonsterAIState == 5)
			{
				_stopPoint = GetMonsterAISkillPoint_bw();
			}
			else
			{
				_stopPoint = GetAttackPoint_bw();
			}
			// CheckDefaultStopPoint_bw filters out ActionMgr_bw.DefaultStopPoint, which the point
			// getters return when they have no target or no usable attack config. In that case no
			// move starts and _ifProcessing is not raised here.
			if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(_stopPoint))
			{
				_moveMgr.BeginMove_bw(_currentMovePoId,_stopPoint,Vector3.zero,null);
				_monsterAIAttackState = 1;
				_ifProcessing = true;
			}
		}
	}

	/// <summary>
	/// 获取攻击点
	/// </summary>
	/// <returns>
	/// The attack point_bw.
	/// </returns>
	private Vector3 GetAttackPoint_bw()
	{
		if(_actorPo == null)
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
		// -99999 marks the offset, width and height as unset. Only a non-null far-attack config
		// replaces all three.
		float offset = -99999;
		float width = -99999;
		float height = -99999;
		
		AttackPojo_bw skillpo = _normalAttackMgr.GetSkillFarPo_bw();
		if (skillpo != null)
		{
			offset = skillpo.Offset;
			width = skillpo.Att_Width;
			height = skillpo.Att_Height;
		}
		if (offset != -99999 && width != -99999 && height != -99999)
		{
			Vector3 attackPoint = Vector3.zero;
			// The horizontal gap from the target is drawn between offset and offset + width. For
			// example, offset 50 and width 100 give a gap from 50 to 150.
			float tempX = Random.Range(offset, offset + width);
			attackPoint.x = _actorPo._gameObject.transform.position.x;
			// The vertical position is taken within half the attack height on the monster's side
			// of the target. For example, target y 200, monster y 150 and height 40 give y from
			// 180 to 200.
			if (_actorPo._gameObject.transform.position.y > transform.position.y)
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y - height / 2, _actorPo._gameObject.transform.position.y);
			}
			else
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y , _actorPo._gameObject.transform.position.y+height / 2);
			}
			// The gap is applied on the monster's side. With the target at x 500, the monster at x
			// 300 and a gap of 80, the attack point x becomes 420.
			if (_actorPo._gameObject.transform.position.x >= transform.position.x)
			{
				attackPoint.x -= tempX;
			}
			else
			{
				attackPoint.x += tempX;
			}
			return attackPoint;
		}
		else
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
	}

	/// <summary>
	/// 获取保持距离点
	/// </summary>
	/// <returns>
	/// The keep distance point_bw.
	/// </returns>
	private Vector3 GetKeepDistancePoint_bw()
	{
		if(_actorPo == null)
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
		float offset = -99999;
		float width = -99999;
		float height = -99999;
		
		AttackPojo_bw skillpo = _normalAttackMgr.GetSkillFarPo_bw();
		if (skillpo != null)
		{
			offset = skillpo.Offset;
			width = skillpo.Att_Width;
			height = skillpo.Att_Height;
		}
		if (offset != -99999 && width != -99999 && height != -99999)
		{
			Vector3 attackPoint = Vector3.zero;
			// Unlike the attack point, the gap is fixed at the far edge of the attack range minus
			// 50. For example, offset 50 and width 100 hold the monster 100 units from the target
			// on its own side.
			float tempX = offset + width - 50;
			attackPoint.x = _actorPo._gameObject.transform.position.x;
			if (_actorPo._gameObject.transform.position.y > transform.position.y)
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y - height / 2, _actorPo._gameObject.transform.position.y);
			}
			else
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y , _actorPo._gameObject.transform.position.y+height / 2);
			}
			if (_actorPo._gameObject.transform.position.x >= transform.position.x)
			{
				attackPoint.x -= tempX;
			}
			else
			{
				attackPoint.x += tempX;
			}
			return attackPoint;
		}
		else
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
	}

	/// <summary>
	/// 获取技能攻击点
	/// </summary>
	/// <returns>
	/// The monster_bw ai skill point.
	/// </returns>
	private Vector3 GetMonsterAISkillPoint_bw()
	{
		// The current-target getter only returns _actorPo, so this second null check still returns
		// the default stop point when no target exists.
		if(_actorPo == null)
		{
			CurrentAttackTarget_bw();
		}
		if(_actorPo == null)
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
		
		float offset = -99999;
		float width = -99999;
		float height = -99999;

		if (_skillAttackMgr != null)
		{
			SkillPojo_bw skillpo = null;
			// An event-chosen skill decides the range. Otherwise the skill manager's far skill
			// does.
			if (_currentSkillPo != null)
			{
				skillpo = _currentSkillPo;
			}
			else
			{
				skillpo = _skillAttackMgr.GetSkillFarPo_bw();
			}
			if (skillpo != null)
			{
				offset = skillpo.Offset;
				width = skillpo.Att_Width;
				height = skillpo.Att_Height;
			}
		}

		if (offset != -99999 && width != -99999 && height != -99999)
		{
			Vector3 attackPoint = Vector3.zero;
			float tempX = Random.Range(offset, offset + width);
			attackPoint.x = _actorPo._gameObject.transform.position.x;
			if (_actorPo._gameObject.transform.position.y > transform.position.y)
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y - height / 2, _actorPo._gameObject.transform.position.y);
			}
			else
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y , _actorPo._gameObject.transform.position.y+height / 2);
			}
			if (_actorPo._gameObject.transform.position.x >= transform.position.x)
			{
				attackPoint.x -= tempX;
			}
			else
			{
				attackPoint.x += tempX;
			}
			return attackPoint;
		}
		else
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
	}

	/// <summary>
	/// 怪兽走到背向的角色边，进行攻击
	/// </summary>
	/// <returns>
	/// The monster_bw ai back attack point.
	/// </returns>
	private Vector3 GetMonsterAIBackAttackPoint_bw()
	{
		if(_actorPo == null)
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
		float offset = -99999;
		float width = -99999;
		float height = -99999;
		
		AttackPojo_bw skillpo = _normalAttackMgr.GetSkillFarPo_bw();
		if (skillpo != null)
		{
			offset = skillpo.Offset;
			width = skillpo.Att_Width;
			height = skillpo.Att_Height;
		}
		if (offset != -99999 && width != -99999 && height != -99999)
		{
			Vector3 attackPoint = Vector3.zero;
			float tempX = Random.Range(offset, offset + width);
			attackPoint.x = _actorPo._gameObject.transform.position.x;
			if (_actorPo._gameObject.transform.position.y > transform.position.y)
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y - height / 2, _actorPo._gameObject.transform.position.y);
			}
			else
			{
				attackPoint.y = Random.Range(_actorPo._gameObject.transform.position.y , _actorPo._gameObject.transform.position.y+height / 2);
			}

			// CheckCameraRangeX_bw also looks up the camera itself. The lookup here fills the
			// cached field before that call.
			if (_camera2D == null)
			{
				_camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
			}
			// If the full attack reach does not fit on screen on both sides of the target, the
			// monster approaches from its own side, as in GetAttackPoint_bw.
			if (!CheckCameraRangeX_bw(_actorPo._gameObject.transform.position, offset + width))
			{
				if (_actorPo._gameObject.transform.position.x >= transform.position.x)
				{
					attackPoint.x -= tempX;
				}
				else
				{
					attackPoint.x += tempX;
				}
			}
			else
			{
				// When it fits, the side is taken from the target's facing. If the target faces
				// negative x, the point goes to +x, behind it, and the reverse when it faces
				// positive x.
				if(_actorPo._actionMgr.CurrentDirection().x < 0)
				{
					attackPoint.x += tempX;
				}
				else
				{
					attackPoint.x -= tempX;
				}
			}
			return attackPoint;
		}
		else
		{
			return ActionMgr_bw.DefaultStopPoint;
		}
	}

	private void MonsterAIWalkRound_bw(float radius)
	{
		if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION || _actionMgr.CurrentActionStatus == 4
		    || _actionMgr.CurrentActionStatus == 6 || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
		{
			_ifProcessing = false;
			return;
		}
		if (_actorPo == null)
		{
			return;
		}
		
		// Outside battle the monster wanders within _roundRadiusInNoBattle of its starting
		// position. In battle it wanders within the model's radius around the target.
		if(!_ifBattleState)
		{
			_stopPoint = GetRandomPoint(_roundRadiusInNoBattle,true);
		}
		else
		{
			_stopPoint = GetRandomPoint(radius);
		}
		
		Walk();
	}

	/// <summary>
	///保持距离状态
	/// </summary>
	private void MonsterAIKeepDistance_bw()
	{
		if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION || _actionMgr.CurrentActionStatus == 4
		    || _actionMgr.CurrentActionStatus == 6 || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
		{
			_ifProcessing = false;
			return;
		}
		_stopPoint = GetKeepDistancePoint_bw();
		
		Walk();
	}

	private void Walk()
	{
		// No move starts when the point is the default stop point, so _ifProcessing keeps its
		// previous value.
		if (!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(_stopPoint))
		{
			if(_moveMgr == null)
			{
				_moveMgr = GetComponent<MoveMgr_bw>();
			}
			// Current moves are stopped before the new one begins, so a fresh destination replaces
			// rather than queues.
			_moveMgr.StopAll_bw();
			_moveMgr.BeginMove_bw(_currentMovePoId,_stopPoint,Vector3.zero,null);
			_ifProcessing = true;
		}
	}

	public bool CheckAIAttackValid_bw()
	{
		// A target is attackable only when it exists and is Valid, Visible and displayed.
		if (_actorPo != null && _actorPo.Valid && _actorPo.Visible && _actorPo.Display_bw)
		{
			return true;
		}
		return false;
	}

	private void MonsterAIAttack_bw()
	{
		if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION || _actionMgr.CurrentActionStatus == 4
		    || _actionMgr.CurrentActionStatus == 6 || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
		{
			_ifProcessing = false;
			return;
		}
		// _ifProcessing is cleared up front. It is raised again only if a skill or normal attack
		// actually starts.
		_ifProcessing = false;
		if (_actorPo != null && CheckAIAttackValid_bw())
		{
			bool ifSkill = false;
			// In state 5 a skill is tried first. Any other state, or a failed skill, falls back to
			// a normal attack.
			if (_currentMonsterAIState == 5)
			{
				ifSkill = MonsterAISkillAttack_bw();
			}
			if (ifSkill == false)
			{
				MonsterAINormalAttack_bw();
			}
		}
	}

	/// <summary>
	/// Reseeds Unity's shared generator from a random value before each draw, which also changes
	/// every later Random call in the game. It then returns a point uniformly inside the min–max
	/// box, without clamping to the move area.
	/// </summary>
	private Vector3 GetRandomPoint(Vector3 minPoint, Vector3 maxPoint)
	{
		//为了雷同
		Random.seed = Random.Range(100000, 10000000);
		Vector3 random = Vector3.zero;
		random.x = Random.Range(minPoint.x, maxPoint.x);
		random.y = Random.Range(minPoint.y, maxPoint.y);
		return random;
	}

	private Vector3 GetRunAwayPoint()
	{
		if(_camera2D == null)
		{
			_camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
		}
		float randomX = 100;
		float randomY = 100;
		Vector3 minPoint = Vector3.zero;
		Vector3 maxPoint = Vector3.zero;
		
		// The target x range lies on the camera's far side from the monster, between 100 units
		// past centre and 100 units inside the screen edge. For example, camera x 0, screenWidth
		// 960 and monster x -200 give x from 100 to 380.
		if (transform.position.x < _camera2D.transform.position.x)
		{
			minPoint.x = _camera2D.transform.position.x + randomX;
			maxPoint.x = _camera2D.transform.position.x + (_camera2D.screenWidth / 2) - randomY;
		}
		else
		{
			minPoint.x = _camera2D.transform.position.x - randomX;
			maxPoint.x = _camera2D.transform.position.x - (_camera2D.screenWidth / 2) + randomY;
		}
		
		// y is likewise taken from the half of the screen opposite the monster. A monster below
		// the camera centre gets a point in the upper half.
		if (transform.position.y < _camera2D.transform.position.y)
		{
			minPoint.y = _camera2D.transform.position.y;
			maxPoint.y = _camera2D.transform.position.y + _camera2D.screenHeight / 2;
		}
		else
		{
			minPoint.y = _camera2D.transform.position.y - _camera2D.screenHeight / 2;
			maxPoint.y = _camera2D.transform.position.y;
		}
		
		return GetRandomPoint(minPoint, maxPoint);
	}

	/// <summary>
	/// 逃走状态
	/// </summary>
	private void RunAway_bw()
	{
		// Run away does nothing outside battle state, and leaves _ifProcessing untouched.
		if(!_ifBattleState)
			return;
		if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION || _actionMgr.CurrentActionStatus == 4
		    || _actionMgr.CurrentActionStatus == 6 || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
		{
			_ifProcessing = false;
			return;
		}
		_stopPoint = GetRunAwayPoint();
		if(_moveMgr == null)
		{
			_moveMgr = GetComponent<MoveMgr_bw>();
		}
		// The move starts without the default-point check that Walk applies, and state 6 then
		// lasts until the action manager stops moving.
		_moveMgr.BeginMove_bw(_currentMovePoId,_stopPoint,Vector3.zero,null);
		_currentMonsterAIState = 6;
		_ifProcessing = true;
		
	}

	/// <summary>
	/// 检测x距离camera2dx轴左右各是否大于distance
	/// </summary>
	/// <returns>
	/// The camera range x_bw.
	/// </returns>
	/// <param name='position'>
	/// Position.
	/// </param>
	/// <param name='distance'>
	/// Distance.
	/// </param>
	private bool CheckCameraRangeX_bw(Vector3 position, float distance)
	{
		if (_camera2D == null)
		{
			_camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
		}
		
		if (_camera2D != null)
		{
			Vector3 cameraPosition = _camera2D.transform.position;
			// Returns true only if position ± distance lies inside the screen width centred on the
			// camera. For example, camera x 0, width 960, position 300 and distance 150 give a
			// span of 150 to 450 inside -480 to 480, so the result is true.
			if ((position.x - distance) >= (cameraPosition.x - (_camera2D.screenWidth / 2)) &&
			    (position.x + distance) <= (cameraPosition.x + _camera2D.screenWidth / 2))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 正常攻击
	/// </summary>
	/// <returns>
	/// The normal attack_bw.
	/// </returns>
	private bool MonsterAINormalAttack_bw()
	{
		if (_normalAttackMgr != null)
		{
			// The normal-attack manager chooses a skill valid for the target's position. A null
			// result means nothing in range, and the method returns false.
			AttackPojo_bw skillpo = _normalAttackMgr.GetValidSkillPo_bw(_actorPo._gameObject.transform.position);
			
			if (skillpo != null)
			{
				if (_normalAttackMgr == null)
				{
					_normalAttackMgr = GetComponent<NormalAttackMgr_bw>();
				}
				// Only a successful start moves the attack state to 2 and counts toward the chain
				// limit checked in Update.
				bool check = _normalAttackMgr.NormalAttackBegin_bw(skillpo,_actorPo._gameObject.transform.position);
				if (check == true)
				{
					_monsterAIAttackState = 2;
					_ifProcessing = true;
					_monsterAttackTotalCount ++;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Description:判断ai事在否运行
	/// </summary>
	public bool MainAi
	{
		get { return _aiMain; }
		set { _aiMain = value; }
	}

	private MonsterAIPojo_bw GetMonsterAIPoByEvent(int id)
	{
		if (id > 0)
		{
			if (_monsterAIPoList != null)
			{
				foreach (var item in _monsterAIPoList)
				{
					if (item != null && item.Things == id)
					{
						// A row matches when its Things equals the event id and it has uses left.
						// A count above 0 or the value -1, which means unlimited, passes. Only the
						// first such row is considered.
						if (item.ProcessedEventCount > 0 || item.ProcessedEventCount == -1)
						{
							// Random.Range with ints excludes the upper bound, so the roll is 1 to
							// 9999. For example, Things_Probability 3000 gives the event row about
							// 30% of the time.
							int tempPro = Random.Range(1, 10000);
							if (tempPro <= item.Things_Probability)
							{
								return item;
							}
							// A failed roll falls back to a weighted random state. That state
							// still goes through the Behavior comparison in EventProcess_bw.
							return RandomAIState_bw();
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 面向的方向
	/// </summary>
	public Vector3 Direction
	{
		get
		{
			if (_actorPo != null)
			{
				// Faces right when the target is at or to the right of the monster. Without a
				// target the current facing is kept.
				if (_actorPo._gameObject.transform.position.x >= transform.position.x)
				{
					return _actionMgr.RightDirection;
				}
				else
				{
					return _actionMgr.LeftDirection;
				}
			}
			return  _actionMgr.CurrentDirection();
		}
	}

	public void InitMonsterAIEvent_bw()
	{
		if (_monsterAIPoList != null)
		{
			foreach (var item in _monsterAIPoList)
			{
				if (item != null)
				{
					// Resets every row, including rows without an event, whereas
					// LoadMonsterAIConfig_bw sets the count only for rows whose Things is above 0.
					item.ProcessedEventCount = item.Things_Count;
				}
			}
		}
	}

	public void LoadMonsterAIConfig_bw(string ids)
	{
		if (ids != null && ids != string.Empty)
		{
			// The id string is turned into an int array by SetSplitChars_bw. Ids with no row in
			// ExlDataMgr.MonsterAIs are skipped.
			_monsterAiIdList = SetSplitChars_bw(ids);
			if (_monsterAiIdList != null && _monsterAiIdList.Length > 0 && ExlDataMgr.MonsterAIs != null)
			{
				if (_monsterAIPoList == null)
				{
					_monsterAIPoList = new List<MonsterAIPojo_bw>();
				}
				if(_moveMgr == null)
				{
					_moveMgr = GetComponent<MoveMgr_bw>();
				}
				foreach (int item in _monsterAiIdList)
				{
					ExlRow_bw rowConfig = ExlDataMgr.MonsterAIs.GetRowByIndex(item);

					if (rowConfig != null)
					{
						MonsterAIPojo_bw po = new MonsterAIPojo_bw();
						po.LoadConfig_bw(ExlDataMgr.MonsterAIs, rowConfig);
						// The use counter for event-triggered rows starts at Things_Count. It is
						// decremented in EventProcess_bw.
						if (po.Things > 0)
						{
							po.ProcessedEventCount = po.Things_Count;
						}
						_monsterAIPoList.Add(po);
						// Each row's event id is registered with the event manager. AddEvent
						// ignores ids below 1.
						AddEvent(po.Things);
						if(_moveMgr != null)
						{
							// Each row's move config id is registered, so the Go value passed to
							// BeginMove_bw is known to the move manager.
							_moveMgr.AddMovePo_bw(po.Go);
						}
					}
				}
				// Sorting also adds every row's Probability into _denominator, which
				// RandomAIState_bw needs. Loading again re-sorts and adds the whole list a second
				// time.
				SortDataListByProbability();
			}
		}
	}

	public void LoadMonsterAISpeakPo_bw(string speak)
	{
		if (speak != null && speak != string.Empty)
		{
			int[] speaks = SetSplitChars_bw(speak);
			if (speaks != null && speaks.Length > 0 && ExlDataMgr.ToSpeak != null)
			{
				if (_speakPoList == null)
				{
					_speakPoList = new List<SpeakPojo_bw>();
				}
				foreach (int item in speaks)
				{
					ExlRow_bw rowConfig = ExlDataMgr.ToSpeak.GetRowByIndex(item);
					
					if (rowConfig != null)
					{
						SpeakPojo_bw po = new SpeakPojo_bw();
						po.LoadConfig_bw(ExlDataMgr.ToSpeak, rowConfig);
						// Lines of speak type 2 are kept only by LoadMonsterAISkillSpeak_bw. This
						// list holds all the other types.
						if(po.SpeakType != 2)
							_speakPoList.Add(po);
					}
				}
				// The stored total is the roll range for RandomSpeakPo_bw and is never below
				// 10000.
				_speakFM = SortSpeakListByProbability_bw(_speakPoList);
			}
		}
	}

	/// <summary>
	/// Roll ranges for the normal and skill speak lists, filled by SortSpeakListByProbability_bw.
	/// </summary>
	float _speakFM = 0;
	float _skillSpeakFM = 0;

	public void AddEvent(int id)
	{
		if (id < 1)
			return;
		// Reuses an existing EventMgr_bw on this object, or adds one, so all ids go to a single
		// component.
		if(m_CEvent == null)
		{
			m_CEvent = gameObject.GetComponent<EventMgr_bw>();
			if(m_CEvent == null)
			{
				m_CEvent = gameObject.AddComponent<EventMgr_bw>();
			}
		}
		
		if(m_CEvent != null)
		{
			m_CEvent.AddEvent(id);
		}
	}

	public void LoadMonsterAISkillSpeak_bw(string speaks)
	{
		if (speaks != null && speaks != string.Empty)
		{
			int[] speakids = SetSplitChars_bw(speaks);
			if (speakids != null && speakids.Length > 0 && ExlDataMgr.ToSpeak != null)
			{
				if (_skillSpeakPoList == null)
				{
					_skillSpeakPoList = new List<SpeakPojo_bw>();
				}
				foreach (int item in speakids)
				{
					ExlRow_bw rowConfig = ExlDataMgr.ToSpeak.GetRowByIndex(item);
					
					if (rowConfig != null)
					{
						SpeakPojo_bw po = new SpeakPojo_bw();
						po.LoadConfig_bw(ExlDataMgr.ToSpeak, rowConfig);
						if (po.SpeakType == 2)
						{
							_skillSpeakPoList.Add(po);
						}
					}
				}
				// As with normal speech, a total below 10000 is raised to 10000. Rolls past the
				// real sum produce no skill line.
				_skillSpeakFM = SortSpeakListByProbability_bw(_skillSpeakPoList);
			}
		}
	}

	public void DestoryAll_bw()
	{
		if (_skillSpeakPoList != null)
		{
			// Entries are nulled, then cleared and the lists released. After this,
			// RandomAIState_bw and RandomSpeakPo_bw return null until the configs are loaded
			// again.
			for (int i = 0; i < _skillSpeakPoList.Count; i++)
			{
				_skillSpeakPoList[i] = null;
			}
			_skillSpeakPoList.Clear();
			_skillSpeakPoList = null;
		}
		if (_speakPoList != null)
		{
			for (int i = 0; i < _speakPoList.Count; i++)
			{
				_speakPoList[i] = null;
			}
			_speakPoList.Clear();
			_speakPoList = null;
		}
		if (_monsterAIPoList != null)
		{
			for (int i = 0; i < _monsterAIPoList.Count; i++)
			{
				_monsterAIPoList[i] = null;
			}
			_monsterAIPoList.Clear();
			_monsterAIPoList = null;
		}
		if (_monsterAiIdList != null)
		{
			_monsterAiIdList = null;
		}
	}
	

	private void Awake()
	{
		// Runs the base class's Start during Awake, then caches the sibling managers and the
		// Camera2D object's components.
		base.Start();
		_camera = GameObject.Find("Camera2D").GetComponent<Camera>();
		if(_moveMgr == null)
		{
			_moveMgr = GetComponent<MoveMgr_bw>();
		}
		if (_normalAttackMgr == null)
		{
			_normalAttackMgr = GetComponent<NormalAttackMgr_bw>();
		}
		if (_skillAttackMgr == null)
		{
			_skillAttackMgr = GetComponent<SkillAttackMgr_bw>();
		}
		_beAttackedMgr = GetComponent<BeAttackedMgr_bw>();
		_camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
		
		// A starting state of 3 (stand) keeps Update from returning early on a state of 0 or less.
		// The reseed below changes Unity's global Random sequence.
		_currentMonsterAIState = 3;
		//为了雷同
		Random.seed = Random.Range(1, 10000000);
	}
	
	private void Start () 
	{
		// The spawn position is the centre for wandering outside battle, used by GetRandomPoint
		// with selfPosi.
		_initPosition = new Vector2(transform.position.x, transform.position.y);
	}

	/// <summary>
	/// Zero until SetBattleState supplies a non-zero radius.
	/// </summary>
	float _roundRadiusInNoBattle = 0;
	Vector2 _initPosition;

	/// <summary>
	/// 技能攻击
	/// </summary>
	/// <returns>
	/// The skill attack_bw.
	/// </returns>
	private bool MonsterAISkillAttack_bw()
	{
		if (_skillAttackMgr == null)
		{
			_skillAttackMgr = GetComponent<SkillAttackMgr_bw>();
		}
		if (_skillAttackMgr != null)
		{
			SkillPojo_bw skillpo = null;
			if (_actorPo == null)
			{
				SetAttackTarget_bw();
			}
			// An event-bound skill is used as is. Otherwise a skill valid for the target's
			// position is requested, and with no target there is no skill.
			if (_currentSkillPo != null)
			{
				skillpo = _currentSkillPo;
			}
			else
			{
				if (_actorPo != null)
				{
					skillpo = _skillAttackMgr.GetValidSkillPo_bw(_actorPo._gameObject.transform.position);
				}
			}

			if (skillpo != null)
			{
				// A return value above 0 means the skill started.
				float actionAI = _skillAttackMgr.BeginSkillAttack_bw(skillpo,_actorPo._gameObject.transform.position);
				if (actionAI > 0)
				{
					if (_ifSpeakStart && _battleMgr != null)
					{
						// Skill lines have their own 10-second cooldown, separate from idle
						// speech.
						if (Game.GainServerTimeInMills_bw() > _tatolSkillSpeakTime)
						{
							MonsterRandomSpeek_bw(2);
						}
					}
					_currentMonsterAIState = 5;
					_monsterAIAttackState = 2;
					_ifProcessing = true;
					_monsterAttackTotalCount++;
					// EventOpen is cleared on the skill once it fires.
					skillpo.EventOpen = false;
					return true;
				}
			}
		}
		return false;
	}

	private int _currentMovePoId;

	// Update is called once per frame
	void Update()
	{
		// Nothing runs until Working is true and a positive state is set.
		if (!Working || _currentMonsterAIState <= 0)
		{
			return;
		}
		//处理是否还有怪
		if(_battleMgr != null && _battleMgr._battlePlayType == 4 && !_actionMgr.Moving && _actionMgr.CurrentActionStatus == 1)
		{
			_battleMgr.BattleRmEnemy_bw(this.SessionId);
			_battleMgr._rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();
		}
		//判断是否需要说话
		if (_ifSpeakStart && _battleMgr != null)
		{
			// Idle lines are spoken at most once every 10 seconds, because MonsterRandomSpeek_bw
			// pushes _tatolSpeakTime forward 10000 ms.
			if (Game.GainServerTimeInMills_bw() > _tatolSpeakTime)
			{
				MonsterRandomSpeek_bw(1);
			}
		}
		//增加待机保持AI状态
		if (_aiMain)
		{
			// State 8 is set by InitWaitingAction_bw. While the action status is lifting, the
			// monster only checks whether to leave waiting.
			if (_currentMonsterAIState == 8 && _actionMgr.CurrentActionStatus == ActionMgr_bw.AMLifting)
			{
				MonsterWaiting_bw();
				return;
			}
		}
		//疑似BOSS状态，进入后直接不处理
		if(_currentMonsterAIState == 9 && _actionMgr != null && _actionMgr.CurrentActionStatus == ActionMgr_bw.AMLifting)
		{
			return;
		}
		// During these action statuses the AI neither watches nor chooses states, so any running
		// state resumes afterwards.
		if (_actionMgr.CurrentActionStatus == 6 || _actionMgr.CurrentActionStatus == ActionMgr_bw.AMLifting
		    || _actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION || _actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION
		    || _actionMgr.CurrentActionStatus == 4
		    || _actionMgr.CurrentActionStatus == 5
		    || _actionMgr.CurrentActionStatus == ActionMgr_bw.FINISH_FLY_ACTION)
		{
			return;
		}
		// Each running state is first given a chance to switch into an attack if the attack
		// interval has passed.
		if (_ifProcessing)
		{
			//判断是否处于攻击状态
			if (MonsterAIAttackCheck_bw())
			{
				MonsterAIAttack_bw();
				if (_monsterAIAttackState == 1 && _monsterAIAttackState == 2)
				{
					return;
				}
			}
			// Each case decides when the running state is done by clearing _ifProcessing. States 8
			// and 9 end at once.
			switch (_currentMonsterAIState)
			{
			case 8:
				_ifProcessing = false;
				break;
			case 9:
				//boss待机在waitingstate下，他是  case 9
				_ifProcessing = false;
				break;
			case 2:
				// Wandering ends once the action status is none of 3, 2 or AMChangeAttack.
				if(_actionMgr.CurrentActionStatus != 3 
					&& _actionMgr.CurrentActionStatus != 2
					&& _actionMgr.CurrentActionStatus != ActionMgr_bw.AMChangeAttack)
					{
						_ifProcessing = false;
					}
				break;
			case 3:
				// Standing ends once the elapsed milliseconds reach the drawn duration. For
				// example, a stand started at 10000 with 150 ms ends at 10150 or later.
				if (Game.GainServerTimeInMills_bw() - _currentStandTime >= _totalStandTime)
				{
					_ifProcessing = false;
				}
				break;
			case 6:
				if(!_actionMgr.Moving)
				{
					_ifProcessing = false;
				}
				break;
			default:
				// Attack state 1 means the monster is approaching. On arrival, when it is no
				// longer moving, the count is reset and one attack is tried. If that does not
				// reach state 2, the state ends.
				if (_monsterAIAttackState == 1)
				{
					//判断怪物是否没完成上次攻击，再次检查一次
					if (MonsterAIAttackCheck_bw())
					{
						_monsterAttackTotalCount = 0;
						MonsterAIAttack_bw();
					}
					
					if (!_actionMgr.Moving && _monsterAIAttackState == 1)
					{
						_monsterAttackTotalCount = 0;
						if (_currentMonsterAIState == 5)
						{
							MonsterAISkillAttack_bw();
						}
						else
						{
							MonsterAIAttack_bw();
						}
						
						if (_monsterAIAttackState != 2)
						{
							_ifProcessing = false;
						}
					}
				}
				else if(_monsterAIAttackState == 2 || _monsterAIAttackState == 0)
				{
					// Once an attack has started, or none was needed, the state ends when the
					// action status returns to 1. Another attack follows while the chain count is
					// under the limit and the interval allows it.
					if (_actionMgr.CurrentActionStatus == 1)
					{
						_ifProcessing = false;
						// MonsterAIAttackCheck_bw resets the limit to 1 and the count to 0 when it
						// passes, so a chain continues only as long as that check allows.
						if(_monsterAttackTotalCount < _monsterAttackAIMaxCount &&
							MonsterAIAttackCheck_bw())
						{
							MonsterAIAttack_bw();
						}
					}
				}
				break;
			}
		}
		// A pending begin state runs first. If it starts a walk, _ifProcessing becomes true and
		// the random pick below is skipped in this frame.
		if(MainAi && !_ifProcessing && BeginAIState > 0 && _battleMgr != null && _battleMgr._battlePlayType != 4)
		{
			ProcessMonsterBeginState_bw();
		}
		//根据processing判断是否处理AI
		if (MainAi && !_ifProcessing && _battleMgr != null && _battleMgr._battlePlayType != 4)
		{
			// A new weighted random state is chosen only when nothing is processing, and never in
			// play type 4.
			ProcessNextAIState_bw();
		}
	}

	/// <summary>
	/// 调整怪物属于走图还是战斗图，不属于战斗图的话，主动攻击与AOE将不生效
	/// false为走图
	/// </summary>
	/// <param name='battleState'>
	/// Battle state.
	/// </param>
	public void SetBattleState(bool battleState, float roundRadiusInNoBattle = 0)
	{
		_ifBattleState = battleState;
		// Passing 0 keeps the previously set wander radius.
		if (roundRadiusInNoBattle != 0)
		{
			_roundRadiusInNoBattle = roundRadiusInNoBattle;
		}
	}

	/// <summary>
	/// Description:怪物等待时话语
	/// </summary>
	public int SpeakId {
		get {
			// Returns the id only while the line's play time has not elapsed since it was shown.
			// After that it returns 0.
			if ((Game.GainServerTimeInMills_bw() - _currentSpeakTime) < _standerSpeakTime) {
				return _currentSpeakId;
			}
			return 0;
		}
	}

	long _tatolSpeakTime = 0;
	long _tatolSkillSpeakTime = 0;
	/// <summary>
	/// 怪物根据等级随机自语内容
	/// </summary>
	/// <param name='type'>
	/// 1:说话内容
	/// 2：释放技能
	/// 3：仇恨值
	/// </param>
	private void MonsterRandomSpeek_bw(int type)
	{
		if (_actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION)
			return;
		if (_ifSpeakStart && _battleMgr != null)
		{
			SpeakPojo_bw po = RandomSpeakPo_bw(type);
			if (po != null)
			{
				// PlayTime is in seconds. For example, 3 keeps the line for 3000 ms. The speak
				// panel gets the previous id and returns the one now shown.
				_standerSpeakTime = po.PlayTime * 1000;
				_currentSpeakId = _battleMgr.SpeakPanel.Speak_bw(_currentSpeakId, po.SpeakText, po.PlayTime * 1000, transform,
					GetSpeakHeight_bw(), _actionMgr.CurrentDirection().x);
				_currentSpeakTime = Game.GainServerTimeInMills_bw();
			}
			// The cooldown restarts even when no line was drawn, so a roll past the real sum still
			// waits 10 seconds.
			if (type == 2)
			{
				_tatolSkillSpeakTime = Game.GainServerTimeInMills_bw() + 10000;
			}
			else
			{
				_tatolSpeakTime = Game.GainServerTimeInMills_bw() + 10000;
			}
		}
	}
	/// <summary>
	/// Description:主动隐藏怪物信息
	/// </summary>
	public void HideSpeak_bw()
	{
		if (_ifSpeakStart && _battleMgr != null)
		{
			_battleMgr.SpeakPanel.SetUnDisplay_bw(transform);
		}
	}
	/// <summary>
	/// Description:怪物待机
	/// </summary>
	/// <param name='dir'>
	/// 怪物朝向
	/// </param>
	/// <param name='left'>
	/// 左坐标
	/// </param>
	/// <param name='bottom'>
	/// 下坐标
	/// </param>
	/// <param name='cellw'>
	/// 单元格宽度
	/// </param>
	/// <param name='cellh'>
	/// 单元格高度
	/// </param>
	/// <param name='row'>
	/// 区域行坐标
	/// </param>
	/// <param name='column'>
	/// 区域列坐标
	/// </param>
	/// <param name='zoom'>
	/// 缩放
	/// </param>
	public void InitWaitingAction_bw(int dir, float left, float bottom, float cellw, float cellh, int row, int column, float zoom)
	{
		Vector3 pos = this.transform.position;
		// Places the monster at the centre of a grid cell with 1-based row and column. For
		// example, left 0, bottom 0, cell 100×50, row 2 and column 3 give (250, 75).
		pos.x = left + (column-1) * cellw + cellw/2;
		pos.y = bottom + (row-1) * cellh + cellh/2;
		
		InitWaitingAction_bw(dir,pos,zoom);
	}

	private void GapMoveCallback_bw()
	{
		// When the gap move finishes, the state is cleared and a 100–200 ms stand follows. Stand
		// sets the state to 3, or leaves it at 0 and _ifProcessing false if the action status
		// blocks standing.
		_currentMonsterAIState = 0;
		MonsterAIStand(100, 200);
	}

	/// <summary>
	/// Description:怪物待机
	/// </summary>
	/// <param name='dir'>
	/// 怪物朝向
	/// </param>
	/// <param name='postition'>
	/// 坐标位置
	/// </param>
	/// <param name='scale'>
	/// 大小缩放
	/// </param>
	public void InitWaitingAction_bw(int dir, Vector3 postition, float scale)
	{
		this.transform.position = postition;
		if (_actionMgr != null)
		{
			// A scale of 0 or less leaves the current scale untouched.
			if (scale > 0)
				_actionMgr.Scale = scale;
			// Only x carries the facing direction passed in as dir. The waiting action is played
			// with the default action name.
			Vector3 localScale = Vector2.zero;
			localScale.x = dir;
			localScale.y = 0;
			_actionMgr.InitWaitingAction_bw(_defaultActionName,localScale);
			// State 8 routes Update into MonsterWaiting_bw while the action status is lifting.
			_currentMonsterAIState = 8;
		}
	}

	/// <summary>
	/// 角色数据配置，赋值怪物数据配置
	/// </summary>
	/// <value>
	/// The data.
	/// </value>
	public PlayerPojo_bw Data
	{
		get { return PlayerPojo; }
		set
		{
			PlayerPojo = value;
			// B_Check is in seconds and becomes the attack interval in milliseconds. For example,
			// 3 gives 3000. Setting null keeps the previous interval.
			if (value != null)
				_monsterAttackCheckTime = PlayerPojo.B_Check * 1000;
		}
	}

	/// <summary>
	/// 怪兽当前状态是否可以进行攻击
	/// </summary>
	/// <returns>
	/// The attack check_bw.
	/// </returns>
	private bool MonsterAIAttackCheck_bw()
	{
		// Passes only when at least _monsterAttackCheckTime ms have elapsed, in states 3 or 2 or
		// while approaching in state 1, outside blocking action statuses, and with an attackable
		// target.
		if ( Game.GainServerTimeInMills_bw()- _currentTime >= _monsterAttackCheckTime)
		{
			if (_currentMonsterAIState == 3 || _currentMonsterAIState == 2
			    || (_currentMonsterAIState == 1 && _monsterAIAttackState == 1))
			{
				if (_actionMgr.CurrentActionStatus != 6 && _actionMgr.CurrentActionStatus != ActionMgr_bw.FLY_ACTION
				    && _actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION
				    && _actionMgr.CurrentActionStatus != 4
				    && _actionMgr.CurrentActionStatus != 5
				    && _actionMgr.CurrentActionStatus != ActionMgr_bw.FINISH_FLY_ACTION && CheckAIAttackValid_bw())
				{
					// A passing check has side effects: it restarts the interval, marks the attack
					// state as started, and resets the chain to one attack. Each call that passes
					// uses up one interval.
					_currentTime = Game.GainServerTimeInMills_bw();
					_monsterAIAttackState = 2;
					_monsterAttackAIMaxCount = 1;
					_monsterAttackTotalCount = 0;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// 火车状态判定方式
	/// 为下期兼容,获取范围内最小hp值的对象
	/// </summary>
	private void SetMinLifeAttackTarget_bw()
	{
		int minLife = 0;
		bool first = true;
		// Picks the friend with the lowest Blood. On ties the earlier entry wins, and an empty
		// list leaves the target unchanged.
		foreach (var item in _battleMgr._friendList.Values)
		{
			int hp = item._moveMgr.PlayerPojo.Blood;
			if (first)
			{
				minLife = hp;
				_actorPo = item;
				first = false;
			}
			else
			{
				if (hp < minLife)
				{
					minLife = hp;
					_actorPo = item;
				}
			}
		}
	}

	/// <summary>
	/// 根据最大距离或最小距离获取攻击目标
	/// </summary>
	/// <value>
	/// <c>true</c> if ifmin; otherwise, <c>false</c>.
	/// </value>
	private void SetDistanceAttackTarget_bw(bool min)
	{
		//默认与自身视野相同
		int distance = _playerPojo.B_View;
		float ipointDist = -1;
		
		bool first = true;
		// Measures every friend's distance to this monster and keeps the nearest when min is true,
		// or the farthest when it is false. On ties the first wins, and an empty list leaves the
		// target unchanged.
		foreach (var item in _battleMgr._friendList.Values)
		{
			float dist = AttackRangeHandle_bw.
				GetDistance_bw(item._gameObject.transform.position, this.transform.position);
			if (first)
			{
				ipointDist = dist;
				_actorPo = item;
				first = false;
			}
			else
			{
				if (min)
				{
					if (dist < ipointDist)
					{
						ipointDist = dist;
						_actorPo = item;
					}
				}
				else
				{
					if (dist > ipointDist)
					{
						ipointDist = dist;
						_actorPo = item;
					}
				}
			}
		}
	}

	/// <summary>
	/// 随机设置攻击目标
	/// </summary>
	public void SetAttackTarget_bw()
	{
		if(!_ifBattleState)
			return;
		if(_battleMgr._friendList != null)
		{
			if(_battleMgr._friendList.Count > 0)
			{
				_actorPo = null;
				// Draws one index into the friend list. If the entry at that index is not Valid,
				// the target stays null until the next retarget.
				int tempRandom = Random.Range(0, _battleMgr._friendList.Count);
				int i = 0;
				foreach (var item in _battleMgr._friendList.Values)
				{
					if (i == tempRandom && item.Valid)
					{
						_actorPo = item;
						// A new target restarts both the attack interval and the 3000 ms retarget
						// timer.
						_currentTime =  Game.GainServerTimeInMills_bw();
						_attackCheckCurrentTime =  Game.GainServerTimeInMills_bw();
						break;
					}
					i++;
				}
			}
		}
		
	}

	long _attackCheckCurrentTime = 0;

	/// <summary>
	/// Milliseconds after which ProcessNextAIState_bw picks a new random target.
	/// </summary>
	private long _attackCheckTotalTime = 3000;

	/// <summary>
	/// 获取当前攻击目标对象
	/// </summary>
	public ActorObjectPojo_bw CurrentAttackTarget_bw()
	{
		return _actorPo;
	}

	/// <summary>
	/// False means the monster is outside battle. Targeting and running away are then disabled, and
	/// wandering and waiting use the spawn position.
	/// </summary>
	private bool _ifBattleState = true;

	/// <summary>
	/// 根据概率从小到大排列 list中的数据为botton到top
	/// </summary>
	private void SortDataListByProbability()
	{
		if (_monsterAIPoList != null)
		{
			int min = 0;
			// A selection sort puts the rows in ascending Probability, so the cumulative walk in
			// RandomAIState_bw tests small weights first.
			for (int i = 0; i < _monsterAIPoList.Count; i++)
			{
				min = i;
				MonsterAIPojo_bw temp = _monsterAIPoList[min];
				for (int j = i + 1; j < _monsterAIPoList.Count; j++)
				{
					if (temp.Probability > _monsterAIPoList[j].Probability)
					{
						temp = _monsterAIPoList[j];
						min = j;
					}
				}
				if (min != i)
				{
					_monsterAIPoList[min] = _monsterAIPoList[i];
					_monsterAIPoList[i] = temp;
				}
				// For example, probabilities 60, 10 and 30 are reordered to 10, 30 and 60, and
				// _denominator grows by 100.
				_denominator += _monsterAIPoList[i].Probability;
			}
		}
	}
	
	private float GetSpeakHeight_bw()
	{
		if (_moveMgr != null)
		{
			// Speech is placed at the monster's configured talk height. Without a move manager it
			// uses 0.
			return _moveMgr.PlayerPojo.B_Talk_High;
		}
		return 0;
	}
	
	/// <summary>
	/// boss待机cd结束后开始移动
	/// </summary>
	private void ProcessMonsterBeginState_bw()
	{
		if (BeginAIState > 0)
		{
			// Only begin state 2 does anything. Other positive values stay set and are checked
			// again on each idle frame.
			switch (BeginAIState)
			{
			//在屏幕范围内移动
			case 2:
				MonsterAIStartWalk_bw();
				break;
			default:
				break;
			}
		}
	}

	private void MonsterWaiting_bw()
	{
		// Outside battle the monster switches straight to state 3 with action status 1. The random
		// point is stored but no move is started here.
		if (!_ifBattleState)
		{
			//获取随机站位
			_stopPoint = GetRandomPoint(_roundRadiusInNoBattle, true);
			
			// This state change takes the monster out of waiting on the next frame.
			_actionMgr.CurrentActionStatus = 1;
			_currentMonsterAIState = 3;
		}
		else
		{
			if (_actorPo == null)
			{
				SetAttackTarget_bw();
			}
			if (_battleMgr != null && _battleMgr._friendList != null)
			{
				foreach (var item in _battleMgr._friendList.Values)
				{
					// Waiting ends when a friend's x is at least the monster's x minus its view
					// range B_View while the monster's battle order matches the current attack
					// order. It also ends when the monster has been attacked in the current order.
					if ((item != null && _moveMgr != null && _moveMgr.PlayerPojo != null &&
						item._gameObject.transform.position.x >= (transform.position.x -_moveMgr.PlayerPojo.B_View)
						&& _beAttackedMgr != null && _beAttackedMgr._currentBattleOrderId == _battleMgr._currentAttackBattleSceneOrder)
					    || (_beAttackedMgr != null && _beAttackedMgr._beAttacked == true &&
					        _beAttackedMgr._currentBattleOrderId == _battleMgr.GetBattleCurrentOrder_bw()))
					{
						if (_moveMgr != null)
						{
							// A gap move in the current direction follows, and state 9 makes
							// Update ignore the monster during lifting. The callback then starts a
							// short stand.
							_moveMgr.GapMove_bw(_actionMgr.CurrentDirection(), 0,transform.position,GapMoveCallback_bw);
							_currentMonsterAIState = 9;
						}
						else
						{
							MonsterAIStand(100, 200);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 根据时间间隔进行随机话语的排序
	/// </summary>
	/// <param name='list'>
	/// List.
	/// </param>
	private float SortSpeakListByProbability_bw(List<SpeakPojo_bw> list)
	{
		float total = 0;
		if (list != null)
		{
			int min = 0;
			// The same ascending selection sort as for AI rows, keyed on Pro, with the sum
			// returned as the roll range.
			for (int i = 0; i < list.Count; i++)
			{
				min = i;
				SpeakPojo_bw temp = list[min];
				for (int j = i + 1; j < list.Count; j++)
				{
					if (temp.Pro > list[j].Pro)
					{
						temp = list[j];
						min = j;
					}
				}
				if (min != i)
				{
					list[min] = list[i];
					list[i] = temp;
				}
				total += list[i].Pro;
			}
			// The range is at least 10000, so lists whose Pro values sum to less leave the rest as
			// silence. For example, 2000 and 3000 make a 50% chance of no line.
			if (total < 10000)
			{
				total = 10000;
			}
		}
		return total;
	}

	private MonsterAIPojo_bw RandomAIState_bw()
	{
		if (_monsterAIPoList != null)
		{
			// A float roll from 1 to _denominator, walked through cumulative weights. With weights
			// 10, 30 and 60, a roll of 25 passes 10 and stops at 40, choosing the second row.
			float tempRandom = Random.Range(1, _denominator);
			float tempIndex = 0.0f;
			foreach (MonsterAIPojo_bw item in _monsterAIPoList)
			{
				tempIndex += item.Probability;
				if (tempRandom <= tempIndex)
				{
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 随机获取话语po
	/// </summary>
	/// <returns>
	/// The random speak po.
	/// </returns>
	private SpeakPojo_bw RandomSpeakPo_bw(int type)
	{
		float tempTotalPro = _speakFM;
		var tempList = _speakPoList;
		if (type == 2)
		{
			tempList = _skillSpeakPoList;
			tempTotalPro = _skillSpeakFM;
		}
		if (tempList != null)
		{
			// A float roll from 0 to the stored total is matched against cumulative Pro. A roll
			// above the list's actual sum returns null.
			float tempRandom = Random.Range(0, tempTotalPro);
			float tempIndex = 0.0f;
			foreach (SpeakPojo_bw item in tempList)
			{
				tempIndex += item.Pro;
				if (tempRandom <= tempIndex)
				{
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Description:随机处理ai状态
	/// </summary>
	private void ProcessNextAIState_bw()
	{
		// Nothing is chosen until the action manager has a CartoonTree.
		if (_actionMgr.CartoonTree == null)
			return;

		// The event skill and the pending event model are cleared, so the next event can choose
		// again and a normal random state takes over.
		_currentSkillPo = null;
		m_EventAIModel = null;
		var tempMonsterAIPo = RandomAIState_bw();
		ProcessNextAIState_bw(tempMonsterAIPo);
	}
}
