/*
 * Runs a two-union team battle scene: it loads the map, spawns the local player, and keeps remote
 * players in step with server messages that arrive as events on the Game singleton. Awake
 * subscribes the handlers and OnDestroy removes them. Start reads the land record, decides which
 * side the local union is on, builds the scene and sends the city-init request. Player lists fill
 * netPlayerData by role id and sort each remote actor into a friend or enemy dictionary,
 * downloading avatar assets before the actor is built. Update counts down the timer and, only in
 * battle state 4, asks for a PVP fight when the local player overlaps an idle enemy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;
using socket_struct;

/// <summary>
/// Expects its public fields to be wired in the scene. Every teardown path goes through
/// DestoryAllGameObject.
/// </summary>
public class TeamBattleCityMgr : MonoBehaviour
{
    private int _professionId = 1;

    //网络player data
    private Dictionary<int, PlayerPojo_bw> _playerPoList = new Dictionary<int, PlayerPojo_bw>();
    /// <summary>
    /// Every insert here is keyed by roleId. It holds the latest server record per player,
    /// including the local one, and is read for union membership, state, name colour and collision
    /// checks.
    /// </summary>
    private Dictionary<long, StructUnionWarPlayer> netPlayerData = new Dictionary<long, StructUnionWarPlayer>(); // key: netplayersession  val: playerpojo
    /// <summary>
    /// Same-union actors keyed by role id, including the local player added by InitMainPlayer_bw. A
    /// null value is a placeholder for an actor whose assets are still downloading, so readers
    /// check for null first.
    /// </summary>
    private Dictionary<long, ActorObjectPojo_bw> _friendPlayerList = new Dictionary<long, ActorObjectPojo_bw>();
    /// <summary>
    /// Other-union actors keyed by role id, with the same null-placeholder rule as the friend
    /// dictionary.
    /// </summary>
    private Dictionary<long, ActorObjectPojo_bw> _enemyPlayerList = new Dictionary<long, ActorObjectPojo_bw>();

    /// <summary>
    /// Cache of prefabs loaded through Resources, keyed by path. GetPrefab_bw fills it.
    /// </summary>
    private Dictionary<string, GameObject> _cityPrefabList = new Dictionary<string, GameObject>();

    #region public

    /// <summary>
    /// Assigned in Start, not Awake, so it is still null during the first Awake of the scene.
    /// </summary>
    public static TeamBattleCityMgr Instance;

    /// <summary>
    /// Read only by the born-point arithmetic when actors are created.
    /// </summary>
    public Camera2D _camera2D;
    /// <summary>
    /// Converts mouse clicks from screen space to world space in LateUpdate.
    /// </summary>
    public Camera _camera;
    /// <summary>
    /// Template for name labels; each actor gets its own copy, created on first use.
    /// </summary>
    public GameObject _playerNameObj;
    /// <summary>
    /// Marker shown at the clamped click target and hidden once the main player's stop point
    /// returns to the default.
    /// </summary>
    public CityHallObj_bw _mouseClickEffect;
    /// <summary>
    /// Both side effects are switched on in Start and destroyed in DestoryFazhenEffect.
    /// </summary>
    public CityHallObj_bw _fazhenEffectLeft;
    public CityHallObj_bw _fazhenEffectRight;
    /// <summary>
    /// Told to Play or Stop per role id as server states change, in SetNetPlayerState.
    /// </summary>
    public TeamBattlingMgr _TeamBattlingMgr;
    /// <summary>
    /// Receives the countdown once in Start and again on every Update until it is destroyed.
    /// </summary>
    public BattlePlayText_bw _battlePlayText;
	/// <summary>
	/// Set to null by DestoryAllGameObject after its object is destroyed.
	/// </summary>
	public TeamBattleMainUI MainUI;
	public GameObject ChatObject;
	/// <summary>
	/// Refreshed with netPlayerData only while its object is active; ViewMemMgrUI is what activates
	/// it.
	/// </summary>
	public TeamBattleMemMgrUI MemMgrUI;
    #endregion

    #region private
    //player
    private ActorObjectPojo_bw _mainPlayer;              //主角色
	/// <summary>
	/// Found in InitMoveRange after the map loads. It gives the click bounds outside state 3, and
	/// DestoryBattleMap_bw treats it as the sign that a map exists.
	/// </summary>
	private MoveArea_bw _MoveArea;

    /// <summary>
    /// These four lines clamp clicks only in state 3. Example: a left-union click at x 1200 becomes
    /// 800, and a right-union click at x 500 becomes 2180.
    /// </summary>
    private int _leftLimitLine = 800;
    private int _rightLimitLine = 2180;
    private int _topLimitLine = 300;
    /// <summary>
    /// Has no initializer, so the lower y bound in state 3 is 0.
    /// </summary>
    private int _bottomLimitLine;

    /// <summary>
    /// Copied from Game in Start; its landId goes into every message sent from here.
    /// </summary>
    private StructNewLand _Land;

    /// <summary>
    /// Set to 3 for a land in GC_Start, 4 by OnBattleBegin, and 5 on GC_End or on the result event.
    /// Any other land state leaves it at 0. State 3 selects the fixed click limits, and only state
    /// 4 runs collision checks.
    /// </summary>
    private int _isBattleState;

    /// <summary>
    /// True when the local union id equals the first union id. It decides which union counts as
    /// friendly and which fixed x limit applies.
    /// </summary>
    private bool _isLeftUnion = true;
    /// <summary>
    /// Latch that stops Update from sending a collide request every frame. It is set when a request
    /// goes out and cleared only in GoToPVP.
    /// </summary>
    private bool _isCollideMsgSend = false;

    /// <summary>
    /// Seconds left on the shown timer, as a float, never allowed below zero.
    /// </summary>
    private float _totalTime = 0f;

    /// <summary>
    /// Stays -1 when the land lists fewer unions, so no player's unionId matches that side.
    /// </summary>
    private long _union1Id = -1;
    private long _union2Id = -1;

    /// <summary>
    /// Written to Game.CurSceneAttrInfo.ID in Start.
    /// </summary>
    private int _gameSceneId = 20000;

    #endregion

    #region start

	/// <summary>
	/// Each subscription has a matching removal in OnDestroy. A handler added here without one
	/// would keep the singleton holding a delegate to this destroyed component.
	/// </summary>
	void Awake()
	{
		Singleton<Game>.Instance.TeamBattleCityPlayersEvt += new Game.TeamBattleCityPlayers(InitNetPlayers);
		Singleton<Game>.Instance.TeamBattleCityPlayerEnterEvt += new Game.TeamBattleCityPlayerEnter(OnNetPlayerIn);
		Singleton<Game>.Instance.TeamBattleCityPlayerOutEvt += new Game.TeamBattleCityPlayerOut(OnNetPlayerOut);
		Singleton<Game>.Instance.TeamBattlePlayersUpdateEvt += new Game.TeamBattlePlayersUpdate(OnNetPlayerStateUpdate);
		Singleton<Game>.Instance.TeamBattlePVPBeginEvt += new Game.TeamBattlePVPBegin(GoToPVP);
		Singleton<Game>.Instance.TeamBattleBattleBeginEvt += new Game.TeamBattleBattleBegin(OnBattleBegin);
		Singleton<Game>.Instance.TeamBattleBattleOverEvt += new Game.TeamBattleBattleOver(OnTeamBattleOver);
		Singleton<Game>.Instance.NetDisconnectEvt += new Game.DisconnectDelegate(DestoryAllGameObject);
		Singleton<Game>.Instance.TeamBattleBattleSetPlayerOutEvt += new Game.TeamBattleBattleSetPlayerOut(TeamBattleCityOut);
	}

	/// <summary>
	/// Setting state 5 stops the collision checks in Update. The winner id goes to MainUI, and the
	/// member panel is refreshed only if it is showing.
	/// </summary>
	private void OnTeamBattleOver(S2CUnionWarResult result)
	{
		_isBattleState = 5;
        MainUI.UnionWin(result.winUnion);

		if (MemMgrUI.gameObject.activeSelf)
		{
			MemMgrUI.Init(netPlayerData, _Land.landId, _isBattleState);
		}
	}

    /// <summary>
    /// Order matters here. The union ids must be set before the side is chosen, InitMoveRange needs
    /// the map that InitMap loads, and the main player must exist before clicks or collisions can
    /// use it.
    /// </summary>
    void Start()
    {
		_Land = Singleton<Game>.Instance._TeamBattleLand;
        // Example: unionWars [A] gives _union1Id A and leaves _union2Id at -1.
        if (_Land.unionWars.Count > 0)
        {
            _union1Id = _Land.unionWars[0];
        }

        if (_Land.unionWars.Count > 1)
        {
            _union2Id = _Land.unionWars[1];
        }

		Instance = this;

        // If the local union matches neither id, this takes the else branch. The player is then
        // treated as right side, and only union-2 members count as friends.
        if (Game.TradeUnionMgr.Id == _union1Id)
        {
            _isLeftUnion = true;
        }
        else
        {
            _isLeftUnion = false;
        }
        Game.CurSceneAttrInfo.ID = _gameSceneId;
        InitMap();
        InitMoveRange();
        InitMainPlayer();
        ShowCursorEffect(false, ActionMgr_bw.DefaultStopPoint);
        // The land's remaining seconds seed the countdown; a negative value is clamped just below.
        _totalTime = _Land.leftSecond;

		GameSendMsg.TeamBattleCityInit(_Land.landId);

        if (_totalTime < 0)
        {
            _totalTime = 0f;
        }

        if (_battlePlayText != null)
        {
            _battlePlayText.BattlePlayTimeDisplay_bw(_totalTime);
        }

        MainUI.Init(_Land, _union1Id, _union2Id);
        ShowFazhenEffect(true);

		// A land already in GC_Battling goes through OnBattleBegin, so the UI and timer are
		// handled the same way as when the live event arrives.
		if (_Land.state == (int)ExlEnum.GCUnionState_bw.GC_Start)
		{
			_isBattleState = 3;
		}
		else if (_Land.state == (int)ExlEnum.GCUnionState_bw.GC_Battling)
		{
			OnBattleBegin(_Land.leftSecond);
		}
		else if (_Land.state == (int)ExlEnum.GCUnionState_bw.GC_End)
		{
			_isBattleState = 5;
		}
    }
    #endregion

    #region update

	/// <summary>
	/// Moves to state 4, which turns on collision checks in Update, and resets the countdown to the
	/// server's remaining seconds.
	/// </summary>
	private void OnBattleBegin(long leftTime)
	{
		MainUI.BattleBegin();
		_isBattleState = 4;

		if (MemMgrUI.gameObject.activeSelf)
		{
			MemMgrUI.Init(netPlayerData, _Land.landId, _isBattleState);
		}

		_totalTime = leftTime;
	}

    /// <summary>
    /// The local role id returns _mainPlayer before either dictionary is searched. The result is
    /// null for unknown ids and for remote players whose download has not finished.
    /// </summary>
    public ActorObjectPojo_bw GetActorObject_bw(long session)
    {
        if (Game.ClientRoleInfo.role_id == session)
        {
            return _mainPlayer;
        }
        else
        {
            if (_friendPlayerList.ContainsKey(session))
            {
                return _friendPlayerList[session];
            }
            else if (_enemyPlayerList.ContainsKey(session))
            {
                return _enemyPlayerList[session];
            }
        }

        return null;
    }

    /// <summary>
    /// 初始化地图
    /// </summary>
    void InitMap()
    {
        // The map prefab is loaded from an asset bundle and handed to GameMapMgr_bw, then the
        // bundle is released with its second argument false.
        string mapPath = "Assets/Resources/GameMaps/" + "m_25" + ".prefab";

        GameObject prefab = Global.Instance.BundleManagerN.LoadBundleResource(mapPath, "", true, typeof(UnityEngine.Object), false) as GameObject;

        GameMapMgr_bw.LoadMap("", prefab);
        Global.Instance.BundleManagerN.DestroyBundle(mapPath, false);
    }

    void InitMoveRange()
    {
        // Depends on InitMap having already created an object named NearMap.
        _MoveArea = GameObject.Find("NearMap").GetComponent<MoveArea_bw>();
        if (_MoveArea == null)
        {
            new Exception("no map load");
        }
    }

    /// <summary>
    /// The timer runs in every state, but collision detection is skipped unless the battle state is
    /// 4.
    /// </summary>
    void Update()
    {
        // Example: 0.01 left minus a 0.016 frame gives -0.006, which is clamped to 0.
        _totalTime -= Time.deltaTime;

        if (_totalTime < 0)
        {
            _totalTime = 0;
        }

        if (_battlePlayText != null)
        {
            _battlePlayText.SetBattlePlayTime_bw(_totalTime);
        }

        if (_isBattleState != 4)
        {
            return;
        }
            
        if (!_isCollideMsgSend)
        {
            // Returns the first overlapping enemy's role id, or -1 when there is none.
            long trageId = JudgyCollided();

            if (trageId > 0)
            {
                ToCollidePlayer(trageId);
            }
        }
    }

    /// <summary>
    /// Sends the land id, the local session and the target. The latch set here stays on until the
    /// server's PVP event reaches GoToPVP.
    /// </summary>
    void ToCollidePlayer(long cid)
    {
        _isCollideMsgSend = true;
        GameSendMsg.TeamBattlePVPCollide(_Land.landId, _mainPlayer.SessionId, cid);
    }

    void LateUpdate()
    {
        // Clicks that land on a UI object are ignored. Only x and y of the world point are kept,
        // and z stays 0.
        if (Input.GetMouseButtonDown(0) && !UICamera.TouchPressObject)
        {
            Vector3 mousePoint = _camera.ScreenToWorldPoint(Input.mousePosition);
            Vector3 point = Vector3.zero;
            point.x = mousePoint.x;
            point.y = mousePoint.y;
            if (_mainPlayer != null)
            {
                // The target is clamped before the marker is placed, so the marker and the
                // movement agree.
                point = CheckValidPoint_bw(point);
                ShowCursorEffect(true, point);
                _mainPlayer._moveMgr.BeginMoveInTeamBattleCity_bw(point);
            }
        }

        // Hides the click marker once the action manager reports that its stop point is the
        // default again.
        if (_mainPlayer != null && _mainPlayer._actionMgr != null && _mainPlayer._actionMgr.CheckDefaultStopPoint_bw(_mainPlayer._actionMgr.StopPoint) == true)
        {
            ShowCursorEffect(false, ActionMgr_bw.DefaultStopPoint);
        }
    }

    /// <summary>
    /// A hit needs both players in GC_Inactived. The local position must be within half the enemy
    /// sprite's width on x, and from the enemy centre up to a quarter of its height on y. Example:
    /// an enemy at (1000, 200) with a 120 by 160 box matches x 940 to 1060 and y 200 to 240.
    /// </summary>
    public long JudgyCollided()
    {
        if (_mainPlayer != null && _enemyPlayerList != null)
        {
            foreach (KeyValuePair<long, ActorObjectPojo_bw> data in _enemyPlayerList)
            {
                long session = data.Key;
                if (netPlayerData.ContainsKey(session))
                {
                    int enemyState = netPlayerData[session].state;
                    int mainState = netPlayerData[_mainPlayer.SessionId].state;
                    if (enemyState == (int)ExlEnum.GCUnionFighting_bw.GC_Inactived 
                        && mainState == (int)ExlEnum.GCUnionFighting_bw.GC_Inactived)
                    {
                        ActorObjectPojo_bw actorObject = data.Value;
                        if (actorObject != null)
                        {
                            // The hit box size comes from the sprite's bounding box, while its
                            // centre is the actor's transform position.
                            Rect playerRect = actorObject._actionMgr.SpriteRender.boundingAABB.position;                                           
                            Vector3 enemyCenter = actorObject._gameObject.transform.position;
                            float xmin = enemyCenter.x - playerRect.width / 2.0f;
                            float xmax = enemyCenter.x + playerRect.width / 2.0f;

                            Vector3 mainPoint = _mainPlayer._gameObject.transform.position;
                            if (mainPoint.x >= xmin && mainPoint.x <= xmax)
                            {
                                if (mainPoint.y >= enemyCenter.y && mainPoint.y <= enemyCenter.y + playerRect.height / 4.0f)
                                {
                                    return session;
                                }
                            }
                        }
                    }
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Linear scan by the record's roleId field; returns null when no record matches.
    /// </summary>
    StructPlayerInfo GetStructPlayerInfo(long roleId)
    {
        foreach (KeyValuePair<long, StructUnionWarPlayer> item in netPlayerData)
        {
            StructUnionWarPlayer data = item.Value;
            if (data.roleId == roleId)
            {
                return data.attr;
            }
        }

        return null;
    }

    /// <summary>
    /// Fills Game.PlayerInfoList with exactly two entries in the order role1, role2. Either entry
    /// may be null if that role has no record. It then marks the next battle as team PVP and loads
    /// BattleScene.
    /// </summary>
    void GoToPVP(long role1, long role2)
    {
        _isCollideMsgSend = false;
        Game.PlayerInfoList.Clear();
        Game.PlayerInfoList.Add(GetStructPlayerInfo(role1));
        Game.PlayerInfoList.Add(GetStructPlayerInfo(role2));
        Game.CurSceneAttrInfo.BattleType = (int)ExlEnum.SceneBattleType_bw.TeamCombat;
        Singleton<Game>.Instance._TeamBattlePVP = true;

		Game.CurSceneAttrInfo.ID = 10625;
        Game.CurSceneAttrInfo.BattleType = (int)ExlEnum.SceneBattleType_bw.TeamCombat;

		// Tears down actors, effects, map and UI before the async scene load starts.
		DestoryAllGameObject();
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_Pvplayer);
    }

    /// <summary>
    /// The enemy lookup runs after the friend lookup, so it wins if a role is in both. The actor is
    /// moved straight to the server's town location.
    /// </summary>
    void ReSetPlayerPosition(StructUnionWarPlayer player)
    {
        long role = player.roleId;

        ActorObjectPojo_bw a = null;


        if (_friendPlayerList.ContainsKey(role))
        {
            a = _friendPlayerList[role];
        }
        if (_enemyPlayerList.ContainsKey(role))
        {
            a = _enemyPlayerList[role];
        }

        Vector3 point = new Vector3(player.attr.townLocation.x, player.attr.townLocation.y, player.attr.townLocation.z);
        a._gameObject.transform.position = point;
    }

    /// <summary>
    /// Applies a player's server state to an actor. GC_Inactived shows the name with type 1, stops
    /// the fight effect and repositions. The three living states show type 0, play the fight effect
    /// and reposition. GC_Died stops the effect and removes the player entirely, and any other
    /// state does nothing.
    /// </summary>
    void SetNetPlayerState(ActorObjectPojo_bw po)
    {
        StructUnionWarPlayer player = null;
        if (netPlayerData.ContainsKey(po.SessionId))
        {
            player = netPlayerData[po.SessionId];
            if (po != null)
            {
                Color displayColor = new Color(0.46f, 1f, 1f, 1.0f);
                if (player.state == (int)ExlEnum.GCUnionFighting_bw.GC_Inactived)
                {
                    DisplayPlayerName_bw(po, 1, displayColor, true, true);
                    _TeamBattlingMgr.Stop(player.roleId);
                    ReSetPlayerPosition(player);
                }
                else if (player.state == (int)ExlEnum.GCUnionFighting_bw.GC_Living_NoDaoXian
                        || player.state == (int)ExlEnum.GCUnionFighting_bw.GC_Living_DaoZi
                        || player.state == (int)ExlEnum.GCUnionFighting_bw.GC_Living_DaoXian)
                {
                    DisplayPlayerName_bw(po, 0, displayColor, true, true);
                    _TeamBattlingMgr.Play(player.roleId, po);
                    ReSetPlayerPosition(player);
                }
                else if (player.state == (int)ExlEnum.GCUnionFighting_bw.GC_Died)
                {
                    _TeamBattlingMgr.Stop(player.roleId);
                    DoPlayerOut(player.roleId);
                }
            }
        }
    }

    /// <summary>
    /// Only players already in netPlayerData are updated; unknown role ids in the batch are ignored
    /// rather than added.
    /// </summary>
    void OnNetPlayerStateUpdate(List<StructUnionWarPlayer> netPlayers)
    {
        List<StructUnionWarPlayer> tmp = netPlayers;
        foreach (StructUnionWarPlayer netPlayer in tmp)
        {
            if (netPlayerData.ContainsKey(netPlayer.roleId))
            {
                // The record is replaced before SetNetPlayerState runs, because that method reads
                // the state back from netPlayerData.
                netPlayerData[netPlayer.roleId] = netPlayer;
                ActorObjectPojo_bw a = null;
                if (((netPlayer.unionId == _union1Id && _isLeftUnion == true)
                    || (netPlayer.unionId == _union2Id && _isLeftUnion == false)))
                {
                    if (_friendPlayerList.ContainsKey(netPlayer.roleId))
                    {
                        a = _friendPlayerList[netPlayer.roleId];
                    }
                }
                else
                {
                    if (_enemyPlayerList.ContainsKey(netPlayer.roleId))
                    {
                        a = _enemyPlayerList[netPlayer.roleId];
                    }
                }

                // Skips null download placeholders, so an actor still loading picks up its state
                // in CreateNetPlayer_bw instead.
                if (a != null)
                {
                    SetNetPlayerState(a);
                }
            }
        }
    }

	/// <summary>
	/// Opening the panel activates it, and from then on the other handlers keep it refreshed.
	/// </summary>
	private void ViewMemMgrUI()
	{
		MemMgrUI.gameObject.SetActive(true);
		MemMgrUI.Init(netPlayerData, _Land.landId, _isBattleState);
	}

    /// <summary>
    /// Counts records per union, including the local player's own record. Records in neither union
    /// are not counted. Example: three union-1 and two union-2 records give UpdateNum(3, 2).
    /// </summary>
    void MainUINumUpdate()
    {
        int lastNum1 = 0;
        int lastNum2 = 0;
        foreach (KeyValuePair<long, StructUnionWarPlayer> data in netPlayerData)
        {
            StructUnionWarPlayer player = data.Value;
            if (player.unionId == _union1Id)
            {
                lastNum1++;
            }
            if (player.unionId == _union2Id)
            {
                lastNum2++;
            }
        }

        MainUI.UpdateNum(lastNum1, lastNum2);
        if (MemMgrUI.gameObject.activeSelf)
        {
            MemMgrUI.Init(netPlayerData, _Land.landId, _isBattleState);
        }
    }

    /// <summary>
    /// Acts only when the id has a record. The record is removed first, then the actor from
    /// whichever dictionary holds it, and the actor is destroyed. Because the local player sits in
    /// the friend dictionary, a local death also clears _mainPlayer. The counts are refreshed last.
    /// </summary>
    void DoPlayerOut(long id)
    {
        if (netPlayerData.ContainsKey(id))
        {
            netPlayerData.Remove(id);
            ActorObjectPojo_bw p = null;
            if (_friendPlayerList.ContainsKey(id))
            {
                p = _friendPlayerList[id];
                _friendPlayerList.Remove(id);
            }

            if (_enemyPlayerList.ContainsKey(id))
            {
                p = _enemyPlayerList[id];
                _enemyPlayerList.Remove(id);
            }

            if (p != null)
            {
                p.DestroyAll_bw();
                if (p == _mainPlayer)
                {
                    _mainPlayer = null;
                }
            }

            MainUINumUpdate();
        }
    }

    void OnNetPlayerOut(S2COuterUnionWar player)
    {
        DoPlayerOut(player.roleId);
    }

    /// <summary>
    /// Index 0 gives the download coroutine no delay.
    /// </summary>
    void OnNetPlayerIn(StructUnionWarPlayer netPlayer)
    {
        InitOneNetPlayer(netPlayer, 0);
        MainUINumUpdate();
    }

    #endregion

    #region init
    /// <summary>
    /// Inserts or replaces the record. The local player only updates the lives display, since its
    /// actor was built in Start. A remote player already listed is re-enabled with its beast. A new
    /// one gets a null placeholder and a staggered download, so a second arrival before the
    /// download ends does not start another.
    /// </summary>
    void InitOneNetPlayer(StructUnionWarPlayer netPlayer, int index = 0)
    {
		if (netPlayerData.ContainsKey(netPlayer.roleId))
		{
			netPlayerData[netPlayer.roleId] = netPlayer;
		}
		else
		{
			netPlayerData.Add(netPlayer.roleId, netPlayer);
		}

        if (netPlayer.roleId == Game.ClientRoleInfo.role_id)
        {
			MainUI.UpdateLastLive(netPlayer.lifes, _isLeftUnion);
        }
        else
        {
            StructPlayerInfo netPlayerInfo = netPlayer.attr;
            bool isFriend = false;
            if (((netPlayer.unionId == _union1Id && _isLeftUnion == true)
                || (netPlayer.unionId == _union2Id && _isLeftUnion == false)))
            {
                isFriend = true;
            }
            
            if (isFriend)
            {
                if (_friendPlayerList.ContainsKey(netPlayerInfo.role_id))
                {
                    if (_friendPlayerList[netPlayerInfo.role_id] != null)
                    {
                        _friendPlayerList[netPlayerInfo.role_id].Valid = true;
                        if (_friendPlayerList[netPlayerInfo.role_id]._BeastMgr_bw != null)
                        {
                            _friendPlayerList[netPlayerInfo.role_id]._BeastMgr_bw.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    // The null placeholder marks the download as in progress; readers of the
                    // dictionary skip null values.
                    _friendPlayerList.Add(netPlayerInfo.role_id, null);
                    StartCoroutine(DownLoadNetPlayerAsset_bw(netPlayerInfo, index, isFriend));
                }
            }
            else
            {
                if (_enemyPlayerList.ContainsKey(netPlayerInfo.role_id))
                {
                    if (_enemyPlayerList[netPlayerInfo.role_id] != null)
                    {
                        _enemyPlayerList[netPlayerInfo.role_id].Valid = true;
                        if (_enemyPlayerList[netPlayerInfo.role_id]._BeastMgr_bw != null)
                        {
                            _enemyPlayerList[netPlayerInfo.role_id]._BeastMgr_bw.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    _enemyPlayerList.Add(netPlayerInfo.role_id, null);
                    StartCoroutine(DownLoadNetPlayerAsset_bw(netPlayerInfo, index, isFriend));
                }
            }
        }
    }

    /// <summary>
    /// A running index staggers the downloads. A null list still refreshes the union counts.
    /// </summary>
    void InitNetPlayers(List<StructUnionWarPlayer> netPlayers)
    {
        if(netPlayers != null)
        {
            int index = 0;
            foreach(StructUnionWarPlayer netPlayer in netPlayers)
            {
                InitOneNetPlayer(netPlayer, index);
                ++index;
            }
        }

        MainUINumUpdate();
    }

    
    /// <summary>
    /// 下载网络角色资源
    /// </summary>
    /// <returns></returns>
    IEnumerator DownLoadNetPlayerAsset_bw(StructPlayerInfo playerInfo, int index, bool isFriend = true)
    {
        // Example: the sixth player, index 5, waits 0.5 seconds before its download starts.
        yield return new WaitForSeconds(index * 0.1f);
        if (playerInfo != null)
        {
            // The download is requested only when the profession maps to a job and that job has a
            // role table row. Friend is passed on as 0 and enemy as 1.
            int id = GetClientProfession_bw(playerInfo.profession);
            if (id > 0)
            {
                PlayerPojo_bw data = CreatePlayerPo_bw(id);
                if (data != null)
                {
                    data.SetPlayerData(playerInfo);
                    if (isFriend)
                    {
                        DownLoadNetPlayerAsset_bw(_friendPlayerList, playerInfo, 0);
                    }
                    else
                    {
                        DownLoadNetPlayerAsset_bw(_enemyPlayerList, playerInfo, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the asset list from the body and weapon avatars, turned into download paths, skipping
    /// empty ones, and adds the beast animations. The player record and the 0/1 side flag travel as
    /// user data to DownLoadNetPlayerAssetHandler.
    /// </summary>
    private void DownLoadNetPlayerAsset_bw(Dictionary<long, ActorObjectPojo_bw> playerList, StructPlayerInfo playerInfo, int isFriend)
    {
        List<string> assetList = new List<string>();
        string body = GetEquipName_bw(playerInfo.body);
        string weapon = GetEquipName_bw(playerInfo.weapon);
        //fashion
        if (playerInfo.fashion_id > 0)
        {
            body = GetEquipName_bw(playerInfo.fashion_id);
            int currentWeaponId = ExlField_Fashion.GetFashionWeapon(playerInfo.fashion_id);
            if (currentWeaponId > 0)
            {
                weapon = GetEquipName_bw(currentWeaponId);
            }
        }

        body = BundleDownLoadControl.GetDownLoadAssetPath(body);
        weapon = BundleDownLoadControl.GetDownLoadAssetPath(weapon);
        if (!string.IsNullOrEmpty(body))
        {
            assetList.Add(body);
        }
        if (!string.IsNullOrEmpty(weapon))
        {
            assetList.Add(weapon);
        }
        assetList = GetDownloadBeastAsset(playerInfo.beast.petLevel, assetList);
        List<object> userData = new List<object>();
        userData.Add(playerInfo);
        userData.Add(isFriend);
        Global.Instance.BundleManagerN.DownLoad(assetList, DownLoadNetPlayerAssetHandler, userData, false, true);

    }

    /// <summary>
    /// Runs when the bundle download finishes. It returns if the player's record was removed in the
    /// meantime, including after DestoryAllGameObject cleared every record.
    /// </summary>
    void DownLoadNetPlayerAssetHandler(object userData)
    {

        List<object> userList = userData as List<object>;
        StructPlayerInfo playerInfo = userList[0] as StructPlayerInfo;
        // Unboxes the int added to userData by the download overload; both sides must keep it an
        // int.
        int isFriend = (int)userList[1];

        if (playerInfo != null && netPlayerData.ContainsKey(playerInfo.role_id))
        {
            int id = GetClientProfession_bw(playerInfo.profession);
            if (id > 0)
            {
                PlayerPojo_bw data = CreatePlayerPo_bw(id);
                if (data != null)
                {
                    data.SetPlayerData(playerInfo);
                    Vector3 posTmp = new Vector3(playerInfo.townLocation.x, playerInfo.townLocation.y, playerInfo.townLocation.z);
                    // Integer Range excludes the upper bound, so this gives -10 to 9. Negative
                    // values and non-negative values face opposite ways once the sign is flipped.
                    int direction = UnityEngine.Random.Range(-10, 10);
                    // Repeats the fashion override, this time keeping plain avatar names rather
                    // than download paths.
                    string body = GetEquipName_bw(playerInfo.body);
                    string weapon = GetEquipName_bw(playerInfo.weapon);
                    if (playerInfo.fashion_id > 0)
                    {
                        body = GetEquipName_bw(playerInfo.fashion_id);
                        int currentWeaponId = ExlField_Fashion.GetFashionWeapon(playerInfo.fashion_id);
                        if (currentWeaponId > 0)
                        {
                            weapon = GetEquipName_bw(currentWeaponId);
                        }
                    }
                    CreateNetPlayer_bw(direction, playerInfo.role_id, data, body, weapon, posTmp, playerInfo.beast, isFriend);
                    // The fashion speed bonus is applied through the dictionary entry that
                    // CreatePlayer_bw stored for this role.
                    if (playerInfo.fashion_id > 0)
                    {
                        if (isFriend == 0)
                            _friendPlayerList[playerInfo.role_id].FashionAddSpeed_bw(playerInfo.fashion_id);
                        else
                            _enemyPlayerList[playerInfo.role_id].FashionAddSpeed_bw(playerInfo.fashion_id);

                    }

                }
            }
        }
    }

    /// <summary>
    /// The actor is created invalid, then marked valid only after its direction, depth, name and
    /// beast are set. It always returns true.
    /// </summary>
    private bool CreateNetPlayer_bw(int direction, long session, PlayerPojo_bw data, string body, string weapon, Vector3 position, StructPetInformation beast, int isFriend = 0)
    {
        if (session > 0 && data != null)
        {
            ActorObjectPojo_bw player = CreatePlayer_bw(session, data, 
                body, weapon, position, false, isFriend);
            if (player != null)
            {
                float bornPointX = _camera2D.transform.position.x + _camera2D.screenWidth / 4 + 100;
                if (direction < 0)
                {
                    bornPointX = _camera2D.transform.position.x - _camera2D.screenWidth / 4 - 100;
                }
                player.Valid = true;
                // Direction is negated before it is applied.
                player._moveMgr._actionMgr.SetDirection_bw(direction * -1, 1.0f);
                player._moveMgr._actionMgr.UpdateDepth();
                player.SendMsgSet_bw(true);
                Color displayColor = new Color(0.46f, 1f, 1f, 1.0f);
                DisplayPlayerName_bw(player, 1, displayColor, true, true);
                if (beast != null && beast.petState != 0)
                {
                    CreateBeast(player, beast.petLevel);
                }
                if (player._BeastMgr_bw != null)
                {
                    player._BeastMgr_bw.gameObject.SetActive(true);
                }

                // Applies the current server state last, so a player already marked GC_Died is
                // removed as soon as it is built.
                SetNetPlayerState(player);
            }
        }
        return true;
    }

    /// <summary>
    /// Does nothing for ids of 0 or below or when the prefab is missing. The new manager is bound
    /// to the owner's object and stored on the actor, even as null if the component is absent.
    /// </summary>
    public void CreateBeast(ActorObjectPojo_bw actorPo, int beastId)
    {
        if (beastId <= 0)
        {
            return;
        }
        GameObject prefab = GetPrefab_bw("PrefabN/BattlePlayer/Beast");
        if (prefab == null)
        {
            return;
        }
        Transform tf = prefab.transform;
        GameObject beastObj = (GameObject)Instantiate(prefab, tf.position, tf.rotation);
        BeastMgr_bw mgr = beastObj.GetComponent<BeastMgr_bw>();
        if (mgr != null)
        {
            mgr.Init(actorPo._gameObject, beastId);
        }
        actorPo._BeastMgr_bw = mgr;
    }

    /// <summary>
    /// 初始化主角信息（职业、形体等）
    /// </summary>
    void InitMainPlayer()
    {
        // An unknown profession maps to 0, which leaves data null, and then no main player is
        // created.
        int id = GetClientProfession_bw(Game.ClientRoleInfo.profession);
        // The local player's config goes through the per-profession cache, whereas each remote
        // player gets a fresh one from CreatePlayerPo_bw.
        PlayerPojo_bw data = GetBattlePlayerPo_bw(id);
        if (Game.ClientRoleInfo != null && data != null)
        {
            data.SetPlayerData(Game.ClientRoleInfo);
        }
        
        string weapon = "";
        string body = "";
        // The weapon and body avatars come from the equipment bag. A fashion item overrides the
        // body, and it overrides the weapon only when it defines one.
        ClientItem item = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        if (item != null && item.Const != null)
        {
            weapon = item.Const.GetEquipAvatar_bw();
        }

        ClientItem itemBody = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
        if (itemBody != null && itemBody.Const != null)
        {
            body = itemBody.Const.GetEquipAvatar_bw();
        }

        ClientItem itemFashion = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
        if (itemFashion != null && itemFashion.Const != null)
        {
            body = itemFashion.Const.GetEquipAvatar_bw();
            int currentWeaponId = ExlField_Fashion.GetFashionWeapon(itemFashion.GetItemID_bw());
            if (currentWeaponId > 0)
            {
                weapon = GetEquipName_bw(currentWeaponId);
            }
        }

        bool isLeft = false;
        if (Game.TradeUnionMgr.Id == _union1Id)
        {
            isLeft = true;
        }
        // Direction -1 becomes 1 after the sign flip inside. The spawn point is the saved city
        // position held by Game.
        InitMainPlayer_bw(-1, Game.ClientRoleInfo.role_id, data, 0, body, weapon, Game._TeamBattleCItyRolePos);
        if (itemFashion != null && itemFashion.Const != null)
        {
            int fashionID = itemFashion.GetItemID_bw();
            _mainPlayer.FashionAddSpeed_bw(fashionID);
        }
    }
    
    /// <summary>
    /// Only the local actor gets Working and TownScene set, a yellow name, and _mainPlayer.
    /// CreatePlayer_bw skips the local session when filling the friend dictionary, so the Add here
    /// is its only insertion and cannot hit a duplicate from there.
    /// </summary>
    private void InitMainPlayer_bw(int direction, long session, PlayerPojo_bw data, int index, string body, string wepon, Vector3 position)
    {
        if (session > 0 && data != null)
        {
            float bornPointX = _camera2D.transform.position.x + _camera2D.screenWidth / 4 + 100;
            if (direction < 0)
            {
                bornPointX = _camera2D.transform.position.x - _camera2D.screenWidth / 4 - 100;
            }
            ActorObjectPojo_bw player = CreatePlayer_bw(session, data, 
                body, wepon, position);
            if (player != null)
            {
                player.Valid = true;
                player.Working = true;

                player._moveMgr._actionMgr.SetDirection_bw(direction * -1, 1.0f);
                player._moveMgr._actionMgr.UpdateDepth();
                player._moveMgr.TownScene = true;
                player.SendMsgSet_bw(true);
                DisplayPlayerName_bw(player, 1, Color.yellow, true, true);
                _mainPlayer = player;
                _friendPlayerList.Add(session, player);
                if (Game.ClientRoleInfo.beast != null && Game.ClientRoleInfo.beast.petState != 0)
                {
                    CreateBeast(player, Game.ClientRoleInfo.beast.petLevel);
                }
            }
        }
    }
    #endregion
    #region move
    /// <summary>
    /// Integer Range excludes the upper bound: x is 1 to 498 on the left or 1421 to 1918 on the
    /// right, and y is 20 to 299, with z 0.
    /// </summary>
    private Vector3 RandomPositon(bool isLeft)
    {
        int tx = 0;
        int ty = 0;

        if (isLeft)
        {
            tx = UnityEngine.Random.Range(1, 499);
        }
        else
        {
            tx = UnityEngine.Random.Range(1421, 1919);
        }

        ty = UnityEngine.Random.Range(20, 300);

        return new Vector3(tx, ty, 0);
    }
    #endregion
    #region Game Util
    /// <summary>
    /// Maps server profession codes to job ids; note that 1 maps to AXE and 2 to BLADE. Any other
    /// code returns 0, which every caller treats as invalid through its id above 0 check.
    /// </summary>
    private int GetClientProfession_bw(int profession)
    {
        switch(profession)
        {
            case 0: return (int)GCJob_bw.GC_SWORD;
            case 2: return (int)GCJob_bw.GC_BLADE;
            case 1: return (int)GCJob_bw.GC_AXE;
            case 3: return (int)GCJob_bw.GC_BOW;
            default: return 0;
        }
    }

    /// <summary>
    /// Returns a cached config per job id, creating and storing it on first use. Ids of 0 or below
    /// return null, and DestoryAllGameObject empties the cache.
    /// </summary>
    private PlayerPojo_bw GetBattlePlayerPo_bw(int id)
    {
        if (id > 0)
        {
            if (_playerPoList == null)
            {
                _playerPoList = new Dictionary<int, PlayerPojo_bw>();
            }

            if (_playerPoList.ContainsKey(id))
            {
                return _playerPoList[id];
            }

            PlayerPojo_bw po = CreatePlayerPo_bw(id);
            if (po != null)
            {
                _playerPoList.Add(po.Id, po);
            }

            return po;
        }
        return null;
    }

    /// <summary>
    /// Builds a new config from the role table row for the id. It returns null when the id is not
    /// positive, the table is absent or the row is missing.
    /// </summary>
    private PlayerPojo_bw CreatePlayerPo_bw(int id)
    {
        if (id > 0 && ExlDataMgr.Role != null)
        {
            ExlRow_bw roleRow = ExlDataMgr.Role.GetRowByIndex(id);
            if (roleRow != null)
            {
                PlayerPojo_bw roleData = new PlayerPojo_bw();
                roleData.LoadConfig_bw(ExlDataMgr.Role, roleRow);
                return roleData;
            }
        }

        return null;
    }

    /// <summary>
    /// Showing sets both effects to depth 200 and loads the same clip into each animator that has
    /// none yet, so the clip is loaded at most once per animator. Hiding only deactivates the
    /// objects.
    /// </summary>
    void ShowFazhenEffect(bool ifDisplay)
    {
        if (ifDisplay)
        {
            _fazhenEffectLeft.gameObject.SetActive(true);
            _fazhenEffectRight.gameObject.SetActive(true);
            _fazhenEffectLeft.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>().depth = 200;
            _fazhenEffectRight.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>().depth = 200;

            EasyMotion2D.SpriteAnimation anim = _fazhenEffectLeft.gameObject.GetComponent<EasyMotion2D.SpriteAnimation>();

            if (anim != null && anim.clip == null)
            {
                string path = "Assets/Resources/SpecialEffect/Scene/" + "t_secne_45" + ".asset";
                EasyMotion2D.SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, "", true, typeof(UnityEngine.Object), false) as EasyMotion2D.SpriteAnimationClip;
                RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(path, clip);
                if (clip != null)
                {
                    anim.AddClip(clip);
                    anim.clip = clip;
                    anim.Play();
                }
            }

            anim = _fazhenEffectRight.gameObject.GetComponent<EasyMotion2D.SpriteAnimation>();
            if (anim != null && anim.clip == null)
            {
                string path = "Assets/Resources/SpecialEffect/Scene/" + "t_secne_45" + ".asset";
                EasyMotion2D.SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, "", true, typeof(UnityEngine.Object), false) as EasyMotion2D.SpriteAnimationClip;
                RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(path, clip);
                if (clip != null)
                {
                    anim.AddClip(clip);
                    anim.clip = clip;
                    anim.Play();
                }
            }
        }
        else
        {
            _fazhenEffectLeft.gameObject.SetActive(false);
            _fazhenEffectRight.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the marker at the point, refreshes its depth and loads its clip the first time. Hiding
    /// deactivates it along with its children.
    /// </summary>
    void ShowCursorEffect(bool ifDisplay, Vector3 point)
    {
        if (ifDisplay)
        {
            _mouseClickEffect.gameObject.SetActiveRecursively(true);
            _mouseClickEffect.gameObject.transform.localPosition = point;
            CityHallObj_bw data = _mouseClickEffect.gameObject.GetComponent<CityHallObj_bw>();
            if (data != null)
            {
                data.UpdateDepthLevel_bw();
            }
            EasyMotion2D.SpriteAnimation anim = _mouseClickEffect.gameObject.GetComponent<EasyMotion2D.SpriteAnimation>();
            if (anim != null && anim.clip == null)
            {
                string path = "Assets/Resources/SpecialEffect/Scene/" + "t_secne_40" + ".asset";
                EasyMotion2D.SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, "", true, typeof(UnityEngine.Object), false) as EasyMotion2D.SpriteAnimationClip;
                RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(path, clip);
                if (clip != null)
                {
                    anim.AddClip(clip);
                    anim.clip = clip;
                    anim.Play();
                }
            }
        }
        else
        {
            _mouseClickEffect.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// The label is instantiated once per actor and reused. Its colour is chosen here: yellow for
    /// the local player, white for the same union and red otherwise. A remote actor must already
    /// have a record in netPlayerData, because it is read with the indexer.
    /// </summary>
    private void DisplayPlayerName_bw(ActorObjectPojo_bw data, int type, Color color, bool ifLevelDisplay, bool change, bool ifShow = true)
    {
        if (data != null)
        {
            Transform nameTf = data._gameObject.transform;
            if (data._displayName == null)
            {
                data._displayName = ((GameObject)Instantiate(_playerNameObj, nameTf.position, nameTf.rotation)).GetComponent<PlayerNameDisplay_bw>();
            }

            if (data._displayName != null)
            {
                Color tmpColor = Color.yellow;
                if (data.SessionId == Game.ClientRoleInfo.role_id)
                {
                    tmpColor = Color.yellow;
                }
                else
                {
                    StructUnionWarPlayer tmpPlayer = netPlayerData[data.SessionId];
                    
                    if ((_isLeftUnion && tmpPlayer.unionId == _union1Id)
                        || ((!_isLeftUnion && tmpPlayer.unionId == _union2Id)))
                    {
                        tmpColor = Color.white;
                    }
                    else
                    {
                        tmpColor = Color.red;
                    }
                }

                data._displayName.SetPlayerName(data, tmpColor, ifLevelDisplay, change, type, ifShow);
            }
        }
    }

    /// <summary>
    /// Instantiates the city player prefab at the position. With isFriend 0 it stores the actor in
    /// the friend dictionary, except for the local player. With 1 it stores it in the enemy
    /// dictionary, and any other value stores it nowhere. The actor is stored before Init_bw, with
    /// rest and run animations.
    /// </summary>
    private ActorObjectPojo_bw CreatePlayer_bw(long session, PlayerPojo_bw po,
        string body, string weapon, Vector3 position, 
        bool ifValid = true, int isFriend = 0)
    {
        if (session > 0 && po != null)
        {
            GameObject prefab = GetPrefab_bw("PrefabN/GameCity/CityPlayer_bw");
            if (prefab == null)
            {
                return null;
            }

            Transform tf = prefab.transform;
            GameObject citizen = (GameObject)Instantiate(prefab, tf.position, tf.rotation);
            citizen.transform.position = position;
            ActorObjectPojo_bw ActorObjectPojo_bw = new ActorObjectPojo_bw();
            if (isFriend == 0)
            {
                // The local session is left out here because InitMainPlayer_bw adds it with Add,
                // which would fail on an existing key.
                if(session != Game.ClientRoleInfo.role_id)
                    _friendPlayerList[session] = ActorObjectPojo_bw;
            }
            else if(isFriend == 1)
            {
                _enemyPlayerList[session] = ActorObjectPojo_bw;
            }
            ActorObjectPojo_bw._gameObject = citizen;
            ActorObjectPojo_bw.Init_bw(po,
                body, weapon, false, new string[] { "Rest", "Run" });
            ActorObjectPojo_bw._playerPojoId = po.Id;
            ActorObjectPojo_bw.SessionId = session;
            ActorObjectPojo_bw._actionMgr.Scale = GameCityMgr_bw.PlayerScale;
            // A config with Id 1 uses a different scale constant from every other config.
            if (po.Id == 1)
            {
                ActorObjectPojo_bw._actionMgr.Scale = GameCityMgr_bw.QSPlayerScale;
            }
            ActorObjectPojo_bw.Valid = ifValid;
            GameCityPlayerMgr_bw play = citizen.GetComponent<GameCityPlayerMgr_bw>();
            // Only the local actor gets a camera follower, and only when the prefab carries
            // GameCityPlayerMgr_bw. Remote actors lose their AudioSource.
            if (session == Game.ClientRoleInfo.role_id && play != null)
            {
                CameraMgr_bw mgr = citizen.AddComponent<CameraMgr_bw>();
            }
            else if (session != Game.ClientRoleInfo.role_id)
            {
                AudioSource audio = ActorObjectPojo_bw._gameObject.GetComponent<AudioSource>();
                if (audio != null)
                {
                    Destroy(audio);
                }
            }
            return ActorObjectPojo_bw;
        }

        return null;
    }
    /// <summary>
    /// Returns cached prefabs by path. A failed Resources.Load is not cached, so it is retried on
    /// the next call. A null or empty name returns null.
    /// </summary>
    public GameObject GetPrefab_bw(string name)
    {
        if (_cityPrefabList == null)
        {
            _cityPrefabList = new Dictionary<string, GameObject>();
        }

        if (name != null && name != string.Empty)
        {
            if (_cityPrefabList.ContainsKey(name))
            {
                return _cityPrefabList[name];
            }

            GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
            if (prefab != null)
            {
                _cityPrefabList.Add(name, prefab);
            }

            return prefab;
        }

        return null;
    }
    /// <summary>
    /// Looks up the equipment's Avatars field as a string. It returns null for ids of 0 or below, a
    /// missing table, or a missing row or field. Callers then drop null names through the
    /// IsNullOrEmpty checks.
    /// </summary>
    private string GetEquipName_bw(int equipId)
    {
        if (equipId > 0 && ExlDataMgr.GameEquip != null)
        {
            ExlRow_bw itemRow = ExlDataMgr.GameEquip.GetRowByIndex(equipId);

            if (itemRow != null && itemRow.GetRowField(ExlField_GameEquip.Avatars) != null)
            {
                string skillIconName = itemRow.GetRowField(ExlField_GameEquip.Avatars).ToString();
                return skillIconName;
            }
        }

        return null;
    }
	#endregion

    /// <summary>
    /// In state 3 the fixed lines apply: the left side keeps x at or below 800, the right side
    /// keeps x at or above 2180, and y stays between 0 and 300. In every other state the MoveArea
    /// bounds apply. Example: in state 4, y above TopMax becomes TopMax.
    /// </summary>
    private Vector3 CheckValidPoint_bw(Vector3 p)
    {
        if (_isBattleState == 3)
        {
            if (_isLeftUnion)
            {
                if (p.x > _leftLimitLine)
                {
                    p.x = _leftLimitLine;
                }
            }
            else
            {
                if (p.x < _rightLimitLine)
                {
                    p.x = _rightLimitLine;
                }
            }

            if (p.y > _topLimitLine)
            {
                p.y = _topLimitLine;
            }

            if (p.y < _bottomLimitLine)
            {
                p.y = _bottomLimitLine;
            }
        }
        else
        {
            if (p.y >= _MoveArea.TopMax)
            {
                p.y = _MoveArea.TopMax;
            }
            if (p.y < _MoveArea.BottomMax)
            {
                p.y = _MoveArea.BottomMax;
            }

            if (p.x < _MoveArea.LeftMax)
            {
                p.x = _MoveArea.LeftMax;
            }

            if (p.x >= _MoveArea.RightMax)
            {
                p.x = _MoveArea.RightMax;
            }
        }

        return p;
    }

    /// <summary>
    /// Follows beast id, then the Beast row's Resource id, then the Cartoon row. It adds the Run
    /// and Standby download paths when they are not already listed. The Resource field must parse
    /// as an int, and a missing beast row returns the list unchanged.
    /// </summary>
    private List<string> GetDownloadBeastAsset(int beastId, List<string> assetList)
    {
        ExlRow_bw beastRow = ExlDataMgr.Beast.GetRowByIndex(beastId);
        if(beastRow == null)
        {
            return assetList;
        }

        int resId = int.Parse(beastRow.GetRowField(ExlField_Beast.Resource).ToString());
        if (resId > 0 && ExlDataMgr.Cartoon != null)
        {
            ExlRow_bw animRow = ExlDataMgr.Cartoon.GetRowByIndex(resId);

            if (animRow != null && animRow.GetRowField(ExlField_Cartoon.Run) != null)
            {
                string animRun = animRow.GetRowField(ExlField_Cartoon.Run).ToString();
                animRun = BundleDownLoadControl.GetDownLoadAssetPath(animRun);
                if (!assetList.Contains(animRun))
                {
                    assetList.Add(animRun);
                }
            }

            if (animRow != null && animRow.GetRowField(ExlField_Cartoon.Standby) != null)
            {
                string animRest = animRow.GetRowField(ExlField_Cartoon.Standby).ToString();
                animRest = BundleDownLoadControl.GetDownLoadAssetPath(animRest);
                if (!assetList.Contains(animRest))
                {
                    assetList.Add(animRest);
                }
            }
            
        }
        return assetList;
    }
    /// <summary>
    /// Mirrors the subscriptions in Awake. Delegate equality on target and method lets these newly
    /// created delegates remove the originals.
    /// </summary>
    private void OnDestroy()
    {
		Singleton<Game>.Instance.TeamBattleCityPlayersEvt -= new Game.TeamBattleCityPlayers(InitNetPlayers);
		Singleton<Game>.Instance.TeamBattleCityPlayerEnterEvt -= new Game.TeamBattleCityPlayerEnter(OnNetPlayerIn);
		Singleton<Game>.Instance.TeamBattleCityPlayerOutEvt -= new Game.TeamBattleCityPlayerOut(OnNetPlayerOut);
		Singleton<Game>.Instance.TeamBattleBattleBeginEvt -= new Game.TeamBattleBattleBegin(OnBattleBegin);
		Singleton<Game>.Instance.TeamBattlePVPBeginEvt -= new Game.TeamBattlePVPBegin(GoToPVP);
		Singleton<Game>.Instance.TeamBattlePlayersUpdateEvt -= new Game.TeamBattlePlayersUpdate(OnNetPlayerStateUpdate);
		Singleton<Game>.Instance.TeamBattleBattleOverEvt -= new Game.TeamBattleBattleOver(OnTeamBattleOver);
		Singleton<Game>.Instance.NetDisconnectEvt -= new Game.DisconnectDelegate(DestoryAllGameObject);
		Singleton<Game>.Instance.TeamBattleBattleSetPlayerOutEvt -= new Game.TeamBattleBattleSetPlayerOut(TeamBattleCityOut);
	}

	/// <summary>
	/// Serves as the disconnect handler and also runs before PVP and on leaving the city. It
	/// destroys every actor that is not null, clears the records and config cache, then destroys
	/// effects, timer, map, marker, chat and MainUI.
	/// </summary>
	public void DestoryAllGameObject()
	{
        if (_friendPlayerList != null)
        {
            foreach(KeyValuePair<long,ActorObjectPojo_bw> item in _friendPlayerList)
            {
                ActorObjectPojo_bw p = item.Value;
                if(p != null)
                {
                    p.DestroyAll_bw();
                }
            }

            _friendPlayerList.Clear();
        }

        if (_enemyPlayerList != null)
        {
            foreach (KeyValuePair<long, ActorObjectPojo_bw> item in _enemyPlayerList)
            {
                ActorObjectPojo_bw p = item.Value;
                if (p != null)
                {
                    p.DestroyAll_bw();
                }
            }

            _enemyPlayerList.Clear();
        }

        if(_mainPlayer != null)
        {
            _mainPlayer.DestroyAll_bw();
            _mainPlayer = null;
        }

        _playerPoList.Clear();
        // With the records cleared, any download that finishes later finds no record and creates
        // nothing.
        netPlayerData.Clear();

		DestoryFazhenEffect();
		DestoryBattlePlayText_bw();
        DestoryBattleMap_bw();
		DestoryMouseEffect();
		if(ChatObject != null)
		{
			Destroy(ChatObject);
			ChatObject = null;
		}

		if(MainUI != null)
		{
			Destroy(MainUI.gameObject);
			MainUI = null;
		}
	}

	private void DestoryMouseEffect()
	{
		if (_mouseClickEffect != null)
		{
            Destroy(_mouseClickEffect.gameObject);
            _mouseClickEffect = null;
        }
	}

	private void DestoryFazhenEffect()
	{
        if (_fazhenEffectLeft != null)
        {
            Destroy(_fazhenEffectLeft.gameObject);
            _fazhenEffectLeft = null;
        }

		if (_fazhenEffectRight != null)
		{
            Destroy(_fazhenEffectRight.gameObject);
            _fazhenEffectRight = null;
        }
	}

	private void DestoryBattlePlayText_bw()
	{
        if (_battlePlayText != null)
        {
            Destroy(_battlePlayText.gameObject);
            _battlePlayText = null;
        }
	}

    /// <summary>
    /// Uses _MoveArea as the sign that a map was loaded, then destroys the GameMap root by name.
    /// </summary>
    private void DestoryBattleMap_bw()
    {
        if (_MoveArea != null)
        {
            GameObject mapObj = GameObject.Find("GameMap");
            Destroy(mapObj);
            _MoveArea = null;
        }
    }

    /// <summary>
    /// Asks for confirmation with a text from the data tables and leaves the city only when the
    /// player confirms.
    /// </summary>
    private void OnQuitBtnClick()
    {
        MessageBox msgBox = new MessageBox();
        string msgTxt = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9448));
        msgBox.Show(msgTxt, MainUI.gameObject, delegate() 
        {
            TeamBattleCityOut();
        }, null, -99999);
    }

    /// <summary>
    /// Tears the scene down, starts loading the TeamBattleUI scene, then tells the server which
    /// land was left.
    /// </summary>
    private void TeamBattleCityOut()
    {
        DestoryAllGameObject();
		Singleton<Game>.Instance.LoadSceneLevelAsync_bw("TeamBattleUI", GameClientStatus_bw.GC_TeamBattleUI);
        GameSendMsg.TeamBattleCityOut(_Land.landId);
    }
}
