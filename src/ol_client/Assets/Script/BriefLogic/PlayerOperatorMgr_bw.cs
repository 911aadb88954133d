/*
 * Turns keyboard keys (W, A, S, D, J, K, L, I, O) and the on-screen joystick and buttons into
 * calls on the movement, normal-attack and skill managers found on the same object. Init, run from
 * Awake, finds those managers and the UI by name. SetPlayerProfession_bw binds the four skill
 * buttons, hides empty slots and sets _ifBeingSkill. Update acts only when that flag is set, Role
 * and _working are true and the object named OperateUI is active. Movement input is polled every
 * 0.035 s, while attacks and skills are checked every frame. Starting a skill sets its own
 * cooldown and a 0.5 s public cooldown on the other three buttons.
 */
using System;
using UnityEngine;
using EasyMotion2D;
/************************************************************************/
/*																		*/
/* /note 主角操作管理脚本                                                 */
/************************************************************************/
public class PlayerOperatorMgr_bw : MonoBehaviour
{
    public PlayerOperatorMgr_bw()
    {
      
    }

    /// <summary>
    /// Movement is polled once the summed deltaTime reaches this value. At 60 fps (about 0.0167 s
    /// per frame) two frames give 0.033 and three give 0.05, so polling happens about every third
    /// frame.
    /// </summary>
    private const float OperatorCheckTime = 0.035f;      //操作响应间隔
    /// <summary>
    /// Minimum seconds between J-key normal attacks. _currentKeyDownTime starts at this value, so
    /// the first press fires at once.
    /// </summary>
    private const float KeyDownCheckTime  = 0.3f;       //按键响应间隔
    /// <summary>
    /// Set on the other three skill buttons whenever one skill starts.
    /// </summary>
    private static float PublicCoolDownTime = 0.5f;      //公共cd

    private Joystick_bw _joystick;
    private AttackBtn_bw _attackNormal;
    private AttackBtn_bw _attackSkill0;
    private AttackBtn_bw _attackSkill1;
    private AttackBtn_bw _attackSkill2;
    private AttackBtn_bw _attackSkill3;

    /// <summary>
    /// Lets the joystick branch always issue a move on the first poll after standing still.
    /// </summary>
    private bool _ifMoveLastStatus   = false;         //上一帧主角是否移动
    /// <summary>
    /// True when the last poll had no movement input. StopMove_bw is called only on the first idle
    /// poll after moving, not on every idle poll.
    /// </summary>
    private bool _ifStand            = true;          //是否站立过
    private float _currentKeyDownTime = KeyDownCheckTime;
    /// <summary>
    /// How far either component of the normalized joystick direction must change before a new move
    /// is issued, e.g. 0.002 is ignored and 0.004 is not.
    /// </summary>
    private static float _moveDistanceStander = 0.003f;
    private bool _ifRole  = false;
    public bool _working = true;
    /// <summary>
    /// Update returns at once while this is false. SetPlayerProfession_bw sets it, and so does the
    /// OperateEnable_bw setter.
    /// </summary>
    public  bool _ifBeingSkill       = false;         //当前是否能操作角色 
    /// <summary>
    /// OnRenderObject reports to the battle manager while this is true and then clears it.
    /// </summary>
    public bool _operatorBegin      = true;          //开场角色播放动作完毕后应该开放角色操作，同时响应相关脚本

    public int _profession          = -1;             //职业
    private Vector2 _direction      = Vector2.zero;
    private Vector2 _lastDirection  = Vector2.zero;
    private Vector3 _currentCameraPosition  = Vector3.zero;
    private Vector3 _currentCameraDirection = Vector3.zero;
    /// <summary>
    /// Index of the last skill started. RefreshSticksCD_bw skips this slot, so its running cooldown
    /// stays.
    /// </summary>
    public int _currentSkill        = 0;
    private GameObject _playerOperatorUI;
    private float _currentCheckTime = 0;

    private EasyMotion2D.Camera2D _camera2D;
    private Camera _camera;
    private PlayerPojo_bw _playerPo;
    private MoveMgr_bw _moveMgr;
    private NormalAttackMgr_bw _normalAttackMgr;
    private SkillAttackMgr_bw _skillMgr;       //技能管理类
    //刷新技能cd
    public void RefreshSticksCD_bw()
    {
        // Each bound skill button other than _currentSkill gets a zero cooldown and is enabled.
        if(_attackSkill0 != null && _currentSkill != 0)
        {
            _attackSkill0.SetCoolDown_bw(0);
            _attackSkill0.Enable = true;
        }
        if (_attackSkill1 != null && _currentSkill != 1)
        {
            _attackSkill1.SetCoolDown_bw(0);
            _attackSkill1.Enable = true;
        }
        if (_attackSkill2 != null && _currentSkill != 2)
        {
            _attackSkill2.SetCoolDown_bw(0);
            _attackSkill2.Enable = true;
        }
        if (_attackSkill3 != null && _currentSkill != 3)
        {
            _attackSkill3.SetCoolDown_bw(0);
            _attackSkill3.Enable = true;
        }
    }
    //根据职业设置技能按钮贴图
    public void SetPlayerProfession_bw(int profession)
    {
        //技能
        _attackSkill0 = GameObject.Find("SkillAttack0").GetComponent<AttackBtn_bw>();
        // For slots 0 to 3 in turn, the button is found by name and the skill manager is asked for
        // the skill at that position. A found skill sets the button icon. A missing one hides the
        // button and clears _ifDisplay, so OperateEnable_bw will not show it again. _skillMgr must
        // already be set by Init, and the method ends by enabling operation.
        SkillPojo_bw skillPo = _skillMgr.GetValidSkillByPosition_bw(0);
        if (skillPo != null)
        {
            _attackSkill0.SetMainTexture_bw(skillPo.Icon);
        }
        else
        {
            _attackSkill0.gameObject.SetActiveRecursively(false);
            _attackSkill0._ifDisplay = false;
        }

        _attackSkill1 = GameObject.Find("SkillAttack1").GetComponent<AttackBtn_bw>();
        skillPo = _skillMgr.GetValidSkillByPosition_bw(1);
        if (skillPo != null)
        {
            _attackSkill1.SetMainTexture_bw(skillPo.Icon);
        }
        else
        {
            _attackSkill1.gameObject.SetActiveRecursively(false);
            _attackSkill1._ifDisplay = false;
        }

        _attackSkill2 = GameObject.Find("SkillAttack2").GetComponent<AttackBtn_bw>();
        skillPo = _skillMgr.GetValidSkillByPosition_bw(2);
        if (skillPo != null)
        {
            _attackSkill2.SetMainTexture_bw(skillPo.Icon);
        }
        else
        {
            _attackSkill2.gameObject.SetActiveRecursively(false);
            _attackSkill2._ifDisplay = false;
        }

        _attackSkill3 = GameObject.Find("SkillAttack3").GetComponent<AttackBtn_bw>();
        skillPo = _skillMgr.GetValidSkillByPosition_bw(3);
        if (skillPo != null)
        {
            _attackSkill3.SetMainTexture_bw(skillPo.Icon);
        }
        else
        {
            _attackSkill3.gameObject.SetActiveRecursively(false);
            _attackSkill3._ifDisplay = false;
        }

        _ifBeingSkill = true;
    }
    //external operating
    public bool OperateEnable_bw
    {
        get { return _ifBeingSkill; }
        set 
        {
            // Disabling hides all four skill buttons, the joystick and the normal attack button.
            // Enabling shows only the skill buttons whose _ifDisplay is still true, plus the
            // joystick and the normal attack button. Both cases need _joystick and _attackNormal
            // already set by Init.
            if (!value)
            {
                if (_attackSkill0 != null)
                {
                    _attackSkill0.gameObject.SetActiveRecursively(value);
                }
                if (_attackSkill1 != null)
                {
                    _attackSkill1.gameObject.SetActiveRecursively(value);
                }
                if (_attackSkill2 != null)
                {
                    _attackSkill2.gameObject.SetActiveRecursively(value);
                }
                if (_attackSkill3 != null)
                {
                    _attackSkill3.gameObject.SetActiveRecursively(value);
                }
            }
            else
            {
                if (_attackSkill0 != null && _attackSkill0._ifDisplay)
                {
                    _attackSkill0.gameObject.SetActiveRecursively(true);
                }
                if (_attackSkill1 != null && _attackSkill1._ifDisplay)
                {
                    _attackSkill1.gameObject.SetActiveRecursively(true);
                }
                if (_attackSkill2 != null && _attackSkill2._ifDisplay)
                {
                    _attackSkill2.gameObject.SetActiveRecursively(true);
                }
                if (_attackSkill3 != null && _attackSkill3._ifDisplay)
                {
                    _attackSkill3.gameObject.SetActiveRecursively(true);
                }
            }
            _joystick.gameObject.SetActiveRecursively(value);
            _attackNormal.gameObject.SetActiveRecursively(value);
            _ifBeingSkill = value;
        }
    }
    //初始化
    void Awake()
    {
        // Runs the lookups in Awake, so they are done before any Start runs.
        Init();
    }
    void Start()
    {
        // Both the Unity camera and the EasyMotion2D camera are taken from the same Camera2D
        // object.
        _camera = GameObject.Find("Camera2D").GetComponent<Camera>();
        _camera2D = GameObject.Find("Camera2D").GetComponent<EasyMotion2D.Camera2D>();
    }
    //初始化组件
    public void Init()
    {
        // Each reference is looked up only while it is null, so calling this again keeps the
        // existing ones.
        if(_moveMgr == null)
        {
            _moveMgr = GetComponent<MoveMgr_bw>();
        }
        if(_normalAttackMgr == null)
        {
            _normalAttackMgr = GetComponent<NormalAttackMgr_bw>();
        }
        if(_skillMgr== null)
        {
            _skillMgr = GetComponent<SkillAttackMgr_bw>();
        }
        if (_playerOperatorUI == null)
        {
            _playerOperatorUI = GameObject.Find("OperateUI");
        }
        //ui组
        if (_joystick == null)
        {
            _joystick = GameObject.Find("Joystick").GetComponent<Joystick_bw>();
        }
        if (_attackNormal == null)
        {
            _attackNormal = GameObject.Find("NormalAttack").GetComponent<AttackBtn_bw>();
        }
    }

    //更新
    void Update()
    {
        // Guards run in order: controlled role and working, OperateUI active, then operation
        // enabled. Any failure skips all input for the frame.
        if(!Role || !_working)
        {
            return;
        }
        //开场动作后能响应角色操作
        if (_playerOperatorUI != null && !_playerOperatorUI.active)
        {
            return;
        }
        if (!_ifBeingSkill)
        {
            return;
        }
        bool _ifMove = false;
        //摇杆
        if (_joystick == null)
        {
            _joystick = GameObject.Find("Joystick").GetComponent<Joystick_bw>();
        }
        if (_attackNormal == null)
        {
            _attackNormal = GameObject.Find("NormalAttack").GetComponent<AttackBtn_bw>();
        }
        //技能
        if (_attackSkill0 == null)
        {
            _attackSkill0 = GameObject.Find("SkillAttack0").GetComponent<AttackBtn_bw>();
        }
        if(_attackSkill1 == null)
        {
            _attackSkill1 = GameObject.Find("SkillAttack1").GetComponent<AttackBtn_bw>();
        }
        if(_attackSkill2 == null)
        {
            _attackSkill2 = GameObject.Find("SkillAttack2").GetComponent<AttackBtn_bw>();
        }
        if(_attackSkill3 == null)
        {
            _attackSkill3 = GameObject.Find("SkillAttack3").GetComponent<AttackBtn_bw>();
        }

        // Cleared every frame, so only keys held during this poll count.
        _currentCameraDirection.x = _currentCameraDirection.y = 0;
        _currentCheckTime += Time.deltaTime;
        if (_currentCheckTime >= OperatorCheckTime)
        {
            _currentCheckTime = 0;      
            // Each held key issues its own move with the vector built so far. E.g. D and W
            // together give calls with (1,0) and then (1,1), and D with A gives (1,0) and then
            // (-1,0).
            if (Input.GetKey(KeyCode.D))
            {
                _currentCameraDirection.x = 1;
                PlayerMove_bw(_currentCameraDirection, Input.GetKeyDown(KeyCode.D));
                _ifMove = true;
            }
            if (Input.GetKey(KeyCode.A))
            {
                _currentCameraDirection.x = -1;
                PlayerMove_bw(_currentCameraDirection, Input.GetKeyDown(KeyCode.A));
                _ifMove = true;
            }
            if (Input.GetKey(KeyCode.S))
            {
                _currentCameraDirection.y = -1;
                PlayerMove_bw(_currentCameraDirection, Input.GetKeyDown(KeyCode.S));
                _ifMove = true;
            }
            if (Input.GetKey(KeyCode.W))
            {
                _currentCameraDirection.y = 1;
                PlayerMove_bw(_currentCameraDirection, Input.GetKeyDown(KeyCode.W));
                _ifMove = true;
            }
            if (_joystick.Force > 0)
            {
                _ifMove = true;
                _direction.x = _joystick.Position.x;
                _direction.y = _joystick.Position.y;
                _direction.Normalize();
                // When movement starts, the move is always issued. After that, a move is issued
                // only when the direction has changed by more than _moveDistanceStander.
                if (_ifMoveLastStatus == false)
                {
                    PlayerMove_bw(_direction, true);
                }
                else
                {
                    if (Mathf.Abs(_direction.x - _lastDirection.x) > _moveDistanceStander || Mathf.Abs(_direction.y - _lastDirection.y) > _moveDistanceStander)
                    {
                        PlayerMove_bw(_direction, true);
                    }
                }
                // When the action manager blocks movement, the last direction is reset to zero. On
                // the next poll the new unit direction then differs by more than the threshold, so
                // the move is issued again.
                if (_moveMgr._actionMgr.CanMove())
                {
                    _lastDirection.x = _direction.x;
                    _lastDirection.y = _direction.y;
                }
                else
                {
                    _lastDirection = Vector3.zero;
                }
            }
            //停止移动
            if (!_ifMove && !_ifStand)
            {
                _moveMgr.StopMove_bw();
            }
            // Both flags are written only on polling frames, so frames between polls keep the last
            // state.
            _ifStand = !_ifMove;
            _ifMoveLastStatus = _ifMove;
        }

        _currentKeyDownTime += Time.deltaTime;
        // && binds tighter than ||. So the J key needs 0.3 s since the last attack, while the
        // on-screen button's Down bypasses that wait.
        if (Input.GetKey(KeyCode.J) && _currentKeyDownTime >= KeyDownCheckTime || _attackNormal.Down)
        {
            if (_attackNormal.gameObject.active)
            {
                _normalAttackMgr.NormalAttackBegin_bw();
                _currentKeyDownTime = 0;
            }
        }

        // Button enable state follows the skill manager's validity check every frame.
        if (_attackSkill0 != null)
        {
            _attackSkill0.Enable = _skillMgr.CheckSkillValid_bw(0);
        }
        if (_attackSkill1 != null)
        {
            _attackSkill1.Enable = _skillMgr.CheckSkillValid_bw(1);
        }
        if (_attackSkill2 != null)
        {
            _attackSkill2.Enable = _skillMgr.CheckSkillValid_bw(2);
        }
        if (_attackSkill3 != null)
        {
            _attackSkill3.Enable = _skillMgr.CheckSkillValid_bw(3);
        }

        if(Input.GetKeyDown(KeyCode.K) || _attackSkill0.Down)
        {
            if(_attackSkill0.gameObject.active 
                && _attackSkill0.Enable)
            {
                // Returning here ends Update for this frame, so the later skill keys are not
                // checked until the next frame.
                if (_attackSkill0.CurrentCoolDownTime > 0)
                {
                    return;
                }

                _currentSkill = 0;
                float speedParameter = _skillMgr.BeginSkillAttack_bw(0);
                if (speedParameter > 0)
                {
                    _attackSkill0.SetCoolDown_bw(speedParameter);
                    _attackSkill0.Enable = false;
                    _attackSkill1.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill2.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill3.SetPublicCoolDown_bw(PublicCoolDownTime);
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.L) || _attackSkill1.Down)
        {
            if (_attackSkill1.gameObject.active && _attackSkill1.Enable)
            {
                if (_attackSkill1.CurrentCoolDownTime > 0)
                {
                    return;
                }

                _currentSkill = 1;
                float speedParameter = _skillMgr.BeginSkillAttack_bw(1);
                if (speedParameter > 0)
                {
                    _attackSkill1.SetCoolDown_bw(speedParameter);
                    _attackSkill1.Enable = false;
                    _attackSkill0.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill2.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill3.SetPublicCoolDown_bw(PublicCoolDownTime);
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.I) || _attackSkill2.Down)
        {
            if (_attackSkill2.gameObject.active && _attackSkill2.Enable)
            {
                if (_attackSkill2.CurrentCoolDownTime > 0)
                {
                    return;
                }

                _currentSkill = 2;
                float speedParameter = _skillMgr.BeginSkillAttack_bw(2);
                if (speedParameter > 0)
                {
                    _attackSkill2.SetCoolDown_bw(speedParameter);
                    _attackSkill2.Enable = false;
                    _attackSkill0.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill1.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill3.SetPublicCoolDown_bw(PublicCoolDownTime);
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.O) || _attackSkill3.Down)
        {
            if (_attackSkill3.gameObject.active && _attackSkill3.Enable)
            {
                if (_attackSkill3.CurrentCoolDownTime > 0)
                {
                    return;
                }

                _currentSkill = 3;
                float speedParameter = _skillMgr.BeginSkillAttack_bw(3);
                if (speedParameter > 0)
                {
                    _attackSkill3.SetCoolDown_bw(speedParameter);
                    _attackSkill3.Enable = false;
                    _attackSkill0.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill1.SetPublicCoolDown_bw(PublicCoolDownTime);
                    _attackSkill2.SetPublicCoolDown_bw(PublicCoolDownTime);
                }
            }
        }
    }

    /// <summary>
    /// On the first render while _operatorBegin is set, the battle manager is told that setup is
    /// done, using its BattleType: 2, 1, or 0 and 4 each have a call. Any other type gets no call.
    /// The flag is cleared either way, so this happens once until it is set again.
    /// </summary>
    private void OnRenderObject()
    {
        if (_operatorBegin)
        {
            BattleMgr_bw battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
            if (battleMgr != null)
            {
                if (battleMgr.BattleType == 2)
                {
                    battleMgr.BattleVSPlayerInitEnd_bw();
                }
                else if (battleMgr.BattleType == 1)
                {
                    battleMgr.BattleMultiplayerInitEnd_bw();
                }
                else if (battleMgr.BattleType == 0 || battleMgr.BattleType == 4)
                {
                    battleMgr.BattleVSEnvironmentEnd_bw();
                }
            }

            _operatorBegin = false;
        }
    }
    //判断是否为操作角色
    public bool Role
    {
        // Update handles input only while this is true.
        get { return _ifRole; }
        set { _ifRole = value; }
    }
    //初始化技能按钮cd
    public void InitSticksCD_bw()
    {
        // Each valid slot gets its cooldown from SkillPoList[i].CoolDown divided by 1000, e.g.
        // 1500 gives 1.5.
        if(_skillMgr != null && _skillMgr.SkillPoList != null)
        {
            if(_skillMgr.CheckSkillValid_bw(0) && _attackSkill0 != null)
            {
                _attackSkill0.SetCoolDown_bw(_skillMgr.SkillPoList[0].CoolDown / 1000f);
            }
            if (_skillMgr.CheckSkillValid_bw(1))
            {
                _attackSkill1.SetCoolDown_bw(_skillMgr.SkillPoList[1].CoolDown / 1000f);
            }
            if (_skillMgr.CheckSkillValid_bw(2))
            {
                _attackSkill2.SetCoolDown_bw(_skillMgr.SkillPoList[2].CoolDown / 1000f);
            }
            if (_skillMgr.CheckSkillValid_bw(3))
            {
                _attackSkill3.SetCoolDown_bw(_skillMgr.SkillPoList[3].CoolDown / 1000f);
            }
        }
    }
    //玩家移动
    private void PlayerMove_bw(Vector3 dir, bool sendMessage)
    {
        // Starts a move along dir through the move manager, with ActionMgr_bw.DefaultStopPoint as
        // the stop point. A Vector2 argument arrives here with z = 0.
        _moveMgr.BeginMove_bw(0, ActionMgr_bw.DefaultStopPoint, dir, null);
    }

    //销毁
    public void DestoryAll_bw()
    {
        // Clearing _working first makes Update return early from now on. Manager and camera
        // references are dropped, the OperateUI object is destroyed, and each button runs its own
        // DestoryAll_bw before being nulled.
        _working = false;
        if (_camera != null)
        {
            _camera = null;
        }
        if (_camera2D != null)
        {
            _camera2D = null;
        }
        if (_playerPo != null)
        {
            _playerPo = null;
        }
        if (_moveMgr != null)
        {
            _moveMgr = null;
        }
        if (_normalAttackMgr != null)
        {
            _normalAttackMgr = null;
        }
        if (_skillMgr != null)
        {
            _skillMgr = null;
        }

        if (_playerOperatorUI != null)
        {
            GameObject.Destroy(_playerOperatorUI);
            _playerOperatorUI = null;
        }
        

        //按钮
        if (_joystick != null)
        {
            _joystick.DestoryAll_bw();
            _joystick = null;
        }
        if (_attackNormal != null)
        {
            _attackNormal.DestoryAll_bw();
            _attackNormal = null;
        }
        if (_attackSkill0 != null)
        {
            _attackSkill0.DestoryAll_bw();
            _attackSkill0 = null;
        }
        if (_attackSkill1 != null)
        {
            _attackSkill1.DestoryAll_bw();
            _attackSkill1 = null;
        }
        if (_attackSkill2 != null)
        {
            _attackSkill2.DestoryAll_bw();
            _attackSkill2 = null;
        }
        if (_attackSkill3 != null)
        {
            _attackSkill3.DestoryAll_bw();
            _attackSkill3 = null;
        }
    }
}
