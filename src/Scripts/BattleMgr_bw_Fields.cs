/*
 * Holds the state that all parts of the battle manager share, plus the smaller routines built on
 * it. BattelSceneInit_bw resets the begin and end flags, makes sure the friend and enemy
 * dictionaries exist, picks a setup path by BattleType and then prepares bullets, damage labels
 * and the scene. The map is split into equal segments starting at _currentLeftRange; the range
 * setters move the MoveArea_bw edges one segment at a time, and _moveXOffset marks where the
 * player must cross. Summon buffs queue CallPlayerPo_bw entries, which GetCallPlayerPo_bw hands
 * out first in, first out, with _ifAddPlayer showing whether any remain.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EasyMotion2D;
using socket_struct;

/**
 * 战斗管理: 各部分共用的字段、属性与小方法
 */
public partial class BattleMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 副本玩法中的特殊玩法(_battlePlayType)
    /// </summary>
    public enum BattlePlayType
    {
        /// <summary>预览(剧情/演示), 角色不受伤害影响</summary>
        Preview = 5,
    }

    /// <summary>
    /// 召唤buff排队等待加入战场的怪物
    /// </summary>
    private class CallPlayerPo_bw
    {
        /// <summary>
        /// Compared with PlayerPojo_bw.TargetFriend in RefeshAddPlayer_bw: that value spawns an
        /// ordinary enemy monster, and any other value adds an ally to _friendList.
        /// </summary>
        public int _target;
        public int _monsterId;
        public Vector3 _position;
        /// <summary>
        /// x is +1 or -1 from the caster's facing, and y is always 1.
        /// </summary>
        public Vector3 _direction;
    }

    public static BattleMgr_bw Instance;

    #region 场景上配置的UI与预制
    public UIPlayerData_bw _playerDataUI;
    public UIPlayerDataPanel_bw _leftPlayerInfoPanel;
    public UIPlayerDataPanel_bw _rightPlayerInfoPanel;
    public UIBossData_bw _bossDataInfoUI;
    public UIDialogPanel_bw _dialogPanelUI;
    public BattlePlayMessage_bw _battlePlayMessage;
    public BattlePlayText_bw _battlePlayText;
    public BattlePlayGOText_bw _battlePlayGOText;
    public BattlePlayComboText_bw _battlePlayComboText;
    public DamageNum_bw _damgeNum;
    public DamageNum_bw _moneyDrop;
    public SummaryUINew_bw _summaryUINew;
    public BattleVSPlayerSummary_bw _pvpSummary;
    public PlayerOperateObejctMgr_bw _playerOperateUI;
    public GameObject _autoFightGo;
    public GameObject _exitBtnObj;
    public GameObject _backTownBtn;
    public GameObject _attackNumPrefab;
    public GameObject _playerNameObj;
    /// <summary>预先创建的子弹数</summary>
    public int _bulletInitCount = 10;
    /// <summary>预先创建的攻击飘字数</summary>
    public int _attackNumInitCount = 5;
    #endregion

    #region 战斗对象
    public ActorObjectPojo_bw _mainPlayerObject;
    /// <summary>
    /// Keyed by session id; summoned allies are added here under their SessionId, and the main
    /// player is looked up from it by role id.
    /// </summary>
    public Dictionary<long, ActorObjectPojo_bw> _friendList;
    public Dictionary<long, ActorObjectPojo_bw> _enemyList;
    private Dictionary<int, List<ActorObjectPojo_bw>> _allEnemyList;
    public List<GoodsMgr_bw> _goodsList;
    private List<TrapControl> TrapMgrList;
    private Dictionary<long, BulletMgr_bw> _bulletList;
    private List<EffectMgr_bw> _effectMgrList;
    private List<BufferMgr_bw> _bufferMgrList;
    private List<AttackNum_bw> _attackNumlist;
    private Dictionary<string, GameObject> _prefabList;
    private GameObject _effectPrefab;
    private GameObject _bulletPrefab;
    private GameObject _goodsPrefab;
    private GameObject _trapPrefab;
    private GameObject _playersPanel;
    private PlayerOperatorMgr_bw _playerMgr;
    private AttackRangeHandle_bw _attackRangeHandle;
    /// <summary>
    /// Pending summons in arrival order; entries are removed from index 0.
    /// </summary>
    private List<CallPlayerPo_bw> _callPlayerPoList;
    /// <summary>
    /// True while _callPlayerPoList still has entries; AddCallPlayerPo_bw sets it and
    /// GetCallPlayerPo_bw recomputes it on each take.
    /// </summary>
    private bool _ifAddPlayer;
    #endregion

    #region 配置数据缓存
    private Dictionary<int, PlayerPojo_bw> _monsterPOList;
    private Dictionary<int, PlayerPojo_bw> _playerPOList;
    private Dictionary<int, EmitterPojo_bw> _emitterPOList;
    private Dictionary<int, BulletPojo_bw> _bulletPOList;
    private Dictionary<int, DeathPojo_bw> _deathPOList;
    private Dictionary<int, EffectPojo_bw> _effectPOList;
    private Dictionary<int, GoodsPojo_bw> _goodsPOList;
    private int _bodyId;
    private string _bodyName;
    private int _weaponId;
    private string _weaponName;
    #endregion

    #region 战斗状态
    private int _battleType;
    private int _battleDifficulty;
    public int _battlePlayType;
    private int _battleMgrStatus = -1;
    public bool _gameBegin;
    public bool _gameEnd;
    private bool _gameEndPlay;
    private bool _ifGameBeginAfterGameStart;
    private bool _ifGameBeginFlag;
    private bool _ifWinInTheEnd;
    private bool _ifBossDead;
    private bool _ifPlayGo;
    private bool _ifReadyCanBegin;
    private bool _ifReadyPlayed;
    public bool _autoFight;
    private float _battleCurrentTime;
    private float _battleTotalTime;
    private float _beginGameTime;
    private int _battlePlayerCount;
    private int _battlePlayerFrientNum;
    private List<StructReward> _awardlist;
    private int _professionId;
    private int _taskId;
    private int _RelivAddPro;
    private int _alreadyReLiveCount;
    private int _totalReLiveCount;
    private PlayerRebornUI_bw _playerRebornUI;
    private PlayerRebornUI_bw.CallbackHandler _rebornUIHandler;
    private UIBattleMultipeReborn_bw _battleMultipeReborn;
    private BattelPlayFight_bw _battlePlayFight;
    private BattlePlayReady_bw _battleReady;
    private SpeakPanel_bw _speakPanel;
    private MusicChoose_bw _musicChoose;
    private string _bgMusic;
    private Camera2D _camera2D;
    private Camera _camera;
    #endregion

    #region 统计
    public int _beAttackedCount;
    public int _deadMonsters;
    public int _bossId;
    private int _maxComboCount;
    private int _battleTotalMonster;
    private int _currentEscapeMonsters;
    private int _totalEscapeMonsters;
    private List<StructMonsterCount> _monsterDeadList;
    private int _moneyDropTotalNum;
    private int _moneyDropProbability;
    private int _moneyDropPerOrderNum;
    private int _moneyDropCurrentNum;
    #endregion

    #region 场景配置与关卡推进
    private int _battleSceneId;
    private int _currentBattleSceneId;
    private string _battleMapName = string.Empty;
    private string _firstBattleSceneUseConfig;
    private string _currentBattleSceneUseConfig;
    private float _battleDifficultyType = 1f;
    private int _brushMonsterType;
    private JSONArray _battleSceneSegments;
    private JSONArray _battleSceneDialogs;
    private JSONArray _battleSegmentMonsters;
    private JSONObject _currSceneObject;
    private SceneMonsterPojo_bw _battleSceneMonsterPojo;
    private int _battleMapTotalOrder;
    private int _currentBattleSceneOrder;
    public int _currentAttackBattleSceneOrder;
    private int _dialogType;
    private int _dialogEndId;
    private bool _sceneStart;
    private bool _needBushMonster;
    private bool _ifBrushScene;
    private bool _needBeforeLoad;
    private bool _alreadyBeforeLoad;
    private int _beforeLoadIndex;
    private long _lastBeforeLoadTime;
    private int _currentMonsterDisplayNum;
    private int _currentSegmentMonsterIndex;
    private int _currentSegmentMonsterMaxNum;
    private int _currentSegmentMonsterTotalNum;
    private int _currentSegmentMonsterFirstNum;
    private int _currentAddMonsterNum;
    private bool _currentIfAddMonster;
    /// <summary>
    /// Next session id for a summoned ally. RefeshAddPlayer_bw uses the value and then increments
    /// it, so the ids run 1000, 1001, 1002, and so on.
    /// </summary>
    private long _currentAddMonsterSession = 1000;
    private long _currentAddMonsterCheckTime;
    private long _lastAddMonsterTime;
    private long _lastAddMonsterGroupTime;
    /// <summary>检查刷怪的间隔(毫秒)</summary>
    private float _monsterAddCheckTime = 1000f;
    /// <summary>同一批怪两只之间的间隔(毫秒)</summary>
    private float _monsterAddCurrentTime = 500f;
    /// <summary>两批怪之间的间隔(毫秒)</summary>
    private float _monsterGroupAddCheckTime;
    #endregion

    #region 地图范围
    private MoveArea_bw _battleMoveRange;
    private float _battleMapGridWidth;
    private float _battleMapGridHeight;
    /// <summary>地图最左端(关卡按此向右分段)</summary>
    private float _currentLeftRange;
    /// <summary>每段关卡的地图长度</summary>
    private float _currentBattleMapLength;
    /// <summary>主角越过此x坐标即开始当前关卡</summary>
    private float _moveXOffset;
    /// <summary>
    /// Cached by _totalBattleMaplength; 0 means not yet computed. SwitchBattleScene_bw sets it back
    /// to 0 when the map changes.
    /// </summary>
    private float _mapTotalLength;
    private Vector3 _playerInitPosition;
    #endregion

    #region 属性
    public int BattleType
    {
        get { return _battleType; }
        set { _battleType = value; }
    }

    public int BattleDifficulty
    {
        get { return _battleDifficulty; }
        set { _battleDifficulty = value; }
    }

    public SpeakPanel_bw SpeakPanel
    {
        get { return _speakPanel; }
    }

    public int CurrentBattleSceneOrder
    {
        get { return _currentBattleSceneOrder; }
    }

    public int BattleSceneTotalOrder
    {
        get { return _battleMapTotalOrder; }
    }

    /// <summary>
    /// 关卡开始对话播完(或没有对话)后才能播放Ready
    /// </summary>
    private bool IfReadyCanBegin
    {
        get { return _ifReadyCanBegin; }
        set { _ifReadyCanBegin = value; }
    }

    private bool IfReadyPlayed
    {
        get { return _ifReadyPlayed; }
        set { _ifReadyPlayed = value; }
    }

    /// <summary>
    /// 整张战斗地图的长度(地图加载后取NearMap的移动范围)
    /// </summary>
    private float _totalBattleMaplength
    {
        get
        {
            // Computed lazily: the first call after a map load reads the NearMap range, for
            // example RightMax 6000 minus LeftMax 0 gives 6000. If NearMap or its MoveArea_bw is
            // missing, the value stays 0 and the next call tries again.
            if (_mapTotalLength <= 0)
            {
                GameObject nearMap = GameObject.Find("NearMap");
                MoveArea_bw area = nearMap != null ? nearMap.GetComponent<MoveArea_bw>() : null;
                if (area != null)
                {
                    _mapTotalLength = area.RightMax - area.LeftMax;
                }
            }
            return _mapTotalLength;
        }
    }
    #endregion

    /// <summary>
    /// 地图与配置加载后初始化战场: 创建角色、子弹、飘字, 按战斗类型准备开场
    /// </summary>
    private void BattelSceneInit_bw()
    {
        _gameBegin = false;
        _gameEnd = false;
        _ifWinInTheEnd = false;
        _ifReadyPlayed = false;
        _ifReadyCanBegin = true;
        _battleCurrentTime = 0;
        // A new list on every init, so death counts never carry over from a previous battle.
        _monsterDeadList = new List<StructMonsterCount>();
        // Existing dictionaries are reused as they are, not cleared here.
        if (_friendList == null) _friendList = new Dictionary<long, ActorObjectPojo_bw>();
        if (_enemyList == null) _enemyList = new Dictionary<long, ActorObjectPojo_bw>();
        if (_dialogPanelUI != null)
        {
            _dialogPanelUI._battleMgr = this;
        }
        if (_camera2D == null)
        {
            GameObject camera2D = GameObject.Find("Camera2D");
            if (camera2D != null) _camera2D = camera2D.GetComponent<Camera2D>();
        }

        // Environment and team PVE use the single-player setup; AI and team PVP run that setup and
        // then the versus follow-up. Any other type skips setup but still runs the steps below.
        if (BattleType == BattleTypeEnum.Environment || BattleType == BattleTypeEnum.TeamBattlePVEpart)
        {
            PlayerInit_bw();
        }
        else if (BattleType == BattleTypeEnum.Multiplayer)
        {
            BattleMultiplayerInit_bw();
        }
        else if (BattleType == BattleTypeEnum.Player)
        {
            BattleVSPlayerInit_bw();
        }
        else if (BattleType == BattleTypeEnum.Ai || BattleType == BattleTypeEnum.TeamBattlePVPpart)
        {
            PlayerInit_bw();
            BattleVSPlayerInited_bw();
        }

        // Falls back to a lookup by the client's role id when the type-specific setup did not
        // assign the main player.
        if (_mainPlayerObject == null && Game.ClientRoleInfo != null)
        {
            _mainPlayerObject = GetFriendActorObject_bw(Game.ClientRoleInfo.role_id);
        }
        // Bullets, damage labels and the scene coroutine are prepared after the actors exist.
        BulletListInit_bw();
        AttackNumInit_bw(_attackNumInitCount);
        BattleSceneInitCoroutine_bw();
    }

    #region 地图范围
    /// <summary>
    /// 锁住第order段关卡的左边界, 主角不能再退回
    /// </summary>
    public void SetBattleMapLeftRange_bw(int order)
    {
        // Orders are 1-based; order 0 or below, or a missing move range, changes nothing. With
        // left 0 and segment length 2000, order 3 gives LeftMax = 4000. The (int) cast drops any
        // fraction.
        if (_battleMoveRange != null && order > 0)
        {
            _battleMoveRange.LeftMax = (int)(_currentLeftRange + _currentBattleMapLength * (order - 1));
            // The crossing mark moves to the current right edge, so calling this after
            // SetBattleMapRightRange_bw overrides the offset that call set.
            _moveXOffset = _battleMoveRange.RightMax;
        }
    }

    /// <summary>
    /// 把右边界放开到第order段关卡的末端, 主角越过该段起点时开始此段
    /// </summary>
    public void SetBattleMapRightRange_bw(int order)
    {
        if (_battleMoveRange != null && order > 0)
        {
            // With left 0 and length 2000, order 3 opens RightMax to 6000 and sets _moveXOffset to
            // 4000, the start of that segment.
            _battleMoveRange.RightMax = (int)(_currentLeftRange + _currentBattleMapLength * order);
            _moveXOffset = _currentLeftRange + _currentBattleMapLength * (order - 1);
        }
    }

    /// <summary>
    /// 多人副本: 有玩家进入了第scene段, 所有人都推进到该段
    /// </summary>
    public void SetBattleMapRange_bw(long roleId, int scene)
    {
        // Non-positive scenes, or no move range yet, are ignored.
        if (scene <= 0 || _battleMoveRange == null)
        {
            return;
        }
        // The order only moves forward; the right edge widens only for a scene beyond the current
        // one.
        if (scene > _currentBattleSceneOrder)
        {
            _currentBattleSceneOrder = scene;
            SetBattleMapRightRange_bw(scene);
        }
        // The left edge is applied for any positive scene, even one below the current order.
        SetBattleMapLeftRange_bw(scene);
        // Only when another player triggered the advance is the local player pulled in: at x 3800
        // with LeftMax 4000, it is placed at 4050.
        if (_mainPlayerObject != null && _mainPlayerObject.Valid && _mainPlayerObject.SessionId != roleId)
        {
            Vector3 pos = _mainPlayerObject._gameObject.transform.position;
            if (pos.x < _battleMoveRange.LeftMax)
            {
                pos.x = _battleMoveRange.LeftMax + 50f;
                _mainPlayerObject._gameObject.transform.position = pos;
            }
        }
    }

    /// <summary>
    /// 多人副本: 其他玩家的位置同步
    /// </summary>
    public void NoticePlayerPosition_bw(long playerId, int scene, Vector3 position)
    {
        // The client's own position echoes back and is skipped.
        if (Game.ClientRoleInfo != null && playerId == Game.ClientRoleInfo.role_id)
        {
            return;
        }
        ActorObjectPojo_bw po = GetFriendActorObject_bw(playerId);
        if (po != null && po.Valid)
        {
            // Another player is ahead, so advance the map to their scene; passing their id lets
            // SetBattleMapRange_bw push the local player forward.
            if (scene > _currentBattleSceneOrder)
            {
                SetBattleMapRange_bw(playerId, scene);
            }
            // Movement is stopped before teleporting, so an ongoing move cannot drag the actor
            // away from the synced position; depth is refreshed for the new y.
            po._moveMgr.StopAll_bw();
            po._gameObject.transform.position = position;
            po._actionMgr.UpdateDepth();
        }
    }

    /// <summary>
    /// 传送门: 换用另一张地图和场景配置继续战斗
    /// </summary>
    public void SwitchBattleScene_bw(string mapName, string sceneConfig)
    {
        // Pause, hide the goods, remove the enemies of the current attack order and hide every
        // trap before any map change.
        BattlePause_bw();
        UnDisplayAllGoods_bw();
        RmBattleOrderEnemy_bw(_currentAttackBattleSceneOrder);
        if (TrapMgrList != null)
        {
            foreach (TrapControl trap in TrapMgrList)
            {
                if (trap != null) trap.Visible = false;
            }
        }
        // A new map is loaded only for a non-empty name; the cached length and move range are
        // cleared so they can be read from the new map.
        if (mapName != null && mapName != string.Empty)
        {
            GameMapMgr_bw.CloseImmediateGameMap();
            _mapTotalLength = 0;
            _battleMoveRange = null;
            InitMap(mapName);
        }
        // An empty config keeps the current scene config.
        if (sceneConfig != null && sceneConfig != string.Empty)
        {
            _currentBattleSceneUseConfig = sceneConfig;
        }
        _beforeLoadIndex = 0;
        _needBeforeLoad = false;
        _gameEnd = false;
        BattleSceneConfigInit_bw();
        BattleSceneCellInit_bw(0);
        // Places the player 100 units inside the new left edge and halfway up: TopMax 400 and
        // BottomMax 0 give y = 200. This step is skipped if InitMap left no move range.
        if (_mainPlayerObject != null && _battleMoveRange != null)
        {
            Vector3 pos = _mainPlayerObject._gameObject.transform.position;
            pos.x = _battleMoveRange.LeftMax + 100f;
            pos.y = (_battleMoveRange.TopMax + _battleMoveRange.BottomMax) / 2f;
            _mainPlayerObject._gameObject.transform.position = pos;
            _mainPlayerObject._actionMgr.UpdateDepth();
        }
        // The attacked order is synced to the new current order before the battle resumes and
        // order 0 begins.
        _currentAttackBattleSceneOrder = _currentBattleSceneOrder;
        BattlePauseStart_bw();
        BattleSceneOrderBegin_bw(0);
        _needBushMonster = true;
    }
    #endregion

    #region 开场
    /// <summary>
    /// 播放开场3-2-1-Fight, 播完开始战斗
    /// </summary>
    private void BattlePlayFight_bw()
    {
        // The fight animation object is instantiated once and reused on later calls.
        if (_battlePlayFight == null)
        {
            GameObject prefab = GetPrefab_bw("PrefabN/BattleScene/BattlePlayFight_bw");
            if (prefab != null)
            {
                Transform tf = prefab.transform;
                GameObject obj = (GameObject)Instantiate(prefab, tf.position, tf.rotation);
                _battlePlayFight = obj.GetComponent<BattelPlayFight_bw>();
            }
        }
        // If the prefab could not be loaded, the battle starts at once instead of waiting for a
        // callback that would never come.
        if (_battlePlayFight != null)
        {
            _battlePlayFight.Play_bw(BattleScenePlay_bw);
        }
        else
        {
            BattleScenePlay_bw();
        }
    }

    /// <summary>
    /// 关卡开始时播放Ready动画(只播一次)
    /// </summary>
    private void BattleReadyPlay_bw()
    {
        // Set before playing, so Ready counts as played even when Play_bw returns early on a null
        // effect manager.
        IfReadyPlayed = true;
        if (_battleReady == null)
        {
            // The host object is created once and reused.
            GameObject obj = new GameObject("BattleReady");
            _battleReady = obj.AddComponent<BattlePlayReady_bw>();
        }
        _battleReady.Play_bw(GetEffectMgr_bw());
    }
    #endregion

    #region 战斗中显示
    private void BattleTimeDisplay_bw()
    {
        if (_battlePlayText != null)
        {
            // Shows the time left, clamped at zero: a total of 180 and a current time of 185 show
            // 0.
            _battlePlayText.SetBattlePlayTime_bw(Mathf.Max(0f, _battleTotalTime - _battleCurrentTime));
        }
    }

    /// <summary>
    /// 伤害飘字
    /// </summary>
    public void PlayDamageNum_bw(int damage, GameObject target, Color topColor, Color bottomColor, bool changeUp)
    {
        // Does nothing silently when either the label or the target is missing.
        if (_damgeNum != null && target != null)
        {
            _damgeNum.PlayDamageNum_bw(damage, target, topColor, bottomColor, changeUp);
        }
    }

    /// <summary>
    /// 主角打中目标: 连击数加一
    /// </summary>
    public void AddComboText_bw()
    {
        if (_battlePlayComboText != null)
        {
            int combo = _battlePlayComboText.AddCombo_bw();
            // Keeps the best streak: max 12 and combo 13 give 13. A later reset does not lower it.
            if (combo > _maxComboCount)
            {
                _maxComboCount = combo;
            }
        }
    }

    /// <summary>
    /// 主角被打: 连击中断
    /// </summary>
    public void ReduceComboReset_bw()
    {
        if (_battlePlayComboText != null)
        {
            _battlePlayComboText.ResetCombo_bw();
        }
    }

    public void AddBeAttackCount_bw()
    {
        _beAttackedCount++;
    }
    #endregion

    #region 自动战斗
    public void PlayerAutoFight(bool autoFight)
    {
        // The flag is stored even when there is no valid main player, before the early return.
        _autoFight = autoFight;
        if (_mainPlayerObject == null || !_mainPlayerObject.Valid)
        {
            return;
        }
        GameObject go = _mainPlayerObject._gameObject;
        PlayerOperatorMgr_bw operatorMgr = go.GetComponent<PlayerOperatorMgr_bw>();
        PlayerAIMgr_bw ai = go.GetComponent<PlayerAIMgr_bw>();
        if (autoFight)
        {
            // The AI component is added and configured from the player's B_AI only the first time;
            // later toggles reuse it.
            if (ai == null)
            {
                PlayerPojo_bw data = _mainPlayerObject._beAttackMgr.Data;
                ai = go.AddComponent<PlayerAIMgr_bw>();
                ai.BattleMgr = this;
                ai.Data = data;
                ai.LoadPlayerAIConfig_bw(data.B_AI);
            }
            if (operatorMgr != null)
            {
                // Manual input is disabled while the AI drives the player.
                operatorMgr.OperateEnable_bw = false;
            }
            ai._autoFightWorking = true;
            SetAutoFightTarget();
        }
        else
        {
            if (ai != null)
            {
                ai._autoFightWorking = false;
            }
            // Stops any movement the AI started before handing control back to the player.
            _mainPlayerObject._moveMgr.StopAll_bw();
            if (operatorMgr != null)
            {
                operatorMgr.OperateEnable_bw = true;
                operatorMgr.Role = true;
            }
        }
    }
    #endregion

    #region 召唤
    /// <summary>
    /// 召唤buff: 在施放者前方排队加入count只monsterId怪物, 间距range
    /// </summary>
    public void AddCallPlayerPo_bw(int target, int monsterId, int count, int range, Vector3 position, Vector2 direction)
    {
        // Non-positive ids or counts queue nothing and leave _ifAddPlayer unchanged.
        if (monsterId <= 0 || count <= 0)
        {
            return;
        }
        if (_callPlayerPoList == null)
        {
            _callPlayerPoList = new List<CallPlayerPo_bw>();
        }
        // A facing with x of 0 counts as right.
        int dir = direction.x >= 0 ? 1 : -1;
        for (int i = 0; i < count; i++)
        {
            CallPlayerPo_bw po = new CallPlayerPo_bw();
            po._target = target;
            po._monsterId = monsterId;
            po._position = position;
            // Integer arithmetic spreads the count summons up to range ahead: range 100, count 3
            // gives offsets 33, 66 and 100. Facing left, -100/3 truncates toward zero to -33.
            po._position.x += dir * range * (i + 1) / count;
            if (_battleMoveRange != null)
            {
                // Summons are kept inside the current move range.
                po._position.x = Mathf.Clamp(po._position.x, _battleMoveRange.LeftMax, _battleMoveRange.RightMax);
            }
            po._direction = new Vector3(dir, 1, 0);
            _callPlayerPoList.Add(po);
        }
        _ifAddPlayer = true;
    }

    private CallPlayerPo_bw GetCallPlayerPo_bw()
    {
        // An empty or missing queue returns null and clears the flag.
        if (_callPlayerPoList == null || _callPlayerPoList.Count == 0)
        {
            _ifAddPlayer = false;
            return null;
        }
        // Takes from the front, so summons join in the order they were queued.
        CallPlayerPo_bw po = _callPlayerPoList[0];
        _callPlayerPoList.RemoveAt(0);
        _ifAddPlayer = _callPlayerPoList.Count > 0;
        return po;
    }

    /// <summary>
    /// 把一只召唤怪加入战场(怪物召唤的在怪物方, 玩家召唤的为玩家作战)
    /// </summary>
    private void RefeshAddPlayer_bw(CallPlayerPo_bw po)
    {
        // A null entry, as returned from an empty queue, is ignored.
        if (po == null)
        {
            return;
        }
        if (po._target == PlayerPojo_bw.TargetFriend)
        {
            // Monster-side summons go through the normal monster path; the add is broadcast only
            // in a multiplayer battle on the multiplayer PVE server.
            bool ifSendMessage = BattleType == BattleTypeEnum.Multiplayer && Game.CurSceneAttrInfo.IfPveDuorenServer;
            AddBattleMonster_bw(po._monsterId, po._position, po._direction, _currentAttackBattleSceneOrder, ifSendMessage);
            return;
        }
        ActorObjectPojo_bw monster = GetMonsterPo_bw(po._monsterId);
        if (monster != null)
        {
            // The ally gets a fresh session id, full life, no outgoing messages, and the current
            // attack order as its scene.
            monster.Valid = true;
            monster.SessionId = _currentAddMonsterSession++;
            monster.SetAttackTarget_bw(po._target);
            monster._beAttackMgr.LifeInit_bw();
            monster.SendMsgSet_bw(false);
            monster.BattleSceneOrderId = _currentAttackBattleSceneOrder;
            monster._gameObject.transform.position = po._position;
            monster._actionMgr.SetDirection_bw(po._direction.x, po._direction.y);
            MonsterAIMgr_bw ai = monster._gameObject.GetComponent<MonsterAIMgr_bw>();
            if (ai != null)
            {
                // The AI is turned on and shares the monster's session id.
                ai.MainAi = true;
                ai.Working = true;
                ai.SessionId = monster.SessionId;
            }
            if (_friendList == null)
            {
                _friendList = new Dictionary<long, ActorObjectPojo_bw>();
            }
            // Dictionary.Add throws if the id is already a key; the session counter yields a new
            // id for each summon.
            _friendList.Add(monster.SessionId, monster);
        }
    }
    #endregion

    #region 陷阱
    /// <summary>
    /// 当前关卡的陷阱检测触发
    /// </summary>
    private void TrapProcessCheck_bw()
    {
        if (TrapMgrList != null)
        {
            foreach (TrapControl trap in TrapMgrList)
            {
                // Only visible traps of the order under attack run their check, against the friend
                // list.
                if (trap != null && trap.Visible && trap.SceneOrder == _currentAttackBattleSceneOrder)
                {
                    trap.ProcessCheck_bw(_friendList);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 调试: 直接通过当前副本(清掉场上和未出场的怪物并结算胜利)
    /// </summary>
    private void PassSceneDirect()
    {
        // Runs only during a battle that has begun and not yet ended, with scene config and a main
        // player present.
        if (!_gameBegin || _gameEnd || _battleSceneMonsterPojo == null || _mainPlayerObject == null)
        {
            return;
        }
        if (BattleType == BattleTypeEnum.Environment || BattleType == BattleTypeEnum.TeamBattlePVEpart)
        {
            Vector3 position = _mainPlayerObject._gameObject.transform.position;
            if (_enemyList != null)
            {
                // Iterates a copy of the values, so removing enemies while they die cannot break
                // the enumeration.
                foreach (ActorObjectPojo_bw enemy in new List<ActorObjectPojo_bw>(_enemyList.Values))
                {
                    if (enemy != null && enemy.Valid && enemy._beAttackMgr.Data != null)
                    {
                        enemy._beAttackMgr.DeathDirect_bw(enemy._beAttackMgr.Data.Dead, position, _mainPlayerObject.SessionId);
                    }
                }
            }
            AllMonsterDeath_bw(0, position, _mainPlayerObject.SessionId);
            // The kill count is raised to at least the stage total.
            _deadMonsters = Math.Max(_deadMonsters, _battleTotalMonster);
            // Moves the order past the last one (total + 1) before the win check; other battle
            // types do nothing here.
            _currentBattleSceneOrder = _battleMapTotalOrder + 1;
            BattleResultCheckWin_bw();
        }
    }

    /// <summary>
    /// 断线: 停止战斗
    /// </summary>
    private void NetStateToDisconnent_bw()
    {
        // Unsubscribes itself first, so one subscription triggers this only once.
        Singleton<Game>.Instance.NetDisconnectEvt -= NetStateToDisconnent_bw;
        if (_gameBegin)
        {
            BattlePause_bw();
        }
        // Stops every coroutine started on this component, paused or not.
        StopAllCoroutines();
    }
}
