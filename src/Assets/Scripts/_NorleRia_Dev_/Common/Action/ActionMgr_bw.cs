/*
 * Drives one 2D sprite actor's actions through an integer state machine, a command queue and
 * per-frame movement. Callers either start an action directly (move, attack, hit, knockback
 * flight, death flight, spawn) or queue a ModelComm_bw command. CommandProcess_bw runs the next
 * queued command only while _ifCommondProcessing is false, and the animation end handlers lower
 * that gate again. Movement comes from three places: Update applies straight moves (CommonMove)
 * and parabolic flights (JumpMove), LateUpdate applies attack and skill moves, and MoveHandler_bw
 * turns the animation's root-bone motion into world translation. Most steps go through
 * WalkTranslate_bw, which clamps them to the MoveArea_bw bounds and the camera and then re-sorts
 * depth by y. Update also shrinks the sprite as it rises on screen.
 */
using UnityEngine;
using System.Collections;
using System;
using EasyMotion2D;
using System.Collections.Generic;
public partial class ActionMgr_bw : MonoBehaviour
{
    //角色动作状态
    const int STATE_STANDING = 1;
    const int STATE_RUN = 2;
    const int STATE_MOVING = 3;
    /// <summary>
    /// PlayAttackAction_bw stores its attackType argument directly as the state, so callers pass
    /// STATE_ATTACKING or STATE_SKILL. Both states block CanMove, and a hit arriving in either
    /// state first closes the attack through AttackEndHandler.
    /// </summary>
    const int STATE_ATTACKING = 4;
    const int STATE_SKILL = 5;
    const int STATE_UNDER_ATTACK = 6;
    const int STATE_FLY_UNDER_ATTACK = 7;
    const int STATE_DEATHING = 8;
    const int STATE_INITING = 9;
    const int STATE_GAP_MOVE = 11;
    const int STATE_FLY_UNDER_ATTACK_MOVE = 12;
    const int STATE_STRUCK = 13;

    //移动方式
    const int MOVE_COMMON = 1;
    /// <summary>
    /// _actionType holds one of these, or 0 when no move is running. MOVE_COMMON moves in a
    /// straight line at _currentMoveSpeed along a unit direction. The two jump types instead
    /// integrate a velocity under the _addSpeed acceleration in JumpMove.
    /// </summary>
    const int MOVE_JUMP_UP = 2;
    const int MOVE_JUMP_DOWN = 3;

    //指令类型
    const int COMMAND_STOP = 1;
    /// <summary>
    /// Command codes stored under the "type" key of queued ModelComm_bw entries and dispatched by
    /// CommandProcess_bw.
    /// </summary>
    const int COMMAND_MOVE = 2;
    const int COMMAND_GAP_MOVE = 3;
    const int COMMAND_ATTACK = 4;
    const int COMMAND_UQ_SKILL = 5;
    const int COMMAND_UQ_SKILL_STOP = 6;
    const int COMMAND_UNDER_ATTACK = 7;
    const int COMMAND_DEATH_UNDER_ATTACK = 8;

    //边界检测的留空大小
    const int RANGE_CHECK_SIZE = 20;
    /// <summary>
    /// While falling in MOVE_JUMP_DOWN, being less than this distance above StopPoint.y counts as
    /// landed. JumpMove then unpauses and ends the flight, and ActionPause_bw refuses to pause.
    /// </summary>
    const float LAND_CHECK_SIZE = 10f;

    //以像素点为单位的移动速度、角色大小
    private FlyPo m_flyModel = new FlyPo();

    /// <summary>
    /// Target where the current move halts. When x and y equal DefaultStopPoint there is no target.
    /// The setter copies only x and y, so z keeps its previous value.
    /// </summary>
    Vector3 stopPoint = Vector3.zero;
    public Vector3 StopPoint
    {
        set
        {
            stopPoint.x = value.x;
            stopPoint.y = value.y;
            return;
        }
        get
        {
            return stopPoint;
        }
    }

    /// <summary>
    /// Compares x and y only; z is ignored. Callers test for the sentinel before calling
    /// SetStopRange, because that clamping would move -9999 into the move area.
    /// </summary>
    public bool CheckDefaultStopPoint_bw(Vector3 v)
    {
        if( v.x == DefaultStopPoint.x && v.y == DefaultStopPoint.y )
            return true;
        return false;
    }

    /// <summary>
    /// Set by GetValidWalkTranslateX and GetValidWalkTranslateY when they zero a step at the edge
    /// of the move area. CommonMove does not read these flags; it checks the returned values for 0
    /// instead.
    /// </summary>
    public bool _CheckWalkTranslateN0MoveX = false;
    public bool _CheckWalkTranslateN0MoveY = false;
    int indexd = 0;

    bool _ifStand = false;
    public bool _ifRangeCheck = true;
    /// <summary>
    /// Largest scale reduction. At the top of the move area UpdateScale renders at Scale minus 0.1,
    /// and at the bottom it renders at Scale.
    /// </summary>
    public const float m_Scale = 0.1f;
    /// <summary>
    /// Vertical span of the move area, used by UpdateScale. The value 500 means "not yet computed":
    /// YDis replaces it with TopMax minus BottomMax once _moveArea exists.
    /// </summary>
    private float m_yDis = 500f;
    private float m_fInitScale = GameCityMgr_bw.PlayerScale;  //这个参数控制玩家整体缩放比例，单个玩家和怪物的比例已改过。
    /// <summary>
    /// Sentinel meaning "no stop point". It is assigned after every arrival and before most new
    /// moves.
    /// </summary>
    public static Vector3 DefaultStopPoint = new Vector3(-9999, -9999, 0);
    /// <summary>
    /// Facing: 1 is right, -1 is left. CurrentDirection maps it to the scale vectors, treating 0 as
    /// right, and MoveHandler_bw multiplies the root-motion x by it.
    /// </summary>
    int _currentDirection = 1;

    public MoveArea_bw _moveArea;
    private NearMapArea_bw _nearArea;

    public int _currentActionState = STATE_STANDING; //角色当前动作状态

    /// <summary>
    /// Set when the hit or death animation has ended. If a jump is still running at that moment,
    /// the end handler returns early, and FlyEnd checks this flag to run the handler again on
    /// landing.
    /// </summary>
    bool _beAttackedEndHandler = false;
    public delegate void PlayEndCallback();
    /// <summary>
    /// Receives the animation event's intParameter from AttackHandler, or 0 when the event is null.
    /// </summary>
    public delegate void AttackEndCallback(int emitteId);
    /// <summary>
    /// _actionBeginCallback fires in ActionBeginHandler_bw. _actionEndCallback fires from the
    /// attack, hit and init end handlers. _actionDeathCallback fires only from DeathEndHandler_bw.
    /// </summary>
    private PlayEndCallback _actionBeginCallback;
    private PlayEndCallback _actionEndCallback;
    private PlayEndCallback _actionDeathCallback;
    private AttackEndCallback _attackEndCallback;

    /// <summary>
    /// _ifCheckCameraRange enables CameraRangeCheck_bw for death flights. _hasCheckCameraRange is
    /// set at the first correction, and further checks are skipped while it stays true.
    /// </summary>
    public bool _ifCheckCameraRange = false;
    public bool _hasCheckCameraRange = false;

    /// <summary>
    /// Range-check flag that FlyUnderAttack passes on to Fly.
    /// </summary>
    public bool _ifCheckFlyRange = false;

    /// <summary>
    /// Idle state restored after actions; DefaultAction can replace it. InitEndHandler uses the
    /// literal "stand" instead.
    /// </summary>
    private string _defaultAnimationName = "stand";
    string _cartoonTreeName = string.Empty;

    AudioSource _audioSource = null;
    BattleScreenShake_bw _screenShake;
    private int _actorId;
    /// <summary>
    /// Units per second for MOVE_COMMON moves. CommonMove and LateUpdate multiply it by the unit
    /// direction and by deltaTime.
    /// </summary>
    float _currentMoveSpeed = 300.0f;
    bool _ifMoving = false;
    /// <summary>
    /// Position where the last Fly started. FlyDown lands at its y when no stop is given, and
    /// MoveHandler_bw keeps the shadow at that y during jumps.
    /// </summary>
    Vector3 _originalPosition = Vector3.zero;
    /// <summary>
    /// Last state name requested by callers. PlayActionAnimation_bw skips ChangeState when asked
    /// for this same name, so callers clear it to empty when the next identical request must switch
    /// again.
    /// </summary>
    string _currentAnimationName;

    /// <summary>
    /// Bones looked up by name in AddMoveHandler_bw: the root for root motion, plus the shadow and
    /// afterimage bones that are offset to compensate.
    /// </summary>
    SpriteTransform _rootTrans;
    SpriteTransform _shadowTrans;
    SpriteTransform _blurTrans;

    CartoonTreeInstance_bw _cartoonTree;
    SpriteRenderer _spriteRender;

    /// <summary>
    /// Direction of travel. For MOVE_COMMON this is a unit vector. During jumps the fly code stores
    /// velocities in units per second here instead. SetDirection_bw overwrites both values on every
    /// call with a nonzero argument.
    /// </summary>
    public float _currentXDirection = 0.0f;
    public float _currentYDirection = 0.0f;

    int _actionType = 0;
    /// <summary>
    /// Flight time accumulated by JumpMove; reset to 0 at the start of every move.
    /// </summary>
    float _currentTime = 0.0f;
    /// <summary>
    /// Number of sounds AudioHandler has played in the current animation state. It is reset when
    /// CartoonTreeState changes and capped by the event's intParameter.
    /// </summary>
    int _currentAudioCount = 0;
    /// <summary>
    /// Loaded by DownLoadRunClipCallback. While in STATE_FLY_UNDER_ATTACK it replaces the clip
    /// carried by the sound event.
    /// </summary>
    AudioClip _runAudioClip = null;
    /// <summary>
    /// Loaded by DownLoadCalllAudioCallback. MusicRandomPlay_bw picks one of them by the Cut_01 to
    /// Cut_04 state names.
    /// </summary>
    AudioClip _callAudioClip1, _callAudioClip2, _callAudioClip3, _callAudioClip4 = null;

    /// <summary>
    /// Used as the SpriteRenderer localScale. An x of -1 mirrors the sprite so it faces left.
    /// </summary>
    Vector2 _leftDirection = new Vector2(-1, 1);
    Vector2 _rightDirection = new Vector2(1, 1);

    private Camera2D _camera2D;

    /// <summary>
    /// When set, the GameObject is destroyed as soon as a straight move reaches its stop or a
    /// flight lands.
    /// </summary>
    public bool _destoryWhenArrtive = false;

    bool _ifAttacking = false;

    /// <summary>
    /// True while MoveHandler_bw is registered for the animation's position updates. It keeps
    /// AddMoveHandler_bw from registering the handler twice.
    /// </summary>
    private bool _ifRegisMoveHandler = false;
    /// <summary>
    /// Root bone position at the last MoveHandler_bw call. The change from this value is the
    /// current frame's root motion.
    /// </summary>
    float _lastRootPositionX = 0.0f;
    float _lastRootPositionY = 0.0f;

    /// <summary>
    /// FIFO queue of ModelComm_bw commands, created lazily. Every Push*Command_bw method that
    /// queues clears it first, so through them at most one command waits. PushCommand on its own
    /// only appends.
    /// </summary>
    System.Collections.ArrayList _commondList = null;
    /// <summary>
    /// The command most recently popped by CommandProcess_bw.
    /// </summary>
    ModelComm_bw _commonPoList = null;
    /// <summary>
    /// Gate for CommandProcess_bw: while it is true, queued commands wait. Attacks, hits and moves
    /// with a stop point raise it, and their end handlers or arrival lower it.
    /// </summary>
    bool _ifCommondProcessing = false;

    long _sessionId = 0;//for test.

    /// <summary>
    /// Set after the first successful tree Start in LoadCartoonTree_bw.
    /// </summary>
    bool _ifCartoonTreeLoaded = false;

    /// <summary>
    /// Copied from PlayAttackAction_bw's isMove argument. Skill move and stop commands only move
    /// the actor while it is set, and Update keeps rescaling during STATE_SKILL only when it is
    /// set.
    /// </summary>
    bool _ifSkillMove = false;

    /// <summary>
    /// Turns on the LateUpdate movement used during attacks and skills. AddStopPointMoveAction_bw
    /// sets it. It is cleared at action begin and end, and when the stop point is reached.
    /// </summary>
    bool _ifMoveInLastUpdate = false;

    /// <summary>
    /// When true, depth comes from NearMapArea_bw. When false, the raw y is used, until Update sees
    /// y above 0 and sets the flag back to true.
    /// </summary>
    bool _limitDepth = true;

    /// <summary>
    /// Per-axis flags for JumpMove. An axis is switched off once it reaches StopPoint or the floor,
    /// and then stops integrating for the rest of the flight.
    /// </summary>
    bool _ifFlyMoveXDirection = true;
    bool _ifFlyMoveYDirection = true;

    /// <summary>
    /// Vertical acceleration for jumps, in units per second squared; a negative value pulls
    /// downward.
    /// </summary>
    float _addSpeed = 0.0f;

    float _arabolaCenter = 0.0f;

    /// <summary>
    /// Apex height computed by FlyTop: the start y plus the flight height.
    /// </summary>
    float _yMaxHeight = 0.0f;

    /// <summary>
    /// Controls whether ActionPause_bw may pause. FlyEnd clears it, and the hit, death and
    /// fall-landing paths set it back.
    /// </summary>
    bool _ifCanPause = true;

    /// <summary>
    /// Animation state in which AudioHandler last played a sound. A different current state resets
    /// the per-state play count.
    /// </summary>
    string _currentCartoonTreeName = null;

    #region FlyPo
    /// <summary>
    /// Argument record for one knockback or jump flight, filled by Fly and read back when the
    /// falling half starts.
    /// </summary>
    public class FlyPo
    {
        public string m_action;
        public bool m_rangecheck;
        public int m_time;
        public int m_width;
        public int m_height;
        public int m_attackDir;
        public bool m_changeDir;
        public Vector3 m_stopVector;
    }

    #endregion

    #region ActionOption
    /// <summary>
    /// 跨地图前的行走动作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="direction"></param>
    public void PlayGapMoveAction_bw(string action, Vector3 direction)
    {
        // Plays the action facing the given direction without moving: _ifMoving is false, no stop
        // point is set and the queue is emptied. The end callback is not fired here.
        CommonEndHandler();
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;
        }

        _addSpeed = 0;

        _ifCommondProcessing = true;
        if (_commondList != null)
        {
            _commondList.Clear();
        }

        _ifMoving = false;

        PlayActionAnimation_bw(action, null, null);
        _currentAnimationName = action;

        float x = direction.x;
        float y = direction.y;

        SetDirection_bw(x, y);

        _currentActionState = STATE_GAP_MOVE;

        _ifCommondProcessing = false;
    }

    /// <summary>
    /// 任务获胜时直接执行结束回调
    /// </summary>
    /// <param name="action"></param>
    /// <param name="direction"></param>
    public void PlayWinAction_bw(string action, Vector3 direction, PlayEndCallback endHandler)
    {
        // Plays no animation; only invokes the callback, if one is given, right away.
        if( endHandler != null )
            endHandler();
    }

    /// <summary>
    /// 动作结束公用方法
    /// </summary>
    void CommonEndHandler_bw()
    {
        // Fires the end callback without clearing it, unlike AttackEndHandler, which fires and
        // then clears.
        if (_actionEndCallback != null)
        {
            _actionEndCallback();
        }
    }

    /// <summary>
    /// Animation event handler. The event's object parameter is expected to be a ScreenShakeAsset;
    /// any other type becomes null and ScreenShake then ignores it.
    /// </summary>
    void ScreenShakeHandler(SpriteAnimationEvent evt)
    {
        if (_screenShake != null)
        {
            ScreenShakeAsset asset = evt.objectReferenceParameter as ScreenShakeAsset;
            ScreenShake(asset);
        }
    }

    public void ScreenShake(ScreenShakeAsset asset)
    {
        // Assigns the asset, starts the camera shake and triggers device vibration through
        // PluginMgr. The string overload below does not vibrate.
        if (_screenShake != null && asset != null)
        {
            _screenShake._res = asset;
            _screenShake.Shake_bw();
            Singleton<PluginMgr>.Instance.VibratorBig();
        }
    }

    /// <summary>
    /// 技能状态，准备时仅播放动作，不移动
    /// </summary>
    /// <param name="direction"></param>
    public void PlaySkillStandAction_bw(Vector3 direction)
    {
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
        _addSpeed = 0;

        // Only a moving skill halts in place here and turns to the given direction. In any other
        // case the skill counts as over: the next queued command runs, or the actor drops to
        // standing by calling ChangeState directly, which bypasses PlayActionAnimation_bw's
        // same-name check.
        if (CurrentActionStatus == STATE_SKILL && _ifSkillMove)
        {
            Debug.Log("PlaySkillStandAction_bw......");
            _ifMoving = false;
            float x = direction.x;
            float y = direction.y;

            SetDirection_bw(x, y);
        }
        else
        {
            if (_commondList != null && _commondList.Count > 0)
            {
                CommandProcess_bw();
            }
            else
            {
                _currentActionState = STATE_STANDING;
                _currentAnimationName = string.Empty;
                _cartoonTree.ChangeState(_defaultAnimationName, null, null);
                SetDirection_bw(CurrentDirection().x, CurrentDirection().y);
            }
        }
        
    }

    /// <summary>
    /// 技能状态，开始移动
    /// </summary>
    /// <param name="speed"></param>
    /// <param name="direction"></param>
    /// <param name="stop"></param>
    public void PlaySkillMoveAction_bw(float speed, Vector3 direction, Vector3 stop)
    {
        // Acts only during a moving skill. Otherwise it behaves like the skill stop: it runs a
        // queued command or returns to idle.
        if (CurrentActionStatus == STATE_SKILL && _ifSkillMove)
        {
            if (SpriteRender != null)
            {
                SpriteRender.visible = true;

            }
            
            _currentMoveSpeed = speed;
            _addSpeed = 0;

            float x = direction.x;
            float y = direction.y;

            // Reset first, so a default stop leaves the skill move without a target.
            StopPoint = DefaultStopPoint;

            if (!CheckDefaultStopPoint_bw(stop))
            {
                // With a stop, the direction is recomputed as the unit vector toward the clamped
                // stop. Example: from (0,0) to a stop at (30,40) the length is 50, giving the
                // direction (0.6, 0.8). If the actor already stands on the stop, the length is 0,
                // x and y are 0, and SetDirection_bw ignores them and keeps the previous
                // direction.
                StopPoint = SetStopRange(stop);

                float valueX = StopPoint.x - this.transform.position.x;
                float valueY = StopPoint.y - this.transform.position.y;
                float v = (float)Math.Sqrt(valueX * valueX + valueY * valueY);
                x = v == 0 ? 0 : valueX / v;
                y = v == 0 ? 0 : valueY / v;
                _ifCommondProcessing = true;
            }
            else
            {
                // Without a stop, a waiting command takes precedence and runs first. This call
                // then still applies the direction and sets _ifMoving.
                if (_commondList != null && _commondList.Count > 0)
                {
                    _ifCommondProcessing = false;
                    CommandProcess_bw();
                }
            }

            SetDirection_bw(x, y);

            // Facing follows the sign of the requested direction's x, not the vector toward the
            // stop. An x of 0 keeps the current facing.
            if (direction.x > 0)
            {
                _currentDirection = 1;
            }
            else if (direction.x < 0)
            {
                _currentDirection = -1;
            }

            _ifMoving = true;
        }
        else
        {
            if (_commondList != null && _commondList.Count > 0)
            {
                CommandProcess_bw();
                return;
            }
            _currentActionState = STATE_STANDING;
            _currentAnimationName = string.Empty;
            _cartoonTree.ChangeState(_defaultAnimationName, null, null);
            SetDirection_bw(CurrentDirection().x, CurrentDirection().y);
        }
    }

    /// <summary>
    /// 强制站立
    /// </summary>
    /// <param name="action"></param>
    /// <param name="direction"></param>
    public void PlayForceStandAction_bw(string action, Vector3 direction)
    {
        // Stops root motion, returns to the given standing animation and empties the queue. The
        // gate is left open so that later commands can run.
        RemoveMoveHandler_bw();
        CommonEndHandler();
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
        _addSpeed = 0;

        _ifMoving = false;

        PlayActionAnimation_bw(action, null, null);
        _currentAnimationName = action;

        float x = direction.x;
        float y = direction.y;

        SetDirection_bw(x, y);

        _currentActionState = STATE_STANDING;

        _ifCommondProcessing = false;

        if (_commondList != null)
            _commondList.Clear();
    }

    /// <summary>
    /// 播放站立状态动作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="direction"></param>
    public void PlayStandAction_bw(string action, Vector3 direction)
    {
        // Plain stand, facing the given direction. The queue is emptied and the gate ends open.
        CommonEndHandler();
        RemoveMoveHandler_bw();
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
        _addSpeed = 0;

        _ifCommondProcessing = true;
        if (_commondList != null)
        {
            _commondList.Clear();
        }

        _ifMoving = false;

        // PlayActionAnimation_bw skips the switch when action equals _currentAnimationName, so
        // standing again under the same name keeps the animation that is running.
        PlayActionAnimation_bw(action, null, null);
        _currentAnimationName = action;

        float x = direction.x;
        float y = direction.y;

        SetDirection_bw(x, y);

        _currentActionState = STATE_STANDING;

        _ifCommondProcessing = false;
    }

    /// <summary>
    /// 创建角色被攻击移动指令
    /// </summary>
    /// <param name="ifCheck"></param>
    /// <param name="changeDirection"></param>
    /// <param name="speed"></param>
    /// <param name="attackDirection"></param>
    /// <param name="stop"></param>
    private void PlayUnderAttackMoveAction_bw(bool ifCheck, bool changeDirection, float speed, int attackDirection, Vector3 stop)
    {
        // Sets up the knockback slide for a hit. It always ends by re-registering root motion, so
        // the hit animation's own motion also moves the actor.
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
        _addSpeed = 0;

        // Zeroed so that SetDirection_bw below receives a y of 0. With changeDirection the actor
        // faces along attackDirection while attacking and against it otherwise. An attackDirection
        // of 0 gives (0,0), which SetDirection_bw ignores.
        _currentXDirection = _currentYDirection = 0.0f;

        StopPoint = DefaultStopPoint;

        if (changeDirection)
        {
            if (CurrentActionStatus == STATE_ATTACKING){
                SetDirection_bw(attackDirection, _currentYDirection);
            }
            else{
                SetDirection_bw(attackDirection * -1, _currentYDirection);
            }
        }
        else{
            SetDirection_bw(CurrentDirection().x, _currentYDirection);
        }

        // A stop point gives a unit direction toward it, clamped into the move area when ifCheck
        // is true. Without a stop, the direction stays the horizontal facing set above, so the
        // slide is a flat push.
        if (!CheckDefaultStopPoint_bw(stop))
        {
            if(ifCheck)
                StopPoint = SetStopRange(stop);
            else
                StopPoint = stop;

            float valueXStop = StopPoint.x - this.transform.position.x;
            float valueYStop = StopPoint.y - this.transform.position.y;
            float v = (float)Math.Sqrt(valueXStop * valueXStop + valueYStop * valueYStop);
            _currentXDirection = v == 0 ? 0 : valueXStop / v;
            _currentYDirection = v == 0 ? 0 : valueYStop / v;
        }

        // A speed of 0 leaves the actor in place. Any other speed starts a MOVE_COMMON slide that
        // Update drives.
        _currentMoveSpeed = speed;
        _ifMoving = false;
        if (_currentMoveSpeed != 0){
            _ifMoving = true;
        }
       
        _currentTime = 0.0f;

        _actionType = MOVE_COMMON;

        RemoveMoveHandler_bw();
        AddMoveHandler_bw();
    }
    #endregion

    /// <summary>
    /// 击飞动作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="rangeCheck"></param>
    /// <param name="time"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="attackDir"></param>
    /// <param name="changeDir"></param>
    /// <param name="stop"></param>
    void Fly(string action, bool rangeCheck, int time, int width, int height, int attackDir, bool changeDir, Vector3 stop)
    {
        // Stores the whole flight, then starts the rising half with half the time and half the
        // width but the full height. The falling half later reuses the stored values, halved the
        // same way.
        m_flyModel.m_action = action;
        m_flyModel.m_rangecheck = rangeCheck;
        m_flyModel.m_time = time;
        m_flyModel.m_width = width;
        m_flyModel.m_height = height;
        m_flyModel.m_attackDir = attackDir;
        m_flyModel.m_changeDir = changeDir;
        m_flyModel.m_stopVector = stop;

        // Marks the ground line: FlyDown lands at this y and the shadow is held there.
        _originalPosition = transform.position;
        FlyTop(m_flyModel.m_rangecheck, m_flyModel.m_time/2, m_flyModel.m_width/2, m_flyModel.m_height, m_flyModel.m_attackDir, m_flyModel.m_changeDir, m_flyModel.m_stopVector);
    }

    void FlyTop(bool rangeCheck, int time, int width, int height, int attackDir, bool changeDir, Vector3 stop)
    {
        _ifMoving = false;
        _beAttackedEndHandler = false;
        // A time of 0 or less aborts with _ifMoving false, so no flight takes place.
        if (time <= 0)
            return;

        float second = time / 1000.0f;
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
        _ifFlyMoveXDirection = true;
        _ifFlyMoveYDirection = true;

        _addSpeed = 0;

        //x轴移动先判断方向在设置移动速度
        if (changeDir)
            SetDirection_bw(-1 * attackDir, 1);

        StopPoint = DefaultStopPoint;
        // A given stop is used only when it lies before the start x plus half the width in the
        // attack direction; otherwise the target is the start shifted by attackDir times width and
        // raised by height. Example: attackDir 1, x 100, width 80: a stop at x 120 is used because
        // 120 is below 140, while a stop at x 200 is replaced by (180, y plus height).
        if(!CheckDefaultStopPoint_bw(stop))
        {
            if (attackDir >= 0 && transform.position.x + (width / 2) > (stop.x))
                StopPoint = stop;
            else if (attackDir < 0 && transform.position.x + (width / 2) < (stop.x))
                StopPoint = stop;
            else
            {
                Vector3 attackerDirection = transform.position;
                attackerDirection.x += (attackDir * width);
                attackerDirection.y += height;
                StopPoint = attackerDirection;
            }
           
        }
        else
        {
            Vector3 attackerDirection = transform.position;
            attackerDirection.x += (attackDir * width);
            attackerDirection.y += height;

            StopPoint = attackerDirection;
        }

        if (rangeCheck)
            StopPoint = SetStopRange(StopPoint);

        _currentXDirection = _currentYDirection = 0.0f;

        // Default acceleration when height is 0; the y velocity then stays 0.
        _addSpeed = -10f;

        _yMaxHeight = transform.position.y + height;

        if (width > 0)
        {
            // Example: Fly passes time 500 ms of a 1000 ms flight, so second is 0.5. With a width
            // of 40 (half of 80) and attackDir 1, the x velocity is 40 / 0.5 + 5 = 85.
            _currentXDirection = attackDir * (width / second + 5);//速度根据时间和距离，时间越短距离越长速度越快
        }

        if (height > 0)
        {
            // Chosen so the rise peaks exactly at the given height when the time runs out.
            // Example: height 100 and second 0.5 give an acceleration of -800 and a starting y
            // velocity of 400. That rises 400 × 0.5 − 800 × 0.25 / 2 = 100 before the velocity
            // reaches 0.
            _addSpeed = -2f * height / (second * second);
            _currentYDirection = -1f * _addSpeed * second;//y轴速度根据时间，这个根据路线需求，根据时间和距离制定不同路线需求
        }

        // Movement is switched on only when both velocities are nonzero. A purely vertical or
        // purely horizontal flight leaves _ifMoving false.
        if (_currentXDirection != 0 && _currentYDirection != 0)
        {
            _ifMoving = true;
        }

        _actionType = MOVE_JUMP_UP;

        _currentTime = 0.0f;

        // Added without removing first; AddMoveHandler_bw itself removes any existing
        // registration.
        AddMoveHandler_bw();
    }

    /// <summary>
    /// Runs when the death animation ends, and again from FlyEnd. While a jump is still running, it
    /// only records that the animation ended, so that FlyEnd can finish the work on landing.
    /// </summary>
    public void DeathEndHandler_bw()
    {
        _beAttackedEndHandler = true;
        if (_ifMoving)
        {
            if (_actionType == MOVE_JUMP_UP || _actionType == MOVE_JUMP_DOWN)
                return;
        }

        //击飞结束的时候关掉画面范围检测，防止在相机撤回时把玩家留在怪的位置
        _ifCheckCameraRange = false;

        _ifCanPause = true;

        if (_actionDeathCallback != null)
        {
            _actionDeathCallback();
        }

        // CommonEndHandler does not fire _actionEndCallback; only the death callback has been
        // invoked here.
        CommonEndHandler();
    }

    

    public void PlayAttackAction_bw(string action, int attackType, Vector3 direction, bool isMove,
        PlayEndCallback beginHandler, AttackEndCallback attackHandler, PlayEndCallback endHandler)
    {
        // Starts an attack or skill: the queue is cleared, the callbacks are stored and the state
        // is set to attackType. The start trigger (ActionBeginHandler_bw) registers root motion.
        // The end trigger (AttackEndHandler) returns the actor to standing and fires endHandler.
        _ifMoving = false;
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        } 
        _ifCheckCameraRange = false;
        _addSpeed = 0;
        if (_commondList != null)
        {
            _commondList.Clear();
        }
        _actionBeginCallback = beginHandler;
        _attackEndCallback = attackHandler;
        _actionEndCallback = endHandler;

        _ifSkillMove = isMove;

        SetDirection_bw(direction.x, direction.y);

        _currentAnimationName = string.Empty;
        _currentActionState = attackType;

        _actionType = MOVE_COMMON;

        // Queued commands are held until AttackEndHandler lowers this gate.
        _ifCommondProcessing = true;
        PlayActionAnimation_bw(action, ActionBeginHandler_bw, AttackEndHandler);

        MusicRandomPlay_bw();
    }

    /// <summary>
    /// Start trigger of an attack animation. It clears any stop point and any LateUpdate motion,
    /// then re-registers MoveHandler_bw so the new animation's root motion moves the actor.
    /// </summary>
    public void ActionBeginHandler_bw()
    {
        StopPoint = DefaultStopPoint;
        _ifMoveInLastUpdate = false;
        RemoveMoveHandler_bw();
        AddMoveHandler_bw();

        if (_actionBeginCallback != null)
        {
            _actionBeginCallback();
        }
   
    }

    /// <summary>
    /// Pre-creates count effect nodes on the cartoon tree; a count of 0 or less creates none.
    /// </summary>
    public void InitActionSpecialEffect_bw(int count)
    {
        for (int i = 0; i < count; i++)
        {
            CartoonTree.CreateEffectNode();
        }
    }
    public void BeAttacked_bw(string action, float speed, int attackDir, Vector3 stop, bool changeDir, PlayEndCallback endHandler)
    {
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        } 
        _ifMoving = false;

        _addSpeed = 0;

        // Order matters. The queue is cleared before AttackEndHandler runs, so closing the
        // interrupted attack fires its end callback but starts no queued command. Only after that
        // is the hit's own endHandler stored.
        CommonEndHandler();
        if (_commondList != null)
            _commondList.Clear();

        //这里需要注意，要是被攻击时再将角色状态置为被击，需要在gamelogic中改变failureState的status状态
        if (CurrentActionStatus == STATE_ATTACKING || CurrentActionStatus == STATE_SKILL)
        {
            AttackEndHandler();
        }

        _actionEndCallback = endHandler;

        _beAttackedEndHandler = false;

        // Makes BeAttackedEndHandler return the actor to the idle state when the hit ends.
        IfStand = true;
        PlayActionAnimation_bw(action, null, BeAttackedEndHandler);
        // Cleared after the switch, so the next identical hit request switches the animation
        // again.
        _currentAnimationName = string.Empty;


        PlayUnderAttackMoveAction_bw(true, changeDir, speed, attackDir, stop);

        _currentActionState = STATE_UNDER_ATTACK;

        // Queued commands wait until BeAttackedEndHandler lowers the gate.
        _ifCommondProcessing = true;
        
    }

    /// <summary>
    /// Same as BeAttacked_bw, but it unpauses the tree first and ends in
    /// STATE_FLY_UNDER_ATTACK_MOVE. When the hit animation ends, or when the slide arrives in
    /// CommonMove, BeAttackedEndHandler sees that state and starts the falling half from
    /// m_flyModel.
    /// </summary>
    public void FlyUnderAttackMove(string action, float speed, int attackDir, Vector3 stop, bool changeDir, PlayEndCallback endHandler)
    {
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        } 
        _ifMoving = false;

        _addSpeed = 0;

        UnPause();

        CommonEndHandler();
        if (_commondList != null)
            _commondList.Clear();

        //这里需要注意，要是被攻击时再将角色状态置为被击，需要在gamelogic中改变failureState的status状态
        if (CurrentActionStatus == STATE_ATTACKING || CurrentActionStatus == STATE_SKILL)
        {
            AttackEndHandler();
        }

        _actionEndCallback = endHandler;

        _beAttackedEndHandler = false;

        IfStand = true;
        PlayActionAnimation_bw(action, null, BeAttackedEndHandler);
        _currentAnimationName = string.Empty;


        PlayUnderAttackMoveAction_bw(true, changeDir, speed, attackDir, stop);

        _currentActionState = STATE_FLY_UNDER_ATTACK_MOVE;

        _ifCommondProcessing = true;
    }

    /// <summary>
    /// Starts the falling half of a knocked-up hit. The time and width passed in are already
    /// halved. It binds the hit animation's end to BeAttackedEndHandler, so the end is deferred
    /// while the fall is running.
    /// </summary>
    public void FlyUnderAttackDown(string action, bool checkRange, int time, int width, int height, int attackDir, bool changeDir, Vector3 stop)
    {
        _addSpeed = 0;

        //这里需要注意，要是被攻击时再将角色状态置为被击，需要在gamelogic中改变failureState的status状态
        if (CurrentActionStatus == STATE_ATTACKING || CurrentActionStatus == STATE_SKILL)
        {
            AttackEndHandler();
        }

        _beAttackedEndHandler = false;
        PlayActionAnimation_bw(action, null, BeAttackedEndHandler);
        FlyDown(action, checkRange, time, width, height, attackDir, changeDir, stop);
        _currentActionState = STATE_FLY_UNDER_ATTACK;
        _ifCommondProcessing = true;
    }
    

    /// <summary>
    /// Full knockback flight. It stores endHandler, plays the hit animation bound to
    /// BeAttackedEndHandler and runs Fly with _ifCheckFlyRange. If the flight is still moving when
    /// the animation ends, the hit's end is deferred until landing.
    /// </summary>
    public void FlyUnderAttack(string action, int time, int width, int height, int attackDir, bool changeDir, Vector3 stop, PlayEndCallback endHandler)
    {
        CommonEndHandler();
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        } 
        _addSpeed = 0;

        //这里需要注意，要是被攻击时再将角色状态置为被击，需要在gamelogic中改变failureState的status状态
        if (CurrentActionStatus == STATE_ATTACKING || CurrentActionStatus == STATE_SKILL)
            AttackEndHandler();

        _actionEndCallback = endHandler;

        _beAttackedEndHandler = false;
        IfStand = true;

        PlayActionAnimation_bw(action, null, BeAttackedEndHandler);
        // Unlike BeAttacked_bw, the name is kept. FlyDown therefore re-registers the move handler
        // only when it is given a different action.
        _currentAnimationName = action;

        
        Fly(action, _ifCheckFlyRange, time, width, height, attackDir, changeDir, stop);

        _currentActionState = STATE_FLY_UNDER_ATTACK;

        _ifCommondProcessing = true;
    }

    void FlyDown(string action, bool rangeCheck, int time, int width, int height, int attackDir, bool changeDir, Vector3 stop)
    {
        _ifMoving = false;
        _beAttackedEndHandler = false;
        if (time <= 0)
            return;

        float second = time / 1000.0f;
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
        _ifFlyMoveXDirection = true;
        _ifFlyMoveYDirection = true;

        _addSpeed = 0;

        if (changeDir)
            SetDirection_bw(-1 * attackDir, 1);

        // A given stop is used as it is. Otherwise the landing point is the current x shifted by
        // attackDir times width, at the y of _originalPosition, which puts the actor back on the
        // line it rose from.
        StopPoint = DefaultStopPoint;
        if (!CheckDefaultStopPoint_bw(stop))
        {
            StopPoint = stop;
        }
        else
        {
            Vector3 attackerDirection = transform.position;
            attackerDirection.x += (attackDir * width);
            attackerDirection.y = _originalPosition.y;

            StopPoint = attackerDirection;
        }
        if(rangeCheck)
            StopPoint = SetStopRange(StopPoint);

        _currentXDirection = 0.0f;

        _addSpeed = 10f;
       
       _currentYDirection = 0.0f;
        
        if (width > 0)
        {
            _currentXDirection = attackDir * (width / second + 5);
        }

        if (height > 0)
        {
            // The same magnitude of acceleration as the rise, starting from a y velocity of 0, so
            // the actor falls height units in second seconds. Example: height 100 and second 0.5
            // give -800, and 0.5 × 800 × 0.25 = 100.
            _addSpeed = -1f * (2 * height) / (second * second);
        }

        _ifMoving = true;
        if (_currentXDirection == 0 && _currentYDirection == 0 && _addSpeed == 0)
        {
            _ifMoving = false;
        }
        
        // A MOVE_JUMP_DOWN flight ends in JumpMove: when the y step is clamped to 0 at StopPoint
        // or at the floor, or when the tree is paused close to the landing.
        _actionType = MOVE_JUMP_DOWN;
        _currentTime = 0.0f;
        if (action != _currentAnimationName)
        {
            RemoveMoveHandler_bw();
            AddMoveHandler_bw();
        }
    }

    /// <summary>
    /// Spawn-style jump: a full Fly without a direction change, then the tree is switched to idle
    /// and then to action (each only if it differs from _currentAnimationName), and the actor
    /// enters STATE_INITING.
    /// </summary>
    public void JumpScaleMove(string action, bool rangeCheck, int direction, int time, int width, int height, Vector3 stop)
    {
        Fly(action, rangeCheck, time, width, height, direction, false, stop);
        PlayActionAnimation_bw(_defaultAnimationName, null, null);
        PlayActionAnimation_bw(action, null, null);
        _currentAnimationName = action;

        _currentActionState = STATE_INITING;
    }

    /// <summary>
    /// End trigger of the Init animation. If the actor has already stopped, it returns to "stand"
    /// and fires the callback. If it is still moving, nothing happens here, and CommonMove calls
    /// this method again on arrival with _ifMoving already false.
    /// </summary>
    void InitEndHandler()
    {
        if (!_ifMoving)
        {
            _addSpeed = 0;
            _ifMoving = false;

            RemoveMoveHandler_bw();

            _currentActionState = STATE_STANDING;
            _currentAnimationName = string.Empty;
            _cartoonTree.ChangeState("stand", null, null);
            SetDirection_bw(CurrentDirection().x, CurrentDirection().y);

            if (_actionEndCallback != null)
            {
                _actionEndCallback();
            }
        }
    }
    #region Death
    /// <summary>
    /// 死亡击飞动作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="time"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="attackDir"></param>
    /// <param name="stop"></param>
    /// <param name="rangeCheck"></param>
    /// <param name="changDir"></param>
    public void PlayDeathFlyAction_bw(string action, int time, int width, int height, int attackDir, Vector3 stop, bool rangeCheck, bool checkCamera, bool changDir, PlayEndCallback endHandler)
    {
        // Death knockback. It stores the death callback, binds the action's end to
        // DeathEndHandler_bw, optionally enables the camera pull and then flies. The state is set
        // after Fly, so the re-registration inside Fly can still remove the old handler; once the
        // state is STATE_DEATHING, RemoveMoveHandler_bw refuses.
        CommonEndHandler();
        _actionDeathCallback = endHandler;
        PlayActionAnimation_bw(_defaultAnimationName, null, null);
        PlayActionAnimation_bw(action, null, DeathEndHandler_bw);
        _currentAnimationName = action;
        _ifCheckCameraRange = checkCamera;
        Fly(action, rangeCheck, time, width, height, attackDir, changDir, stop);

        _currentActionState = STATE_DEATHING;
    }
    #endregion

    /// <summary>
    /// Clamps a point into the move area: x stays RANGE_CHECK_SIZE inside the sides, and y stays
    /// between the bottom and top limits unless a jump or a fly or death state is active. A point
    /// with x or y at or below -10000 is returned unchanged.
    /// </summary>
    public Vector3 SetStopRange(Vector3 stop)
    {
        if (stop.x > -10000 && stop.y > -10000)
        {
            stop.x = GetValidPointX(stop.x);
            stop.y = GetValidPointY(stop.y);
        }

        return stop;
    }

    /// <summary>
    /// End trigger of an attack or skill animation; also called when a hit interrupts one. It stops
    /// all motion, returns to idle with the current facing, then runs the next queued command, and
    /// finally fires and clears the end callback.
    /// </summary>
    void AttackEndHandler()
    {
      
        _ifSkillMove = false;

        _ifMoveInLastUpdate = false;
        _ifMoving = false;
        RemoveMoveHandler_bw();
        _actionBeginCallback = null;
        _ifCommondProcessing = false;

        _ifAttacking = false;

        PlayActionAnimation_bw(_defaultAnimationName, null, null);
        SetDirection_bw(CurrentDirection().x, CurrentDirection().y);
        _currentActionState = STATE_STANDING;
        _currentAnimationName = string.Empty;

        // The gate was lowered above, so CommandProcess_bw can pop here. The command runs before
        // the end callback fires.
        if (_commondList != null && _commondList.Count > 0)
        {
            CommandProcess_bw();

        }

        if (_actionEndCallback != null)
        {
            _actionEndCallback();
            _actionEndCallback = null;
        }
    }

    /// <summary>
    /// Resets the attack bookkeeping shared by most action starters. It does not touch
    /// _actionEndCallback; each starter decides whether to replace it.
    /// </summary>
    void CommonEndHandler()
    {
        
        _ifCommondProcessing = false;
        _ifAttacking = false;
        _ifMoveInLastUpdate = false;
        _attackEndCallback = null;
    }

    /// <summary>
    /// Hit end trigger, also run again by FlyEnd and by CommonMove on arrival. During a rising or
    /// falling jump it only records that the animation ended. In STATE_FLY_UNDER_ATTACK_MOVE it
    /// chains into the falling half instead of ending. Otherwise it lowers the gate, returns to
    /// idle if IfStand is set, runs a queued command, fires and clears the callback, and finally
    /// unregisters root motion.
    /// </summary>
    void BeAttackedEndHandler()
    {
        _beAttackedEndHandler = true;
        if (_ifMoving)
        {
            if (_actionType == MOVE_JUMP_UP || _actionType == MOVE_JUMP_DOWN)
                return;
        }

        _ifCanPause = true;
        
        if (CurrentActionStatus == STATE_FLY_UNDER_ATTACK_MOVE && m_flyModel != null)
        {
            // m_flyModel still holds the values of the last Fly. Time and width are halved as they
            // were for the rise.
            FlyUnderAttackDown(m_flyModel.m_action, m_flyModel.m_rangecheck, m_flyModel.m_time/2, m_flyModel.m_width/2, m_flyModel.m_height, m_flyModel.m_attackDir, m_flyModel.m_changeDir, m_flyModel.m_stopVector);
        }
        else
        {
            _ifCommondProcessing = false;

            _ifMoving = false;

            if (IfStand)
            {
                _cartoonTree.ChangeState(_defaultAnimationName, null, null);
                SetDirection_bw(CurrentDirection().x, CurrentDirection().y);
                _currentActionState = STATE_STANDING;
            }
            _currentAnimationName = string.Empty;

            _actionType = 0;

            if (_commondList != null && _commondList.Count > 0)
            {
                CommandProcess_bw();
            }

            if (_actionEndCallback != null)
            {
                _actionEndCallback();
                _actionEndCallback = null;
            }
            RemoveMoveHandler_bw();
        }
    }
    #region CTRL by Gamelogic
   
    /// <summary>
    /// Stores the direction and flips the sprite by the sign of x. An x of 0 with a nonzero y keeps
    /// the facing. A (0,0) direction is ignored completely, so the previous movement direction is
    /// kept as well. The renderer is fetched lazily, and effects are turned to match.
    /// </summary>
    public void SetDirection_bw(float fx, float fy)
    {
        if (fx == 0 && fy == 0)
            return;
        _currentXDirection = fx;
        _currentYDirection = fy;
        if (_spriteRender == null)
        {
            _spriteRender = this.GetComponent<SpriteRenderer>();
        }
        
        if (_currentXDirection > 0)
        {
            _spriteRender.localScale = _rightDirection;
            _currentDirection = 1;
        }
        else if (_currentXDirection < 0)
        {
            _spriteRender.localScale = _leftDirection;
            _currentDirection = -1;
        }

        if (CartoonTree != null)
            CartoonTree.SetEffectDir(_spriteRender.localScale);
    }

#endregion

    #region CTRL by self
    /// <summary>
    /// Applies one step and returns the resulting position. It clamps against the move area when
    /// _ifRangeCheck is set, then clamps x against the camera, drops the whole step if either part
    /// is NaN, translates, and re-sorts depth.
    /// </summary>
    public Vector3 WalkTranslate_bw(float fx, float fy)
    {
        if (_ifRangeCheck)
        {
            fx = GetValidWalkTranslateX(fx);
            fy = GetValidWalkTranslateY(fy);
        }

        fx = CameraRangeCheck_bw(fx);

       
        if (float.IsNaN(fx) || float.IsNaN(fy))
        {
            return transform.position;
        }


        transform.Translate(fx, fy, 0.0f);

        UpdateDepth();

        return transform.position;
    }

    public SpriteRenderer SpriteRender
    {
        set { _spriteRender = value; }
        get { return _spriteRender; }
    }
#endregion

    /// <summary>
    /// Distance the root bone still has to travel: the x of the root component's last key frame
    /// minus the bone's current x. Returns 0 when there is no root bone or no component.
    /// </summary>
    public float GetAttackDisance_bw()
    {
        if (_rootTrans != null)
        {
            SpriteAnimationComponent component = _rootTrans.component;
            if (component != null)
            {
                float desPoint = component.keyFrames[component.keyFrames.Length - 1].position.x;
                return desPoint - _rootTrans.position.x;
            }
        }
        return 0.0f;
    }

    public void AddMoveHandler_bw()
    {
        // Removing first keeps a single registration. In STATE_DEATHING the removal is refused and
        // the flag stays true, so the existing handler is kept rather than added a second time.
        if (_ifRegisMoveHandler)
        {
            RemoveMoveHandler_bw();
        }

        if (!_ifRegisMoveHandler)
        {
            if (_spriteRender != null)
            {
                _rootTrans = _spriteRender.GetSpriteTransform("root0");
                _shadowTrans = _spriteRender.GetSpriteTransform("yingzi");
                _blurTrans = _spriteRender.GetSpriteTransform("canying");
            }
            
            // Registration needs both a root bone and a loaded tree; otherwise the flag stays
            // false.
            if (_rootTrans != null)
            {
                _lastRootPositionX = _rootTrans.position.x;
                _lastRootPositionY = _rootTrans.position.y;

                if (_cartoonTree != null)
                {
                    _cartoonTree._Animation.AddComponentUpdateHandler(SpriteAnimationComponentUpdateType.SACUT_POSITION, MoveHandler_bw);
                    _ifRegisMoveHandler = true;
                }
            }
        }
    }

    public void RemoveMoveHandler_bw()
    {
        //死亡飞行中不停止移动句柄
        if (CurrentActionStatus == STATE_DEATHING)
            return;

        // Clears every position-update handler on the animation, not only MoveHandler_bw.
        if (_cartoonTree != null)
        {
            _cartoonTree._Animation.ClearComponentUpdateHandler(SpriteAnimationComponentUpdateType.SACUT_POSITION);
        }
        _ifRegisMoveHandler = false;
    }

    /// <summary>
    /// Root-motion bridge, called on each position update of the animation. The change in the root
    /// bone's x since the last call becomes a world step, scaled by facing. The bone is then set
    /// back to x 0, so the motion shows up as translation of the actor rather than as an offset
    /// inside the sprite. The shadow and afterimage bones are offset by the root's x to compensate.
    /// </summary>
    void MoveHandler_bw(SpriteAnimation animation)
    {
        if (_rootTrans != null)
        {
            float x = _rootTrans.position.x - _lastRootPositionX;
            float y = _rootTrans.position.y - _lastRootPositionY;

            _lastRootPositionX = _rootTrans.position.x;
            if (_shadowTrans != null)
            {
                _shadowTrans.position.x -= _rootTrans.position.x;
            }
            // Vertical root motion is always dropped. During jumps the horizontal part is dropped
            // too, because Update drives the flight, and the shadow is held at the ground line
            // relative to the actor.
            if (_ifMoving)
            {
                if (_actionType == MOVE_JUMP_UP || _actionType == MOVE_JUMP_DOWN)
                {
                    x = 0;
                    y = 0;

                    if (_shadowTrans != null)
                    {
                        _shadowTrans.position.y = _originalPosition.y - gameObject.transform.position.y;
                    }
                }
                else
                {
                    y = 0;
                }
            }
            else
            {
                y = 0;
            }

            if (_blurTrans != null)
            {
                _blurTrans.position.x -= _rootTrans.position.x;
            }

            _rootTrans.position.x = 0;

            // Steps while there is no stop, or while the step does not pass StopPoint.x on the
            // side given by the sign of _currentXDirection. Otherwise the actor snaps to StopPoint
            // and the stop is cleared.
            if (CheckDefaultStopPoint_bw(StopPoint) || (_currentXDirection >= 0 && gameObject.transform.position.x + x * _currentDirection <= StopPoint.x)
                || (_currentXDirection < 0 && gameObject.transform.position.x + x * _currentDirection >= StopPoint.x))
            {
                WalkTranslate_bw(x * _currentDirection, y);
            }
            else
            {
                //不需要直接给设置位置，而是需要让动作播放完成，并由动作控制动作结束，否则会有“掉落”的现象
                if (_actionType == MOVE_JUMP_UP || _actionType == MOVE_JUMP_DOWN)
                    return;
                
                Vector3 sPosition = gameObject.transform.position;
                sPosition.x = StopPoint.x;
                sPosition.y = StopPoint.y;

                gameObject.transform.position = sPosition;
                StopPoint = DefaultStopPoint;
            }
        }
        
    }

    /// <summary>
    /// Animation hit event: forwards the event's intParameter to the attack callback.
    /// CommonEndHandler clears that callback, so hit events arriving after an interruption are
    /// dropped.
    /// </summary>
    void AttackHandler(SpriteAnimationEvent evt)
    {
        if (_attackEndCallback != null)
        {
            int emitteId = 0;
            if (evt != null)
            {
                emitteId = evt.intParameter;
            }
            _attackEndCallback(emitteId);
        }
    }
    /// <summary>
    /// Moves the actor to vLocation and stops any Update-driven move. StopPoint and the action
    /// state are left as they are.
    /// </summary>
    public void _appendAttack(Vector3 vLocation)
    {
        _ifMoving = false;
        gameObject.transform.position = vLocation;
    }
    void AudioHandler(SpriteAnimationEvent evt)
    {
        // While being hit, only about 30% of sound events play: Random.Range with int arguments
        // gives 1 to 10000, and only a roll of 3000 or less continues.
        if (CurrentActionStatus == STATE_FLY_UNDER_ATTACK_MOVE || CurrentActionStatus == STATE_UNDER_ATTACK || CurrentActionStatus == STATE_FLY_UNDER_ATTACK)
        {
            float randomValue = UnityEngine.Random.Range(1, 10001);
            if (randomValue > 3000)
                return;
        }
        
        if (_audioSource != null)
        {
            _audioSource.volume = Singleton<Game>.Instance.SoundEffectVolume;
            if (_currentCartoonTreeName != CartoonTreeState)
            {
                _currentAudioCount = 0;
            }
            // Caps plays per animation state; 0 or less means no cap. Example: intParameter 2
            // plays the first two events of a state and skips later ones until the state name
            // changes.
            int maxTimes = evt.intParameter;

            if(maxTimes > 0 && _currentAudioCount >= maxTimes)
            {
                return;
            }

            AudioClip clip = evt.objectReferenceParameter as AudioClip;
            if(CurrentActionStatus == STATE_FLY_UNDER_ATTACK && _runAudioClip != null)
            {
                clip = _runAudioClip;
            }

            if(clip != null){
                // A preloaded clip of the same name from Game takes precedence over the event's
                // own clip.
                if( Game._HasLoadedAudioClip ){
                    AudioClip audio =  Game.GainAudioClip_bw(clip.name);
                    if(audio == null)
                        audio = clip;
                    _audioSource.PlayOneShot(audio);
                }else{
                    _audioSource.PlayOneShot(clip);
                }
                _currentAudioCount++;
                _currentCartoonTreeName = CartoonTreeState;
            }
        }
    }
    
    /// <summary>
    /// Caches the renderer, map areas, audio source and camera components, applies the saved volume
    /// (default 1) and the "Off" mute setting, and subscribes to audio on/off events. OnDestroy
    /// removes that subscription. A scene object named Camera2D must exist for the lookups to
    /// succeed.
    /// </summary>
    void Awake()
    {
        _spriteRender = GetComponent<SpriteRenderer>();
      
        InitRangeCheck_bw();

        _audioSource = GetComponent<AudioSource>();

        Singleton<Game>.Instance.SoundEffectVolume = PlayerPrefs.GetFloat("soundVolume", 1f);

        if (_audioSource != null){
            _audioSource.volume = Singleton<Game>.Instance.SoundEffectVolume;
        }

        _screenShake = GameObject.Find("Camera2D").GetComponent<BattleScreenShake_bw>();
        _camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();

        // A state of STATE_INITING set before Awake is kept; any other state starts as standing.
        if(CurrentActionStatus != STATE_INITING){
            _currentActionState = STATE_STANDING;
        }

        string music_effect= PlayerPrefs.GetString("Music_Effect");
        if (!String.IsNullOrEmpty(music_effect) && music_effect.Equals("Off"))
        {
			_audioSource.mute = true;
        }

        Singleton<Game>.Instance.AudioSourceEffectEvt += ChangeAudioSourceState_bw;

      
        Singleton<CartoonTreeMgr_bw>.Instance.LoadCartoonTree_bw("CartoonTree/Role");
       
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.AudioSourceEffectEvt -= ChangeAudioSourceState_bw;
    }
    /// <summary>
    /// 根据状态改变音乐开口状态
    /// </summary>
    /// <param name="state"></param>
    private void ChangeAudioSourceState_bw(string state)
    {
        // Only the exact strings "On" and "Off" change muting; any other value is ignored.
        if (!string.IsNullOrEmpty(state))
        {
            if (state.Equals("On"))
            {
                _audioSource.mute = false;
            }

            if (state.Equals("Off"))
            {
                _audioSource.mute = true;
            }
        }
    }

    #region Common

    /// <summary>
    /// Finds the NearMap object and caches its move area and depth area. Without NearMap the fields
    /// stay as they were.
    /// </summary>
    public void InitRangeCheck_bw()
    {
        GameObject curMap = GameObject.Find("NearMap");
        if (curMap == null)
        {
            Debug.Log("no map load");
            return;
        }
        _moveArea = curMap.GetComponent<MoveArea_bw>();

        _nearArea = curMap.GetComponent<NearMapArea_bw>();
        
    }

	// Use this for initialization
	void Start () {

        // Initial depth and scale, using the same state condition as the scaling in Update.
        UpdateDepth();

        //刷新质感大小
        if (CurrentActionStatus == STATE_STANDING ||
            CurrentActionStatus == STATE_MOVING ||
            CurrentActionStatus == STATE_RUN ||
            CurrentActionStatus == STATE_INITING ||
            CurrentActionStatus == STATE_GAP_MOVE ||
            (CurrentActionStatus == STATE_SKILL && _ifSkillMove))
        {
            UpdateScale();
        }

        return;
    }

    private float GetValidWalkTranslateY(float y)
    {
        // Zeros a step that would cross the top of the move area, but only outside the fly and
        // death states. A step that would cross the bottom is zeroed in every state. Either case
        // is recorded in _CheckWalkTranslateN0MoveY.
        _CheckWalkTranslateN0MoveY = false;
    

        if (((_actionType != MOVE_JUMP_UP) || (_actionType != MOVE_JUMP_DOWN)) &&
           (CurrentActionStatus != STATE_FLY_UNDER_ATTACK_MOVE) &&
           (CurrentActionStatus != STATE_DEATHING) &&
           (CurrentActionStatus != STATE_FLY_UNDER_ATTACK ) &&
           (y >= 0 && (gameObject.transform.position.y + y > _moveArea.TopMax))
           || (y <= 0 && (gameObject.transform.position.y + y < _moveArea.BottomMax))
        )
        
        {
            y = 0;
            _CheckWalkTranslateN0MoveY = true;
        }

        return y;
    }

    private float GetValidPointX(float x)
    {
        // Clamps x to the range from LeftMax + 20 to RightMax - 20. If the area is narrower than
        // 40, the left clamp is applied last and wins. Example: LeftMax 0, RightMax 1000 and x
        // 1200 give 980.
        if (x > _moveArea.RightMax - (RANGE_CHECK_SIZE))
        {
           x = _moveArea.RightMax - (RANGE_CHECK_SIZE);
        }

        if (x < (_moveArea.LeftMax + (RANGE_CHECK_SIZE)))
        {
            x = _moveArea.LeftMax + (RANGE_CHECK_SIZE);
        }

        return x;
    }

    private float GetValidPointY(float y)
    {
        // Clamps y between BottomMax and TopMax unless a jump or a fly or death state is active;
        // in those cases y is left free.
        if ((_actionType != MOVE_JUMP_UP) && (_actionType != MOVE_JUMP_DOWN) &&
           (CurrentActionStatus != STATE_FLY_UNDER_ATTACK_MOVE) &&
           (CurrentActionStatus != STATE_DEATHING) &&
           (CurrentActionStatus != STATE_FLY_UNDER_ATTACK))
        {
            if (y > _moveArea.TopMax)
            {
                y = _moveArea.TopMax;
            }

            else if (y < _moveArea.BottomMax)
            {
                y = _moveArea.BottomMax;
            }
        }
        return y;
    }

    private float GetValidWalkTranslateX(float fx)
    {
        _CheckWalkTranslateN0MoveX = false;

        // Blocks a step whose leading edge would pass the limit. The edge is half the bounding
        // width out from the position, less the 20-unit margin. The step is zeroed, not shortened.
        // Example: x 950, width 100, fx 30 and RightMax 1000 give 950 + 30 + 50 - 20 = 1010, which
        // exceeds 1000, so fx becomes 0.
        if ( ( fx > 0 && gameObject.transform.position.x + fx + _spriteRender.boundingAABB.position.width / 2 - RANGE_CHECK_SIZE > _moveArea.RightMax)
            || ( fx < 0 && gameObject.transform.position.x + fx - _spriteRender.boundingAABB.position.width / 2 + RANGE_CHECK_SIZE < _moveArea.LeftMax)
        )
        {
            fx = 0;
            _CheckWalkTranslateN0MoveX = true;
        }
        return fx;
    }

    private float CameraRangeCheck_bw(float fx)
    {
        float tmpFx = fx;


        //超过相机画面的向回拉，与十字键移动技能限制相反
        if (_ifCheckCameraRange && _camera2D != null && !_hasCheckCameraRange)
        {
           
            // Shortens the step so the sprite's edge stops exactly at the camera's screen edge.
            // Example: camera x 0, screenWidth 800, actor x 350, width 100 and fx 20: 350 + 20 +
            // 50 exceeds 400, so the step becomes 400 - 400 = 0.
            if( gameObject.transform.position.x + fx + _spriteRender.boundingAABB.position.width / 2 > (_camera2D.transform.position.x + _camera2D.screenWidth / 2)
            )
            {
                tmpFx = _camera2D.transform.position.x + (_camera2D.screenWidth / 2)
                      - (gameObject.transform.position.x + _spriteRender.boundingAABB.position.width / 2);
            }

            else if (gameObject.transform.position.x + fx - _spriteRender.boundingAABB.position.width / 2 < _camera2D.transform.position.x - _camera2D.screenWidth / 2
            )
            {

                tmpFx = _camera2D.transform.position.x - _camera2D.screenWidth / 2
                - (gameObject.transform.position.x - _spriteRender.boundingAABB.position.width / 2);
            }


            // Any correction reverses the facing once and marks the check as done.
            if (tmpFx != fx)
            {
                SetDirection_bw(-1f * CurrentDirection().x, CurrentDirection().y);
                _hasCheckCameraRange = true;
            }
        }

        return tmpFx;
    }
#endregion

    #region Update
    // Update is called once per frame
    void Update()
    {
        if (_limitDepth == false)
        {
            if (transform.position.y > 0)
                _limitDepth = true;
        }
        // Update-driven movement: CommonMove for straight moves and JumpMove for flights. Either
        // one can end the move by clearing _ifMoving, so the flag is checked again before
        // translating.
        if (_ifMoving)
        {
            float x = 0;
            float y = 0;
            float dt = Time.deltaTime;
            if (_actionType == MOVE_COMMON)
                CommonMove(out x, out y, dt);
            else
                JumpMove(out x, out y, dt);

            if (_ifMoving)
                WalkTranslate_bw(x, y);
        }

        // This component advances the cartoon tree once per frame.
        if (_cartoonTree != null)
            _cartoonTree.Update();

        //刷新质感大小
        if (CurrentActionStatus == STATE_STANDING ||
            CurrentActionStatus == STATE_MOVING ||
            CurrentActionStatus == STATE_RUN ||
            CurrentActionStatus == STATE_INITING ||
            CurrentActionStatus == STATE_GAP_MOVE ||
            (CurrentActionStatus == STATE_SKILL && _ifSkillMove))
        {
            UpdateScale();
        }
    }

    void LateUpdate()
    {
        //攻击和技能中的移动在帧末处理
        if (_ifMoveInLastUpdate && (CurrentActionStatus == STATE_ATTACKING || CurrentActionStatus == STATE_SKILL) && _actionType == MOVE_COMMON)
        {
            float dt = Time.deltaTime;
            float x = _currentXDirection * _currentMoveSpeed * dt;
            float y = _currentYDirection * _currentMoveSpeed * dt;

            // Clamps each axis so the actor lands exactly on StopPoint. Once both steps are 0 the
            // stop has been reached and the motion ends. Example: x 100, stop 110, direction 1,
            // speed 300 and dt 0.05 give a step of 15, which would pass, so x becomes 10; on the
            // next frame it is 0.
            if (!CheckDefaultStopPoint_bw(StopPoint))
            {
                if ((_currentXDirection > 0 && transform.position.x + x >= StopPoint.x) || (_currentXDirection < 0 && transform.position.x + x <= StopPoint.x))
                    x = StopPoint.x - transform.position.x;

                if ((_currentYDirection > 0 && transform.position.y + y >= StopPoint.y) || (_currentYDirection < 0 && transform.position.y + y <= StopPoint.y))
                    y = StopPoint.y - transform.position.y;

                if (x == 0 && y == 0)
                {
                    StopPoint = DefaultStopPoint;
                    _ifMoveInLastUpdate = false;
                }
            }

            if (_ifMoveInLastUpdate)
                WalkTranslate_bw(x, y);
        }
    }

    /// <summary>
    /// Integrates one frame of flight. x moves at a constant velocity; the y velocity gains
    /// _addSpeed times dt before the step is taken. Each axis is clamped at StopPoint, and once an
    /// axis is clamped it stays off for the rest of the flight.
    /// </summary>
    void JumpMove(out float fx, out float fy, float deltaTime)
    {
        indexd ++;

        _currentTime += deltaTime;

        fx = fy = 0;
        if (_ifFlyMoveXDirection)
        {
            fx = _currentXDirection * deltaTime;
        }

        if (_ifFlyMoveYDirection)
        {
            _currentYDirection = _currentYDirection + _addSpeed * deltaTime;
            fy = _currentYDirection * deltaTime;
            
        }

        fx = GetValidXValue_bw(fx, out _ifFlyMoveXDirection);
        fy = GetValidValue_bw( fy, out _ifFlyMoveYDirection);
        bool ifFly = false;
        // A y step of 0 means the rise has peaked (the velocity is no longer positive, or the axis
        // was switched off) or the fall has landed. The rise then switches to FlyDown for the
        // second half, and a fall ends the flight.
        if (fy == 0)
        {
            if (_actionType == MOVE_JUMP_UP)
            {
                FlyDown(m_flyModel.m_action, m_flyModel.m_rangecheck, m_flyModel.m_time/2, m_flyModel.m_width/2, m_flyModel.m_height, m_flyModel.m_attackDir, m_flyModel.m_changeDir, m_flyModel.m_stopVector);
            }
            else
            {
                ifFly = true;
            }
        }
        else if (_actionType == MOVE_JUMP_DOWN)
        {
            // A fall that is paused for hit-stop near the landing is unpaused and ends early.
            // Further pauses are then refused.
            if (_cartoonTree.IsPause)
            {
                if (transform.position.y - LAND_CHECK_SIZE <  StopPoint.y)
                {
                    UnPause();
                    ifFly = true;
                    _ifCanPause = false;
                }
            }
        }

        if (ifFly)
            FlyEnd();
    }

    /// <summary>
    /// Landing: snaps to StopPoint if one is set, stops moving, optionally destroys the object
    /// (Destroy takes effect at the end of the frame, so the rest still runs), clears the stop and
    /// unpauses. If the animation already ended during the flight, the deferred death or hit end
    /// handler runs now.
    /// </summary>
    void FlyEnd()
    {
        _ifCanPause = false;
        if (!CheckDefaultStopPoint_bw(StopPoint))
        {
            transform.position = StopPoint;
        }
        _ifMoving = false;
        if (_destoryWhenArrtive)
        {
            GameObject.Destroy(gameObject);
        }
        StopPoint = DefaultStopPoint;

        if (_cartoonTree != null)
        {
            if (_cartoonTree.IsPause)
            {
                UnPause();
            }
        }
        _ifCanPause = false;
        if (_beAttackedEndHandler)
        {
            if (CurrentActionStatus == STATE_DEATHING)
            {
                DeathEndHandler_bw();
            }
            else
            {
                BeAttackedEndHandler();
            }
        }
       
        _actionType = 0;
    }

    /// <summary>
    /// Shortens the x step so it ends exactly on StopPoint.x when it would pass it on the side
    /// given by the sign of _currentXDirection. It then reports false so that JumpMove stops x
    /// motion.
    /// </summary>
    float GetValidXValue_bw(float x, out bool flyXMove)
    {
        flyXMove = true;
        if (!CheckDefaultStopPoint_bw(StopPoint))
        {
            if (_currentXDirection > 0)
            {
                if (gameObject.transform.position.x + x > StopPoint.x)
                {
                    x = StopPoint.x - gameObject.transform.position.x;
                    flyXMove = false;
                }
            }
            else if (_currentXDirection < 0)
            {
                if (gameObject.transform.position.x + x < StopPoint.x)
                {
                    x = StopPoint.x - gameObject.transform.position.x;
                    flyXMove = false;
                }
            }
        }

        return x;
    }

    float GetValidValue_bw(float y, out bool flyYMove)
    {
        // Rising: a step of 0 or less ends the ascent by returning 0, and a step past StopPoint.y
        // is shortened to reach it. Falling: a step below StopPoint.y is shortened to it, and any
        // step that would go under the move area's bottom becomes 0, which ends the flight there.
        flyYMove = true;
        if (_actionType == MOVE_JUMP_UP)
        {
            if (y <= 0)
            {
                flyYMove = false;
                y = 0;
            }
            else
            {
                if (!CheckDefaultStopPoint_bw(StopPoint))
                {
                    if (gameObject.transform.position.y + y > StopPoint.y)
                    {
                        y = StopPoint.y - gameObject.transform.position.y;
                        flyYMove = false;
                    }
                }
            }
            
        }
        else
        {
            if (!CheckDefaultStopPoint_bw(StopPoint))
            {
                if (gameObject.transform.position.y + y < StopPoint.y)
                {
                    y = StopPoint.y - gameObject.transform.position.y;
                    flyYMove = false;
                }
            }

            if (gameObject.transform.position.y + y < _moveArea.BottomMax)
            {
                y = 0;
                flyYMove = false;
            }
        }
        return y;
    }

    void CommonMove(out float x, out float y, float deltaTime)
    {
        // Straight move step: speed times unit direction times dt. Without a stop point nothing
        // below runs, so the move only ends from outside.
        x = _currentXDirection * _currentMoveSpeed * deltaTime;
        y = _currentYDirection * _currentMoveSpeed * deltaTime;

        float preX = x;
        float preY = y;

        if (!CheckDefaultStopPoint_bw(StopPoint))
        {
            if ((x > 0 && gameObject.transform.position.x + x > StopPoint.x) || (x < 0 && gameObject.transform.position.x + x <= StopPoint.x))
            {
                x = StopPoint.x - gameObject.transform.position.x;

                // If shortening flips the sign, the actor is already past the stop and the axis
                // becomes 0. Example: at x 100 with stop 110, a step of 15 becomes 10; at x 112
                // moving +15, the difference -2 has the wrong sign, so the step becomes 0.
                if ((preX >= 0 && x < 0) || (preX <= 0 && x > 0))
                {
                    x = 0;
                }
            }

            if ((y > 0 && gameObject.transform.position.y + y > StopPoint.y) || (y < 0 && gameObject.transform.position.y + y < StopPoint.y))
            {
                y = StopPoint.y - gameObject.transform.position.y;

                if ((preY >= 0 && y < 0) || (preY <= 0 && y > 0))
                {
                    y = 0;
                }
            }

            // Both start at -1, so the "blocked on both axes" test cannot pass when range checking
            // is off.
            float fx = -1, fy = -1;

            if (_ifRangeCheck)
            {
                fx = GetValidWalkTranslateX(x);
                fy = GetValidWalkTranslateY(y);
            }

            // Arrival: the stop is cleared and the state decides what follows. InitEndHandler
            // finishes a spawn move; a run continues with the next command or returns to idle; a
            // knockback slide ends the hit.
            if ((x == 0 && y == 0) || (fx == 0 && fy == 0))
            {
                StopPoint = DefaultStopPoint;
                _ifMoving = false;

                if (_destoryWhenArrtive)
                {
                    GameObject.Destroy(gameObject);
                }
                if (_currentActionState == STATE_INITING)
                {
                    InitEndHandler();
                }
                else if (_currentActionState == STATE_RUN || _currentActionState == STATE_MOVING)
                {
                    _ifCommondProcessing = false;

                    if (_commondList != null && _commondList.Count > 0)
                    {
                        CommandProcess_bw();
                    }
                    else
                    {
                        _currentActionState = STATE_STANDING;
                        _currentAnimationName = string.Empty;
                        PlayActionAnimation_bw(_defaultAnimationName, null, null);
                        SetDirection_bw(CurrentDirection().x, CurrentDirection().y);
                    }

                    
                }
                else if (_currentActionState == STATE_FLY_UNDER_ATTACK_MOVE)
                {
                    BeAttackedEndHandler();
                }
            }
        }
    }

    /// <summary>
    /// True only when the point already lies inside the clamped area, that is, when clamping leaves
    /// both coordinates unchanged.
    /// </summary>
    public bool JudgePostValidByPlayer(Vector3 vPos)
    {
        if (GetValidPointX(vPos.x) != vPos.x)
        {
            return false;
        }
        if (GetValidPointY(vPos.y) != vPos.y)
        {
            return false;
        }

        return true;
    }

    public void UpdateDepth()
    {
        // Skipped during flights and death, so the actor keeps its depth until it lands.
        if (_ifMoving)
        {
            if (_actionType == MOVE_JUMP_UP || _actionType == MOVE_JUMP_DOWN || CurrentActionStatus == STATE_FLY_UNDER_ATTACK_MOVE
                || CurrentActionStatus == STATE_DEATHING)
                return;
        }

        if (_spriteRender == null)
        {
            GameObject curMap = GameObject.Find("NearMap");
            if (curMap == null)
            {
                Debug.Log("no map load");
                return;
            }
            _moveArea = curMap.GetComponent<MoveArea_bw>();
			_nearArea = curMap.GetComponent<NearMapArea_bw>();
        }

        float tmpY = transform.position.y;

        if (SpriteRender != null && _nearArea != null)
        {
            // NearMapArea_bw maps y, capped at TopMax, to a depth. When _limitDepth is off, the
            // raw y is truncated to an int and used as the depth.
            if(_limitDepth)
                SpriteRender.depth = _nearArea.UpdateNearDepth(tmpY < _moveArea.TopMax ? tmpY : _moveArea.TopMax);
            else
                SpriteRender.depth = (int)tmpY;
        }
    }

#endregion

    public string DefaultAction
    {
        set { _defaultAnimationName = value; }
    }

    /// <summary>
    /// Loads the named animation tree once and reuses it afterwards, attaches this object's
    /// SpriteAnimation, applies equipment unless ifDefaultSprite is set, and starts the tree for
    /// actId. A name of "0" or an empty name does nothing. A non-empty current animation name is
    /// switched to on the new tree.
    /// </summary>
    public void LoadCartoonTree_bw(string name , int actId, string defaultBody, string defaultWeapon, string body, string weapon, string runClip, bool ifDefaultSprite, params string[] names)
    {
        if (name == "0" || String.IsNullOrEmpty(name))
        {
            return;
        }
        _cartoonTreeName = name;

        if (!String.IsNullOrEmpty( _cartoonTreeName ) && _cartoonTreeName != "0"){

            if (_cartoonTree == null)
            {
                _cartoonTree = Singleton<CartoonTreeMgr_bw>.Instance.Load(_cartoonTreeName);
            }

            _cartoonTree._Animation = GetComponent<SpriteAnimation>();
            
            // Before the first Start, an actId equal to the stored _actorId (0 initially) returns
            // early without starting the tree.
            if (!_ifCartoonTreeLoaded && _actorId == actId)
            {
                return;
            }
            if (!ifDefaultSprite)
            {
                _cartoonTree.SetDefaultEquip(defaultBody, defaultWeapon);
                _cartoonTree.SetEquip(body,weapon);

            }

            _cartoonTree.Start(actId, ifDefaultSprite, names);

            _actorId = actId;
            _ifCartoonTreeLoaded = true;

            if (_currentAnimationName != null && _currentAnimationName != string.Empty)
            {
                _cartoonTree.ChangeState(_currentAnimationName, null, null);
            }
        }

      
        _actorId = actId;

        if (runClip != null && runClip != string.Empty && runClip != "0")
        {
           runClip = "Assets/Resources/" + runClip + ".wav";
        }
    }

    private void DownLoadRunClipCallback(object obj)
    {
        // Called with the bundle path of the run clip. The loaded asset becomes _runAudioClip, or
        // null if it is not an AudioClip.
        string path = obj as string;
         _runAudioClip =  Global.Instance.BundleManagerN.LoadBundleResource(path) as AudioClip;
    }

    public void SetCallAudio_bw(string call1, string call2, string call3, string call4)
    {
        // Empty, null or "0" names are not downloaded, but all four names are passed on as user
        // data, so DownLoadCalllAudioCallback can read them by slot index.
        List<string> pathList = new List<string>();
        List<string> nameList = new List<string>();
        nameList.Add(call1);
        nameList.Add(call2);
        nameList.Add(call3);
        nameList.Add(call4); 

        if (call1 != null && call1 != string.Empty && call1 != "0")
        {
            pathList.Add("Assets/Resources/" + call1 + ".wav");
        }

        if (call2 != null && call2 != string.Empty && call2 != "0")
        {
            pathList.Add("Assets/Resources/" + call2 + ".wav");
        }

        if (call3 != null && call3 != string.Empty && call3 != "0")
        {
            pathList.Add("Assets/Resources/" + call3 + ".wav");
        }

        if (call4 != null && call4 != string.Empty && call4 != "0")
        {
            pathList.Add("Assets/Resources/" + call4 + ".wav");
        }
        Global.Instance.BundleManagerN.DownLoad(pathList, DownLoadCalllAudioCallback, nameList);
    }

    private float YDis
    {
        get
        {
            // Computed once, on the first read after _moveArea exists.
            if (m_yDis == 500f)
            {
                if (_moveArea != null)
                {
                    m_yDis = _moveArea.TopMax - _moveArea.BottomMax;
                }
            }

            return m_yDis;
        }
    }

    private void UpdateScale()
    {
        // Example: BottomMax 0, TopMax 500, y 250 and Scale 1 give a render scale of 1 - 0.1 ×
        // (250 / 500) = 0.95.
        if (_moveArea != null && _spriteRender)
        {
            float fYValue = this.transform.position.y - _moveArea.BottomMax;
            RenderScale = (Scale - m_Scale * (fYValue / YDis));
        }
    }

    public float Scale
    {
        // Writes the base scale to the renderer and the tree at once, so both must exist.
        set { m_fInitScale = value; SpriteRender.scaleFactor = m_fInitScale; CartoonTree.Scale = m_fInitScale; }
        get { return m_fInitScale; }
    }

    public float RenderScale
    {
        set
        { 
            // Applied only when both the tree and the renderer exist; the tree copies the
            // renderer's value.
            if (CartoonTree != null && _spriteRender!=null )
            {
                SpriteRender.scaleFactor = value;
                CartoonTree.Scale = SpriteRender.scaleFactor;
            }
         
        }
        get { return SpriteRender.scaleFactor; }
    }

    void DownLoadCalllAudioCallback(object userData)
    {
        // Receives the four-name list built by SetCallAudio_bw. Indices 0 to 3 fill clips 1 to 4,
        // each loaded from the same path pattern used for the request.
        if (userData == null)
            return;
        List<string> nameList = userData as List<string>;
        string call1 = nameList[0];
        string call2 = nameList[1];
        string call3 = nameList[2];
        string call4 = nameList[3];

        if (call1 != null && call1 != string.Empty && call1 != "0")
        {
            _callAudioClip1 = Global.Instance.BundleManagerN.LoadBundleResource("Assets/Resources/" + call1 + ".wav") as AudioClip;
        }

        if (call2 != null && call2 != string.Empty && call2 != "0")
        {
            _callAudioClip2 = Global.Instance.BundleManagerN.LoadBundleResource("Assets/Resources/" + call2 + ".wav") as AudioClip;

        }

        if (call3 != null && call3 != string.Empty && call3 != "0")
        {
            _callAudioClip3 = Global.Instance.BundleManagerN.LoadBundleResource("Assets/Resources/" + call3 + ".wav") as AudioClip;
        }

        if (call4 != null && call4 != string.Empty && call4 != "0")
        {
            _callAudioClip4 = Global.Instance.BundleManagerN.LoadBundleResource("Assets/Resources/" + call4 + ".wav") as AudioClip;
        }
    }

    /// <summary>
    /// for Move2SelfPlayer.
    /// </summary>
    /// <param name="sessionId"></param>
    public void SetSession(long sessionId)
    {
        _sessionId = sessionId;
    }
    #region Command
    /// <summary>
    /// 弹出队列中第一个命令
    /// </summary>
    /// <returns></returns>
    ModelComm_bw PopCommand()
    {
        // Removes and returns the oldest command, or null when the queue is empty. An entry that
        // is not a ModelComm_bw is still removed but comes back as null.
        ModelComm_bw com = null;
        if( _commondList != null )
        {
            if( _commondList.Count > 0 )
            {
                com = _commondList[0] as ModelComm_bw;
                _commondList.RemoveAt(0);
            }
        }
        return com;
    }

    public Vector2 CurrentDirection()
    {
        if (_currentDirection >= 0)
            return _rightDirection;
        else
            return _leftDirection;
    }

    public Vector2 LeftDirection
    {
        get { return _leftDirection; }
    }
    public Vector2 RightDirection
    {
        get { return _rightDirection; }
    }
    /// <summary>
    /// 添加新的一个命令在队列后
    /// </summary>
    /// <param name="com"></param>
    public void PushCommand(ModelComm_bw com)
    {
        // Appends without clearing; null is ignored.
        if (com != null)
        {
            if (_commondList == null)
            {
                _commondList = new System.Collections.ArrayList();
            }
            _commondList.Add(com);
        }
    }
    /// <summary>
    /// 作参置已经格式化了
    /// 根据指令同加相应的动作处理
    /// </summary>
    void CommandProcess_bw()
    {
        // Runs the oldest queued command unless an action holds the gate. Values are unboxed with
        // casts such as (float) and (Vector3), so each command must have been built with exactly
        // those types.
        if (_ifCommondProcessing )
            return;

        _commonPoList = PopCommand();
        if( _commonPoList != null )
        {
            int type = (int)_commonPoList["type"];
           
            // Reset first, so a move command without a stop_point key passes the sentinel and
            // moves without a target.
            StopPoint = DefaultStopPoint;

            switch (type)
            {
                case COMMAND_STOP:
                    // A stop is skipped when the actor is already standing.
                    if(CurrentActionStatus != STATE_STANDING)
                        PlayStandAction_bw((string)_commonPoList["action"], (Vector3)_commonPoList["direction"]);
                    break;
                case COMMAND_MOVE:
                    if(_commonPoList.ContainsKey("stop_point")){
                        PlayMoveAction_bw((string)_commonPoList["action"], (float)_commonPoList["speed"], (Vector3)_commonPoList["direction"], (Vector3)_commonPoList["stop_point"], null);
                    }
                    else{
                        PlayMoveAction_bw((string)_commonPoList["action"], (float)_commonPoList["speed"], (Vector3)_commonPoList["direction"], StopPoint, null);
                    }
                    break;
                case COMMAND_GAP_MOVE:
                    if(_commonPoList.ContainsKey("stop_point")){
                        PlayMoveAction_bw((string)_commonPoList["action"], (float)_commonPoList["speed"], (Vector3)_commonPoList["direction"], (Vector3)_commonPoList["stop_point"], null);
                    }else{
                        PlayMoveAction_bw((string)_commonPoList["action"], (float)_commonPoList["speed"], (Vector3)_commonPoList["direction"], StopPoint, null);
                    }
                    break;
                case COMMAND_ATTACK:
                    PlayAttackAction_bw((string)_commonPoList["action"], (int)_commonPoList["attack_type"], (Vector3)_commonPoList["direction"], (bool)_commonPoList["is_move"]
                        , _commonPoList["begin_handler"] as PlayEndCallback, _commonPoList["attack_handler"] as AttackEndCallback, _commonPoList["end_handler"] as PlayEndCallback);
                    break;
                case COMMAND_UQ_SKILL:
                    if (_commonPoList.ContainsKey("stop_point"))
                    {
                        PlaySkillMoveAction_bw((float)_commonPoList["speed"], (Vector3)_commonPoList["direction"],  (Vector3)_commonPoList["stop_point"]);
                    }
                    else
                    {
                        PlaySkillMoveAction_bw((float)_commonPoList["speed"], (Vector3)_commonPoList["direction"], StopPoint);
                    }
                    break;
                case COMMAND_UQ_SKILL_STOP:
                    PlaySkillStandAction_bw((Vector3)_commonPoList["direction"]);
                    break;
                case COMMAND_UNDER_ATTACK:
                    BeAttacked_bw((string)_commonPoList["action"], (float)_commonPoList["move_speed"], (int)_commonPoList["attack_dir"], (Vector3)_commonPoList["stop_point"], 
                        (bool)_commonPoList["change_dir"], _commonPoList["end_handler"] as PlayEndCallback);
                    break;
                case COMMAND_DEATH_UNDER_ATTACK:
                    break;
                default:
                    break;
            }
            return;
        }
    }
    /// <summary>
    /// Hit-stop: pauses the animation for time, but only while moving and when pausing is allowed.
    /// It does not pause while falling within LAND_CHECK_SIZE of the landing point.
    /// </summary>
    public void ActionPause_bw(float time)
    {
        if (_cartoonTree != null && _ifCanPause)
        {
            if (_ifMoving)
            {
                if (_actionType == MOVE_JUMP_DOWN && transform.position.y - LAND_CHECK_SIZE < StopPoint.y)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            _cartoonTree.Pause(time);
        }
    }

    public bool Attacking()
    {
        if (CurrentActionStatus == STATE_ATTACKING)
        {
            return true;
        }

        return false;
    }


    public bool IfSkillMove
    {
        set
        {
            _ifSkillMove = value;
        }
        get
        {
             return _ifSkillMove;
        }
    }

    /// <summary>
    /// Name of the tree's current node, or null before any state exists. The audio code uses it to
    /// detect state changes and to pick call clips.
    /// </summary>
    public string CartoonTreeState
    {
        get
        {
            if (_cartoonTree != null && _cartoonTree._CurrState != null)
            {
                return _cartoonTree._CurrState._CartoonNode._Name;
            }
            return null;
        }
    }
    public int GetDepth
    {
        get {
            // Returns the renderer's depth, or 10 when there is no renderer.
            if (_spriteRender == null)
            {
                GameObject curMap = GameObject.Find("NearMap");
                if (curMap == null)
                {
                    Debug.Log("no map load");
                }
                else
                {
                    _moveArea = curMap.GetComponent<MoveArea_bw>();
                }
            }

            if (_spriteRender != null && _spriteRender != null)
            {
                return _spriteRender.depth;
            }
            else
            {
                return 10;
            }
        }
    }
    /// <summary>
    /// 处于准备状态时将动作指令加入列表
    /// </summary>
    /// <param name="type"></param>
    /// <param name="action"></param>
    /// <param name="speed"></param>
    /// <param name="direction"></param>
    /// <param name="stop"></param>
    public void PushMoveCommand_bw(int type, string action, float speed, Vector3 direction, Vector3 stop )
    {
        // Replaces any waiting command with a move. type is expected to be COMMAND_MOVE or
        // COMMAND_GAP_MOVE, and speed is boxed as a float to match the cast in CommandProcess_bw.
        // Nothing here runs the command.
        if (_commondList == null)
        {
            _commondList = new System.Collections.ArrayList();
        }
        if (_commondList != null)
        {
            _commondList.Clear();
        }

        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", type);
        comObj.Add("speed", speed);
        comObj.Add("action", action);
        comObj.Add("direction", direction);
        comObj.Add("stop_point", stop);
        PushCommand(comObj);
    }

    public void PushSkillMoveCommand_bw(int type, float speed, Vector3 direction, Vector3 stop)
    {
        if (_commondList == null)
        {
            _commondList = new System.Collections.ArrayList();
        }
        if (_commondList != null)
        {
            _commondList.Clear();
        }

        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", type);
        comObj.Add("speed", speed);
        comObj.Add("direction", direction);
        comObj.Add("stop_point", stop);
     
        PushCommand(comObj);
    }

    public void PushStopCommand_bw(string action, Vector3 direction)
    {
        if (_commondList == null)
        {
            _commondList = new System.Collections.ArrayList();
        }
        if (_commondList != null)
        {
            _commondList.Clear();
        }
        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", COMMAND_STOP);
        comObj.Add("action", action);
        comObj.Add("direction", direction);

        PushCommand(comObj);
    }

    /// <summary>
    /// Same command as PushStopCommand_bw; PushCommand creates the queue if it does not exist yet.
    /// </summary>
    public void PushForceStopCommand_bw(string action, Vector3 direction)
    {
        if (_commondList != null)
        {
            _commondList.Clear();
        }
        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", COMMAND_STOP);
        comObj.Add("action", action);
        comObj.Add("direction", direction);

        PushCommand(comObj);
    }

    public void PushSkillStopCommand_bw(Vector3 direction)
    {
        // Queued only during a moving skill; in any other case the request is dropped.
        if (CurrentActionStatus == STATE_SKILL && _ifSkillMove)
        {
            if (_commondList != null)
            {
                _commondList.Clear();
            }
            ModelComm_bw comObj = new ModelComm_bw();
            comObj.Add("type", COMMAND_UQ_SKILL_STOP);
            comObj.Add("direction", direction);

            PushCommand(comObj);
        }
    }

    public void PushAttackCommand_bw(string action, int attackType, Vector3 direction, bool isMove, PlayEndCallback beginHandler, AttackEndCallback attackHandler, PlayEndCallback endHandler)
    {
        if (_commondList != null)
        {
            _commondList.Clear();
        }
  
        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", COMMAND_ATTACK);
        comObj.Add("action", action);
        comObj.Add("attack_type", attackType);
        comObj.Add("direction", direction);
        comObj.Add("is_move", isMove);
        comObj.Add("begin_handler", beginHandler);
        comObj.Add("attack_handler", attackHandler);
        comObj.Add("end_handler", endHandler);

        PushCommand(comObj);
    }

    public void PushUnderAttackCommand_bw(string action, float moveSpeed, int attackDir, Vector3 stop, bool changeDir, PlayEndCallback endHandler)
    {
        if (_commondList != null)
        {
            _commondList.Clear();
        }
        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", COMMAND_UNDER_ATTACK);
        comObj.Add("action", action);
        comObj.Add("move_speed", moveSpeed);
        comObj.Add("attack_dir", attackDir);
        comObj.Add("stop_point", stop);
        comObj.Add("change_dir", changeDir);
        comObj.Add("end_handler", endHandler);

        PushCommand(comObj);
    }

    public void PushFlyUnderAttackCommand_bw(string action, int time, int width, int height, int attackDir,  bool changeDir, Vector3 stop, PlayEndCallback endHandler)
    {
        // Runs the knockback flight immediately instead of queuing a command.
        FlyUnderAttack(action, time, width, height, attackDir, changeDir, stop, endHandler);
    }

    /// <summary>
    /// Queues a command with the COMMAND_DEATH_UNDER_ATTACK type code, after clearing the queue.
    /// </summary>
    public void PushDeathMoveCommand_bw(string action, float speed, int attackDir, Vector3 stop, bool rangeCheck, bool changeDir, PlayEndCallback endHandler)
    {
        if (_commondList != null)
        {
            _commondList.Clear();
        }
        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", COMMAND_DEATH_UNDER_ATTACK);
        comObj.Add("action", action);
        comObj.Add("speed", speed);
        comObj.Add("attack_dir", attackDir);
        comObj.Add("stop_point", stop);
        comObj.Add("range_check", rangeCheck);
        comObj.Add("change_dir", changeDir);
        comObj.Add("death_end_handler", endHandler);

        PushCommand(comObj);
    }

    public CartoonTreeInstance_bw CartoonTree
    {
        get { return _cartoonTree; }
    }

    public bool Moving
    {
        get { return _ifMoving; }
    }
    #endregion

    #region new frame prority control

    public int CurrentActionStatus
    {
        // The public setter does not apply the positive-value check that SetActionStatue_bw does.
        set { _currentActionState = value; }
        get { return _currentActionState; }
    }

    public bool CanMove(string action, float speed, Vector3 direction)
    {
        // Returns false during the attack, skill, hit, fly, death and struck states. While already
        // walking or running, a request with the same animation, speed and direction also returns
        // false.
        if (_currentActionState == STATE_ATTACKING || 
            _currentActionState == STATE_UNDER_ATTACK ||
            _currentActionState == STATE_DEATHING ||
            _currentActionState == STATE_FLY_UNDER_ATTACK ||
            _currentActionState == STATE_SKILL ||
            _currentActionState == STATE_STRUCK ||
            _currentActionState == STATE_FLY_UNDER_ATTACK_MOVE)
        {
            return false;
        }
        else if (_currentActionState == STATE_MOVING || _currentActionState == STATE_RUN )
        {
            if (_currentAnimationName == action &&
                 _currentMoveSpeed == speed &&
                 _currentXDirection == direction.x &&
                _currentYDirection == direction.y
                )
                return false;
        }
        return true;
    }

    public bool CanMove()
    {
        // Same as the other overload, except that STATE_STRUCK does not block here.
        if (_currentActionState == STATE_ATTACKING ||
            _currentActionState == STATE_UNDER_ATTACK ||
            _currentActionState == STATE_DEATHING ||
            _currentActionState == STATE_FLY_UNDER_ATTACK ||
            _currentActionState == STATE_SKILL ||
            _currentActionState == STATE_FLY_UNDER_ATTACK_MOVE)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Switches the tree state unless actionName equals _currentAnimationName. Callers update that
    /// name after calling, and clear it when a later identical request must still switch.
    /// </summary>
    public void PlayActionAnimation_bw(String actionName, CartoonTrigger_bw startHandler, CartoonTrigger_bw endHandler)
    {
        if (_currentAnimationName != actionName)
        {
            if (_cartoonTree != null)
            {
                 _cartoonTree.ChangeState(actionName, startHandler, endHandler);
            }
           
        }
    }

    public void UnPause()
    {
        if (_cartoonTree != null)
        {
            _cartoonTree.UnPause();
        }
    }

    public void SetActionStatue_bw(int state)
    {
        // A state of 0 or less is ignored.
        if (state > 0)
            _currentActionState = state;
    }

    public bool IfStand
    {
        get { return _ifStand; }
        set { _ifStand = value; }
    }
    #endregion

    /// <summary>
    /// Queues a command with the COMMAND_DEATH_UNDER_ATTACK type code carrying flight parameters,
    /// after clearing the queue.
    /// </summary>
    public void PushDeathFlyCommand_bw(string action, float angle, float flySpeed, float addSpeed, int attackDir, Vector3 stop, bool rangeCheck, PlayEndCallback endHandler)
    {
        if (_commondList != null)
        {
            _commondList.Clear();
        }
        ModelComm_bw comObj = new ModelComm_bw();
        comObj.Add("type", COMMAND_DEATH_UNDER_ATTACK);
        comObj.Add("action", action);
        comObj.Add("angle", angle);
        comObj.Add("fly_speed", flySpeed);
        comObj.Add("attack_dir", attackDir);
        comObj.Add("stop_point", stop);
        comObj.Add("range_check", rangeCheck);
        comObj.Add("death_end_handler", endHandler);

        PushCommand(comObj);
    }

    public void ClearCommands()
    {
        if (_commondList != null)
        {
            _commondList.Clear();
        }
    }



    /// <summary>
    /// Spawn entry. With a positive speed the actor moves toward stop in STATE_INITING; otherwise
    /// it is placed at stop directly. The animation's end runs InitEndHandler, which returns to
    /// "stand" and fires callback once the move is over; if the move is still running at that
    /// point, CommonMove's arrival does it instead.
    /// </summary>
    public void Init(string action, Vector3 direction, float speed, Vector3 stop, PlayEndCallback callback)
    {
        CommonEndHandler();
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
      
      
        _addSpeed = 0;

        _ifCommondProcessing = true;
        if (_commondList != null)
        {
            _commondList.Clear();
        }
        
        _currentMoveSpeed = speed;

        float x = direction.x;
        float y = direction.y;

       

        StopPoint = DefaultStopPoint;

        _ifCommondProcessing = false;
        if (_commondList != null)
        {
            _commondList.Clear();
        }

        // With a stop, the direction becomes the unit vector toward the clamped stop.
        if (!CheckDefaultStopPoint_bw(stop))
        {
            StopPoint = SetStopRange(stop);

            float valueX = StopPoint.x - this.transform.position.x;
            float valueY = StopPoint.y - this.transform.position.y;
            float v = (float)Math.Sqrt(valueX * valueX + valueY * valueY);
            x = v == 0 ? 0 : valueX / v;
            y = v == 0 ? 0 : valueY / v;
            _ifCommondProcessing = true;
        }



        SetDirection_bw(x, y);

        if (direction.x > 0)
        {
            _currentDirection = 1;
        }
        else if (direction.x < 0)
        {
            _currentDirection = -1;
        }

        _actionType = MOVE_COMMON;
        _ifMoving = false;
        if (_currentMoveSpeed > 0){
            _ifMoving = true;
        }else{
            transform.position = stop;
        }




        _actionEndCallback = callback;
        PlayActionAnimation_bw(action, null, InitEndHandler);
        _currentAnimationName = action;

        _currentActionState = STATE_INITING;

        UpdateDepth();
    }
    /// <summary>
    /// Idle pose in STATE_INITING with no movement, no end trigger and the facing taken from
    /// direction.
    /// </summary>
    public void InitWaitingAction_bw(string name, Vector3 direction)
    {
        CommonEndHandler();
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;
        }


        _addSpeed = 0;

        _ifCommondProcessing = true;
        if (_commondList != null)
        {
            _commondList.Clear();
        }

        _currentMoveSpeed = 0;

        float x = direction.x;
        float y = direction.y;



        StopPoint = DefaultStopPoint;

        _ifCommondProcessing = false;
        if (_commondList != null)
        {
            _commondList.Clear();
        }



        SetDirection_bw(x, y);

        if (direction.x > 0)
        {
            _currentDirection = 1;
        }
        else if (direction.x < 0)
        {
            _currentDirection = -1;
        }

        _actionType = 0;
        _ifMoving = false;

        PlayActionAnimation_bw(name, null, null);
        _currentAnimationName = name;

        _currentActionState = STATE_INITING;

        UpdateDepth();
    }


    /// <summary>
    /// Overwrites the queued entries, empties and drops the queue, tears down the tree and then
    /// destroys the object.
    /// </summary>
    public void DestoryAll_bw()
    {
        if (_commondList != null)
        {
            for (int i = 0; i < _commondList.Count; i++)
            {
                _commondList[i] = 0;
            }
            _commondList.Clear();
            _commondList = null;
        }
        if (_cartoonTree != null)
        {
            _cartoonTree.DestoryAll_bw();
            _cartoonTree = null;
        }
        Destroy(gameObject);
    }

    /// <summary>
    ///  移动终点命令
    /// </summary>
    /// <param name="speed"></param>
    /// <param name="direction"></param>
    /// <param name="stop"></param>
    public void AddStopPointMoveAction_bw(float speed, Vector3 direction, Vector3 stop)
    {
        // Starts LateUpdate-driven movement during an attack or skill. A positive speed sets the
        // speed, aims at the clamped stop if one is given, and enables _ifMoveInLastUpdate. A
        // speed of 0 or less only cancels any such move. Without a stop, the previous direction
        // and StopPoint are kept and the direction argument is not used.
        if (SpriteRender != null)
        {
            SpriteRender.visible = true;

        }
        _ifMoveInLastUpdate = false;
        _addSpeed = 0;
        if (speed > 0)
        {
            _currentMoveSpeed = speed;
            float x = direction.x;
            float y = direction.y;
            if (!CheckDefaultStopPoint_bw(stop)) {
                StopPoint = SetStopRange(stop);

                float valueX = StopPoint.x - this.transform.position.x;
                float valueY = StopPoint.y - this.transform.position.y;
                float v = (float)Math.Sqrt(valueX * valueX + valueY * valueY);
                x = v == 0 ? 0 : valueX / v;
                y = v == 0 ? 0 : valueY / v;

                _currentXDirection = x;
                _currentYDirection = y;
            }

            _actionType = MOVE_COMMON;
            _ifMoveInLastUpdate = true;
        }
    }


    /// <summary>
    /// 移动终点动作
    /// </summary>
    /// <param name="name"></param>
    /// <param name="speed"></param>
    /// <param name="direction"></param>
    /// <param name="stop"></param>
    /// <param name="end"></param>
    public void PlayMoveAction_bw(string name, float speed, Vector3 direction, Vector3 stop, CartoonTrigger_bw end)
    {
        // Walk or run: stops root motion, clears the queue, aims at the stop or along direction,
        // and starts a MOVE_COMMON move in STATE_RUN. With a stop, the gate holds later commands
        // until CommonMove arrives and lowers it.
        CommonEndHandler();
       
        RemoveMoveHandler_bw();
        _currentMoveSpeed = speed;

        _addSpeed = 0;

        float x = direction.x;
        float y = direction.y;
        _ifCommondProcessing = false;
        if (_commondList != null)
        {
            _commondList.Clear();
        }

        // The stop is taken as given first, so with range checking off a stop outside the area is
        // kept.
        StopPoint = stop;
        if (!CheckDefaultStopPoint_bw(stop))
        {
            if (_ifRangeCheck)
            {
                StopPoint = SetStopRange(stop);
            }

            float valueX = StopPoint.x - this.transform.position.x;
            float valueY = StopPoint.y - this.transform.position.y;
            float v = (float)Math.Sqrt(valueX * valueX + valueY * valueY);
            x = v == 0 ? 0 : valueX / v;
            y = v == 0 ? 0 : valueY / v;
            _ifCommondProcessing = true;
        }

        SetDirection_bw(x, y);
        PlayActionAnimation_bw(name, null, end);
        _currentAnimationName = name;
        _currentActionState = STATE_RUN;
        _actionType = MOVE_COMMON;
        _ifMoving = true;
    }

    public void MusicRandomPlay_bw()
    {
        AudioClip audio = null;
     
        // Only states Cut_01 to Cut_04 have a call clip. A roll from 1 to 10000 must be below
        // 3000, so the clip plays 2999 times in 10000.
        if (CartoonTreeState == "Cut_01")
        {
            audio = _callAudioClip1;
        }
        else if (CartoonTreeState == "Cut_02")
        {
            audio = _callAudioClip2;
        }
        else if (CartoonTreeState == "Cut_03")
        {
            audio = _callAudioClip3;
        }
        else if (CartoonTreeState == "Cut_04")
        {
            audio = _callAudioClip4;
        }
        
        if (audio != null && _audioSource != null)
        {
            int randomValue = UnityEngine.Random.Range(1, 10001);
            if (randomValue < 3000)
            {
                _audioSource.PlayOneShot(audio);
            }
        }
    }

    public void ScreenShake(string name)
    {
        // Loads the asset from the ShakeAsset/ path and shakes, without the vibration that the
        // asset overload triggers.
        if (_screenShake != null && name != null && name != string.Empty)
        {
            _screenShake.LoadAsset("ShakeAsset/" + name);
            _screenShake.Shake_bw();
        }
    }

    public float Speed
    {
        get { return _currentMoveSpeed; }
        set { _currentMoveSpeed = value; }
    }

}
