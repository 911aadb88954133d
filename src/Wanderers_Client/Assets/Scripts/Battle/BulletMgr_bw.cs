/*
 * Runs one bullet or attack effect in the 2D battle scene as a Unity component.
 * CreateAttackBullet_bw loads every parameter, resolves the firing actor and an optional homing
 * target, sets the flight direction and then calls Begin, which starts the animation and records
 * the start time. While Working is true, Update ends the bullet when its period runs out, waits
 * out the start delay, moves it at a speed that grows with time, runs hit checks at set intervals
 * and stops it when it leaves the map bounds. A hit check walks the enemy or friend dictionary of
 * the shared BattleMgr_bw, tests range, rolls hit, crit and armour break, and hands the damage to
 * the target's _beAttackMgr. Stop only clears Working and Visible, so a later
 * CreateAttackBullet_bw call can start the same object again. All timing uses server milliseconds
 * from Game.GainServerTimeInMills_bw, so arguments given in seconds are multiplied by 1000 during
 * setup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using EasyMotion2D;

/// <summary>
/// 子弹类, 功能 精灵移动 (暂时只支持直线)
/// 碰撞体系/*
/// <function, 碰撞体系>
/// 1.范围
/// 2.优先级
/// (1):人物类型 玩家>NPC 、宠物<怪兽、boss<主角 ,
/// (2):人物状态:如果都为义务或者战斗状态 暂时不考虑
/// </function>
/// </summary>
public class BulletMgr_bw : BaseBattleMgr_bw
{
	/// <summary>
	///缩放比例
	/// </summary>
    public const float m_Scale = 0.1f;

	/// <summary>
	/// 正常的缩放比例
	/// </summary>
    public float Scale
    {
        // Stores the base scale and applies it to the renderer at once; UpdateScale later shrinks
        // the rendered size relative to this base. Unlike RenderScale, this setter does not check
        // SpriteRender for null.
        set
        {
            m_fInitScale = value;

            SpriteRender.scaleFactor = m_fInitScale;
        }

        get
        {
            // Returns the stored base value, not the current depth-adjusted scale on the renderer.
            return m_fInitScale;

        }

    }

	/// <summary>
	/// 缩放比例
	/// </summary>
    public float RenderScale
    {
        // Silently does nothing when no renderer is attached, so UpdateScale can call it before
        // one exists.
        set
        {
            if(SpriteRender != null)
                SpriteRender.scaleFactor = value;

        }
        get
        {
            // Reads the renderer directly, so SpriteRender must exist; CheckTargetBeAttacked_bw
            // passes this value as the scale for the area test.
            return SpriteRender.scaleFactor;

        }
    }


    ///<summary>
    /// 属性1:角度
    ///</summary>
    private float _angle = 0;

    /// <summary>
    /// 人物属性  伤害相关
    /// </summary>
    private PlayerPojo_bw _playerPo;

    /// <summary>
    /// 攻击目标列表
    /// </summary>
    private List<ActorObjectPojo_bw> _attackTargetList;

    /// <summary>
    /// 场景的区域
    /// </summary>
    public MoveArea_bw _moveArea;
    /// <summary>
    /// 区域
    /// </summary>
    private NearMapArea_bw _nearArea;

	/// <summary>
	/// Y轴总距离
	/// </summary>
    private float _yTotalDistance = 500;

	/// <summary>
	/// Y轴总距离
	/// </summary>
    private float YTotalDistance
    {
        get
        {
            // The starting value 500 doubles as the "not computed yet" marker. While the cached
            // value still equals 500 and a move area is known, it is replaced by the area's
            // height. For example, TopMax 400 and BottomMax -200 give 600, which is then kept.
            if (_yTotalDistance == 500 && _moveArea != null)
            {
                _yTotalDistance = _moveArea.TopMax - _moveArea.BottomMax;
            }

            return _yTotalDistance;
        }
    }

    /// <summary>
    /// 根据区域改变远近
    /// </summary>
    private void UpdateScale()
    {
        // Needs both the move area (found by InitRangeCheck_bw or UpdateDepth) and the renderer;
        // if either is missing the scale is left unchanged.
        if (_moveArea != null && _spriteRender != null)
        {
            // Height of the bullet above the bottom edge of the walkable area.
            float curValue = this.gameObject.transform.position.y - _moveArea.BottomMax;

            // Scale falls off linearly with height: at the bottom edge it equals Scale, at the top
            // edge Scale minus 0.1. Example: Scale 1, area height 600, bullet 300 above the bottom
            // gives 1 - 0.1 * 0.5 = 0.95.
            RenderScale = Scale - m_Scale * (curValue / YTotalDistance);
        }
    }


    /// <summary>
    /// 检测边界
    /// </summary>
    public bool _checkRange = false;

    /// <summary>
    /// 特效管理器
    /// </summary>
    private EmitterControl _emitterMgr;

    /// <summary>
    /// 攻击管理器(攻击的时候可能会引用)
    /// </summary>
    private AttackMgr_bw _attackMgr;

    /// <summary>
    /// 已经载入的动画
    /// </summary>
    private List<string> _animationNameList;

    /// <summary>
    /// 检测到的角色的sessionid
    /// </summary>
    private List<long> _checkSessionList;

    /// <summary>
    /// 属性缓存
    /// </summary>
    private BufferParamsPo_bw[] _bufferPoList;

    /// <summary>
    /// 特效
    /// </summary>
    private EffectPojo_bw _effectPo;

	/// <summary>
	/// 当前角色GameObject
	/// </summary>
    private ActorObjectPojo_bw _currentAttackTargetObj;
    /// <summary>
    /// 判断 随机目标 当前选定目标
    /// </summary>
    private ActorObjectPojo_bw _randomAttackTargetObj;
    /// <summary>
    /// 初始化就定的
    /// </summary>
    private ActorObjectPojo_bw _attackTargetObj;

	/// <summary>
	/// 子弹开始移动的等待时间
	/// </summary>
	private long _bulletMoveWaitTime;

	/// <summary>
	/// 子弹移动模式
	/// </summary>
	private int _bulletMoveType;

	/// <summary>
	/// 子弹瞄向目标的开始时间
	/// </summary>
	private long _setTargetDirectionBeginTime;

	/// <summary>
	/// 固有属性:是否暴击
	/// </summary>
	private bool _ifCrit = false;

	/// <summary>
	/// 固有属性:是否销毁
	/// </summary>
	private bool _ifDestory = false;

	/// <summary>
	/// 固有属性: dead序列id
	/// </summary>
	private int _deadId;

	/// <summary>
	/// 固有属性:子弹死亡序列下一个随机的id 大于0时使用 
	/// </summary>
	private int _nextBullet;

	/// <summary>
	/// 固有属性:攻击范围的id
	/// </summary>
	private int _attackAreaId;

	/// <summary>
	/// 固有属性:移动方向 X标准化
	/// </summary>
	private float _directionX;

	/// <summary>
	/// 固有属性:移动方向 Y标准化
	/// </summary>
	private float _directionY;

	/// <summary>
	/// 固有属性:是否移动
	/// </summary>
	private bool _ifMove;

	/// <summary>
	/// y轴对应的深度
	/// </summary>
	private float _bulletDepth;

	/// <summary>
	/// 子弹释放方的session
	/// </summary>
	private long _attackSession;

	/// <summary>
	/// 是否监测碰撞
	/// </summary>
	private bool _ifBulletCheck;

	/// <summary>
	/// 是否在活动监测周期终了时清除碰撞体
	/// </summary>
	private bool _ifClearBulletCheck;

	/// <summary>
	/// 固有属性:被攻击方是否有反击效果
	/// </summary>
	private bool _beAffect;

	/// <summary>
	/// 固有属性:攻击结束特效id buffer表
	/// </summary>
	private int _bulletEndeffectId;

	/// <summary>
	/// 固有属性:被攻击方被攻击的特效
	/// </summary>
	private int _beAttackedEffectId;

	/// <summary>
	/// 固有属性:附加伤害
	/// </summary>
	private float _addDamage;
	/// <summary>
	/// 固有属性:增加速度
	/// </summary>
	private int _addSpeed;

	/// <summary>
	/// 方向
	/// </summary>
	private int _direction;

	/// <summary>
	/// 固有属性:等级
	/// </summary>
	private int _level;

	/// <summary>
	/// 固有属性:攻击有效周期
	/// </summary>
	private float _checkInterval;

	/// <summary>
	/// 固有属性:被击方击飞 被攻击方随で方向移动
	/// </summary>
	private float _beAttackedMoveDistance;

	/// <summary>
	/// 固有属性:子弹存在周期
	/// </summary>
	private long _checkPeriod;

	/// <summary>
	/// 固有属性:子弹初始伤害
	/// </summary>
	private float _damage;

	/// <summary>
	/// 固有属性:子弹移动速度
	/// </summary>
	private float _speed;

	/// <summary>
	///固有属性:类型 auto 0普通子弹  1是链子 2 是有方向性的能穿透目标的子弹 3 是能穿透的攻击跟随主角的 band相关系数是0 targetType是team
	/// </summary>
	private int _type;

	/// <summary>
	/// 固有属性:攻击生效开始时间
	/// </summary>
	private float _checkTime;

	/// <summary>
	/// 固有属性:攻击次数
	/// </summary>
	private int _checkCount;

	/// <summary>
	/// 开始时间
	/// </summary>
	private long _bulletBeginTime;

	/// <summary>
	/// 当前检测时间
	/// </summary>
	private long _currentCheckTime;

	/// <summary>
	/// 子弹射向的目标 (类型 _type=2时候有效)
	/// </summary>
	private int _attackType;

	/// <summary>
	/// 子弹目标 (类型 _type=2时候有效)
	/// </summary>
	private int _attackTargetType;

	/// <summary>
	/// 初始缩放比例
	/// </summary>
    private float m_fInitScale = 1f;


	/// <summary>
	/// 是否检测目标角色的角度
	/// </summary>
	private bool _ifCHeckTargetMoveDirection = true;

	/// <summary>
	/// 左角度
	/// </summary>
	private Vector2 _leftPosition = new Vector2(-1, 1);

	/// <summary>
	/// 右角度
	/// </summary>
	private Vector2 _rightPosition = new Vector2(1, 1);

	/// <summary>
	///子弹当前位置
	/// </summary>
	private Vector3 _currentPosition = new Vector3(0, 0, 0);
    

    /// <summary>
    /// 被攻击方UI信息显示
    /// </summary>
    /// <param name="mGObj">M GO.</param>
    public void DisplayBeAttackedUIInfo_bw(ActorObjectPojo_bw mGObj)
    {
        // Shows the struck actor in the right-hand info panel. AttackTargetCheck_bw calls it only
        // for the nearest target hit by the local player's bullet.
        if (_battleMgr != null)
        {
            // Panel slot type that this method looks for and creates; it is always 1 here.
            int playerType = 1;

			// Targets with B_Type 3 are skipped whenever the battle manager has a _bossDataInfoUI.
			if (mGObj._beAttackMgr.Data != null
                && mGObj._beAttackMgr.Data.B_Type == 3
				&&  _battleMgr._bossDataInfoUI != null)
            {
                return;
            }

            UIPlayerData_bw temUiPlayerData = null;

            // When the panel has no PlayerInfos collection yet, control falls through to the
            // branch that creates a new entry.
            if (_battleMgr._rightPlayerInfoPanel.PlayerInfos != null)
            {
                // Takes the first panel entry whose type matches and stops searching.
                foreach (UIPlayerData_bw itemUiData in _battleMgr._rightPlayerInfoPanel.PlayerInfos.Values)
                {
                    if (itemUiData._playerUIType == playerType)
                    {
                        temUiPlayerData = itemUiData;
                        break;
                    }
                }

                if (temUiPlayerData != null)
                {
                    // Only a hidden entry causes the other entries to be hidden and this one to be
                    // shown; an entry that is already visible is updated in place.
                    if (!temUiPlayerData.Visible)
                    {
                        //把所有已经存在的UI隐藏掉
                        _battleMgr._rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();

                        temUiPlayerData.SetPlayerHeadImg_bw(mGObj._beAttackMgr.Data.Head_Tex);

                        temUiPlayerData.Visible = true;
                    }

                    //显示UI 信息
                    if (mGObj._beAttackMgr != null)
                    {
                        // Level comes from _beAttackMgr, but the displayed name comes from
                        // _commonAttackMgr.
                        temUiPlayerData.SetPlayerName_bw(mGObj._beAttackMgr.Data.B_Level, mGObj._commonAttackMgr.Data.Name);

                        temUiPlayerData.SetPlayerHeadImg_bw(mGObj._beAttackMgr.Data.Head_Tex);

                        // A positive life percent updates the life bar; zero or below switches the
                        // entry to its death display.
                        if (mGObj._beAttackMgr.GetLifePercent_bw() > 0)
                        {
                            temUiPlayerData.SetPlayerLife_bw(mGObj._beAttackMgr.GetOriginalLifePercent_bw(), mGObj._beAttackMgr.GetLifePercent_bw());
                        }
                        else
                        {
                            temUiPlayerData.Death_bw(mGObj._beAttackMgr.GetOriginalLifePercent_bw());
                        }
                    }

                    // Returning here means the creation branch below runs only when no entry of
                    // this type was found or PlayerInfos is null.
                    return;
                }
            }

            //没有找到对应的UI数据 增加相应的数据
            if (temUiPlayerData == null)
            {
                //把所有已经存在的UI隐藏掉
                _battleMgr._rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();

                // Creates an entry from the target's session, name, level and current life
                // percent; the result can be null, which is checked next.
                temUiPlayerData = _battleMgr._rightPlayerInfoPanel.AddPlayerInfo_bw(playerType, mGObj.SessionId, mGObj._beAttackMgr.Data.Name, mGObj._beAttackMgr.Data.B_Level, mGObj._beAttackMgr.GetLifePercent_bw());

                if(temUiPlayerData != null)
                {
                    temUiPlayerData.SetPlayerHeadImg_bw(mGObj._beAttackMgr.Data.Head_Tex);

                    // A target that is already at zero life goes straight to the death display.
                    if(mGObj._beAttackMgr.GetLifePercent_bw() <= 0)
                    {
                        temUiPlayerData.Death_bw(mGObj._beAttackMgr.GetOriginalLifePercent_bw());
                    }
                }
            }
        }
    }

    /// <summary>
    /// 绘制效果的远近 从远地物体开始生成feature
    /// </summary>
    public void UpdateDepth()
    {
        // Fetches the renderer lazily, because this can run before Start.
        if (_spriteRender == null)
        {
            _spriteRender = this.GetComponent<EasyMotion2D.SpriteRenderer>();
        }
        if (_spriteRender != null)
        {
            // Looks up the map object by name on every call; WalkTranslate_bw calls this method on
            // every movement step.
            GameObject tem = GameObject.Find("NearMap");

            if (tem == null)
            {
                UnityEngine.Debug.Log("no map load");
            }
            else
            {
                // Refreshes both map components. When the lookup fails, the previous values are
                // kept.
                _moveArea = tem.GetComponent<MoveArea_bw>();
                _nearArea = tem.GetComponent<NearMapArea_bw>();
            }

            // Depth comes from _bulletDepth, which is set once at creation, so the draw order
            // stays fixed while the bullet moves. Relies on _nearArea having been found on this
            // call or an earlier one.
            _spriteRender.depth = _nearArea.UpdateNearDepth(_bulletDepth);
        }

    }

    /// <summary>
    /// 方向
    /// </summary> 
    /// <param name="bulletType">帧type.</param>
	/// <param name="attackType">攻击对象</param>
    /// <param name="level">特效级别</param>
    /// <param name="direction">方向</param>
    /// <param name="x">x</param>
    /// <param name="y">y</param>
    /// <param name="depth">帧id</param>
    /// <param name="isCheck">注意是否检测，如果这一项选false,则开头不传值</param>
    /// <param name="dmg">初始值</param>
    /// <param name="addDmg">浮动 完完注意可正可负 且[1 - 100]比例的浮动值</param>
    /// <param name="effectId">特效id</param>
    /// <param name="speed">速度</param>
    /// <param name="angle">角度</param>
    /// <param name="period">周期时间</param>
    /// <param name="checkTime">检测攻击的时间 允许把一段时间内的检测屏蔽 比如，子弹初始出现时就要忽略碰撞体</param>
    /// <param name="checkCount">检测次数</param>
    /// <param name="interval">相邻两次监测时间间隔</param>
    /// <param name="areaId">攻击区域Id</param>
    /// <param name="checkClear">监测周期结束是否移除碰撞体</param>
    /// <param name="endEffectId">检测结束之后播放的特效id</param>
    /// <param name="uaEffectId">被攻击方被攻击的效果id</param>
    /// <param name="beMoveDistance">被攻击方被击飞后移动距离 没有时传0</param>
    /// <param name="deadId">死亡时Id</param>
    /// <param name="next">子弹死亡序列下一个随机的id 没有时传0</param>
    /// <param name="underAction">攻击目标是否有反击效果</param>
	/// <param name="targetPo">bulletMove=2时需要输入targetPo</param>
	/// <param name="moveType">移动模式</param>
	/// <param name="waitTime">开始移动子弹的等待时间</param>
	/// <param name="addSpeed">每秒增加的速度值</param>
    public void CreateAttackBullet_bw(int bulletType, long attackSession, int attackTarget
		, int attackType, PlayerPojo_bw playerPo
	    , int level, int direction, float x, float y, float depth
	    , bool isCheck, float dmg, float addDmg, int effectId, float speed, float angle
	    , float period, float checkTime, int checkCount, float interval, int areaId, int checkClear, int endEffectId
	    , int uaEffectId, float beMoveDistance, int deadId, int next, bool underAction, ActorObjectPojo_bw targetPo
	    , int moveType, float waitTime, int addSpeed
	    , BufferParamsPo_bw value1, BufferParamsPo_bw value2, BufferParamsPo_bw value3
		, AttackMgr_bw attackMgr)
    {
		if (_attackSession == 1093) 
		{
			UnityEngine.Debug.Log ("CreateAttackBullet_bw............_sessionId:" + playerPo.Name);
		}


		// The bullet type picks the collision behaviour in AttackTargetCheck_bw: 0 also hits
		// weapon goods, 1 collects targets for the caster's catch skill, 2 hits the caster's
		// caught targets without a range test.
		_type = bulletType;

		// Homing is turned back on for each new use, because CheckAttackTargetValid_bw can switch
		// it off during flight.
		_ifCHeckTargetMoveDirection = true;

		_bulletMoveType = moveType;

        // Setting Working lets Update process this bullet again.
        Working = true;

        _angle = angle;

		_attackSession = attackSession;

		_attackTargetType = attackTarget;

		// Must run after _attackSession and _attackTargetType are set, because it looks up the
		// firing actor by that session in the list chosen by that type.
		SetAttackTargetGObj_bw(_attackSession);

        PlayerPo = playerPo;

        // The three-slot buffer array is allocated once and then overwritten on every use; null
        // slots are allowed and are skipped by ContainsBufferPo_bw.
        if (_bufferPoList == null)
        {
            _bufferPoList = new BufferParamsPo_bw[3];
        }

        _bufferPoList[0] = value1;

        _bufferPoList[1] = value2;

        _bufferPoList[2] = value3;


        // The transform is placed at (x, y), but _currentPosition.y takes the ground-line depth.
        // Range tests and homing therefore work in ground coordinates, unless the
        // BE_ATTACKED_IN_FLY buffer is present, in which case the real y is used.
        Vector3 tem = this.gameObject.transform.position;

        _currentPosition.x = x;

        _currentPosition.y = depth;

        // Has to come after the buffer slots are filled, because it reads them.
        if (ContainsBufferPo_bw(_bufferPoList, BufferMgr_bw.BE_ATTACKED_IN_FLY))
        {
            _currentPosition.y = y;
        }

        tem.x = x;

        tem.y = y;

        this.gameObject.transform.position = tem;

        _beAffect = underAction;

        _damage = dmg;

        _addDamage = addDmg;

        _speed = speed;

        _beAttackedEffectId = uaEffectId;

        _beAttackedMoveDistance = beMoveDistance;

        _deadId = deadId;

        _direction = direction;

        _level = level;

		_attackType = attackType;

        _bulletDepth = depth;

        _attackMgr = attackMgr;

		_ifClearBulletCheck = true;

		// Order matters here: GetAttackTargetByType returns _attackTargetObj for move type 3, and
		// SetAttackCommonMoveDirection_bw reads _speed and _addSpeed, which are assigned above.
		_attackTargetObj = targetPo;

		_addSpeed = addSpeed;

		// For move type 2 a random friend or enemy is picked; for 3 the given target is used; any
		// other type gets null, which means no homing.
		_randomAttackTargetObj = GetAttackTargetByType(moveType, attackTarget, _attackTargetObj);

		// Sets the angle-based direction first; the next call may override it with a direction
		// toward the homing target.
		SetAttackCommonMoveDirection_bw(moveType, angle, direction);

		// Aims at once on the first use, because _setTargetDirectionBeginTime starts at 0 and the
		// 160 ms throttle therefore passes.
		SetAttackTargetMoveDir_bw (moveType, _randomAttackTargetObj);

		// Seconds to milliseconds; for example 0.5 becomes 500 ms, measured from the start time
		// recorded by Begin.
		_bulletMoveWaitTime = (long)(waitTime * 1000);

		// A checkClear of zero or less keeps the bullet alive after its hit count is used up,
		// instead of stopping it.
		if (checkClear <= 0) 
		{
			_ifClearBulletCheck = false;
		}

        _ifBulletCheck = isCheck;

        // Period, first check time and check interval are all converted to milliseconds; for
        // example a period of 1.5 becomes 1500.
        _checkPeriod = (long)(period * 1000);

        _checkTime = checkTime * 1000;

        _checkCount = checkCount;

        _checkInterval = interval * 1000;

        _attackAreaId = areaId;

        _bulletEndeffectId = endEffectId;

        _nextBullet = next;

		// Called after _direction is set, because Begin faces the sprite with it and records
		// _bulletBeginTime, which all later timing is measured from.
		Begin(effectId);

		IsMove_bw(speed, addSpeed);
    }

	/// <summary>
	/// 根据特定条件获得目标
	/// </summary>
	/// <returns>The attack target by type.</returns>
	/// <param name="type">Type.</param>
	/// <param name="target">攻击的类型 友方随机 敌方随机.</param>
	/// <param name="po">角色参数.</param>
	private ActorObjectPojo_bw GetAttackTargetByType(int type, int target, ActorObjectPojo_bw po)
	{
		// Only move types 2 and 3 produce a homing target.
		if (type == 2) 
		{
			ActorObjectPojo_bw tem = null;

			if (_battleMgr == null) 
			{
				// Assumes a GameObject named BattleMgr exists; GetComponent on a null result would
				// throw.
				_battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw> ();
			}

			if (_battleMgr != null) 
			{
				// Target type 2 picks from the enemy list and 1 from the friend list; any other
				// value, or a missing list, gives null.
				if (target == 2 && _battleMgr._enemyList != null) 
				{
					//随机敌方
					int attackTargetIndex = UnityEngine.Random.Range (0, _battleMgr._enemyList.Count);

					// Random.Range with integer bounds excludes the upper bound, so the index lies
					// between 0 and Count - 1. For an empty list the index is 0, and the index
					// check in GetAttackTargetByIndex_bw turns that into null.
					tem = GetAttackTargetByIndex_bw(attackTargetIndex, _battleMgr._enemyList);
				} 
				else if (target == 1 && _battleMgr._friendList != null) 
				{
					//随机友方
					int attackTargetIndex = UnityEngine.Random.Range (0, _battleMgr._friendList.Count);

					tem = GetAttackTargetByIndex_bw(attackTargetIndex, _battleMgr._friendList);
				}

				return tem;
			}

		} 
		else if (type == 3) 
		{
			return po;
		}

		return null;
	}

	/// <summary>
	/// 根据index 找角色信息
	/// </summary>
	/// <returns>The attack target by index.</returns>
	/// <param name="index">Index.</param>
	/// <param name="poList">Po list.</param>
	private ActorObjectPojo_bw GetAttackTargetByIndex_bw(int index, Dictionary<long, ActorObjectPojo_bw> poList)
	{
		// A dictionary cannot be indexed by position, so the values are walked until the n-th one
		// in enumeration order; out-of-range indexes return null.
		if (poList != null && index >= 0 && index < poList.Count) 
		{
			int currentIndex = 0;
			foreach (ActorObjectPojo_bw po in poList.Values) 
			{
				if (currentIndex == index)
					return po;

				currentIndex++;
			}
		}

		return null;
	}

	#region 属性  Property

	/// <summary>
	/// Player主人公数据
	/// </summary>
	/// <value>The player.</value>
	private PlayerPojo_bw PlayerPo
	{
		get{ return _playerPo; }

		set{ _playerPo = value; } 
	}

	#endregion 属性


	#region 方法 Method 

	/// <summary>
    /// 标记开始爆发
    /// </summary>
	public void Begin(int effectId)
    {
        // Fetches the animation lazily, because Begin can run before Start.
        if (_spriteAnimation == null)
        {
            _spriteAnimation = this.GetComponent<SpriteAnimation>();
        }

        // Goes through the one-entry cache in GetEffectPo_bw, so reusing the same effect id skips
        // the battle manager lookup.
        EffectPojo_bw effectPo = this.GetEffectPo_bw(effectId);

        // The public Visible is always set. The lowercase visible assigned further down ends up
        // false when no effect data or no animation component was found.
        Visible = true;

        if (effectPo != null && _spriteAnimation != null)
        {
            if (_spriteRender == null)
            {
                _spriteRender = this.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>();
            }

            if (_spriteRender != null)
            {

                // Drawing 0 uses additive blending and 1 alpha blending; any other value keeps the
                // renderer's current mode.
                switch (effectPo.Drawing)
                {
                    case 0:
                        _spriteRender.renderMode = RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._Additive;
                        break;
                    case 1:
                        _spriteRender.renderMode = RenderModelAssetLoader_bw.GetRenderModeAsset_bw()._AlphaBlend;
                        break;

                }

            }

            // Stops any clip left from an earlier use before playing the clip named by the effect.
            _spriteAnimation.StopAll();

            _spriteAnimation.Play(effectPo.Name);

            visible = true;

        }
        else
        {
            visible = false;
        }

        // SetDirection_bw writes to _spriteRender without a null check, so the renderer must be
        // attached.
        this.SetDirection_bw(_direction);

        UpdateDepth();

		// The start timestamp that Update's lifetime, start-delay, speed and check-time
		// calculations are all measured from.
		_bulletBeginTime = Game.GainServerTimeInMills_bw();
    }

	/// <summary>
	/// 是否移动
	/// </summary>
	/// <param name="speed">匀速</param>
	/// <param name="addSpeed">加速</param>
	private void IsMove_bw(float speed, int addSpeed)
	{
		// The bullet moves if either the base speed or the acceleration is non-zero. For example,
		// speed 0 with addSpeed 50 starts at rest and speeds up by 50 units per second each
		// second.
		_ifMove = false;

		if (speed != 0 || addSpeed != 0)
		{
			_ifMove = true;
		}

		
	}

	/// <summary>
	/// 设置目标移动方向
	/// </summary>
	/// <param name="moveType">Move type.</param>
	/// <param name="po">Po.</param>
	private void SetAttackTargetMoveDir_bw(int moveType, ActorObjectPojo_bw po)
	{
		// Only the homing move types 2 and 3 re-aim.
		if (moveType == 2 || moveType == 3) 
		{
			// Re-aims at most once every 160 ms; between re-aims the previous direction is kept.
			// Homing stops for good once CheckAttackTargetValid_bw clears
			// _ifCHeckTargetMoveDirection.
			if (po != null && _ifCHeckTargetMoveDirection && (Game.GainServerTimeInMills_bw() - _setTargetDirectionBeginTime > 160))
			{
				Vector3 position = po._gameObject.transform.position;

				// When the target is invalid the direction stays as it was, but the facing and the
				// throttle timer below are still updated.
				if (CheckAttackTargetValid_bw(po)) 
				{
					// Dividing the offset by the distance gives a unit direction when
					// GetDistance_bw is the straight-line distance; for example offsets of 30 and
					// 40 give 0.6 and 0.8.
					float distance = AttackRangeHandle_bw.GetDistance_bw (position, _currentPosition);

					float totalY = position.y - _currentPosition.y;

					float totalX = position.x - _currentPosition.x;

					// Guards against dividing by zero when the bullet sits exactly on the target;
					// the old direction is then kept.
					if (distance != 0) 
					{
						_directionX = totalX / distance;
						_directionY = totalY / distance;
					}
				}

				// Faces left when heading left, otherwise right; straight up or down counts as
				// right.
				int tem = 1;

				if (_directionX < 0) 
				{
					tem = -1;
				}

				// Calls SetDirection_bw, so the renderer must already be attached.
				SetDirection_bw (tem);

				_setTargetDirectionBeginTime = Game.GainServerTimeInMills_bw ();
			}
		}
	}

	/// <summary>
	/// A target is valid when it has a move manager and is not stealthed. Being dead or in
	/// FLY_ACTION makes it invalid and also switches off homing for the rest of this bullet's use.
	/// A target without an action manager counts as valid.
	/// </summary>
	private bool CheckAttackTargetValid_bw(ActorObjectPojo_bw po)
	{
		if (po != null 
			&& po._moveMgr != null
			&& po._moveMgr.IFStealth == false) 
		{
			if (po._actionMgr != null) 
			{
				if (po._actionMgr.CurrentActionStatus == ActionMgr_bw.DEAD_ACTION
					|| po._actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION)
				{
					_ifCHeckTargetMoveDirection = false;
					return false;
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// 通用移动
	/// </summary>
	/// <param name="moveType">Move type.</param>
	/// <param name="angle">Angle.</param>
	/// <param name="direction">Direction.</param>
	private void SetAttackCommonMoveDirection_bw(int moveType, float angle, int direction)
	{
		// Only sets a direction when the bullet will move by speed or acceleration; otherwise the
		// direction left from earlier stays.
		if (_speed > 0 || _addSpeed != 0) 
		{
			// The constant converts degrees to radians, and direction mirrors only the X part.
			// Example: angle 30 with direction -1 gives (-0.866, 0.5).
			_directionX = direction * Mathf.Cos(0.0174532924F * angle);
			_directionY = Mathf.Sin(0.0174532924F * angle);
		}
	}

	/// <summary>
	/// 方向
	/// </summary>
	/// <param name="dir">Dir.</param>
	public void SetDirection_bw(int dir)
    {
        // Flips the sprite through the sign of the X scale; a direction of 0 counts as left.
        if (dir > 0)
        {
            _spriteRender.localScale = _rightPosition;
        }
        else
        {
            _spriteRender.localScale = _leftPosition;

        }
    }

    /// <summary>
    /// Ends the bullet when its period runs out, it leaves the bounds, its checks are used up or a
    /// chain bullet fails. The object is kept, only switched off.
    /// </summary>
    public void Stop()
    {
		_ifMove = false;

        if (_spriteAnimation != null && _spriteAnimation.isPlaying)
        {
            _spriteAnimation.StopAll();
        }

        // The end effect is played before the object is hidden, so it appears at the bullet's last
        // position.
        PlayAttackEndEffect_bw();

        // A positive _nextBullet spawns a follow-up bullet at the current transform position,
        // using the ground depth from _currentPosition.y and the same damage, level and target
        // settings.
        if (_nextBullet > 0)
        {
            if (_emitterMgr == null)
            {
                // The emitter is created and initialised once, then kept for later stops.
                _emitterMgr = new EmitterControl();

                _emitterMgr.Init();
            }

            _emitterMgr.AttackEmitterCreate_bw(_attackSession, _attackTargetType, _attackType, PlayerPo, _direction, _nextBullet , _angle,this.gameObject.transform.position.x, this.gameObject.transform.position.y, _currentPosition.y,_level, _damage, _addDamage, _beAttackedMoveDistance, _ifBulletCheck, _attackMgr, _attackTargetObj);
        }

        // With Working false, Update returns at once until CreateAttackBullet_bw starts the bullet
        // again.
        Working = false;

        Visible = false;
    }

    /// <summary>
    /// 停止听到消息
    /// </summary>
    public void StopMessage_bw()
    {
		// Same shutdown as Stop, except that StopAll is called even when no clip is playing.
		_ifMove = false;

        if (_spriteAnimation != null)
        {
            _spriteAnimation.StopAll();
        }

        PlayAttackEndEffect_bw();

        if (_nextBullet > 0)
        {
            if (_emitterMgr == null)
            {
                _emitterMgr = new EmitterControl();

                _emitterMgr.Init();
            }

            _emitterMgr.AttackEmitterCreate_bw(_attackSession, _attackTargetType, _attackType, PlayerPo, _direction, _nextBullet, _angle, this.gameObject.transform.position.x, this.gameObject.transform.position.y, _currentPosition.y, _level, _damage, _addDamage, _beAttackedMoveDistance, _ifBulletCheck, _attackMgr, _attackTargetObj);
        }

        Working = false;

        Visible = false;
    }

    /// <summary>
    /// Has the signature of a sprite animation event handler. Zeroing the id afterwards keeps a
    /// later Stop from playing the end effect a second time.
    /// </summary>
    private void PlayAttackEndEffect_bw(SpriteAnimationEvent e)
    {
        PlayAttackEndEffect_bw();

        _bulletEndeffectId = 0;
    }

    /// <summary>
    /// 获得特效通过id
    /// </summary>
    /// <returns>The effect po by identifier.</returns>
    /// <param name="effectId">Effect identifier.</param>
    private EffectPojo_bw GetEffectPo_bw(int effectId)
    {
        // A one-entry cache keyed by effect id; asking for a different id replaces the cached
        // entry.
        if (_effectPo != null && _effectPo.Id == effectId)
        {
            return _effectPo;
        }

        if (_battleMgr == null)
        {
            // Assumes a GameObject named BattleMgr exists.
            _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
        }

        _effectPo = _battleMgr.GetEffectPoById_bw(effectId);

        return _effectPo;
    }

    /// <summary>
    /// 击杀特效播放
    /// </summary>
    private void PlayAttackEndEffect_bw()
    {
        // Only positive ids play an effect.
        if (_bulletEndeffectId > 0)
        {
            if (_battleMgr == null)
            {
                _battleMgr = new BattleMgr_bw();
            }

            EffectMgr_bw _effectMgr;

            _effectMgr = _battleMgr.GetEffectMgr_bw();

            // Draw depth for the effect comes from the bullet's current y, truncated to an
            // integer.
            _effectMgr.SetDepth_bw((int)(this.gameObject.transform.position.y));

            _effectMgr.PlayEffectAnimation_bw(_bulletEndeffectId, _direction, this.gameObject.transform.position.x, this.gameObject.transform.position.y );
        }

    }

    /// <summary>
    /// 是否包含 特效
    /// </summary>
    /// <param name="name">Name.</param>
    public bool ContainEffect_bw(string name)
    {
        // A null or empty name counts as present, so callers do not try to load anything for it.
        if (name == null || name == string.Empty)
        {
            return true;
        }

        // Returns false until a clip has been added through AddAttackEffectClip_bw.
        if (_spriteAnimation != null && _animationNameList != null)
        {
            return _animationNameList.Contains(name);
        }

        return false;

    }

    /// <summary>
    /// 添加一个攻击效果的动画
    /// </summary>
    /// <param name="name">Name.</param>
    public void AddAttackEffectClip_bw(string name)
    {
        if (_spriteAnimation == null)
        {
            _spriteAnimation = this.GetComponent<SpriteAnimation>();
        }

        // Resolves the download path for the name and loads the clip from a bundle.
        string effectUrl = BundleDownLoadControl.GetDownLoadAssetPath(name);

        SpriteAnimationClip _clip = Global.Instance.BundleManagerN.LoadBundleResource(effectUrl, string.Empty, true, typeof(UnityEngine.Object), false) as SpriteAnimationClip;

        // The name is recorded only when the loaded object really is a SpriteAnimationClip, so
        // ContainEffect_bw reflects the clips that actually loaded. Names are appended without
        // checking for duplicates.
        if (_clip != null)
        {
            _spriteAnimation.AddClip(_clip, name);

            if (_animationNameList == null)
            {
                _animationNameList = new List<string>();
            }

            _animationNameList.Add(name);
        }

    }


    /// <summary>
    /// 状态更新事件
    /// </summary>
    private void Update()
    {
        // A stopped bullet does nothing until it is started again.
        if (Working == false)
        {
            return;
        }

        // The lifetime check comes first, so a bullet still waits out its start delay can expire.
        // Example: with a period of 2000 ms, the bullet stops more than 2000 ms after Begin,
        // whatever the delay.
        if (Game.GainServerTimeInMills_bw() - _bulletBeginTime > _checkPeriod)
        {
            Stop();

            return;
        }

		// During the start delay nothing happens: no movement, no hit checks, no bounds check, no
		// scale update.
		if (Game.GainServerTimeInMills_bw() - _bulletBeginTime < _bulletMoveWaitTime)
        {
            return;
        }

		if (_ifMove) 
		{
			float fx = 0;

			float fy = 0;

			// Seconds since movement began, that is, after the start delay.
			float speedTimeValue = (Game.GainServerTimeInMills_bw() - _bulletBeginTime - _bulletMoveWaitTime)/1000.0f;

			// Speed grows linearly. Example: speed 200 and addSpeed 100, 1.5 s into the flight,
			// give 350 units per second; at a deltaTime of 0.02 that is 7 units this frame.
			float currentSpeed = _speed + speedTimeValue * _addSpeed;

			float speedValue = currentSpeed * Time.deltaTime;

			// Re-aims homing bullets, throttled, before the step is split into X and Y.
			SetAttackTargetMoveDir_bw (_bulletMoveType, _randomAttackTargetObj);

			fx = _directionX * speedValue;

			fy = _directionY * speedValue;

			WalkTranslate_bw(fx, fy);
		}

		// Checks begin _checkTime ms after Begin, not after the start delay, and repeat every
		// _checkInterval ms. _currentCheckTime only moves forward when a check runs, and a used-up
		// _checkCount blocks further checks.
		if (_ifBulletCheck && Game.GainServerTimeInMills_bw() - _bulletBeginTime >= _checkTime)
        {
            if (Game.GainServerTimeInMills_bw() - _currentCheckTime >= _checkInterval)
            {
                if (_checkCount > 0)
                {
                    AttackTargetCheck_bw();
                }
            }
        }

        // Bounds are tested after moving and checking, so a bullet can still hit something on the
        // frame it leaves the area.
        if (CheckXRange_bw() || CheckYRange_bw())
        {
            Stop();
        }

        // Runs after a bounds stop as well, so the scale tracks the final position.
        UpdateScale();
    }


    /// <summary>
    /// 检测是否在x轴方向移动
    /// </summary>
    /// <returns></returns>
    private bool CheckXRange_bw()
    {
        //需要检测边界
        if (_checkRange)
        {
            // Uses a 100-unit margin. For example, with RightMax 1000 the bullet only counts as
            // out once x is past 1100. Requires _moveArea whenever _checkRange is set.
            int buffEdge = 100;

            if (this.transform.position.x - buffEdge > _moveArea.RightMax
                || this.transform.position.x + buffEdge < _moveArea.LeftMax)
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// 检测是否在Y轴方向移动
    /// </summary>
    /// <returns></returns>
    private bool CheckYRange_bw()
    {
        //需要检测边界
        if (_checkRange)
        {
            // Adds the 100-unit margin to y in both tests: the bullet counts as out when y + 100
            // is above TopMax or below BottomMax.
            int buffEdge = 100;

            if (this.transform.position.y + buffEdge > _moveArea.TopMax
                || this.transform.position.y + buffEdge < _moveArea.BottomMax)
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// 精灵平移
    /// </summary>
    /// <param name="fx">X轴偏移</param>
    /// <param name="fy">Y轴偏移</param>
    /// <returns></returns>
    private Vector3 WalkTranslate_bw(float fx, float fy)
    {
        //需要检测边界
        if (_checkRange)
        {
            // With range checking on, an axis that is already out of bounds gets no further
            // movement this step.
            if (CheckXRange_bw())
            {
                fx = 0;
            }

            if (CheckYRange_bw())
            {
                fy = 0;
            }

        }

		//追踪坐标
		if (_bulletMoveType == 2 || _bulletMoveType == 3) 
		{
			// Homing bullets clamp each axis so they stop on the target's coordinate instead of
			// overshooting. Example: current x 100, step 15, target x 110 gives a step of 10.
			if (_randomAttackTargetObj != null && _ifCHeckTargetMoveDirection && CheckAttackTargetValid_bw(_randomAttackTargetObj)) 
			{
				Vector3 position = _randomAttackTargetObj._gameObject.transform.position;

				// Compares the tracked ground position with the target's transform position.
				if ((fx >= 0 && _currentPosition.x + fx > position.x) || (fx < 0 && _currentPosition.x + fx <position.x)) 
				{
					fx = position.x - _currentPosition.x;
				}

				if ((fy >= 0 && _currentPosition.y + fy > position.y) || (fy < 0 && _currentPosition.y + fy < position.y)) 
				{
					fy = position.y - _currentPosition.y;
				}
			}
		}


        //不管什么位置都有fy
		this.transform.Translate(fx, fy, 1);

        // Refreshes the map lookup and the draw depth after each move.
        this.UpdateDepth();

        // _currentPosition takes the same offsets as the transform, so the gap between its y and
        // the transform's y, fixed at creation, stays constant.
        _currentPosition.x += fx;

        _currentPosition.y += fy;

        // Update does not use the returned position.
        return this.transform.position;
    }

    public int AttackTarget
    {
        // Write-only. Changes which actor list later hit checks use and which list
        // SetAttackTargetGObj_bw searches.
        set
		{
			_attackTargetType = value;
		}
    }

    /// <summary>
    /// 释放所有
    /// </summary>
    public void DestoryAll_bw()
    {
        // Full teardown, as opposed to Stop, which only hides the bullet. The lists and the
        // animation clips are released before the GameObject is destroyed.
        if (_checkSessionList != null)
        {
            _checkSessionList.Clear();
        }

        _checkSessionList = null;

        if (_spriteAnimation != null)
        {
            _spriteAnimation.Clear();
        }

        _spriteAnimation = null;

        if (_animationNameList != null)
        {
            for (int i = 0; i < _animationNameList.Count; i++)
            {
                // Entries are nulled before Clear, and the list reference is dropped as well.
                _animationNameList[i] = null;
            }

            _animationNameList.Clear();
        }

        _animationNameList = null;

        // Unity defers Destroy until the end of the frame, which is why OnDestroy records the
        // flag.
        UnityEngine.Object.Destroy(this.gameObject);
    }

    private void OnDestroy()
    {
        //标记已经被销毁 因为destory操作并不是当前帧就直接生效的
        _ifDestory = true;
    }


    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Runs the base setup, then fetches any components and map areas that are still missing,
        // and allocates the per-cycle session list.
        base.Start();

        if (_spriteAnimation == null)
        {
            _spriteAnimation = this.GetComponent<SpriteAnimation>();
        }

        if (_spriteRender == null)
        {
            _spriteRender = this.GetComponent<EasyMotion2D.SpriteRenderer>();
        }

        InitRangeCheck_bw();

        _checkSessionList = new List<long>();
    }

    /// <summary>
    /// 初始化区域监测范围
    /// </summary>
    public void InitRangeCheck_bw()
    {
        // The same map lookup UpdateDepth does; when NearMap is missing, earlier values stay and
        // only a log line is written.
        GameObject tem = GameObject.Find("NearMap");

        if (tem == null)
        {
            UnityEngine.Debug.Log("no map load");
        }
        else
        {
            _moveArea = tem.GetComponent<MoveArea_bw>();

            _nearArea = tem.GetComponent<NearMapArea_bw>();
        }
    }

    /// <summary>
    /// Holds the targets that a chain bullet (_type 1) collected in the current check cycle.
    /// </summary>
    public List<ActorObjectPojo_bw> AttackTargetList
    {
        get { return _attackTargetList; }
        set { _attackTargetList = value; }
    }

    /// <summary>
    /// 添加攻击目标
    /// </summary>
    /// <param name="po"></param>
    private void AddAttackTargetObj(ActorObjectPojo_bw po)
    {
        // Ignores null, allocates the list on first use and skips a target that is already in the
        // list.
        if (po != null)
        {
            if (AttackTargetList == null)
            {
                _attackTargetList = new List<ActorObjectPojo_bw>();
            }

            if (_attackTargetList != null && _attackTargetList.Contains(po) == false)
                _attackTargetList.Add(po);
        }
    }

    /// <summary>
    /// 清空攻击目标
    /// </summary>
    private void AttackTargetClear_bw()
    {
        // Called at the start of each check cycle, so the list only holds that cycle's targets.
        if (AttackTargetList != null)
        {
            AttackTargetList.Clear();
        }
    }

    /// <summary>
    /// 碰撞检测
    /// </summary>
    /// <returns>The target check.</returns>
    private void AttackTargetCheck_bw()
    {
        // One hit-check cycle, run from Update when the check time, interval and remaining count
        // allow it.
        if (_ifBulletCheck)
        {
            if (_checkSessionList == null)
            {
                _checkSessionList = new List<long>();
            }

            // Cleared every cycle, so it only prevents hitting the same target twice within one
            // cycle; the same target can be hit again in the next cycle.
            _checkSessionList.Clear();

            if (_battleMgr == null)
            {
                _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
            }

            Dictionary<long, ActorObjectPojo_bw> poList = null;

            // Facing sign passed to the area tests; a _direction of 0 counts as right.
            int attackDirection = 1;

            if (_direction < 0)
            {
                attackDirection = -1;
            }

            bool checkPositionCertainly = false;


            // Type 2 hits the actors held in the firing actor's CatchTargetGObjes with no range
            // test. Without a firing actor, poList stays null, so nothing is hit but the check
            // time is still updated.
            if (_type == 2)
            {
                if (_currentAttackTargetObj != null)
                {
                    poList = _currentAttackTargetObj._skillMgr.CatchTargetGObjes;

                    checkPositionCertainly = true;
                }
            }
            else
            {
                if (_type == 1)
                {
                    // A chain bullet stops at once when the firing actor is missing or its catch
                    // state is not valid.
                    if (_currentAttackTargetObj == null
                        || _currentAttackTargetObj._skillMgr.MCatch == null
                        || !_currentAttackTargetObj._skillMgr.MCatch.m_bValie)
                    {
                        Stop();

                        return;
                    }
                }
                // Other types use the enemy list by default and the friend list when the target
                // type is 1.
                poList = _battleMgr._enemyList;

                if (_attackTargetType == 1)
                {
                    poList = _battleMgr._friendList;
                }

                // Plain bullets also hit weapon goods, which can mark this cycle as having hit
                // something.
                if (_type == 0)
                {
                    CheckGoods_bw(attackDirection);
                }

            }

            if (_checkSessionList == null)
            {
                _checkSessionList = new List<long>();
            }

            if (poList != null)
            {
                bool ifShowUI = false;

                ActorObjectPojo_bw maxDmgObj = null;

                // Large starting distance for the nearest-target search used by the UI.
                float distance = 99999;
                //是否是玩家
                if (_attackSession == Game.ClientRoleInfo.role_id && _battleMgr != null)
                {
                    if (_battleMgr.BattleType == 1
                        || _battleMgr.BattleType == 0
                        || _battleMgr.BattleType == 4)
                    {
                        ifShowUI = true;
                    }
                }

                // The minimum damage depends on attack type and is computed once per cycle.
                long subAttackMinDmg = GetAttackMinDmg_bw();

                //默认设定为无暴击
                _ifCrit = false;

                //清空攻击目标集合
                AttackTargetClear_bw();

                // Each eligible actor in range takes its own hit, crit and armour rolls.
                foreach (ActorObjectPojo_bw itemPo in poList.Values)
                {
                    //判断是否在范围内

                    if (CheckTargetBeAttacked_bw(checkPositionCertainly, _attackAreaId, attackDirection, _currentPosition, _bufferPoList, itemPo))
                    {
                        // Attack returns false on a dodge, so only actors that were actually hit
                        // can be chosen for the info panel.
                        if (Attack(itemPo, _damage, subAttackMinDmg) == true)
                        {
                            if (ifShowUI)
                            {
                                float tem = AttackRangeHandle_bw.GetDistance_bw(this.gameObject.transform.position, itemPo._gameObject.transform.position);

                                if (tem < distance)
                                {
                                    distance = tem;

                                    maxDmgObj = itemPo;
                                }

                            }

							// Each successful hit pauses the attack manager that was given at
							// creation.
							if (_attackMgr != null)
							{
								_attackMgr.PauseAttack_bw();
							}

						}

                        // The session is recorded even after a dodge, so an actor in range still
                        // uses up this cycle's check.
                        _checkSessionList.Add(itemPo.SessionId);
                    }
                }

                // Chain bullets hand each collected target to the firing actor's skill manager
                // after the loop. A failed add stops the bullet and returns before the UI update,
                // the count decrement and the check-time update.
                if (_type == 1 && AttackTargetList != null && _currentAttackTargetObj != null)
                {
                    foreach (ActorObjectPojo_bw temPo in AttackTargetList)
                    {
						bool ifSucess = true;

                        if (temPo != null && _currentAttackTargetObj != null)
						{
							ifSucess = _currentAttackTargetObj._skillMgr.AddCatchTarget(temPo._beAttackMgr.SessionId, temPo);
                        }
                        //如果持有的猎物已经达到上限的时候 解除相应的说魔牢
						if (ifSucess == false)
						{
							Stop();

							return;
						}

                    }
                }

                // Only the nearest actor hit in this cycle is shown.
                if (ifShowUI && maxDmgObj != null)
                {
                    DisplayBeAttackedUIInfo_bw(maxDmgObj);
                }

                // At most one count is used per cycle, and only when something was touched.
                // Example: checkCount 3 allows three cycles that hit something, however many
                // actors each of them hit.
                if (_checkSessionList.Count > 0)
                {
                    //这个周期都没有检测到时不扣次数
                    _checkCount--;
                }

                // When checkClear was zero or less, a bullet with no checks left keeps flying
                // until its period ends or it leaves the bounds.
                if (_checkCount <= 0 && _ifClearBulletCheck)
                {
                    Stop();
                }
            }

            // Marks the cycle time that Update measures the next interval from.
            _currentCheckTime = Game.GainServerTimeInMills_bw();


        }
    }


    /// <summary>
    /// 暴击
    /// </summary>
    /// <param name="beAttackedPo">Be attacked po.</param>
    private bool CritCheck_bw(ActorObjectPojo_bw beAttackedPo, float dmgVal, long subLevel, out float outDmgVal)
    {
        // critVal is a chance in hundredths of a percent: 1 + 100 times the level gap + crit stat
        // + crit bonus - target's B_Strong. Example: gap 2, crit 300, bonus 0, strong 100 gives
        // 401, about 4%. Without a target or player data it stays 0.
        long critVal = 0;

        if (beAttackedPo != null && PlayerPo != null)
        {
            if (_attackType == 3)
            {
                critVal = 1 + 100 * (subLevel)
                                + (PlayerPo.B_Crt + (int)PlayerPo._CrtAdded)
                                - beAttackedPo._beAttackMgr.Data.B_Strong;
            }
            else
            {
                critVal = 1 + 100 * (subLevel)
                                + (PlayerPo.B_Crt + (int)PlayerPo._CrtAdded)
                                - beAttackedPo._beAttackMgr.Data.B_Strong;                
            }
        }

        // Capped at 7000, which is a 70% chance.
        if (critVal > 7000)
        {
            critVal = 7000;
        }

        // The integer range excludes its upper bound, so the roll is 0 to 1000000; dividing by 100
        // gives 0 to 10000. A crit happens when the roll is not above critVal, so with 0 only a
        // roll of 0 crits.
        int randomValue = UnityEngine.Random.Range(0, 1000001) / 100;

        if (randomValue > critVal)
        {
            outDmgVal = dmgVal;

            return false;
        }

        // Range(11, 14) yields 11, 12 or 13, so crit damage is 1.1, 1.2 or 1.3 times the base.
        outDmgVal = dmgVal * UnityEngine.Random.Range(11, 14) / 10.0F;
        //判断是否已经提示暴击过 一颗子弹只产生一个暴击
        if (_ifCrit == false)
        {
            AttackNum_bw _attackNum = _battleMgr.GetAttackNum_bw();

            if (_attackNum != null)
            {
                Vector2 effectPosition = (Vector2)GetAttackEffectPosition_bw(beAttackedPo);

                _attackNum.PlayCritEffect_bw(effectPosition.x, effectPosition.y);

                // In battle types 1 and 2 the effect is also announced through GameSendMsg, with
                // notice id 2 here, 3 for armour break and 1 for dodge.
                if (_battleMgr.BattleType == 2
                    || _battleMgr.BattleType == 1)
                {
                    GameSendMsg.EffectPlayNotice_bw(2, effectPosition.x, effectPosition.y);
                }
            }

            _ifCrit = true;
        }

        return true;
    }

    /// <summary>
    /// 破甲检测
    /// </summary>
    /// <returns><c>true</c>, if armour check was brokened, <c>false</c> otherwise.</returns>
    /// <param name="beAttackedPo">Be attacked po.</param>
    /// <param name="subLevel">Sub level.</param>
    /// <param name="addDmg">Add dmg.</param>
    private bool BrokenArmourCheck_bw(ActorObjectPojo_bw beAttackedPo, long subLevel, out float addDmg)
    {
        // Only rolled when the firing actor was resolved; otherwise the chance is 0. The value is
        // B_Broken - B_Block + 200 times the level gap, on the same 0 to 10000 scale as crits but
        // with no cap.
        long brokenArmourVal = 0;

        if (beAttackedPo != null && _currentAttackTargetObj != null)
        {
            brokenArmourVal = PlayerPo.B_Broken - beAttackedPo._beAttackMgr.Data.B_Block + 200 * (subLevel);
        }

        int randomValue = UnityEngine.Random.Range(0, 1000001) / 100;

        if (randomValue > brokenArmourVal)
        {
            // No armour break passes 1 on to BeAttacked_bw.
            addDmg = 1;

            return false;
        }

        // An armour break passes 0.5 instead of 1.
        addDmg = 0.5f;

        AttackNum_bw _attackNum = _battleMgr.GetAttackNum_bw();

        if (_attackNum != null)
        {
            Vector2 effectPosition = (Vector2)GetAttackEffectPosition_bw(beAttackedPo);

            _attackNum.PlaySunderEffect_bw(effectPosition.x, effectPosition.y);

            if (_battleMgr.BattleType == 2
                || _battleMgr.BattleType == 1)
            {
                GameSendMsg.EffectPlayNotice_bw(3, effectPosition.x, effectPosition.y);
            }
        }

        return true;
    }


    /// <summary>
    /// 攻击计算
    /// </summary>
    /// <param name="beAttackedPo"></param>
    /// <param name="dmgVal"></param>
    /// <param name="minDmg"></param>
    public bool Attack(ActorObjectPojo_bw beAttackedPo, float  dmgVal, float minDmg)
    {
        // Order of the rolls: hit or dodge first, then crit, and armour break only when there was
        // no crit.
        if (beAttackedPo != null)
        {
            // Example: attacker level 12 against target level 10 gives a gap of 2, which raises
            // both the hit and the crit values.
            long subLevel = GetLevelGap_bw(PlayerPo.B_Level, beAttackedPo._beAttackMgr.Data.B_Level);

            if (BeAttackedCheck_bw(beAttackedPo, subLevel))
            {
                float brokenArmourDmg = 1;

                float minCritDmg;

                // True when the hit was a crit or broke armour; it is passed on to BeAttacked_bw.
                bool ifValidCheck = false;

                if (CritCheck_bw(beAttackedPo, dmgVal, subLevel, out minCritDmg))
                {
                    ifValidCheck = true;
                }
                else
                {
                    ifValidCheck = BrokenArmourCheck_bw(beAttackedPo, subLevel, out brokenArmourDmg);
                }

                int direction = 1;

                if (this.transform.position.x > beAttackedPo._gameObject.transform.position.x)
                {
                    direction = -1;
                }

                // Chain bullets deal no damage here; they only collect the target for the catch
                // step in AttackTargetCheck_bw.
                if (_type == 1)
                {
                    AddAttackTargetObj(beAttackedPo);
                }
                else
                {
                    // The damage passed is the crit-adjusted value plus the flat _addDamage. The
                    // facing sent is the bullet's _direction.
                    beAttackedPo._beAttackMgr.BeAttacked_bw(_attackSession, _attackType, minCritDmg + _addDamage, brokenArmourDmg, minDmg, _direction, _beAttackedEffectId, _beAttackedMoveDistance, _deadId, _beAffect, _bufferPoList, ifValidCheck);
                }

                // Any hit that was not dodged returns true, including chain collections.
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 获得受攻击特效的位置
    /// </summary>
    /// <returns>The attack effect position bw.</returns>
    private Vector3 GetAttackEffectPosition_bw(ActorObjectPojo_bw po)
    {
        // Finds where to show hit popups: the actor's position raised by the y offset from its
        // table row.
        if (po != null)
        {
            Vector3 temPosition = po._gameObject.transform.position;

            int actorId = po._moveMgr.PlayerPojo.Id;

            // Ids of 10 and above are read from the Monsters table; lower ids from the Role table.
            if (actorId >= 10)
            {
                ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(actorId);

                int num = 0;

                if (row != null && row.GetRowField(ExlField_Monsters.ModelNamePosition) != null)
                {
                    // The field must hold exactly two comma-separated integers, for example
                    // "0,120", which raises the popup by 120; only the second value is applied.
                    // int.Parse throws on text that is not a number.
                    String[] monel = row.GetRowField(ExlField_Monsters.ModelNamePosition).ToString().Split(',');

                    if (monel.Length == 2)
                    {
                        int range_x = int.Parse(monel[0]);

                        int range_y = int.Parse(monel[1]);

                        temPosition.y += range_y;
                    }
                }
            }
            else
            {
                ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(actorId);

                int num = 0;

                if (row != null && row.GetRowField(ExlField_Role.ModelNamePosition) != null)
                {
                    String[] monel = row.GetRowField(ExlField_Role.ModelNamePosition).ToString().Split(',');

                    if (monel.Length == 2)
                    {
                        int range_x = int.Parse(monel[0]);

                        int range_y = int.Parse(monel[1]);

                        temPosition.y += range_y;
                    }
                }
            }

            return temPosition;
        }

        // Without an actor the result is the origin.
        return Vector2.zero;
    }

    /// <summary>
    /// 设置当前攻击目标
    /// </summary>
    /// <param name="session">Session.</param>
    private void SetAttackTargetGObj_bw(long session)
    {
        // A session of zero or less keeps the previously resolved actor.
        if (session > 0)
        {
			// Skips the lookup when the cached actor already has this session and its attack
			// manager target equals the current target type.
			if (_currentAttackTargetObj != null && _currentAttackTargetObj.SessionId == session && _currentAttackTargetObj._attackMgr.Target == _attackTargetType) {
				return;
			}

            if (_battleMgr == null)
            {
                _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
            }

			// Target type 2 searches the friend list and type 1 the enemy list; when the session
			// is not found, the previous actor stays.
			if (_attackTargetType == 2 && _battleMgr._friendList != null && _battleMgr._friendList.ContainsKey (session))
            {
				_currentAttackTargetObj = _battleMgr._friendList[session];
            }
            else if (_attackTargetType == 1 && _battleMgr._enemyList != null && _battleMgr._enemyList.ContainsKey(session))
            {
				_currentAttackTargetObj = _battleMgr._enemyList[session];
            }
        }
    }

    /// <summary>
    /// 检测目标是否被攻击到
    /// </summary>
    /// <param name="certainlyBeAttacked"></param>
    /// <param name="areaId"></param>
    /// <param name="attackDirection"></param>
    /// <param name="position"></param>
    /// <param name="bufferPos"></param>
    /// <param name="actorPo"></param>
    /// <returns></returns>
    private bool CheckTargetBeAttacked_bw(bool certainlyBeAttacked, int areaId, int attackDirection, Vector3 position, BufferParamsPo_bw[] bufferPos, ActorObjectPojo_bw actorPo)
    {
        // An actor qualifies only if it is valid and was not already checked in this cycle.
        if (actorPo != null && actorPo.Valid && _checkSessionList.Contains(actorPo.SessionId) == false)
        {
            // Actors with B_Type 0 qualify in any battle scene; all others must belong to the
            // current attack scene order.
            if (actorPo._beAttackMgr.Data.B_Type == 0 ||  actorPo.BattleSceneOrderId == _battleMgr._currentAttackBattleSceneOrder)
            {
                // Dead or protected actors are never hit.
                if (actorPo._beAttackMgr._actionMgr.CurrentActionStatus != ActionMgr_bw.DEAD_ACTION
                    && actorPo._beAttackMgr._ifBeProtect == false)
                {
                    // Type 2 bullets pass true here and hit without any range test.
                    if (certainlyBeAttacked)
                    {
                        return true;
                    }

                    // Actors that are flying or finishing a fly are hit only by bullets carrying
                    // the BE_ATTACKED_IN_FLY buffer; otherwise they fall through to the area test
                    // below.
                    if (actorPo._beAttackMgr._actionMgr.CurrentActionStatus == ActionMgr_bw.FLY_ACTION 
                        || actorPo._beAttackMgr._actionMgr.CurrentActionStatus == ActionMgr_bw.FINISH_FLY_ACTION)
                    {
                        if (ContainsBufferPo_bw(bufferPos, BufferMgr_bw.BE_ATTACKED_IN_FLY))
                        {
                            return true;
                        }
                    }

                    // The area test skips actors in FLY_ACTION, so without the buffer they cannot
                    // be hit, while actors in FINISH_FLY_ACTION still can. The actor's body size
                    // and the bullet's rendered scale are passed to the test.
                    if (actorPo._beAttackMgr._actionMgr.CurrentActionStatus != ActionMgr_bw.FLY_ACTION 
                        && _battleMgr.AttackRangeMgr.DetermineInAttackArea_bw(areaId, attackDirection, position, actorPo._gameObject.transform.position, actorPo._beAttackMgr.Data.Body_Width, actorPo._beAttackMgr.Data.Body_Height, RenderScale))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 检测属性集合是否包含相应的id
    /// </summary>
    /// <param name="bufferPos"></param>
    /// <param name="bufferId"></param>
    /// <returns></returns>
    private bool ContainsBufferPo_bw(BufferParamsPo_bw[] bufferPos, int bufferId)
    {
        // Returns true on the first non-null slot whose _effectid matches.
        if (_bufferPoList != null)
        {
            foreach (BufferParamsPo_bw temPo in bufferPos)
            {
                if (temPo != null && temPo._effectid == bufferId)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 武器碰撞
    /// </summary>
    /// <param name="attackDir"></param>
    private void CheckGoods_bw(int attackDir)
    {
		//攻击玩家类型的物体
		if (_attackTargetType == 2)
        {
            // Weapon goods are only hit when the target type is 2 and the battle type is 0, 1 or
            // 4.
            if (_battleMgr.BattleType == 0
                || _battleMgr.BattleType == 1
                || _battleMgr.BattleType == 4)
            {
                if (_battleMgr._goodsList != null)
                {
                    // The count is read once before the loop.
                    int totalCount = _battleMgr._goodsList.Count;

                    for (int i = 0; i < totalCount; i++)
                    {
                        GoodsMgr_bw goodsMgr = _battleMgr._goodsList[i];
                        //属于战斗物体
                        if (goodsMgr.BattleSceneOrderId == _battleMgr._currentAttackBattleSceneOrder)
                        {
                            // Only unchecked, visible goods that have data qualify.
                            if (goodsMgr != null && !goodsMgr.Checked && goodsMgr.Visible && goodsMgr.Data != null)
                            {
                                //如果是武器
                                if (goodsMgr.Data.CargoType == 3)
                                {
                                    //触发攻击
                                    //碰撞检测
                                    if (_battleMgr.AttackRangeMgr.DetermineInAttackArea_bw(_attackAreaId, attackDir, _currentPosition, goodsMgr.transform.position, 0, 0, 1))
                                    {
                                        // Marking the good as checked makes each weapon trigger
                                        // only once.
                                        goodsMgr.Checked = true;

                                        goodsMgr.EndOperate();

                                        // Adds the placeholder 1 instead of a real session, so a
                                        // weapon hit alone uses up a check count.
                                        _checkSessionList.Add(1);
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
    /// 根据攻击方和受攻击方的等级获得攻击公式机制相应的系数
    /// </summary>
    /// <param name="l1">L1.</param>
    /// <param name="l2">L2.</param>
    private int GetLevelGap_bw(int l1, int l2)
    {
        // Attacker level minus target level; for example 8 against 10 gives -2.
        return l1 - l2;
    }


    /// <summary>
    /// 攻击是否成功
    /// </summary>
    /// <param name="po"></param>
    /// <param name="subLevel"></param>
    /// <returns></returns>
    private bool BeAttackedCheck_bw(ActorObjectPojo_bw po, long subLevel)
    {
        // The hit value is on a 0 to 10000 scale: 10000 + 100 times the level gap + hit stat and
        // bonus - target's dodge and bonus. Attack type 3 uses a floor of 2000, other types a
        // floor of 1000. Without a target or player data it stays 0.
        long evaValue = 0;
        long attackValue = 0;
        if (po != null && PlayerPo != null)
        {
            attackValue = 10000 + 100 * (subLevel);

            //特殊条件
            if (_attackType == 3)
            {
                evaValue = 10000 + 100 * (subLevel)
                                    + (PlayerPo.B_Hit + (int)PlayerPo._HitAdded)
                                    - (po._beAttackMgr.Data.B_Duck + (int)po._beAttackMgr.Data._DuckAdded);

                if (evaValue < 2000)
                {
                    evaValue = 2000;
                }

            }
            else
            {
                evaValue = attackValue + (PlayerPo.B_Hit + (int)PlayerPo._HitAdded) - (po._beAttackMgr.Data.B_Duck + (int)po._beAttackMgr.Data._DuckAdded);

                //夹闪避最小值
                if (evaValue < 1000)
                {
                    evaValue = 1000;
                }
            }


        }

        // The roll is 0 to 10000 and the target dodges when it exceeds the value. Example: gap -5,
        // hit 500, dodge 2000 gives 8000, about a 20% dodge; a value of 10000 or more never
        // misses.
        int randomValue = UnityEngine.Random.Range(0, 10001);

        if (randomValue > evaValue)
        {
            // A dodge shows the popup and, in battle types 1 and 2, sends notice id 1.
            AttackNum_bw _attackNum = _battleMgr.GetAttackNum_bw();

            if (_attackNum != null)
            {
                Vector2 effectPosition = (Vector2)GetAttackEffectPosition_bw(po);

                _attackNum.PlayDodgeEffect_bw(effectPosition.x, effectPosition.y);

                if (_battleMgr.BattleType == 2
                    || _battleMgr.BattleType == 1)
                {
                    GameSendMsg.EffectPlayNotice_bw(1, effectPosition.x, effectPosition.y);
                }
            }

            return false;
        }

        return true;
    }

        private long GetAttackMinDmg_bw()
        {
            // Defaults to 1. When the firing actor is resolved, attack types 1, 2 and 3 take the
            // player's Basis_1, Basis_2 or Basis_3; any other type keeps 1.
            long attackMinDmg = 1;

            if (_currentAttackTargetObj != null)
            {
                //对攻击者而言最小伤害值

                if (_attackType == 1)
                {
                    attackMinDmg = PlayerPo.Basis_1;

                }


                else if (_attackType == 2)
                {
                    attackMinDmg = PlayerPo.Basis_2;

                }

                else if (_attackType == 3)
                {
                    attackMinDmg = PlayerPo.Basis_3;

                }

            }

            return attackMinDmg;
        }

        #endregion 方法

    }
