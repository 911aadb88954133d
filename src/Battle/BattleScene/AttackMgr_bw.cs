/*
 * Queues attack commands for one actor and plays them through the sibling action manager. The
 * action manager calls back into this class when an attack action starts, when bullets should be
 * fired, and when the action ends. Attack or PushAttackCommand_bw adds a command and starts
 * playing it if no attack is already running. The start callback pops that command into the
 * "current" fields, which the bullet, pause and end callbacks then read. The end callback plays a
 * finishing effect and records it in a three-slot table, and LateUpdate walks that table each
 * frame to keep each effect on the actor until its time runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public class AttackMgr_bw : BaseBattleMgr_bw
{
    public int _attackLevel;
    public float _stuntAttackAddPercent;
    public float _magicAttackAddPercent;
    public float _physicsAttackAddPercent;
    /// <summary>
    /// When a caller sets this false, Attack drops a status-4 request that arrives during a
    /// status-4 action; every path shown here sets it back to true.
    /// </summary>
    public bool _appendAttack = true;

    /// <summary>
    /// Pending commands in arrival order, with index 0 started next; DestoryAll_bw sets it to null,
    /// and after that the queuing methods must not be called.
    /// </summary>
    private List<AttackCommandPo_bw> _attackCommandList = new List<AttackCommandPo_bw>();
    private BufferMgr_bw _bufferMgr;
    private EmitterControl _emitterMgr;
    private ActorObjectPojo_bw _actorPo;

    private EffectPojo_bw _currentEffectPo;
    private float _attackDamageNum;
    private float _attackAddDamageNum;
    private int _currentEmitterId;
    private int _currentEffectId;
    private int _currAttackType;
    private bool _ifAttackCheck;
    private bool _ifAttacking;
    /// <summary>
    /// Added to the actor's y position to give the end effect's drawing depth, so y 120 gives depth
    /// 150.
    /// </summary>
    private int _effecBuffertAddDepath = 30;
    /// <summary>
    /// Created on first use with three slots; a slot is free when it is null or when
    /// AttackEffectMoveEnd_bw has cleared its effect manager.
    /// </summary>
    private AttackEndEffectPojo_bw[] _attackEndEffectPoArrs;
    private bool _ifPause;
    /// <summary>
    /// Pause length in milliseconds; each started command replaces the 200 default with its own
    /// pause time.
    /// </summary>
    private float _totalPauseTime = 200;
    private float _currentPauseTime;
    /// <summary>
    /// Counts calls to Attack and is never reset here; while it is at most 1, CreateAttackBullet_bw
    /// forces pausing off.
    /// </summary>
    private int _count;

    /// <summary>
    /// End callback of the most recently started command; ActionEndHandler_bw calls it once and
    /// then clears it.
    /// </summary>
    AttackCommandPo_bw.PlayEndCallback _attackEndHandler;

    /// <summary>
    /// Stores the effect in the first free slot, reusing that slot's object if it has one. If all
    /// three slots are busy, the loop ends with length 3 and nothing is recorded, so
    /// AttackEffectMoveEnd_bw neither follows nor stops this effect.
    /// </summary>
    private void AddAttackEffect_bw(EffectMgr_bw mgr, EffectPojo_bw po, int direction)
    {
        if(mgr != null && po != null)
        {
            if (_attackEndEffectPoArrs == null)
            {
                _attackEndEffectPoArrs = new AttackEndEffectPojo_bw[3];
            }
            int length = 0;
            AttackEndEffectPojo_bw effectPo = null;
            for(length = 0; length < _attackEndEffectPoArrs.Length; length ++)
            {
                effectPo = _attackEndEffectPoArrs[length];
                if (effectPo == null)
                {
                    effectPo = new AttackEndEffectPojo_bw();
                }
                if(effectPo._effectMgr == null)
                {
                    break;
                }
            }
            if(effectPo == null)
            {
                effectPo = new AttackEndEffectPojo_bw();
            }
            if (length < _attackEndEffectPoArrs.Length)
            {
                effectPo._effectMgr = mgr;
                effectPo._beginTime = Game.GainServerTimeInMills_bw();
                // PlayTime is multiplied by 1000 so it can be compared with the millisecond server
                // clock; 1.5 gives 1500.
                effectPo._runTime = po.PlayTime * 1000;
                effectPo._effectPo = po;
                effectPo._direction = direction;
                _attackEndEffectPoArrs[length] = effectPo;
            }
        }
    }

    public void AddStopPointMoveAction_bw(Vector3 direction, float speed, Vector3 stop)
    {
        _actionMgr.AddStopPointMoveAction_bw(speed, direction, stop);
    }

	/// <summary>
	/// Returns the cached effect when its id matches, and otherwise asks the battle manager using
	/// _currentEffectId, which is also the only value the shown caller passes.
	/// </summary>
	private EffectPojo_bw GetEffectPo_bw(int effectId)
    {
        if (_currentEffectPo != null && effectId == _currentEffectPo.Id)
        {
            return _currentEffectPo;
        }
        return _battleMgr.GetEffectPoById_bw(_currentEffectId);
    }

    /// <summary>
    /// Preloads both bullets of an emitter. Ids of zero or less do nothing. The battle manager is
    /// found by the object name "BattleMgr" if it is not set yet; without it, the bullet overload
    /// does nothing.
    /// </summary>
    public void InitAttackBullet_bw(int emitterId)
    {
        if (emitterId > 0)
        {
            if (_emitterMgr == null)
            {
                _emitterMgr = new EmitterControl();
                _emitterMgr.Init();
            }
            EmitterPojo_bw eMitterPo = _emitterMgr.GetEmitterPo_bw(emitterId);
            if (eMitterPo != null)
            {
                if (_battleMgr == null)
                {
                    GameObject result = GameObject.Find("BattleMgr");
                    if (result != null)
                    {
                        _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
                    }
                }
                BulletPojo_bw bulletPojo = _emitterMgr.GetBullet1Po_bw(eMitterPo.Bullet_1);
                InitAttackBullet_bw(bulletPojo);
                bulletPojo = _emitterMgr.GetBullet2Po_bw(eMitterPo.Bullet_2);
                InitAttackBullet_bw(bulletPojo);
            }
        }
    }

    /// <summary>
    /// Fills in a missing effect name from the effect table, then asks the battle manager for the
    /// bullet manager of that name. The returned value is discarded, but the name written into po
    /// remains for later use.
    /// </summary>
    public void InitAttackBullet_bw(BulletPojo_bw po)
    {
        if (po != null && _battleMgr != null)
        {
            if (po.Effect_Name == null || po.Effect_Name == string.Empty)
            {
                EffectPojo_bw p = _battleMgr.GetEffectPoById_bw(po.Effect_Id);
                if (p != null)
                {
                    po.Effect_Name = p.Name;
                }
            }
            _battleMgr.GetBulletMgr_bw(po.Effect_Name);
        }
    }

    /// <summary>
    /// True only when the actor is closer than 50 units: a distance of 30 gives true and 50 gives
    /// false.
    /// </summary>
    public bool IfSetPositionOnce_bw(Vector3 position)
    {
        float distance = AttackRangeHandle_bw.GetDistance_bw(position, transform.position);
        if (distance < 50)
            return true;
        return false;
    }

    /// <summary>
    /// Drops every held reference and tears down the emitter control; afterwards the command queue
    /// is null rather than empty.
    /// </summary>
    public void DestoryAll_bw()
    {
        if (_attackEndEffectPoArrs != null)
        {
            for (int i = 0; i < _attackEndEffectPoArrs.Length; i++)
            {
                _attackEndEffectPoArrs[i] = null;
            }
            _attackEndEffectPoArrs = null;
        }
        if (_currentEffectPo != null)
        {
            _currentEffectPo = null;
        }
        if (_attackCommandList != null)
        {
            for (int j = 0; j < _attackCommandList.Count; j++)
            {
                _attackCommandList[j] = (AttackCommandPo_bw)null;
            }
            _attackCommandList.Clear();
            _attackCommandList = null;
        }
        if (_attackEndHandler != null)
        {
            _attackEndHandler = null;
        }
        if (_bufferMgr != null)
        {
            _bufferMgr = null;
        }
        if (_actorPo != null)
        {
            _actorPo = null;
        }
        if (_emitterMgr != null)
        {
            _emitterMgr.DestoryAll_bw();
            _emitterMgr = null;
        }
    }

    /// <summary>
    /// Fires the current command's emitter when the action manager signals it. A positive eid
    /// overrides which emitter is used. Nothing is created unless the started command had a
    /// positive emitter id, so a current id of 0 with eid 7 fires nothing.
    /// </summary>
    public void CreateAttackBullet_bw(int eid)
    {
        int direction = 1;
        if (_actionMgr.CurrentDirection().x < 0f)
        {
            direction = -1;
        }
        int emitterIdValue = _currentEmitterId;
        if (eid > 0)
        {
            emitterIdValue = eid;
        }
        if (_currentEmitterId > 0)
        {
            float distance = _actionMgr.GetAttackDisance_bw();
            if (_emitterMgr == null)
            {
                _emitterMgr = new EmitterControl();
                _emitterMgr.Init();
            }
            // Until Attack has been called at least twice, pausing stays off whatever the command
            // asked for.
            if (_count <= 1)
            {
                _ifPause = false;
            }
            // This manager is passed to the emitter only when pausing is on; otherwise that
            // argument is null.
            if (_ifPause)
            {
                _emitterMgr.AttackEmitterCreate_bw(SessionId, Target, _currAttackType, PlayerPojo, direction, emitterIdValue, -500f, base.transform.position.x, base.transform.position.y, base.transform.position.y, _attackLevel, _attackDamageNum, _attackAddDamageNum, distance, _ifAttackCheck, this, null);
            }
            else
            {
                _emitterMgr.AttackEmitterCreate_bw(SessionId, Target, _currAttackType, PlayerPojo, direction, emitterIdValue, -500f, base.transform.position.x, base.transform.position.y, base.transform.position.y, _attackLevel, _attackDamageNum, _attackAddDamageNum, distance, _ifAttackCheck, null, null);
            }
        }
    }

    /// <summary>
    /// Runs when the attack action finishes. It re-enables appending, discards commands still
    /// queued, plays the finishing effect at the actor, and then calls the started command's end
    /// callback.
    /// </summary>
    private void ActionEndHandler_bw()
    {
        _appendAttack = true;
        _ifAttacking = false;
        if (_attackCommandList != null)
        {
            _attackCommandList.Clear();
        }
        if (_currentEffectId > 0)
        {
            _currentEffectPo = GetEffectPo_bw(_currentEffectId);
            if (_currentEffectPo != null)
            {
                EffectMgr_bw mgr = _battleMgr.GetEffectMgr_bw();
                if (mgr != null)
                {
                    int direction = 1;
                    if (_actionMgr.CurrentDirection().x < 0f)
                    {
                        direction = -1;
                    }
                    // Places the effect 30 depth units beyond the actor's y, so it draws relative
                    // to the actor.
                    mgr.SetDepth_bw((int)gameObject.transform.position.y + _effecBuffertAddDepath);
                    mgr.PlayEffectAnimation_bw(_currentEffectPo.Name, _currentEffectPo.PlayTime + 1, _currentEffectPo.Drawing, direction, base.transform.position.x, base.transform.position.y);
                    // Positions the effect at once, so it does not appear at its previous spot for
                    // a frame before LateUpdate moves it.
                    SetAttackEffectPosition_bw(mgr, _currentEffectPo, direction);
                    // Tracking lets LateUpdate follow the actor and stop the effect once
                    // PlayTime*1000 ms of server time has passed.
                    AddAttackEffect_bw(mgr, _currentEffectPo, direction);
                }
            }
        }
        if (_attackEndHandler != null)
        {
            _attackEndHandler();
            _attackEndHandler = null;
        }
    }

    /// <summary>
    /// Sets up the emitter control and buffer manager before any command can arrive; Start and the
    /// command methods rely on them existing.
    /// </summary>
    private void Awake()
    {
        if (_emitterMgr == null)
        {
            _emitterMgr = new EmitterControl();
            _emitterMgr.Init();
        }
        if (_bufferMgr == null)
        {
            _bufferMgr = GetComponent<BufferMgr_bw>();
        }
        _appendAttack = true;
    }

    /// <summary>
    /// Unity calls only this Start, which hides the base one, so the base setup has to be run
    /// explicitly here.
    /// </summary>
    private void Start()
    {
        base.Start();
    }

    /// <summary>
    /// LateUpdate runs after the frame's Update calls, so tracked effects are placed at the actor's
    /// position for this frame.
    /// </summary>
    private void LateUpdate()
    {
        AttackEffectMoveEnd_bw();
    }

    /// <summary>
    /// Type 3 mixes 80% stunt with 20% physics. For example, Basis_8 100, stunt bonus 20.7
    /// (truncated to 20) and a 0.5 stunt percent give 120*1.5*0.8 = 144; Basis_4 50 with no physics
    /// bonus or percent adds 50*0.2 = 10, for 154. Type 2 is magic only, type 1 is physics only,
    /// and any other type gives 0.
    /// </summary>
    private float GetAttackDamage_bw(int type)
    {
        float result = 0f;
        if (type == 3)
        {
            result = (PlayerPojo.Basis_8 + (int)PlayerPojo._StuntAttackAdded) * (1 + _stuntAttackAddPercent) * 0.8f;
            result += (PlayerPojo.Basis_4 + (int)PlayerPojo._PhysicsAttackAdded) * (1 + _physicsAttackAddPercent) * 0.2f;
        }
        else
        {
            if (type == 2)
            {
                result = (PlayerPojo.Basis_6 + (int)PlayerPojo._MagicAttackAdded) * (1 + _magicAttackAddPercent);
            }
            else
            {
                if (type == 1)
                {
                    result = (PlayerPojo.Basis_4 + (int)PlayerPojo._PhysicsAttackAdded) * (1 + _physicsAttackAddPercent);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Unlike ClearAttackCommond_bw, this keeps the pause state and assumes the queue has not been
    /// destroyed.
    /// </summary>
    public void StopAttackCmd()
    {
        _attackCommandList.Clear();
        _ifAttacking = false;
    }

    /// <summary>
    /// Queues like Attack, but skips the _count increment and the _appendAttack check, and starts
    /// the action through the action manager's push method instead of PlayAttackAction_bw.
    /// </summary>
    public void PushAttackCommand_bw(int type, bool check, int status, string actionName, Vector3 direction, float distance, int endEffectId, int emitterId, int level, bool ifMove, BufferParamsPo_bw value1, BufferParamsPo_bw value2, BufferParamsPo_bw valu3, bool ifPause, float pauseTime, AttackCommandPo_bw.PlayStartCallback startHandler, AttackCommandPo_bw.PlayEndCallback endHandler)
    {
        AddAttackCommond_bw(type, check, status, actionName, direction, distance, endEffectId, emitterId, level, ifMove, value1, value2, valu3, ifPause, pauseTime, startHandler, endHandler);
        if (!_ifAttacking)
        {
            _ifAttacking = true;
            _actionMgr.PushAttackCommand_bw(actionName, status, direction, ifMove, ActionStartHandler_bw, CreateAttackBullet_bw, ActionEndHandler_bw);
        }
    }

    public void ClearAttackCommond_bw()
    {
        _ifAttacking = false;
        if (_attackCommandList != null)
        {
            _attackCommandList.Clear();
        }
        _currentPauseTime = 0;
        _ifPause = false;
    }

    /**
		 * 暂停动作的播放（也就是停住）。
		 */
    public void PauseAttack_bw()
    {
        // Pauses at most once per started command, because the start handler resets
        // _currentPauseTime to 0. The milliseconds are converted to seconds, so 200 becomes 0.2.
        if (_ifPause && _currentPauseTime == 0)
        {
            if (_actionMgr != null)
            {
                _currentPauseTime = _totalPauseTime;
                _actionMgr.ActionPause_bw(_currentPauseTime / 1000f);
            }
        }
    }

    /// <summary>
    /// Runs when an attack action starts and acts only in action statuses 4, 5 and 13. It pops the
    /// first command into the current fields that CreateAttackBullet_bw, PauseAttack_bw and
    /// ActionEndHandler_bw later read. Those callbacks therefore use whichever command was popped
    /// last.
    /// </summary>
    private void ActionStartHandler_bw()
    {
        if(_attackCommandList != null && _attackCommandList.Count > 0 && _actionMgr != null)
        {
            if(_actionMgr.CurrentActionStatus == 4 ||
                _actionMgr.CurrentActionStatus == 5 ||
                _actionMgr.CurrentActionStatus == 13)
            {
                if (_bufferMgr == null)
                {
                    _bufferMgr = GetComponent<BufferMgr_bw>();
                }
                AttackCommandPo_bw pop = _attackCommandList[0];
                _attackCommandList.Remove(pop);
                //创建出子弹/发射 的ID。为0则不创建子弹或者发射器。
                _currentEmitterId = pop._emitterId;
                // 攻击效果的ID
                _currentEffectId = pop._endEffectId;
                _ifAttackCheck = pop._check;
                _currAttackType = pop._type;
                _attackLevel = pop._level;
                // Lunges toward a stop point. For example, a move distance of 40, an attack
                // distance of 60 and 10 CartoonTree entries give dis 100 and speed 10. The stop
                // point is then x+100 when facing right or x-100 when facing left.
                if (pop._moveDistance > 0 && _actionMgr.CartoonTree.Length > 0)
                {
                    //攻击长度加上附加的距离
                    float dis = pop._moveDistance + _actionMgr.GetAttackDisance_bw();
                    float sp = dis / _actionMgr.CartoonTree.Length;
                    Vector3 pos = base.transform.position;
                    int dir = 1;
                    if (_actionMgr.CurrentDirection().x < 0)
                    {
                        dir = -1;
                    }
                    pos.x += dir * dis;
                    AddStopPointMoveAction_bw((Vector3)_actionMgr.CurrentDirection(), sp, pos);
                }
                _ifPause = pop._ifPause;
                _totalPauseTime = pop._pauseTime;
                //根据buffer数据创建buffer。
                if (_bufferMgr != null)
                {
                    _bufferMgr.CreateBuffer_bw(pop._value1);
                    _bufferMgr.CreateBuffer_bw(pop._value2);
                    _bufferMgr.CreateBuffer_bw(pop._value3);
                }
                // Kept so ActionEndHandler_bw can call it when this action finishes.
                _attackEndHandler = pop.AttackEndHandler;
                _currentPauseTime = 0;
                // Damage is fixed when the attack starts, so later stat changes do not affect this
                // attack's bullets.
                _attackDamageNum = GetAttackDamage_bw(pop._type);
                // The damage bonus is truncated to an int before Hurt is added, so 12.9 plus 5
                // gives 17.
                _attackAddDamageNum = (int)PlayerPojo._DamageAdded + PlayerPojo.Hurt;
                if (pop.AttackStartHandler != null)
                {
                    string currentState = _actionMgr.CartoonTreeState;
                    float distance = _actionMgr.GetAttackDisance_bw() + pop._moveDistance;
                    pop.AttackStartHandler(distance, currentState, pop._direction);
                }
                //播放该次攻击动画
                pop = null;
                // Starts the next queued command straight away with the same three callbacks. If
                // none is left, the attack is marked finished so the next Attack starts a new
                // action.
                if (_attackCommandList.Count > 0)
                {
                    pop = _attackCommandList[0];
                    _actionMgr.PlayAttackAction_bw(pop._actionName, pop._attackStatus, pop._direction, pop._ifMove, ActionStartHandler_bw, CreateAttackBullet_bw, ActionEndHandler_bw);
                }
                else
                {
                    _ifAttacking = false;
                }
            }
        }
    }

    /// <summary>
    /// Copies every argument into a new command and appends it to the end of the queue; nothing is
    /// validated here.
    /// </summary>
    private void AddAttackCommond_bw(int attackType, bool attackCheck, int attackStatus, string action, Vector3 direction, float distance, int endEffect, int emitterId, int level, bool ifMove, BufferParamsPo_bw value1, BufferParamsPo_bw value2, BufferParamsPo_bw value3, bool ifPause, float pauseTime, AttackCommandPo_bw.PlayStartCallback attackStartHandler, AttackCommandPo_bw.PlayEndCallback attackEndHandler)
    {
        AttackCommandPo_bw cop = new AttackCommandPo_bw();
        cop._ifMove = ifMove;
        cop._ifPause = ifPause;
        cop._pauseTime = pauseTime;
        cop._direction = direction;
        cop.AttackStartHandler = attackStartHandler;
        cop.AttackEndHandler = attackEndHandler;
        cop._actionName = action;
        cop._check = attackCheck;
        cop._moveDistance = distance;
        cop._value1 = value1;
        cop._value2 = value2;
        cop._value3 = value3;
        cop._type = attackType;
        cop._attackStatus = attackStatus;
        cop._endEffectId = endEffect;
        cop._emitterId = emitterId;
        cop._level = level;
        _attackCommandList.Add(cop);
    }

    /// <summary>
    /// Main entry for requesting an attack. The command is always queued unless the append check
    /// drops it, and the action starts only when no attack is running; otherwise the command waits
    /// for the start handler to chain it.
    /// </summary>
    public void Attack(int type, bool check, int status, string actionName, Vector3 direction, float distance, int endEffectId, int emitterId, int level, bool ifMove, BufferParamsPo_bw value1, BufferParamsPo_bw valu2, BufferParamsPo_bw value3, bool isPause, float pauseTime, AttackCommandPo_bw.PlayStartCallback startHandler, AttackCommandPo_bw.PlayEndCallback endHandler)
    {
        // The counter is raised before the drop check, so dropped requests also count toward
        // enabling pauses.
        _count++;
        if (!_appendAttack)
        {
            if (_actionMgr.CurrentActionStatus == 4)
            {
                if (status == 4)
                {
                    return;
                }
            }
        }
        _appendAttack = true;
        AddAttackCommond_bw(type, check, status, actionName, direction, distance, endEffectId, emitterId, level, ifMove, value1, valu2, value3, isPause, pauseTime, startHandler, endHandler);

        if (!_ifAttacking)
        {
            _ifAttacking = true;

            _actionMgr.PlayAttackAction_bw(actionName, status, direction, ifMove, ActionStartHandler_bw, CreateAttackBullet_bw, ActionEndHandler_bw);
        }
    }

    /// <summary>
    /// Stops each tracked effect whose run time has passed and frees its slot by clearing its
    /// manager; the rest follow the actor. For example, with a begin time of 10000 and a run time
    /// of 1500, the effect is moved at 11499 and stopped at 11500.
    /// </summary>
    private void AttackEffectMoveEnd_bw()
    {
        if (_attackEndEffectPoArrs != null)
        {
            AttackEndEffectPojo_bw[] array = _attackEndEffectPoArrs;
            foreach (AttackEndEffectPojo_bw po in array)
            {
                if (po != null && po._effectMgr != null)
                {
                    if (Game.GainServerTimeInMills_bw() - po._beginTime >= po._runTime)
                    {
                        po._effectMgr.Stop_bw();
                        po._effectMgr = null;

                    }
                    else
                    {
                        SetAttackEffectPosition_bw(po._effectMgr, po._effectPo, po._direction);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Starts at the actor's position and adds the named sprite part's offset, if one is found,
    /// plus the effect's own offset; x offsets are mirrored by direction. Facing left, a part x of
    /// 20 and Offset_X 10 shift x by -30.
    /// </summary>
    private void SetAttackEffectPosition_bw(EffectMgr_bw mgr, EffectPojo_bw po, int direction)
    {
        if (mgr != null)
        {
            Vector3 v = base.transform.position;
            if (po != null)
            {
                SpriteTransform t = null;
                if (po.Colligation != null && po.Colligation != string.Empty)
                {
                    t = _actionMgr.SpriteRender.GetSpriteTransform(po.Colligation);
                }
                if (t != null)
                {
                    v.x += direction * t.position.x;
                    v.y += t.position.y;
                }
                v.x += direction * po.Offset_X;
                v.y += po.Offset_Y;
            }
            mgr.gameObject.transform.position = v;
        }
    }
}
