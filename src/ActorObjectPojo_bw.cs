/*
 * Wraps one scene GameObject and the per-actor manager components on it, giving callers one place
 * to bind data, switch state and tear the actor down. Init_bw finds the managers with
 * GetComponent, hands each the PlayerPojo_bw and loads its animation tree. The property setters
 * then push a value to every manager currently cached. Valid drives Visible and Working, Visible
 * drives Display_bw, and Disappear_bw hides and stops the actor while leaving the GameObject
 * active. DestroyAll_bw runs each manager's teardown, clears most cached references and destroys
 * the object.
 */
using UnityEngine;
using EasyMotion2D;
using SpriteRenderer = EasyMotion2D.SpriteRenderer;

public class ActorObjectPojo_bw {

    private bool _disappear;

    private PlayerOperatorMgr_bw _playerMgr;
    private GameCityPlayerMgr_bw _cityPlayerMgr;
    public MonsterAIMgr_bw _monsterAiMgr;
    public InitMgr_bw _initMgr;
    private CameraMgr_bw _cameraMgr;
    public ActionMgr_bw _actionMgr;
    public AttackMgr_bw _attackMgr;
    public MoveMgr_bw _moveMgr;
    public NormalAttackMgr_bw _commonAttackMgr;
    public SkillAttackMgr_bw _skillMgr;
    public BufferMgr_bw _bufferMgr;
    public BeAttackedMgr_bw _beAttackMgr;
    public PlayerNameDisplay_bw _displayName;
    public BeastMgr_bw _BeastMgr_bw;

    public BattleWinMgr_bw _winMgr;

    public long _playerPojoId;
    public GameObject _gameObject;
    private long _sessionId;
    public long _beTime;
    private bool _display = true;
    private bool _working;

    private SpriteRenderer _spriteRender;
    private SpriteAnimation _spriteAnimation;
    public int _currentBattleSceneId;

    public int _anyMoney;

    /// <summary>
    /// _valid主要控制对象是否能在游戏世界内部显示和进行场景内状态更新，目前只针对 Master 和静态物体。
    /// </summary>
    public bool _valid = false;

    /// <summary>
    /// Points each cached combat and movement manager at the same target id. A manager that is
    /// still null, for example before Init_bw has found it, is skipped and does not learn the
    /// target later.
    /// </summary>
    public void SetAttackTarget_bw(int t)
    {
        if(null != _moveMgr) _moveMgr.Target = t;
        if(null != _commonAttackMgr) _commonAttackMgr.Target = t;
        if(null != _skillMgr) _skillMgr.Target = t;
        if(null != _beAttackMgr) _beAttackMgr.Target = t;
		if(null != _attackMgr) _attackMgr.Target = t;
    }

    /// <summary>
    /// Reaches only managers already cached, and _initMgr is set only by Init_bw, so this must run
    /// after Init_bw to affect them.
    /// </summary>
    public void SendMsgSet_bw(bool b)
    {
        if (null != _moveMgr) _moveMgr.IfSendMessage = b;
        if (null != _commonAttackMgr) _commonAttackMgr.IfSendMessage = b;
        if (null != _skillMgr) _skillMgr.IfSendMessage = b;
        if (_beAttackMgr) _beAttackMgr.IfSendMessage = b;
        if (null != _attackMgr) _attackMgr.IfSendMessage = b;
        if (null != _initMgr) _initMgr.IfSendMessage = b;
    }

    /// <summary>
    /// Reloads only the animation tree, with the same arguments Init_bw passes, and leaves the
    /// other managers' data as it was. It does nothing until Init_bw has found _actionMgr.
    /// </summary>
    public void InitCartoonTree_bw(PlayerPojo_bw pojo, string bName, string wName, bool ifDefaultClip, params string[] parames)
    {
        if (null != _actionMgr)
        {
            _actionMgr.LoadCartoonTree_bw(pojo.Cartoon_Tree, pojo.B_Actor, pojo.Model_Body, pojo.Model_Weapon, bName, wName, pojo.Sound_BeHit, ifDefaultClip, parames);
        }
    }

    /// <summary>
    /// Returns without effect if either the GameObject or the pojo is null. Most managers are
    /// fetched only while their field is null, so repeat calls reuse them and just rebind the pojo.
    /// _winMgr, _initMgr and _cameraMgr are looked up again on every call.
    /// </summary>
    public void Init_bw(PlayerPojo_bw pojo, string bName, string wName, bool ifDefaultClip = false, params string[] parames)
    {
        if (null == _gameObject || null == pojo) return;

        if (null == _moveMgr) _moveMgr = _gameObject.GetComponent<MoveMgr_bw>();
        if (null != _moveMgr)
        {
            _moveMgr.PlayerPojo = pojo;
            _moveMgr.InitMoveSpeed_bw();
            _moveMgr.AddMovePo_bw(pojo.B_Move);
        }

        if (null == _commonAttackMgr) _commonAttackMgr = _gameObject.GetComponent<NormalAttackMgr_bw>();
        if (null != _commonAttackMgr)
        {
            _commonAttackMgr.Data = pojo;
            _commonAttackMgr.SetNormalAttackIdList_bw(pojo.B_Attack);
        }

        if (null == _skillMgr) _skillMgr = _gameObject.GetComponent<SkillAttackMgr_bw>();
        if (null != _skillMgr)
        {
            _skillMgr.PlayerPojo = pojo;
            _skillMgr.SetSkillList_bw(pojo.B_Skill);
        }

        if (null == _beAttackMgr) _beAttackMgr = _gameObject.GetComponent<BeAttackedMgr_bw>();
        if (null != _beAttackMgr)
        {
            _beAttackMgr.Data = pojo;
        }

        if (null == _bufferMgr) _bufferMgr = _gameObject.GetComponent<BufferMgr_bw>();

        if (null == _spriteRender) _spriteRender = _gameObject.GetComponent<SpriteRenderer>();

        if (null == _actionMgr) _actionMgr = _gameObject.GetComponent<ActionMgr_bw>();
        if (null != _actionMgr)
        {
            _actionMgr.LoadCartoonTree_bw(pojo.Cartoon_Tree, pojo.B_Actor, pojo.Model_Body, pojo.Model_Weapon, bName, wName, pojo.Sound_BeHit, ifDefaultClip, parames);
        }

        if (null == _attackMgr) _attackMgr = _gameObject.GetComponent<AttackMgr_bw>();
        if (null != _attackMgr)
        {
            _attackMgr.PlayerPojo = pojo;
        }

        if (null == _playerMgr) _playerMgr = _gameObject.GetComponent<PlayerOperatorMgr_bw>();

        if (null == _cityPlayerMgr) _cityPlayerMgr = _gameObject.GetComponent<GameCityPlayerMgr_bw>();

        _winMgr = _gameObject.GetComponent<BattleWinMgr_bw>();
        if (null != _winMgr)
        {
            _winMgr.PlayerPojo = pojo;
        }

        // The monster AI receives the pojo only on the call that first finds it. Later Init_bw
        // calls with another pojo leave its Data unchanged.
        if (null == _monsterAiMgr)
        {
            _monsterAiMgr = _gameObject.GetComponent<MonsterAIMgr_bw>();
            if (null != _monsterAiMgr)
            {
                _monsterAiMgr.Data = pojo;
            }
        }

        _initMgr = _gameObject.GetComponent<InitMgr_bw>();
        _cameraMgr = _gameObject.GetComponent<CameraMgr_bw>();
    }

    /// <summary>
    /// Each manager runs its own teardown and then loses its reference, so the setters skip it
    /// afterwards. The name label lives on its own GameObject and is removed at once with
    /// DestroyImmediate. The actor's GameObject goes through Destroy, which Unity defers to the end
    /// of the frame. The beast manager is torn down, but its reference is kept.
    /// </summary>
    public void DestroyAll_bw()
    {
        if (null != _actionMgr) { _actionMgr.DestoryAll_bw(); _actionMgr = null; }
        if (null != _attackMgr) { _attackMgr.DestoryAll_bw(); _attackMgr = null; }
        if (null != _skillMgr) { _skillMgr.DestoryAll_bw(); _skillMgr = null; }
        if (null != _moveMgr) { _moveMgr.DestoryAll_bw(); _moveMgr = null; }
        if (null != _bufferMgr) { _bufferMgr.DestoryAll_bw(); _bufferMgr = null; }
        if (null != _beAttackMgr) { _beAttackMgr.DestoryAll_bw(); _beAttackMgr = null; }
        if (null != _commonAttackMgr) { _commonAttackMgr.DestoryAll_bw(); _commonAttackMgr = null; }
        if (null != _spriteAnimation) { _spriteAnimation = null; }
        if (null != _spriteRender) { _spriteRender = null; }
        if (null != _playerMgr) { _playerMgr.DestoryAll_bw(); _playerMgr = null; }
        if (null != _cityPlayerMgr) { _cityPlayerMgr.DestoryAll_bw(); _cityPlayerMgr = null; }

        if (null != _displayName)
        {
            GameObject.DestroyImmediate(_displayName.gameObject);
            _displayName = null;
        }
        if(null != _BeastMgr_bw)
        {
            _BeastMgr_bw.DestoryAll();
        }
		GameObject.Destroy(_gameObject);
    }

    /// <summary>
    /// Kept on the be-attacked manager rather than here, so reads and writes need _beAttackMgr to
    /// be set.
    /// </summary>
    public int BattleSceneOrderId
    {
        get
        {
            return _beAttackMgr._currentBattleOrderId;
        }
        set
        {
            _beAttackMgr._currentBattleOrderId = value;
        }
    }

    /// <summary>
    /// 有物品替换的时候，重置摄象机
    /// </summary>
    public void UpdateCamera_bw()
    {
        // Looks the camera manager up each time instead of using the cached _cameraMgr.
        CameraMgr_bw cmmgr = _gameObject.GetComponent<CameraMgr_bw>();
        if (null != cmmgr)
        {
            cmmgr.InitCameras_bw();
        }
    }

    /// <summary>
    /// 添加时装的速度属性
    /// </summary>
    public void FashionAddSpeed_bw(int eId)
    {
        int fashId = eId;

        // This AddMoveSpeed_bw(0, 0, true) call runs before any bonus is added. A negative eId, a
        // missing row or a row with no matching buff therefore results in this call alone.
        _moveMgr.AddMoveSpeed_bw(0, 0, true);
        if(fashId >= 0)
        {
            ExlRow_bw fashionRow = ExlDataMgr.GameEquip.GetRowByIndex(fashId);
            if(null != fashionRow)
            {
                for(int i = 0; i < ExlField_GameEquip.MAX_BUFF; ++ i)
                {
                    int buffId = (int)fashionRow.GetRowField(ExlField_GameEquip.Buff[i]);
                    string buffParam = fashionRow.GetRowField(ExlField_GameEquip.BuffParam[i, 0]).ToString();
                    // A slot with buff id 17000 parses its first parameter with int.Parse, which
                    // throws on non-integer text, and adds a positive result as flat speed. Id
                    // 22000 parses it as a float and adds it as a percentage; for example "0.5"
                    // calls AddPercentMoveSpeed_bw(0.5, 0, true). Values of zero or below add
                    // nothing.
                    if (17000 == buffId)
                    {
                        int speed = int.Parse(buffParam);
                        if(0 < speed)
                        {
                            _moveMgr.AddMoveSpeed_bw(speed, 0, true);
                        }
                    }
                    else if(22000 == buffId)
                    {
                        float speed = float.Parse(buffParam);
                        if(0 < speed)
                        {
                            _moveMgr.AddPercentMoveSpeed_bw(speed, 0, true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the animation set, adds up to two clips and plays the first. The scale s is applied
    /// only when the renderer is first fetched, so later calls with another s keep the old scale.
    /// </summary>
    public void InitAnimationClip_bw(SpriteAnimationClip c1, SpriteAnimationClip c2, float s)
    {
        if (null == _spriteRender)
        {
            _spriteRender = _gameObject.GetComponent<SpriteRenderer>();
            _spriteRender.scaleFactor = s;
        }

        if (null == _spriteAnimation)
        {
            _spriteAnimation = _gameObject.GetComponent<SpriteAnimation>();
        }

        _spriteAnimation.Clear();

        if (null != c1)
        {
            _spriteAnimation.AddClip(c1, c1.name);
        }
        if(null != c2)
        {
            _spriteAnimation.AddClip(c2, c2.name);
        }
        _spriteAnimation.Play(c1.name);
    }

    public SpriteRenderer SpriteRender
    {
        get
        {
            return _spriteRender;
        }
    }

    /// <summary>
    /// Copies the id into each cached manager, and into the action manager through SetSession. A
    /// manager found afterwards does not get the id until it is set again.
    /// </summary>
    public long SessionId
    {
        get
        {
            return _sessionId;
        }
        set
        {
            _sessionId = value;
            if (null != _moveMgr) _moveMgr.SessionId = _sessionId;
            if (null != _commonAttackMgr) _commonAttackMgr.SessionId = _sessionId;
            if (null != _skillMgr) _skillMgr.SessionId = _sessionId;
            if (null != _beAttackMgr) _beAttackMgr.SessionId = _sessionId;
            if (null != _bufferMgr) _bufferMgr.SessionId = _sessionId;
            if (null != _attackMgr) _attackMgr.SessionId = _sessionId;
            if (null != _actionMgr) _actionMgr.SetSession(_sessionId);
            if (null != _monsterAiMgr) _monsterAiMgr.SessionId = _sessionId;
        }
    }

    /// <summary>
    /// One assignment shows and starts the actor, or hides and stops it: Visible, and through it
    /// Display_bw, and Working all receive the same value.
    /// </summary>
    public bool Valid
    {
        get
        {
            return _valid;
        }
        set
        {
            _valid = value;
            Visible = _valid;
            Working = _valid;
        }
    }

    /// <summary>
    /// True means hidden. The actor is hidden through Display_bw and stopped through Working, but
    /// unlike Valid the GameObject stays active.
    /// </summary>
    public bool Disappear_bw
    {
        get
        {
            return _disappear;
        }
        set
        {
            _disappear = value;
            Display_bw = !value;
            Working = !value;
        }
    }

    /// <summary>
    /// 更新NPC装备信息，为了解决一个能取巧的方法，NPC不走静态装备那一下方法，所以要初始化动作片段。
    /// </summary>
    public void InitNPCAnimationClip_bw(string bNameDefault, string bName, SpriteAnimationClip c1, SpriteAnimationClip c2, float s)
    {
        // Follows the same lookup and scale rules as InitAnimationClip_bw. The two clips are first
        // dressed by a new EquipMgr_bw, with bNameDefault as template and bName as equipment, and
        // the dressed copies are added and played.
        if (null == _spriteRender)
        {
            _spriteRender = _gameObject.GetComponent<SpriteRenderer>();
            _spriteRender.scaleFactor = s;
        }

        if (null == _spriteAnimation)
        {
            _spriteAnimation = _gameObject.GetComponent<SpriteAnimation>();
        }

        EquipMgr_bw equipMgr = new EquipMgr_bw();
        equipMgr.SetTemplate(bNameDefault, string.Empty);
        equipMgr.SetEquipment(bName, string.Empty);
        SpriteAnimationClip clip1 = equipMgr.DressUp(c1);
        SpriteAnimationClip clip2 = equipMgr.DressUp(c2);

        _spriteAnimation.Clear();

        if (null != clip1)
        {
            _spriteAnimation.AddClip(clip1, clip1.name);
        }
        if (null != clip2)
        {
            _spriteAnimation.AddClip(clip2, clip2.name);
        }

        _spriteAnimation.Play(clip1.name);
    }

    /// <summary>
    /// Fetches and caches the camera component on first read. The setter can put another instance
    /// in its place.
    /// </summary>
    public CameraMgr_bw CameraMgr_bw
    {
        get
        {
            if (null == _cameraMgr)
            {
                _cameraMgr = _gameObject.GetComponent<CameraMgr_bw>();
            }
            return _cameraMgr;
        }
        set
        {
            _cameraMgr = value;
        }
    }


    /// <summary>
    /// The getter reports the GameObject's own active flag. The setter activates or deactivates the
    /// object and all its children, then passes the same value to Display_bw.
    /// </summary>
    public bool Visible
    {
        get
        {
            return _gameObject.active;
        }
        set
        {
            if (null != _gameObject)
            {
                _gameObject.SetActiveRecursively(value);
            }

            Display_bw = value;
        }
    }

    /// <summary>
    /// Showing the actor calls InitMoveSpeed_bw and sets action status 1. Hiding it removes the
    /// tree's effects and hides monster speech. The renderer, name label and beast follow the
    /// value, and _display is stored last.
    /// </summary>
    public bool Display_bw
    {
        get
        {
            return _display;
        }
        set
        {
            if (null != _moveMgr && value) _moveMgr.InitMoveSpeed_bw();
            if (null != _actionMgr && null != _actionMgr.SpriteRender)
            {
                _actionMgr.SpriteRender.visible = value;
            }
            if(value && null != _actionMgr)
                _actionMgr.SetActionStatue_bw(1);
            if (null != _displayName)
            {
                _displayName.Visible = value;
            }
            if (null != _BeastMgr_bw)
                _BeastMgr_bw.Visible = value;

            if (!value)
            {
                if (null != _actionMgr) _actionMgr.CartoonTree.RemoveEffect();
                if (null != _monsterAiMgr)
                {
                    _monsterAiMgr.HideSpeak_bw();
                }
            }
            _display = value;
        }
    }

    /// <summary>
    /// Also sets a PlayerAIMgr_bw, looked up each time, and the name label's visibility. Stopping
    /// work therefore hides the name even while Display_bw is true.
    /// </summary>
    public bool Working
    {
        get
        {
            return _working;
        }
        set
        {
            _working = value;
            if (null != _moveMgr) _moveMgr.Working = _working;
            if (null != _commonAttackMgr) _commonAttackMgr.Working = _working;
            if (null != _skillMgr) _skillMgr.Working = _working;
            if (null != _beAttackMgr) _beAttackMgr.Working = _working;
            if (null != _attackMgr) _attackMgr.Working = _working;
            if (null != _playerMgr) _playerMgr._working = _working;
            if (null != _monsterAiMgr) _monsterAiMgr.Working = value;
            if(null != _gameObject)
            {
                PlayerAIMgr_bw playerAi = _gameObject.GetComponent<PlayerAIMgr_bw>();
                if(null != playerAi)
                {
                    playerAi.Working = value;
                }
            }
            if (null != _initMgr) _initMgr.Working = value;
            if (null != _displayName) _displayName.Visible = value;
        }
    }
}
