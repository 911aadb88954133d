/*
 * Runs the town scene: it loads the town map, the local player, the NPCs and the doors between
 * towns, then spawns and updates other players as network events arrive. Awake subscribes its
 * handlers to events on the Game singleton, and OnDestroy unsubscribes them and destroys every
 * spawned object. Actors are kept in dictionaries keyed by session or config ID. Clickable NPCs
 * and doors are also kept as CityHallBtn_bw boxes in two lists. Each LateUpdate turns a mouse
 * click either into walking to a clicked box, which sends it "OnClick" on arrival, or into a plain
 * move. Other players and pets load their bundles asynchronously and are built in download
 * callbacks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using EasyMotion2D;
using SpriteRenderer = EasyMotion2D.SpriteRenderer;

/**
 * 功能:主场景管理器
 **/
public class GameCityMgr_bw : MonoBehaviour
{
    #region 常量
    /// <summary>
    /// Action scale given to every town player; CreatePlayer_bw swaps in QSPlayerScale when the
    /// player config Id is 1.
    /// </summary>
    public static float PlayerScale = 1.0f;
    public static float QSPlayerScale = 1.05f;
    /// <summary>
    /// Vertical offset below an NPC or door where the player stops, also used as the arrival band
    /// in LateUpdate.
    /// </summary>
    public static readonly float NpcAddHeight = 50;
    /// <summary>
    /// Width and height of each clickable box. The box is centred on the object's x and runs upward
    /// from its y.
    /// </summary>
    public static readonly float NpcBodySize = 200;
    #endregion

    #region 成员变量
    /// <summary>
    /// Set once a walk to a door has started, so LateUpdate stops calling GotoCityDoor_bw every
    /// frame for the same Game._DesCityTriggerID.
    /// </summary>
    bool _DesCityTriggerIDEnd = false;

    /// <summary>
    /// Singleton reference set in Awake and cleared in OnDestroy; read through the Instance
    /// property.
    /// </summary>
    static GameCityMgr_bw _instance = null;
    /// <summary>
    /// The local player's actor. It is also stored in _playerList, so player-wide operations
    /// include it.
    /// </summary>
    ActorObjectPojo_bw _mainPlayer = null;
    /// <summary>
    /// Becomes true at the end of Start and false in OnDestroy.
    /// </summary>
    bool _inited = false;				//初始化成功
    public UIPrefabLoader_bw _npcDialog = null;
    public GameObject _playerNameObj = null;
    public CityHallObj_bw _mouseClickEffect = null;
    public GameObject _displayNamePanel = null;
    //当前模型

    private int _currentBodyId = 0;
    /// <summary>
    /// One-entry caches used by GetEquipName_bw: the last body ID and weapon ID looked up, with
    /// their avatar names below.
    /// </summary>
    private int _currentWeaponId = 0;

    private string _currentBodyName = string.Empty;
    private string _currentWeaponName = string.Empty;

    /// <summary>
    /// Box currently clicked or being walked to. While it is non-null, new clicks do not pick
    /// another box and plain moves are ignored.
    /// </summary>
    CityHallBtn_bw _clickGameObject = null;
    /// <summary>
    /// True once the player has been sent toward _clickGameObject; arrival only fires OnClick while
    /// it is set.
    /// </summary>
    bool _ifSendMessage = false;
    /// <summary>
    /// Starts true so the first LateUpdate that sees the name panel active spawns the other
    /// players; HandleCityNetPlayerEnter_bw sets it again while the panel is inactive.
    /// </summary>
    bool _ifInitNetPlayer = true;
    /// <summary>
    /// Last visibility applied to all players, so SetAllPalyerVisible_bw skips repeated calls with
    /// the same value.
    /// </summary>
    bool _currentPlayerDisplayState = true;
    Vector3 _lastMouseClickPosition;
    /// <summary>
    /// Renderer of the last clicked object, tinted by CityButtonClickEffect_bw.
    /// </summary>
    SpriteRenderer _currentSpriteRenderer;
    /// <summary>
    /// Seconds since the click tint was released; at one second the tint is reset.
    /// </summary>
    float _colorChangeTime = 0;

    /// <summary>
    /// Enabled on mouse-up over a box; LateUpdate then counts _colorChangeTime until the tint
    /// resets.
    /// </summary>
    bool _ifChangeNpcColor = false;

	public Camera2D _camera2D = null;
    public Camera _camera = null;
    /// <summary>
    /// Walkable bounds of the map, found on the "NearMap" object in Start and used to clamp every
    /// move target.
    /// </summary>
    MoveArea_bw _MoveArea = null;
    public PlayerLevelUpCtrl _playerLevelUpCtrl = null;
    public PlayerOnlineHangControl _playerOnlineHangCtrl = null;
    

    /// <summary>
    /// Prefab cache filled by GetPrefab_bw, keyed by Resources path.
    /// </summary>
    Dictionary<string, GameObject> _cityPrefabList = null;
    /// <summary>
    /// Player configs cached by their Id, filled lazily by GetBattlePlayerPo_bw.
    /// </summary>
    Dictionary<int, PlayerPojo_bw> _playerPo = null;
    /// <summary>
    /// NPC actors keyed by NPC ID, built once in InitNpc.
    /// </summary>
    Dictionary<long, ActorObjectPojo_bw> _npcList = new Dictionary<long, ActorObjectPojo_bw>();
    /// <summary>
    /// Door actors keyed by door ID, built once in InitCityDoor.
    /// </summary>
    Dictionary<long, ActorObjectPojo_bw> _cityDoorList = new Dictionary<long, ActorObjectPojo_bw>();
    /// <summary>
    /// All player actors keyed by role ID, both remote players and the local player.
    /// </summary>
    Dictionary<long, ActorObjectPojo_bw> _playerList = new Dictionary<long, ActorObjectPojo_bw>();
    /// <summary>
    /// For each role ID in the hall list, whether it falls inside the visible limit; rebuilt by
    /// each InitNetPlayer call and read when a remote player is created.
    /// </summary>
    Dictionary<long, bool> _showPlayerList = new Dictionary<long, bool>();
    /// <summary>
    /// CityHallBtn_bw hit boxes for NPCs and doors, built by InitGameCityButton_bw and scanned in
    /// order for clicks.
    /// </summary>
    ArrayList _npcClickList = new ArrayList();
    ArrayList _cityDoorClickList = new ArrayList();

     //当前职业
    public int _professionId = 1;

    //背景音乐
    MusicChoose_bw backMusic = null;
    #endregion

    /// <summary>
    /// Raised in LateUpdate after the player reaches a clicked object and its OnClick has been
    /// sent.
    /// </summary>
    public delegate void OnCollisionNPC();
    public event OnCollisionNPC CollisionNPC;

	//销毁所有主场景对象
	public void DestroyAllGameCityGameObjects_bw()
	{
		
		//销毁传送门对象
		Dictionary<long,ActorObjectPojo_bw>.ValueCollection cityDoorList = _cityDoorList.Values;
		foreach(ActorObjectPojo_bw po in cityDoorList)
		{
			po.DestroyAll_bw();
		}
		_cityDoorList.Clear();
		
		Dictionary<long,ActorObjectPojo_bw>.ValueCollection npcList = _npcList.Values;
		foreach(ActorObjectPojo_bw po in npcList)
		{
			po.DestroyAll_bw();
		}
		_npcList.Clear();
		
		Dictionary<long,ActorObjectPojo_bw>.ValueCollection playerList = _playerList.Values;
		foreach(ActorObjectPojo_bw po in playerList)
		{
			po.DestroyAll_bw();
		}
        // Clears the network list too, so a later InitNetPlayer does not respawn players from
        // stale data.
        Game.NetHallPlayerInfoList.Clear();
		_playerList.Clear();
		
		if (_mainPlayer != null) 
		{
			_mainPlayer.DestroyAll_bw();
			_mainPlayer = null;
		}
		
		//清空绑定数据
		_npcClickList.Clear();
		_cityDoorClickList.Clear();
		
        //内存回收
        Resources.UnloadUnusedAssets ();
        System.GC.Collect ();
	}

    /// <summary>
    /// Removes the first hall-list entry with this role ID. The break right after Remove leaves the
    /// foreach before it steps on over the changed list.
    /// </summary>
    private void RemovePlayer(long session)
    {
        foreach (socket_struct.StructPlayerInfo info in Game.NetHallPlayerInfoList)
        {
            if (info.role_id == session)
            {
                Game.NetHallPlayerInfoList.Remove(info);
                System.GC.Collect();
                break;
            }
        }
    }

    /// <summary>
    /// Disconnect handler: drops every scene object so a reconnection starts from an empty scene.
    /// </summary>
    private void HandleDisconnect_bw()
    {
        //回收
        DestroyAllGameCityGameObjects_bw();
    }
	
    /// <summary>
    /// 销毁玩家
    /// </summary>
    bool DestroyPlayer(long session)
    {
        // Returns true only when an actor existed in _playerList. The actor is removed from the
        // dictionary and the hall list before its objects are destroyed.
        bool result = false;
        ActorObjectPojo_bw po = GetPlayerById_bw(session);
        if (po != null)
        {
            _playerList.Remove(session);
            RemovePlayer(session);
            po.DestroyAll_bw();
            result = true;
            
            System.GC.Collect();
        }
        return result;
    }
	//处理创建网络玩家
	void HandleCreateCityNetPlayer_bw(int hide)
	{
		//生成其它玩家
		if (hide == 0)
		{
            // Only hide == 0 spawns players; any other value leaves the current players untouched.
            InitNetPlayer();
		}

	}
    /// <summary>
    /// 玩家退出场景的消息
    /// </summary>
    /// <param name="session"></param>
    void HandleCityPlayerQuit_bw(long session)
    {
		//删除城镇玩家对象
        if (!DestroyPlayer(session)) 
		{
            // A player who was never spawned, for example one beyond the visible limit whose
            // download had not finished, is still dropped from the hall list so it will not be
            // created later.
            RemovePlayer(session);
		}
    }

    /// <summary>
    /// Level updates for the local player also update Game.ClientRoleInfo. For every found actor
    /// the level is written to its PlayerPojo; unknown sessions are ignored.
    /// </summary>
    void HandleCityPlayerLevelChange_bw(long session,int level)
    {
        ActorObjectPojo_bw po = GetActorObject_bw (session);
        if (po != null)
        {
            if (session == Game.ClientRoleInfo.role_id)
            {
                Game.ClientRoleInfo.role_level = level;
            }
            po._moveMgr.PlayerPojo.B_Level = level;
        }
    }
	
    /// <summary>
    /// Hides all players while a town UI is open; CloseGameCityUI_bw shows them again.
    /// </summary>
    public void OpenGameCityUI_bw()
    {
        SetAllPalyerVisible_bw(false);
    }

    /// <summary>
    /// Same pattern as the level handler, for prestige (honor).
    /// </summary>
    void HandleCityPlayerPrestigeChange_bw(long session,int honor)
    {
        ActorObjectPojo_bw po = GetActorObject_bw (session);
        if (po != null) 
        {
            if (session == Game.ClientRoleInfo.role_id)
            {
                Game.ClientRoleInfo.honor = honor;
            }
            po._moveMgr.PlayerPojo.Prestige = honor;
        }
    }

    public void CloseGameCityUI_bw()
    {
        SetAllPalyerVisible_bw(true);
    }

    /// <summary>
    /// Toggles the body sprite, the name label and the pet of one actor. Returns early when the
    /// move manager exists but its GameObject is gone (a destroyed Unity object compares equal to
    /// null).
    /// </summary>
    void SetPlayerVisble_bw(ActorObjectPojo_bw po,bool b)
    {
        if (po._moveMgr != null && po._moveMgr.gameObject == null)
        {
            return;
        }
         
        //玩家模型
        if (po._gameObject) 
        {
            po._gameObject.GetComponent<SpriteRenderer>().visible = b;
            po._gameObject.GetComponent<SpriteAnimation>().enabled = b;
        }
         
        //名称图片
        if (po._displayName != null)
        {
            po._displayName.gameObject.SetActiveRecursively(b);
        }
        
        //宠物
        if (po._BeastMgr_bw != null)
        {
            po._BeastMgr_bw.gameObject.GetComponent<SpriteRenderer>().visible = b;
            po._BeastMgr_bw.gameObject.GetComponent<SpriteAnimation>().enabled = b;
        }
    }

    /// <summary>
    /// Applies visibility to every entry of _playerList, the local player included, and records the
    /// state so a second call with the same value does nothing.
    /// </summary>
    void SetAllPalyerVisible_bw(bool b)
    {
        if (_currentPlayerDisplayState == b)
        {
            return;
        }
        Dictionary<long,ActorObjectPojo_bw>.ValueCollection playerList = _playerList.Values;
        foreach(ActorObjectPojo_bw po in playerList)
        {
            SetPlayerVisble_bw(po, b);
        }
        _currentPlayerDisplayState = b;   
    }
	
    /// <summary>
    /// Event path for pets: looks up the player, collects the pet's animation bundles, and starts a
    /// download. The download callback builds the pet. The beast ID and actor travel to the
    /// callback as a boxed KeyValuePair; the state argument is not read.
    /// </summary>
    void CreateBeast(long roleId, int beastId, int state)
    {
        if ((null == _playerList) || !_playerList.ContainsKey(roleId))
        {
            return;
        }
        ActorObjectPojo_bw po = _playerList[roleId];
        if (null == po)
        {
            return;
        }
        KeyValuePair<int, ActorObjectPojo_bw> userData = new KeyValuePair<int, ActorObjectPojo_bw>(beastId, po);
        //载入模型
        List<string> assetList = new List<string>();
        assetList = DownloadBeastAsset(beastId, assetList);
       
        Global.Instance.BundleManagerN.DownLoad(assetList, DownloadBeasetAssetCallback, userData, false, true);
    }

    /// <summary>
    /// Unboxes the pair built by CreateBeast. An actor without a pet gets a new one; an existing
    /// pet is re-initialised with the new beast ID on the same carrier.
    /// </summary>
    public void DownloadBeasetAssetCallback(object userData)
    {
        KeyValuePair<int, ActorObjectPojo_bw> ud = (KeyValuePair<int, ActorObjectPojo_bw>)userData;
        ActorObjectPojo_bw po = ud.Value;
        int beastId = ud.Key;
        if (null == po)
        {
            return;
        }
        if (null == po._BeastMgr_bw)
        {
            CreateBeast(po, beastId);
        }
        else
        {
            po._BeastMgr_bw.Init(po._gameObject, beastId);
        }
    }
	/// <summary>
	/// Subscribes every Game event handler used by the scene; OnDestroy must remove the same set.
	/// The click cursor starts hidden.
	/// </summary>
	void Awake()
	{
		_instance = this;
		
		// Each handler is wrapped in a new delegate; removal in OnDestroy works with a new
		// delegate too, because delegates compare by target and method.
		Singleton<Game>.Instance.CityEnterEvt += 
        	new Game.GameCityEnterDelegate(HandleCityMainPlayerEnter_bw);
        Singleton<Game>.Instance.CityEnterNotifyEvt += 
	        new Game.GameCityEnterNotifyDelegate(HandleCityNetPlayerEnter_bw);
        Singleton<Game>.Instance.CityQuitEvt +=
                new Game.GameCityQuitDelegate(HandleCityPlayerQuit_bw);
		Singleton<Game>.Instance.PetUseBlessingOil +=
				new Game.PetUseBlessOilsz(CreateBeast);
        Singleton<Game>.Instance.GameCityEquipEvt +=
            new Game.GameCityEquipDelegate(HandleCityPlayerEquipChange_bw);

		Singleton<Game>.Instance.GameCityHideNetPlayerEvt +=
			new Game.GameCityHideNetPlayerDelegate(HandleCreateCityNetPlayer_bw);

        Singleton<Game>.Instance.NetDisconnectEvt +=
            new Game.DisconnectDelegate(HandleDisconnect_bw);
        Singleton<Game>.Instance.UpdateCityPrestigeEvt +=
            new Game.UpdateCityPrestigeDelegate(HandleCityPlayerPrestigeChange_bw);
        Singleton<Game>.Instance.UpdateCityLevelEvt +=
            new Game.UpdateCityLevelDelegate(HandleCityPlayerLevelChange_bw);
		Singleton<Game>.Instance.PetAutomatuc +=
		    new Game.PetanimalAutomatuc(PetAutomatucStart);
        ShowCursorEffect(false, ActionMgr_bw.DefaultStopPoint);
	}
	/// <summary>
	/// Only state 1 rebuilds the local player's pet from Game.PetanimalMgr.
	/// </summary>
	private void PetAutomatucStart(int state)
	{
		if (state == 1)
		{
			CreateBeast(Game.ClientRoleInfo.role_id, Game.PetanimalMgr.petJie, Game.PetanimalMgr.petState);
		}
	}
    /// <summary>
    /// Loads the map prefab named by the Towns row of the current city from
    /// "Assets/Resources/&lt;UseMap&gt;.prefab" and hands it to GameMapMgr_bw. The bundle is
    /// released after LoadMap returns. No map is loaded when the row is missing.
    /// </summary>
    void InitCityMap_bw()
    {
        ExlRow_bw row = ExlDataMgr.Towns.GetRowByIndex(Game._CurGameCityID);
        if (row != null)
        {
            string BundlePath = (string)row.GetRowField(ExlField_Towns.UseMap);
            string path = "Assets/Resources/" + BundlePath + ".prefab";
            GameObject obj = Global.Instance.BundleManagerN.LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object), false) as GameObject;
            GameMapMgr_bw.LoadMap(string.Empty, obj);
            Global.Instance.BundleManagerN.DestroyBundle(path, false);
        }
    }

	/// <summary>
	/// Tears the scene down in reverse of Awake and Start: stops music, unsubscribes every Game
	/// event, destroys all actors and clears the singleton. The server hide message with 1 is sent
	/// unless the player is changing role.
	/// </summary>
	void OnDestroy()
	{
        backMusic.Stop();
		_inited = false;
        Game.MonitorLeaveHall_bw();
		Singleton<Game>.Instance.CityEnterEvt -=
				new Game.GameCityEnterDelegate(HandleCityMainPlayerEnter_bw);
		Singleton<Game>.Instance.CityQuitEvt -=
            	new Game.GameCityQuitDelegate(HandleCityPlayerQuit_bw);
		Singleton<Game>.Instance.PetUseBlessingOil -=
            	new Game.PetUseBlessOilsz(CreateBeast);
        Singleton<Game>.Instance.CityEnterNotifyEvt -=
            new Game.GameCityEnterNotifyDelegate(HandleCityNetPlayerEnter_bw);
        Singleton<Game>.Instance.GameCityEquipEvt -=
            new Game.GameCityEquipDelegate(HandleCityPlayerEquipChange_bw);
		Singleton<Game>.Instance.GameCityHideNetPlayerEvt -=
            new Game.GameCityHideNetPlayerDelegate(HandleCreateCityNetPlayer_bw);
        Singleton<Game>.Instance.NetDisconnectEvt -=
           new Game.DisconnectDelegate(HandleDisconnect_bw);
        Singleton<Game>.Instance.UpdateCityPrestigeEvt -=
            new Game.UpdateCityPrestigeDelegate(HandleCityPlayerPrestigeChange_bw);
        Singleton<Game>.Instance.UpdateCityLevelEvt -=
            new Game.UpdateCityLevelDelegate(HandleCityPlayerLevelChange_bw);
		Singleton<Game>.Instance.PetAutomatuc -=
		    new Game.PetanimalAutomatuc(PetAutomatucStart);
		
		DestroyAllGameCityGameObjects_bw();

		_instance = null;

        if (!Singleton<Game>.Instance._IsChangeRole)
        {
            //退出游戏大厅
            GameSendMsg.GameCityPlayerHidden_bw(1);
        }
	}
    
    /// <summary>
    /// 构建玩家脚本
    /// </summary>
    /// <returns></returns>
    public PlayerPojo_bw CreatePlayerPo_bw(int id)
    {
        // 战斗人物
        if (id > 0 && ExlDataMgr.Role != null)
        {
            ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(id);
            if (row != null)
            {
                PlayerPojo_bw role = new PlayerPojo_bw();
                role.LoadConfig_bw(ExlDataMgr.Role, row);
                return role;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps the server profession code to the client Role ID: 0→1, 1→3, 2→2, 3→4. Any other value
    /// gives 0, which callers treat as "no profession" because they require an ID above 0.
    /// </summary>
    int GetClientProfession_bw(int profession)
    {
        switch (profession)
        {
            case 0:
                return 1;
            case 2:
                return 2;
            case 1:
                return 3;
            case 3:
                return 4;
        }
        return 0;
    }

    /// <summary>
    /// 构建战斗玩家脚本
    /// </summary>
    /// <returns></returns>
    public PlayerPojo_bw GetBattlePlayerPo_bw(int id)
    {
        if (id > 0)
        {
            // 战斗人物
            if (_playerPo == null)
            {
                _playerPo = new Dictionary<int, PlayerPojo_bw> ();
            }

            if (_playerPo.ContainsKey (id)) 
            {
                return _playerPo [id];
            } 
            else 
            {
                PlayerPojo_bw po = CreatePlayerPo_bw(id);
                if (po != null)
                {
                    _playerPo.Add (po.Id, po);
                }
                return po;
            }
        }
        return null;
    }

    /// <summary>
    /// 加载模型
    /// </summary>
    /// <returns></returns>
    public GameObject GetPrefab_bw(string name)
    {
        if (_cityPrefabList == null)
        {
            _cityPrefabList = new Dictionary<string,GameObject>();
        }
        if (name != null && name != string.Empty)
        {
            if (_cityPrefabList.ContainsKey(name))
            {
                return _cityPrefabList[name] as GameObject;
            }
            else
            {
                GameObject gameObject = (GameObject)Resources.Load(name, typeof(GameObject));
                if (gameObject != null)
                {
                    _cityPrefabList.Add(name, gameObject);
                }
                return gameObject;

            }
        }
        return null;
    }

    /// <summary>
    /// Looks up only remote and local entries in _playerList, with no special case for the local
    /// role ID, unlike GetActorObject_bw.
    /// </summary>
    private ActorObjectPojo_bw GetPlayerById_bw(long id)
    {
        if (_playerList.ContainsKey(id))
        {
            return _playerList[id] as ActorObjectPojo_bw;
        }
        return null;
    }
	
	//初始化
	void Start () 
	{
        // Start order matters: the profession must be set before InitMainPlayer_bw, and the main
        // player must exist before the level-up and hang controllers receive its transform.
        _lastMouseClickPosition = Vector3.zero;
	    if(Game.ClientRoleInfo != null)
	    {
	        _professionId = GetClientProfession_bw(Game.ClientRoleInfo.profession);
	    }

            
        //初始化地图
        InitCityMap_bw();
        
        //初始化主玩家
        InitMainPlayer_bw(false);
        
        //初始化NPC
        InitNpc();

        // Requires a "MusicGameObject" in the scene; OnDestroy later stops this same
        // MusicChoose_bw.
        backMusic = GameObject.Find("MusicGameObject").GetComponent<MusicChoose_bw>();
        LoadBackMusic();
		
        //初始化传送门
        InitCityDoor(Game._CurGameCityID);

        //升级控制
        if (_mainPlayer != null)
        {
            _playerLevelUpCtrl.CityPlayer = _mainPlayer._gameObject.transform;
            _playerOnlineHangCtrl.CityPlayer = _mainPlayer._gameObject.transform;
        }

        

        // The visible player count is the saved "roleCount" fraction (default 1) times the hall
        // maximum, truncated. For example, 0.5 with a maximum of 30 gives 15 players shown.
        Singleton<Game>.Instance.EnterGameHallProcess_bw();

        //调整生成玩家数量
        Game._VisibleRoleNum = (int)(PlayerPrefs.GetFloat("roleCount", 1) * GamePlayerConfig_bw.MaxRoleNumInHall);

		//直接进入大厅城镇
		GameSendMsg.GameCityPlayerHidden_bw(0);
        
        // Move targets are clamped against this area in CheckValidPoint_bw.
        _MoveArea = GameObject.Find("NearMap").GetComponent<MoveArea_bw>();
        if (_MoveArea == null)
        {
            new Exception("no map load");
        }

		_inited = true;
        Game.MonitorEnterGameHall_bw();

        // 关掉QuestCamera2D
        var go = GameObject.Find("QuestCamera2D");
        if (go != null)
        {
            go.SetActive(false);
        }
        var go1 = GameObject.Find("RoleAvatarCamera2D");
        if (go1 != null)
        {
            go1.SetActive(false);
        }
        System.GC.Collect();
        GameObject comGo = GameObject.Find("BattlePower");
        if (comGo != null)
        {
            BattlePowerChangeUI power = comGo.GetComponentInChildren<BattlePowerChangeUI>();
            if (power != null)
            {
                power.SetOldPower();
            }
        }
	}
	
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    private void LoadBackMusic()
    {
        // Loads the town music clip from a bundle and plays it looping on the scene's music
        // object.
        AudioClip clip = Global.Instance.BundleManagerN.LoadMusic("Music/back/zhucheng2");
        backMusic.Play(clip, true);
    }
    /// <summary>
    /// 创建传送门对象
    /// </summary>
    /// <returns></returns>
    private ActorObjectPojo_bw CreateCityDoor(int id, SpriteAnimationClip animation,float x,float y)
    {
        if (id > 0)
        {
            GameObject obj = GetPrefab_bw("PrefabN/GameCity/Trigger_bw");
            if (obj == null)
            {
                return null;
            }
            Transform po = obj.transform;
            GameObject go = (GameObject)Instantiate(obj, po.position, po.rotation);
                
            ActorObjectPojo_bw outit = new ActorObjectPojo_bw();
            outit._gameObject = go;
            outit.InitAnimationClip_bw(animation, null, 1.0f);
            outit.SessionId = id;
            outit.Valid = true;
            outit._gameObject.transform.position = new Vector3(x,y,0);
                
            GameObject doorParent = GameObject.Find("Trigger");
            outit._gameObject.transform.parent = doorParent.transform;
            SpriteAnimation goAnimation = go.GetComponent<SpriteAnimation>();
            if (goAnimation != null)
            {
                goAnimation.Play(animation.name);
            }
		
            CityHallTrigger_bw doorBtn = go.GetComponent<CityHallTrigger_bw>();
            if (doorBtn != null)
            {
                doorBtn.InitData_bw(id);
            }
            InitGameCityButton_bw(go, x, y, NpcBodySize, NpcBodySize, false);
            // The object is named after the prefab plus the door ID; InitCityDoor renames type-1
            // doors afterwards.
            outit._gameObject.name = obj.name + id.ToString();
            return outit;

        }
        return null;
    }
	/// <summary>
	/// 创建主玩家
	/// </summary>
	private void InitMainPlayer_bw(bool ifTmp)
	{
		// 战斗人物
		PlayerPojo_bw data = GetBattlePlayerPo_bw(_professionId);
		if (Game.ClientRoleInfo != null && data != null)
		{
			data.SetPlayerData(Game.ClientRoleInfo);
		}
		
		string weapon = string.Empty;
		string body = string.Empty;
		ClientItem bodyEquipmentBag = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
		if (bodyEquipmentBag != null && bodyEquipmentBag.Const != null)
		{	//武器
			weapon = bodyEquipmentBag.Const.GetEquipAvatar_bw();
		}
		ClientItem weaponEquipmentBag = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
		if (weaponEquipmentBag != null && weaponEquipmentBag.Const != null)
		{	//身体
			body = weaponEquipmentBag.Const.GetEquipAvatar_bw();
		}
		
		
		ClientItem fashionEquipmentBag = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
		if (fashionEquipmentBag != null && fashionEquipmentBag.Const != null)
		{
			body = fashionEquipmentBag.Const.GetEquipAvatar_bw();
			int fashionweaponID = ExlField_Fashion.GetFashionWeapon (fashionEquipmentBag.GetItemID_bw ());
			if (fashionweaponID > 0) 
			{
				weapon = GetEquipName_bw (fashionweaponID, 1);
			}
		}
		
        InitMainPlayer_bw(-1, Game.ClientRoleInfo.role_id, data, 0, body, weapon, Game._RolePos, ifTmp);
		if (fashionEquipmentBag != null && fashionEquipmentBag.Const != null)
		{
			int itemid = fashionEquipmentBag.GetItemID_bw();
			// Fashion speed is applied after creation because it needs the finished actor.
			_mainPlayer.FashionAddSpeed_bw(itemid);
		}
	}

	/// <summary>
	/// 创建角色对象
	/// </summary>
	public ActorObjectPojo_bw CreatePlayer_bw(long session, PlayerPojo_bw po
	    , string body, string weapon, Vector3 position, bool ifTmp, bool ifValid = true)
	{
	    if (session > 0 && po != null)
	    {
	        GameObject obj = GetPrefab_bw("PrefabN/GameCity/CityPlayer_bw");
            if (obj == null)
            {
                return null;
            }
	        Transform prefab = obj.transform;
	        GameObject go = (GameObject)Instantiate(obj, prefab.position, prefab.rotation);
			go.transform.position = position;
	        ActorObjectPojo_bw outit = new ActorObjectPojo_bw();
			
			if (session != Game.ClientRoleInfo.role_id)
			{
				// Dictionary.Add throws on a duplicate key, so callers check _playerList before
				// creating a remote player.
				_playerList.Add(session,outit);
			}
			
	        outit._gameObject = go;
			outit.Init_bw(po, body, weapon, ifTmp, new string[] { "Rest", "Run" });

            outit._playerPojoId = po.Id;
            outit._moveMgr.Stand();
	        outit.SessionId = session;
	        outit._actionMgr.Scale = PlayerScale;
	        if (po.Id == 1)
	        {
	            outit._actionMgr.Scale = QSPlayerScale;
	        }
		    outit.Valid = ifValid;
		    GameCityPlayerMgr_bw gameCityPlayerMgr = go.GetComponent<GameCityPlayerMgr_bw>();
            if (session == Game.ClientRoleInfo.role_id && gameCityPlayerMgr != null) 
			{
				CameraMgr_bw cameraMgr = go.AddComponent<CameraMgr_bw> ();
			} 
			else if (session != Game.ClientRoleInfo.role_id)
			{
				//关闭声音源
				AudioSource audioSource = outit._gameObject.GetComponent<AudioSource> ();
				if (audioSource != null) 
				{
					Destroy(audioSource);
				}
			}
			return outit;
	    }
	    return null;
	}

	/// <summary>
	/// 创建NPC对象
	/// </summary>
	private ActorObjectPojo_bw CreateNpc_bw(int id, SpriteAnimationClip animationClip1, SpriteAnimationClip animationClip2,float x,float y,float s)
	{
	    if (id > 0)
        {
            GameObject obj = GetPrefab_bw("PrefabN/GameCity/NPC");
            if (obj == null)
            {
                return null;
            }
            Transform po = obj.transform;
            GameObject go = (GameObject)Instantiate(obj, po.position, po.rotation);
            
            ExlRow_bw row = ExlDataMgr.NPC.GetRowByIndex(id);
            string animation1 = row.GetRowField(ExlField_Npc.Clothes_1).ToString();
            string animation2 = row.GetRowField(ExlField_Npc.Clothes_2).ToString();
            ActorObjectPojo_bw outit = new ActorObjectPojo_bw();
            outit._gameObject = go;
            outit.InitNPCAnimationClip_bw(animation1, animation2, animationClip1, animationClip2, s);
            outit.SessionId = id;
            outit.Valid = true;
            outit._gameObject.transform.position = new Vector3(x,y,0);
            
            GameObject npcParent = GameObject.Find("NPC");
            outit._gameObject.transform.parent = npcParent.transform;
            SpriteAnimation goAnimation = go.GetComponent<SpriteAnimation>();
            if (goAnimation != null)
            {
                goAnimation.Play(animationClip1.name);
            }
            Npc npc_bw = go.GetComponent<Npc>();
            if (npc_bw != null)
            {
                npc_bw.InitData_bw(id);
            }
            InitGameCityButton_bw(go, x, y, NpcBodySize, NpcBodySize, true);
            
            return outit;
        }
		return null;
	}
    /// <summary>
    /// Creates the local player, marks it valid and working, sets town movement and outgoing
    /// messages, gives it a yellow name and adds it to _playerList. It also builds its pet when the
    /// client role has an active beast. The facing passed to SetDirection_bw is the negated
    /// direction, so -1 becomes 1.
    /// </summary>
    private void InitMainPlayer_bw(int direction, long session, PlayerPojo_bw data, int index, string body, string wepon, Vector3 position, bool ifTmp)
    {
        if (session > 0 && data != null)
        {
            float x = _camera2D.transform.position.x + (_camera2D.screenWidth / 4) + 100;
            if (direction < 0)
            {
                x = _camera2D.transform.position.x - (_camera2D.screenWidth / 4) - 100;
            }
            
            ActorObjectPojo_bw outit = CreatePlayer_bw(session, data, body, wepon, position, ifTmp);
            if (outit != null)
            {
                outit.Valid = true;
				outit.Working = true;
				outit._moveMgr.Stand();
                outit._moveMgr._actionMgr.SetDirection_bw(direction * (-1), 1);
				outit._moveMgr._actionMgr.UpdateDepth();
			    outit._moveMgr.TownScene = true;
		        outit.SendMsgSet_bw(true);
                //名称显示
                Color color = Color.yellow;
                DisplayPlayerName_bw(outit, color, true, true);
                _mainPlayer = outit;
                _playerList.Add(session,MainPlayer);
				if (Game.ClientRoleInfo.beast != null && Game.ClientRoleInfo.beast.petState !=0)
				{
					CreateBeast(outit, Game.ClientRoleInfo.beast.petLevel);
				}
            }
        }
    }
    /// <summary>
    /// Walks the hall list in order. The first Game._VisibleRoleNum entries are marked shown and
    /// made valid, and the rest are hidden, though the local player always stays valid. Players not
    /// yet in _playerList get a staggered download coroutine, whichever group they are in; players
    /// already present only have their Valid flag and pet toggled.
    /// </summary>
    private void InitNetPlayer()
    {
        int index = 0;
        _showPlayerList.Clear();
        foreach (socket_struct.StructPlayerInfo info in Game.NetHallPlayerInfoList)
        {
            if (index < Game._VisibleRoleNum)
            {
                
                if (!_showPlayerList.ContainsKey(info.role_id))
                {
                    _showPlayerList.Add(info.role_id, true);
                }
                if (!_playerList.ContainsKey(info.role_id))
                {
                    // The index staggers downloads: the entry at index 5 waits 0.5 seconds before
                    // requesting its bundles.
                    StartCoroutine(DownLoadNetPlayerAsset_bw(info,index));
                }
                else
                {
                    _playerList[info.role_id].Valid = true;
                    if (_playerList[info.role_id]._BeastMgr_bw != null)
                    {
                        _playerList[info.role_id]._BeastMgr_bw.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                if (!_showPlayerList.ContainsKey(info.role_id))
                {
                    if (info.role_id != Game.ClientRoleInfo.role_id)
                    {
                        _showPlayerList.Add(info.role_id, false);
                    }
                    else
                    {
                        _showPlayerList.Add(info.role_id, true);
                    }
                }
                if (!_playerList.ContainsKey(info.role_id))
                {
                    StartCoroutine(DownLoadNetPlayerAsset_bw(info, index));
                }
                else
                {
                    if (info.role_id != Game.ClientRoleInfo.role_id)
                    {
                        _playerList[info.role_id].Valid = false;
                    }
                    else
                    {
                        _playerList[info.role_id].Valid = true;
                    }
                    if (_playerList[info.role_id]._BeastMgr_bw != null)
                    {
                        _playerList[info.role_id]._BeastMgr_bw.gameObject.SetActive(false);

                    }
                }
            }
            index++;
        }
    }
	
	/// <summary>
	/// After a delay of index × 0.1 seconds, collects the body, weapon and pet bundles for one
	/// remote player and starts their download; DownLoadNetPlayerAssetHandler builds the player
	/// when it finishes. It does nothing when the profession maps to 0, when _playerList is still
	/// empty (the local player has not been added) or when the player already exists.
	/// </summary>
	private IEnumerator DownLoadNetPlayerAsset_bw(socket_struct.StructPlayerInfo player,int index)
	{
        yield return new WaitForSeconds(index*0.1f);
		if (player != null)
		{
            int id = GetClientProfession_bw(player.profession);
            if(id > 0)
            {
	            
                PlayerPojo_bw data = CreatePlayerPo_bw(id);
                if (data != null)
	            {
	                data.SetPlayerData(player);
	                if (_playerList.Count > 0 && !_playerList.ContainsKey(player.role_id))
	                {
	                    List<string> assetList = new List<string>();
	                    string body = GetEquipName_bw(player.body, 0);
	                    string weapon = GetEquipName_bw(player.weapon, 1);
	                    if (player.fashion_id > 0) 
	                    {
	                        // A fashion item replaces the body, and its fashion weapon, if any,
	                        // replaces the weapon, the same rule the local player uses.
	                        body = GetEquipName_bw(player.fashion_id, 0);
	                        int fashionweaponID = ExlField_Fashion.GetFashionWeapon(player.fashion_id);
	                        if (fashionweaponID > 0) 
	                        {
	                            weapon = GetEquipName_bw(fashionweaponID, 1);
	                        }
	                    }
	                    body = BundleDownLoadControl.GetDownLoadAssetPath(body);
	                    weapon = BundleDownLoadControl.GetDownLoadAssetPath(weapon);
	                    if (string.IsNullOrEmpty(body) == false)
	                    {
	                        assetList.Add(body);
	                    }
	                    if (string.IsNullOrEmpty(weapon) == false)
	                    {
	                        assetList.Add(weapon);
	                    }
						assetList = DownloadBeastAsset (player.beast.petLevel, assetList);
	                    Global.Instance.BundleManagerN.DownLoad(assetList, DownLoadNetPlayerAssetHandler, player, false, true);
	                }
	            }
            }
		}
	}
	
    /// <summary>
    /// Download callback: rebuilds the config, resolves the same body and weapon as the coroutine,
    /// and creates the player at its reported town position. The facing comes from
    /// Random.Range(-10, 10), an int from -10 to 9, so negative values face one way and 0 to 9 the
    /// other.
    /// </summary>
    private void DownLoadNetPlayerAssetHandler(object userData)
    {
        //初始网络玩家
        socket_struct.StructPlayerInfo info = userData as socket_struct.StructPlayerInfo;
        List<string> assetList = new List<string>();
        if (info != null)
        {
            int id = GetClientProfession_bw(info.profession);
            if (id > 0)
            {
                
                PlayerPojo_bw data = CreatePlayerPo_bw(id);
                if (data != null)
                {
                    data.SetPlayerData(info);
                    Vector3 pos = new Vector3(info.townLocation.x, info.townLocation.y, info.townLocation.z);
                    int direction = UnityEngine.Random.Range(-10, 10);
                    string body = GetEquipName_bw(info.body, 0);
                    string weapon = GetEquipName_bw(info.weapon,1);
                    if(info.fashion_id > 0)
                    {
                        body = GetEquipName_bw(info.fashion_id, 0);
                        int fashionweaponID = ExlField_Fashion.GetFashionWeapon(info.fashion_id);
                        if(fashionweaponID > 0)
                        {
                            weapon = GetEquipName_bw(fashionweaponID, 1);
                        }
                    }
                    CreateNetPlayer_bw(direction, info.role_id, data, body, weapon, pos, info.beast);
                     
                    //时装增加速度
                    if(info.fashion_id > 0)
                    {
                        // Indexes _playerList directly, so the player must have been created by
                        // CreateNetPlayer_bw just above.
                        _playerList[info.role_id].FashionAddSpeed_bw(info.fashion_id);
                    }
                        
                }
            }
        }
    }
    
    /// <summary>
    /// Returns the Avatars field of a GameEquip row. Type 0 reads and refreshes the single cached
    /// body entry; type 1 reads the weapon cache, and any non-zero type refreshes it. Looking up
    /// body 12 twice only hits the table once, but alternating 12 and 13 misses every time. IDs of
    /// 0 or less, or rows without Avatars, give null.
    /// </summary>
    public string GetEquipName_bw(int equipId, int type)
    {
        if (equipId > 0)
        {
            //type == 0 代表body
            if (type == 0 && _currentBodyId == equipId && (_currentBodyName != null && _currentBodyName != string.Empty) )
            {
                return _currentBodyName;
            }
            //type == 1 代表weapon

            if (type == 1 && _currentWeaponId == equipId && (_currentWeaponName != null && _currentWeaponName != string.Empty))
            {
                return _currentWeaponName;
            }
            
            if (ExlDataMgr.GameEquip != null)
            {
                int index = 0;
                ExlRow_bw row = ExlDataMgr.GameEquip.GetRowByIndex(equipId);
                if (row != null && row.GetRowField(ExlField_GameEquip.Avatars) != null)
                {
                    string modleName = row.GetRowField(ExlField_GameEquip.Avatars).ToString();
                    if(type == 0)
                    {
                        _currentBodyName = modleName;
                        _currentBodyId = equipId;
                    }else{
                        _currentWeaponName = modleName;
                        _currentWeaponId = equipId;
                    }
                    return modleName;
                }
            }
        }
        return null; ;
    }
    /// <summary>
    /// Creates one remote player unless the session already exists, which returns false. Its Valid
    /// flag comes from _showPlayerList (default true), and the name label and pet follow the same
    /// flag. Returns true whenever the session was not already present, even if nothing was
    /// created.
    /// </summary>
    private bool CreateNetPlayer_bw(int direction, long session, PlayerPojo_bw data, string body,string weapon, Vector3 position, socket_struct.StructPetInformation beast)
    {
        if (_playerList.Count > 0 && _playerList.ContainsKey(session))
        {
            return false;
        }
        if (session > 0 && data != null)
        {
            bool ifValid = true;
            if (_showPlayerList.ContainsKey(session))
            {
                ifValid = _showPlayerList[session];
            }
            
            ActorObjectPojo_bw outit = CreatePlayer_bw(session, data, body,weapon, position, false, true);
            
            if (outit != null)
            {
                float x = _camera2D.transform.position.x + (_camera2D.screenWidth / 4) + 100;
                if (direction < 0)
                {
                    x = _camera2D.transform.position.x - (_camera2D.screenWidth / 4) - 100;
                }
                outit.Valid = ifValid;
                outit._moveMgr._actionMgr.SetDirection_bw(direction * (-1), 1);
                outit._moveMgr._actionMgr.UpdateDepth();
			    outit.SendMsgSet_bw(false);
                //名称显示
                Color color = new Color(0.46f, 1.0f, 1.0f, 1.0f);
                DisplayPlayerName_bw(outit, color, true, true, ifValid);
                if(beast != null && beast.petState != 0)
                {
                    CreateBeast(outit, beast.petLevel);
                }
                if (outit._BeastMgr_bw != null)
                {
                    outit._BeastMgr_bw.gameObject.SetActive(ifValid);

                }
            }
             
        }
        return true;
    }

	/// <summary>
	/// Adds the Run and Standby animation bundle paths of a beast's Cartoon row to assetList,
	/// skipping paths already present, and returns the same list. An unknown beast ID or a Resource
	/// of 0 or less leaves the list unchanged.
	/// </summary>
	private List<string> DownloadBeastAsset(int beastId,List<string> assetList)
	{
		ExlRow_bw row_bw = ExlDataMgr.Beast.GetRowByIndex(beastId);
		if (row_bw == null)
		{
			return assetList;
		}
		// int.Parse throws if the Resource field is not a whole number.
		int BeastResource = int.Parse(row_bw.GetRowField(ExlField_Beast.Resource).ToString());
		if (BeastResource > 0 && ExlDataMgr.Cartoon != null)
		{
			ExlRow_bw row = ExlDataMgr.Cartoon.GetRowByIndex(BeastResource);
			if (row != null && row.GetRowField(ExlField_Cartoon.Run) != null)
			{
				string run = row.GetRowField(ExlField_Cartoon.Run).ToString();
				run = BundleDownLoadControl.GetDownLoadAssetPath(run);
				if (assetList.Contains(run) == false)
				{
					assetList.Add(run);
				}
			}
			if (row != null && row.GetRowField(ExlField_Cartoon.Standby) != null)
			{
				string rest = row.GetRowField(ExlField_Cartoon.Standby).ToString();
				rest = BundleDownLoadControl.GetDownLoadAssetPath(rest);
				if (assetList.Contains(rest) == false)
				{
					assetList.Add(rest);
				}
			}
		}
		return assetList;
	}
	/// <summary>
	/// Instantiates the beast prefab and binds it to the actor's GameObject as carrier. The actor's
	/// _BeastMgr_bw is replaced even when the prefab lacks a BeastMgr_bw, in which case it becomes
	/// null. Beast IDs of 0 or less create nothing.
	/// </summary>
	public void CreateBeast(ActorObjectPojo_bw actorPo, int beastId)
	{
		if (beastId <= 0)
		{
			return;
		}
		GameObject obj = GetPrefab_bw("PrefabN/BattlePlayer/Beast");
		if (obj == null)
		{
			return;
		}
		Transform trans = obj.transform;
		GameObject go = (GameObject) Instantiate(obj, trans.position, trans.rotation);
		BeastMgr_bw beastMgr = go.GetComponent<BeastMgr_bw>() as BeastMgr_bw;
			
		//载体设置
		if (beastMgr != null)
		{
			beastMgr.Init(actorPo._gameObject, beastId);
		}
		actorPo._BeastMgr_bw = beastMgr;
		
	}
    #region 操作
    //取对象
    public ActorObjectPojo_bw GetActorObject_bw(long session)
    {
        if (Game.ClientRoleInfo.role_id == session) 
		{
			return _mainPlayer;//粗略判断主角ＩＤ
        }
        if (_playerList.ContainsKey(session))
        {
            return _playerList[session] as ActorObjectPojo_bw;
        }
        return null;
    }

    /// <summary>
    /// 设置玩家名称
    /// </summary>
    /// <param name="data"></param>
    /// <param name="color"></param>
    /// <param name="ifLevelDisplay"></param>
    private void DisplayPlayerName_bw(ActorObjectPojo_bw data, Color color, bool ifLevelDisplay, bool change, bool ifShow = true)
    {
        if (data != null) 
		{
            Transform po = data._gameObject.transform;
            PlayerNameDisplay_bw nameDisplay = data._gameObject.GetComponent<PlayerNameDisplay_bw>();
			if (nameDisplay == null)
			{
				nameDisplay = ((GameObject)Instantiate(_playerNameObj, po.position, po.rotation)).GetComponent<PlayerNameDisplay_bw>();
			}
            if (nameDisplay != null)
            {
				nameDisplay.SetPlayerName(data, color, ifLevelDisplay, change, 1, ifShow);
                data._displayName = nameDisplay;
            }
        }
    }
    #endregion
    #region NPC对象操作

    /// <summary>
    /// 生成NPC
    /// </summary>
    private void InitNpc()
    {
        for (int index = 0; index < ExlDataMgr.NPC.GetRowCount(); index++)
        {
            ExlRow_bw row = ExlDataMgr.NPC.GetRowByNum(index);
            int town = (int)row.GetRowField(ExlField_Npc.Towns);
            if (town == Game._CurGameCityID)
            {
                int id = (int)row.GetRowField(ExlField_Npc.ID);
                if (id <= 0)
                {
                    return;
                }
                // The table fields are boxed ints and a float; each cast must match the stored
                // type or it throws.
                float x = (int) row.GetRowField(ExlField_Npc.Point_X);
                float y = (int) row.GetRowField(ExlField_Npc.Point_Y);
                float s = (float) row.GetRowField(ExlField_Npc.Size);
                string cartoon1 = (string) row.GetRowField(ExlField_Npc.Cartoon_1);
                string cartoon2 = (string) row.GetRowField(ExlField_Npc.Cartoon_2);
                if(cartoon1 == string.Empty || cartoon1 == "0" || cartoon2 == string.Empty || cartoon2 == "0")
                {
                    continue;
                }
                //动画名称生成动画路径
                cartoon1 = BundleDownLoadControl.GetDownLoadAssetPath(cartoon1);
                cartoon2 = BundleDownLoadControl.GetDownLoadAssetPath(cartoon2);

                SpriteAnimationClip obj1 = Global.Instance.BundleManagerN.LoadBundleResource(cartoon1,string.Empty,true,null,false) as SpriteAnimationClip;
                SpriteAnimationClip obj2 = Global.Instance.BundleManagerN.LoadBundleResource(cartoon2, string.Empty, true, null, false) as SpriteAnimationClip;
				
				//获取图片
				RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(cartoon1,obj1);
				RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(cartoon2,obj2);
				
				List<string> bundlePathList = new List<string>();
					
				bundlePathList.Add(cartoon1);
				bundlePathList.Add(cartoon2);
				
                if (obj1 != null && obj2 != null)
                {
                    ActorObjectPojo_bw actor = CreateNpc_bw(id, obj1, obj2, x, y, s);
                    if (actor != null)
                    {
                        _npcList.Add(actor.SessionId, actor);
                    }
                }
                
            }
        }

    }
/// <summary>
/// 选中，change状态
/// </summary>
    private void SetCityClickButton_bw()
    {
        CityButtonClickEffect_bw(0);
        SpriteRenderer geometry = _clickGameObject._Tar.GetComponent<SpriteRenderer>();
        if (geometry != null)
        {
            _currentSpriteRenderer = geometry;
        }
    }
    
    /// <summary>
    /// 点击对象发光效果
    /// </summary>
    private void CityButtonClickEffect_bw(int state)
    {
        SpriteRenderer geometry = _currentSpriteRenderer;
        if (geometry == null)
        {
            return;
        }
        if(state == 0)
        {
            _ifChangeNpcColor = false;
            _colorChangeTime = 0;
            geometry.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        else if(state == 1)
        {
            geometry.color = new Color(1.0f, 1.0f, 1.0f, 200.0f/255);
        }
        geometry.Apply();
        
    }
    /// <summary>
    /// 前往NPC对象
    /// </summary>
    /// <param name="go"></param>
    private void GotoCityGameObject_bw(CityHallBtn_bw go)
    {
        Vector3 p = Vector3.zero;
        p.x = go._Tar.transform.localPosition.x;
        p.y = go._Tar.transform.localPosition.y - NpcAddHeight;
        if (_mainPlayer != null)
        {
            p = CheckValidPoint_bw(p);
            _mainPlayer._moveMgr.BeginMoveInGameCity_bw(p);       
        }
        _clickGameObject = go;
        _ifSendMessage = true;
    }

    /// <summary>
    /// 前往传送门
    /// </summary>
    private void GotoCityDoor_bw(int doorId)
    {
        for (int i = 0; i < _cityDoorClickList.Count; i++)
        {
            CityHallBtn_bw btn = _cityDoorClickList[i] as CityHallBtn_bw;
            CityHallTrigger_bw trigger = btn._Tar.GetComponent<CityHallTrigger_bw>();
            if (trigger._TriggerID == doorId)
            {
                GotoCityGameObject_bw(btn);
                _DesCityTriggerIDEnd = true;
                break;
            }
        }
    }
    /// <summary>
    /// Routes toward an NPC in another town. First it looks for a door from the current town
    /// straight into the NPC's town. Otherwise it takes the source town of the last door found that
    /// leads into the goal, and walks to a door from the current town into that town. The NPC ID is
    /// kept in Game._DesCityNPCID so the walk can continue after the town change. Returns when no
    /// door leads into the goal town.
    /// </summary>
    private void GotoGuideNpcInOtherCity_bw(int npcid)
    {
        ExlRow_bw npcRow = ExlDataMgr.NPC.GetRowByIndex(npcid);
        if (npcRow != null)
        {
            int goalCityID = (int)npcRow.GetRowField(ExlField_Npc.Towns);
            if (goalCityID != Game._CurGameCityID)
            {
                int earlyCityId = -1;
                int num = ExlDataMgr.TownsDoor.GetRowCount();
                for (int index = 0; index < num; index++)
                {
                    ExlRow_bw doorRow = ExlDataMgr.TownsDoor.GetRowByNum(index);
                    if (doorRow != null)
                    {
                        int town1 = (int)doorRow.GetRowField(ExlField_TownsDoor.TownsID1);
                        int town2 = (int)doorRow.GetRowField(ExlField_TownsDoor.TownsID2);
                        if (town1 == Game._CurGameCityID && town2 == goalCityID)
                        {
                            Game._DesGameCityID = town2;
                            Game._DesCityNPCID = npcid;
                            Game._DesCityTriggerID = (int)doorRow.GetRowField(ExlField_TownsDoor.ID);
                            _DesCityTriggerIDEnd = true;
                            GotoCityDoor_bw(Game._DesCityTriggerID);
                            break;
                        }
                        else if (town2 == goalCityID)
                        {
                            earlyCityId = town1;
                        }
                    }

                }
                if (earlyCityId == -1)
                {
                    return;
                }
                for (int index = 0; index < num; index++)
                {
                    ExlRow_bw doorRow = ExlDataMgr.TownsDoor.GetRowByNum(index);
                    if (doorRow != null)
                    {
                        int town1 = (int)doorRow.GetRowField(ExlField_TownsDoor.TownsID1);
                        int town2 = (int)doorRow.GetRowField(ExlField_TownsDoor.TownsID2);
                        if (town1 == Game._CurGameCityID && town2 == earlyCityId)
                        {
                            Game._DesGameCityID = town2;
                            Game._DesCityNPCID = npcid;
                            int tempCityTriggerID = (int)doorRow.GetRowField(ExlField_TownsDoor.ID);
                            GotoCityDoor_bw(tempCityTriggerID);
                            break;
                        }
                    }

                }
            }
        }
    }
    /// <summary>
    /// Creates a door for every TownsDoor row that starts in mapId and leads to a different town.
    /// Doors stand at (Point_X1, Point_Y1 + 2) and are animated with the clip from
    /// "Assets/Resources/&lt;DoorEffect&gt;.asset".
    /// </summary>
    private void InitCityDoor(int mapId)
    {
        for (int index = 0; index < ExlDataMgr.TownsDoor.GetRowCount(); index++)
        {
            ExlRow_bw row = ExlDataMgr.TownsDoor.GetRowByNum(index);
            int town1 = (int)row.GetRowField(ExlField_TownsDoor.TownsID1);
            int town2 = (int)row.GetRowField(ExlField_TownsDoor.TownsID2);
            if(mapId != town1)
            {
                continue;
            }
            if(town1 == mapId && town2 == mapId)
            {
                continue;
            }
            int id = 0;
            float x = 0;
            float y = 0;
            int doortype = (int)row.GetRowField(ExlField_TownsDoor.DoorType);
            id = (int)row.GetRowField(ExlField_TownsDoor.ID);
            x = (int)row.GetRowField(ExlField_TownsDoor.Point_X1);
            y = (int)row.GetRowField(ExlField_TownsDoor.Point_Y1) + 2;
            string cartoon = (string)row.GetRowField(ExlField_TownsDoor.DoorEffect);
           
            cartoon = "Assets/Resources/"+cartoon + ".asset";
            SpriteAnimationClip obj = Global.Instance.BundleManagerN.LoadBundleResource(cartoon, string.Empty, true, typeof(UnityEngine.Object), false) as SpriteAnimationClip;
			
			RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(cartoon,obj);
			
            ActorObjectPojo_bw actor = CreateCityDoor(id, obj, x, y);
            if(doortype == 1 && actor != null)
            {
                // Type-1 doors get the fixed name "Trigger_bw100"; GotoBattleButton_bw also
                // selects doors by type 1.
                actor._gameObject.name = "Trigger_bw" + 100;
            }
            if (actor != null)
            {
                _cityDoorList.Add((long)id, actor);
            }
        }
    }
    /// <summary>
    /// Records a click box for an object: its anchor is (x, y) and its size colliderX × colliderY.
    /// NPC boxes and door boxes go to separate lists, and NPCs are searched first when clicking.
    /// </summary>
    private void InitGameCityButton_bw(GameObject Obj, float x, float y, float colliderX, float colliderY, bool ifNpc)
    {
        CityHallBtn_bw obj = new CityHallBtn_bw();
        obj._Tar = Obj;
        obj._MapColliderBegin.x = x;
        obj._MapColliderBegin.y = y;
        obj._BtnCollider.width = colliderX;
        obj._BtnCollider.height = colliderY;
        if(ifNpc)
        {
            _npcClickList.Add(obj);
            
        }
        else
        {
            _cityDoorClickList.Add(obj);
            
        }
    }

    /// <summary>
    /// 设置鼠标点击对象
    /// </summary>
    private void SetCityClickGameObject_bw(Vector3 postion)
    {
        if (_clickGameObject != null)
        {
            return;
        }
        Vector3 p = _camera.ScreenToWorldPoint(postion);

        for (int index = 0; index < _npcClickList.Count; index++)
        {
            CityHallBtn_bw btn = _npcClickList[index] as CityHallBtn_bw;
            if (p.x >= btn._MapColliderBegin.x - btn._BtnCollider.width/2 
                && p.x <= btn._MapColliderBegin.x + btn._BtnCollider.width/2
                && p.y >= btn._MapColliderBegin.y 
                && p.y <= btn._MapColliderBegin.y + btn._BtnCollider.height)
            {
                _clickGameObject = btn;
                SetCityClickButton_bw();
                CityButtonClickEffect_bw(1);
                return;
            }
        }
        for (int index = 0; index < _cityDoorClickList.Count; index++)
        {
            CityHallBtn_bw btn = _cityDoorClickList[index] as CityHallBtn_bw;
            if (p.x >= btn._MapColliderBegin.x - btn._BtnCollider.width/2 
                && p.x <= btn._MapColliderBegin.x + btn._BtnCollider.width/2
                && p.y >= btn._MapColliderBegin.y 
                && p.y <= btn._MapColliderBegin.y + btn._BtnCollider.height)
            {
                _clickGameObject = btn;
                SetCityClickButton_bw();
                CityButtonClickEffect_bw(1);
                return;
            }
        }

    }
    
    /// <summary>
    /// 跳转到NPC
    /// </summary>
    public void GotoNpcButton_bw(int npcId)
    {
        bool find = false;
        for (int index = 0; index < _npcClickList.Count; index++)
        {
            CityHallBtn_bw btn = _npcClickList[index] as CityHallBtn_bw;
            //npc
            Npc npc = btn._Tar.GetComponent<Npc>();
            if (npc != null)
            {
                if (npc._NPCID == npcId)
                {
                    GotoCityGameObject_bw(btn);
                    find = true;
                }
            }
        }
        if(!find)
        {
            GotoGuideNpcInOtherCity_bw(npcId);
        }
    }
    
    /// <summary>
    /// 前往战场
    /// </summary>
    public void GotoBattleButton_bw()
    {
        for (int index = 0; index < _cityDoorClickList.Count; index++)
        {
            CityHallBtn_bw btn = _cityDoorClickList[index] as CityHallBtn_bw;
            CityHallTrigger_bw trigger = btn._Tar.GetComponent<CityHallTrigger_bw>();
            ExlRow_bw doorRow = ExlDataMgr.TownsDoor.GetRowByIndex(trigger._TriggerID);
            if (doorRow != null)
            {
                int doorNum = (int)doorRow.GetRowField(ExlField_TownsDoor.DoorType);
                if (doorNum == 1)
                {
                    GotoCityGameObject_bw(btn);
                }
            }
        }
        
    }
    #endregion
    #region 移动判断
    //检查点是否合法
    private Vector3 CheckValidPoint_bw(Vector3 p)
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
        return p;
    }
    #endregion
    #region 逻辑
	/// <summary>
	/// Each frame, in order: resumes pending quest or door goals, handles click selection and the
	/// tint fade, checks arrival at the selected box, handles plain click moves, hides the cursor
	/// once the player has stopped, and spawns other players once the name panel is visible.
	/// Nothing runs while the client is reconnecting.
	/// </summary>
	void LateUpdate()
	{
        if (Singleton<Game>.Instance.CurStatus == GameClientStatus_bw.GC_Reconecttion)
        {
            return;
        }
		//任务和battle处理
		if (Game._DesGameCityID == Game._CurGameCityID && Game._DesCityNPCID != -1)
		{
			// Called every frame while a same-town NPC goal is pending; it is cleared when the
			// player arrives at that NPC.
			GotoNpcButton_bw(Game._DesCityNPCID);
		}
        if(Game._DesCityTriggerID > -1 && !_DesCityTriggerIDEnd)
        {
        	GotoCityDoor_bw(Game._DesCityTriggerID);
        }
		
		//判断点击对象
		if (_npcClickList != null && _cityDoorClickList != null)
		{
		    // A press outside the UI cancels any pending goal and selection, then tries to select
		    // a box under the cursor.
		    if (Input.GetMouseButtonDown(0) && !UICamera.TouchPressObject)
		    {
		        _lastMouseClickPosition = Input.mousePosition;
		        _clickGameObject = null;
		        _ifSendMessage = false;
		        //清空
		        Game._DesGameCityID = -1;
		        Game._DesCityNPCID = -1;
		        Game._DesCityTriggerID = -1;

		        SetCityClickGameObject_bw(_lastMouseClickPosition);
                ShowCursorEffect(false, ActionMgr_bw.DefaultStopPoint);
		    }
		    // Release starts the walk to the selected box; the tint then fades back after one
		    // second.
		    if (Input.GetMouseButtonUp(0))
		    {
		        if (_clickGameObject != null && !UICamera.TouchPressObject)
		        {
		            GotoCityGameObject_bw(_clickGameObject);
		        }
		        if (_clickGameObject != null)
		        {
		            _ifChangeNpcColor = true;
		        }
		    }
		    if (_ifChangeNpcColor)
		    {
		        _colorChangeTime += Time.smoothDeltaTime;
		        if (_colorChangeTime >= 1)
		        {
		            CityButtonClickEffect_bw(0);
		        }
		    }
		}
        {
            if (_clickGameObject != null)
            {
                Vector3 position1 = _mainPlayer._gameObject.transform.localPosition;
                Vector3 position2 = _clickGameObject._Tar.transform.localPosition;
                // Arrival means within 10 units of the target in x and within 5 units of
                // NpcAddHeight below it in y. For an NPC at (300, 400), x must be 290 to 310 and y
                // 345 to 355.
                bool ifx = (position1.x >= position2.x - 10 && position1.x <= position2.x + 10) ? true : false;
                bool ify = (position1.y >= position2.y - NpcAddHeight - 5 && position1.y <= position2.y - NpcAddHeight + 5) ? true : false;
                if (ify && ifx && _ifSendMessage)
                {
                    Npc npc = _clickGameObject._Tar.GetComponent<Npc>();
                    // Reaching the quest NPC clears all pending destination goals so they are not
                    // resumed next frame.
                    if (npc != null && npc._NPCID == Game._DesCityNPCID)
                    {
                        Game._DesGameCityID = -1;
                        Game._DesCityNPCID = -1;
                        Game._DesCityTriggerID = -1;
                    }
                    
                    _clickGameObject._Tar.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    _clickGameObject = null;
                    _ifSendMessage = false;
                    if (CollisionNPC != null)
                    {
                        CollisionNPC.Invoke();
                    }
                }
            } 
            // 直接移动处理
            if (Input.GetMouseButtonDown(0) && !UICamera.TouchPressObject)
            {
                if(_clickGameObject != null)
                {
                    return;
                }
                Vector3 p = _camera.ScreenToWorldPoint(Input.mousePosition);
                Vector3 p1 = Vector3.zero;
                p1.x = p.x;
                p1.y = p.y;
                if (_mainPlayer != null)
                {
                    p1 = CheckValidPoint_bw(p1);
					ShowCursorEffect(true, p1);
                    _mainPlayer._moveMgr.BeginMoveInGameCity_bw(p1);       
                }
            }
            // Once the player's stop point is the default one, the player is idle and the cursor
            // effect is hidden.
            if (_mainPlayer != null && _mainPlayer._actionMgr != null && _mainPlayer._actionMgr.CheckDefaultStopPoint_bw(_mainPlayer._actionMgr.StopPoint))
            {
                ShowCursorEffect(false, ActionMgr_bw.DefaultStopPoint);
            }
            
        }
		//等到界面可见
        if (_ifInitNetPlayer && _displayNamePanel.active)
        {
            _ifInitNetPlayer = false;
            InitNetPlayer();
        } 
	}
	//显示 主场景鼠标点击效果
	private void ShowCursorEffect(bool ifDisplay, Vector3 point)
	{
		
		if (ifDisplay)
		{
			_mouseClickEffect.gameObject.SetActiveRecursively(true);
			_mouseClickEffect.gameObject.transform.localPosition = point;
			CityHallObj_bw citHallObj_bw = _mouseClickEffect.gameObject.GetComponent<CityHallObj_bw>();
			if (citHallObj_bw != null)
			{
				citHallObj_bw.UpdateDepthLevel_bw();
			}
			SpriteAnimation spriteAnimation = _mouseClickEffect.gameObject.GetComponent<SpriteAnimation>();
			if (spriteAnimation != null && spriteAnimation.clip == null)
			{
				SpriteAnimationClip sceneEffectClip = Global.Instance.BundleManagerN.LoadBundleResource("Assets/Resources/SpecialEffect/Scene/t_secne_40.asset", string.Empty, true, typeof(UnityEngine.Object), false) as SpriteAnimationClip;
				RoleAvatar_bw.DoCheckAnimationSpritesImg_bw("Assets/Resources/SpecialEffect/Scene/t_secne_40.asset",sceneEffectClip);
				if (sceneEffectClip != null)
				{
					spriteAnimation.AddClip(sceneEffectClip);
					spriteAnimation.clip = sceneEffectClip;
					spriteAnimation.Play();
				}
			}
		}

		
		else
		{
			_mouseClickEffect.gameObject.SetActiveRecursively(false);
		}
	}
    
    
    //切换装备时
    private void HandleCityPlayerEquipChange_bw(long session, int bodyId, int equipId)
    {
        ActorObjectPojo_bw actor = GetActorObject_bw(session);
        if (actor != null)
        {
            List<string> assetList = new List<string>();
            int profession = -1;
            if (session == Game.ClientRoleInfo.role_id)
            {
                profession = _professionId;
            }
            else
            {
                // Remote players' professions come from Game's stored player info.
                socket_struct.StructPlayerInfo player = Game.GetPlayerInfo_bw(session);
                profession = GetClientProfession_bw(player.profession);
            }
            PlayerPojo_bw data = GetBattlePlayerPo_bw(profession);
            string modleName = null;
            string weaponName = null;
            
            if(data != null)
            {
                modleName = BundleDownLoadControl.GetDownLoadAssetPath(data.Model_Body);
                weaponName = BundleDownLoadControl.GetDownLoadAssetPath(data.Model_Weapon);
            }
            if (modleName != string.Empty)
            {
                assetList.Add(modleName);
            }
            if (weaponName != string.Empty)
            {
                assetList.Add(weaponName);
            }
            
            string bodyName = null;
            string weaponEquipName = null;
            if(bodyId != 0)
            {
                bodyName = GetEquipName_bw(bodyId, 0);
            }
            if (equipId != 0)
            {
                weaponEquipName = GetEquipName_bw(equipId, 0);
            }
            bodyName = BundleDownLoadControl.GetDownLoadAssetPath(bodyName);
            weaponEquipName = BundleDownLoadControl.GetDownLoadAssetPath(weaponEquipName);
            if (bodyName != string.Empty)
            {
                assetList.Add(bodyName);
            }
            if (weaponEquipName != string.Empty)
            {
                assetList.Add(weaponEquipName);
            }
            List<int> cache = new List<int>();
            cache.Add(bodyId);
            cache.Add(equipId);
            KeyValuePair<long, List<int>> userData = new KeyValuePair<long, List<int>>(session, cache);
            Global.Instance.BundleManagerN.DownLoad(assetList, DownLoadCityPlayerEquipCallback_bw, userData, false, true);
        }
    }
    private void HandleCityMainPlayerEnter_bw()
    {
    }
     
    /// <summary>
    /// When the name panel is not yet visible, spawning is left to LateUpdate by setting
    /// _ifInitNetPlayer.
    /// </summary>
    private void HandleCityNetPlayerEnter_bw()
    {
        if (!_displayNamePanel.active)
        {
            _ifInitNetPlayer = true;
            return;
        }
        InitNetPlayer();
    }
    
    /// <summary>
    /// Applies an equipment change after its bundles have arrived. The profession's default body
    /// and weapon are set as the fallback. An ID of 0 selects that default; other IDs are resolved
    /// through GetEquipName_bw. The model is rebuilt and the fashion speed is refreshed from the
    /// body ID.
    /// </summary>
    private void DownLoadCityPlayerEquipCallback_bw(object userData)
    {
        KeyValuePair<long, List<int>> data = (KeyValuePair<long, List<int>>)userData;
       
        long session = data.Key;
        int bodyId = data.Value[0];
        int equipId = data.Value[1];
        ActorObjectPojo_bw actor = GetActorObject_bw(session);
        if (actor != null)
        {
            int profession = -1;
            if (session == Game.ClientRoleInfo.role_id)
            {
                profession = _professionId;
            }
            else
            {
                socket_struct.StructPlayerInfo player = Game.GetPlayerInfo_bw(session);
                profession = GetClientProfession_bw(player.profession);
            }
            PlayerPojo_bw data1 = GetBattlePlayerPo_bw(profession);
            if (data1 != null)
            {
                actor._actionMgr.CartoonTree.SetDefaultEquip(data1.Model_Body, data1.Model_Weapon);
            }
            string bodyId1 = null;
            string equipId1 = null;
            if (bodyId == 0)
            {
                bodyId1 = data1.Model_Body;
            }
            else
            {
                bodyId1 = GetEquipName_bw(bodyId, 0);
            }
            if(equipId == 0)
            {
                equipId1 = data1.Model_Weapon;
            }
            else
            {
                equipId1 = GetEquipName_bw(equipId, 0);
            }
                
            actor._actionMgr.CartoonTree.SetEquip(bodyId1, equipId1);
            actor._actionMgr.CartoonTree.ChangeEquip();
			actor.FashionAddSpeed_bw(bodyId);
        }
    }
    
    
    #endregion
    #region 属性
    /// <summary>
    /// Current scene instance, or null before Awake and after OnDestroy.
    /// </summary>
    public static GameCityMgr_bw Instance
    {
        get { return GameCityMgr_bw._instance; }
    }

    public ActorObjectPojo_bw MainPlayer
    {
        get { return _mainPlayer; }
        
    }
    
    /// <summary>
    /// Becomes true when Start completes; writable from outside.
    /// </summary>
    public bool Inited
    {
        get { return _inited; }
        set { _inited = value; }
    }
    #endregion
}
