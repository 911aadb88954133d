/*
 * Runs the multiplayer PVE copy screen, which has a scrolling copy list, a hall of rooms and a
 * room seat panel, switched by LeftGameObjectChange_bw. Awake puts the screen in the hall state,
 * initialises the hall, hides the room and loads copy rows for battle id 500 from the GameCopy
 * table. Start, which Unity runs after Awake, turns those rows into grid items. While the screen
 * is enabled, it listens to Game events for room lists, creation, entry, start, seat changes, cost
 * rates, stamina, prompts and disconnects. _RoomStatus, holding EPVEMoreUIStatus values, decides
 * what closing does and whether seat events apply.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class PVEMoreMgr_bw : MonoBehaviour 
{
    /// <summary>
    /// Both rates are overwritten by RefreshFriendAndTili when PvemoreCostEvt fires.
    /// </summary>
    public int _friendRate = 100;            // 金币转友情值汇率
    public int _tiliRate = 100;              // 金币转体力值汇率

    public int _currentRoomId = 0;					// 当前房间ID
    /// <summary>
    /// Some handlers assign the raw numbers 3 (E_ROOM) and 4 (E_START_GAME).
    /// </summary>
    public int _RoomStatus = 0;
    public UILabel tiliValue;
    #region 场景物体
    public GameObject _CopyInfoObject = null;		//副本展示
    public GameObject _TroopInfoObject = null;		//军团展示

    public GameObject _CopyItemPrefab;				// 副本预设对象
	public RoomSeatsMgr_bw _RoomControl; 			// 房间位置控制 预设
	public RoomHallMgr_bw _HallControl; 			// 房间大厅控制 预设
    public TipsMgr_bw _TipsCentre;                  // 弹窗提示
    #endregion
    public UIGrid _CopyGrid = null;                 // 副本展示列表
    #region 活动项脚本
    List<GameScenePojo_bw> _MGameScenes;            // 游戏场景数据
    #endregion

    private int _OrderId = 0;						// 房间内的顺序
	
    /// <summary>
    /// Battle id from the last LoadScenes_bw call that passed its checks.
    /// </summary>
    public int BattleId {
		get {
			return _BattleId;
		}
	}
	int _BattleId;									// 房间ID

    public UILabel _lbTitle;                        // 标题

    /// <summary>
    /// Used only by CreateCopyList_bw: the locked scene whose level tier is currently being listed.
    /// </summary>
    private GameScenePojo_bw _lastUnlockScene;		// 上一个可以解锁副本

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="battleId"></param>
    void LoadScenes_bw(int battleId)
    {
        if (battleId > 0 && ExlDataMgr.GameCopy != null)
        {
            _BattleId = battleId;
			int count = ExlDataMgr.GameCopy.GetRowCount();
            if (count > 0)
            {
                int sceneIndex = 0;

                // The row at index battleId only gates the scan: loading goes on only if it has a
                // TownsType field.
                ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(battleId);
                if(row.GetRowField(ExlField_GameCopy.TownsType) != null)
                {
                    bool matched = false;
                    int matchedCount = 0;
                    // Rows are scanned in table order, and each row whose TownsType equals
                    // battleId is added. The scan stops at the first non-matching row after a
                    // match, so only the first contiguous block of matches is loaded.
                    for (int i = 0; i < count; i++)
                    {
                        ExlRow_bw pRow = ExlDataMgr.GameCopy.GetRowByNum(i);
                        int scene_type = System.Convert.ToInt32(pRow.GetRowField(ExlField_GameCopy.TownsType));
                        if (scene_type == battleId)
                        {
                            AddGameScene_bw(pRow);
                            matched = true;
                            matchedCount++;
                        }
                        else
                        {
                            if (matched)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 关闭房间
    /// </summary>
    public void OnClose_bw()
    {
        // In the hall, closing loads the GameCity scene. In a room, it sends a leave request when
        // a room id is known and returns to the hall. Any other status does nothing.
        switch (_RoomStatus)
        {
            case EPVEMoreUIStatus.E_DA_TING:
                (Game.Instance as Game).LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
                break;
            case EPVEMoreUIStatus.E_ROOM:
			    if( _RoomControl.CurrRoomId > 0) {
				    GameSendMsg.MutiplePveRoomLevel_bw( _RoomControl.CurrRoomId );
			    }
                CloseRoom_bw();
                break;
        }
    }

    void CloseRoom_bw()
    {
        // This changes only client state and panels; any leave message is sent by the caller.
        _RoomStatus = EPVEMoreUIStatus.E_DA_TING;

        // 显示大厅
        LeftGameObjectChange_bw(0);
    }

    void EndHandler(int status)
    {
        // Only E_ROOM also switches the visible panel.
        _RoomStatus = status;
        switch (_RoomStatus)
        {
            case EPVEMoreUIStatus.E_ROOM:
                // 显示房间
                LeftGameObjectChange_bw(1);
                break;
        }
    }

    public void EnterRoomSeat_bw(S2CStructPveEnterRoomPlace enterRoomSeat )
    {
        if (enterRoomSeat != null)
        {
            // Seat entries are applied only while the room is the current state.
            if (_RoomStatus == EPVEMoreUIStatus.E_ROOM)
            {
                _RoomControl.EnterRoomSeat_bw(enterRoomSeat.room_place);
            }
        }
    }
    /// <summary>
    /// 刷新房间信息
    /// </summary>
    public void RefreshRoomInfo(List<StructPveBattleRoom> roomList)
    {
        foreach (StructPveBattleRoom info in roomList)
        {
            // Only the room shown in the active room panel is updated, e.g. text 4004 followed by
            // :2/4 for two players in a four-seat room.
            if (_RoomControl.gameObject.activeSelf && info.room_id == _RoomControl.CurrRoomId)
            {
                _RoomControl._playercount.text = ExlDataMgr.GetText(4004) + ":" + info.playerCount + "/" + info.size;
            }
        }
    }
    //房间创建后
    public void CreateRoom_bw(S2CStructPveRoomCreate createRoom)
    {
        if (createRoom != null)
        {
            _RoomStatus = 3;

            //show room
            if (_HallControl != null)
            {
                LeftGameObjectChange_bw(1);
            }

            //set copy name
            GameScenePojo_bw scene = GetMGameScene_bw(createRoom.copy_id);
            if (_lbTitle != null)
            {
                _lbTitle.text = scene.CopyName;
            }

            //set seats
            _RoomControl.DisplayCreate_bw(createRoom);
            _HallControl.gameObject.SetActive(false);
        }
    }

    //加入房间
    public void EnterRoom_bw(S2CStructPveRoomEnter enterRoom)
    {
        if (enterRoom != null)
        {
            _RoomStatus = 3;

            LeftGameObjectChange_bw(1);

            // When joining, the title comes from the matching hall list item instead, and stays
            // unchanged if that room is not listed.
            RoomInfoMgr_bw room = _HallControl.GetRoomItemById_bw(enterRoom.room_id);
            if (_lbTitle != null && room != null)
            {
                _lbTitle.text = room._CopySceneName.text;
            }

            _RoomControl.Display_bw(enterRoom);
        }
    }
    //房间开始
    public void RoomStart_bw(S2CStructPveRoomStart roomStart)
    {
        if (roomStart != null)
        {
            if (_HallControl != null)
            {
                // The start is acted on only for a room present in the hall list; the player
                // attributes are then stored globally and the game enters the copy.
                RoomInfoMgr_bw room = _HallControl.GetRoomItemById_bw(roomStart.room_id);
                if (room != null)
                {
                    _RoomStatus = 4;
                    Game.PlayerInfoList = roomStart.player_attrs;
                    Game.CurSceneAttrInfo.EnterPveMoreGame(roomStart.room_id, roomStart.copy_id);
                }
            }
        }
    }

    public void OperateRoomSeat_bw(S2CStructPveOperateRoomPlace operateRoomSeat)
    {
        if (operateRoomSeat != null )
        {
            if (_RoomStatus == EPVEMoreUIStatus.E_ROOM)
            {
                // The seat panel reports whether this client was removed; if so, the screen falls
                // back to the hall.
                bool isKicked = _RoomControl.OperateRoomSeat_bw(operateRoomSeat.place_id, operateRoomSeat.state);
                if (isKicked)
                {
                    CloseRoom_bw();
                }
            }
        }
    }

    //traverse and find the find mached id, return it, or return a default copyinfo
    public GameScenePojo_bw GetMGameScene_bw(int id) 
	{
        // Returns null when id is not positive or no scenes were ever loaded, because the table
        // fallback below runs only when the list exists.
        if (id > 0 && _MGameScenes != null )			
		{
            foreach (GameScenePojo_bw scene in _MGameScenes)
			{
                if (scene.CopyID == id)
				{
                    return scene;
                }
            }
            // On a cache miss, that single row is loaded by id and appended, and the list is
            // searched again; the result is null if the table has no such row.
            AddGameScene_bw(id);
            foreach (GameScenePojo_bw scene in _MGameScenes)
            {
                if (scene.CopyID == id)
                {
                    return scene;
                }
            }
        }
		return null;
	}
	//add to GameScenePojo
	public void AddGameScene_bw(ExlRow_bw line)
	{
		// The list is created on first use; entries are appended without checking for an existing
		// copy id.
		if( _MGameScenes == null ) {
            _MGameScenes = new List<GameScenePojo_bw>();
		}
        if (ExlDataMgr.GameCopy != null && line != null)
        {
            GameScenePojo_bw scene = new GameScenePojo_bw();
            scene.LoadConfig_bw(ExlDataMgr.GameCopy, line);
            _MGameScenes.Add(scene);
        }
	}
	//add to GameScenePojo
	public void AddGameScene_bw(int id) {
		if( id > 0 && ExlDataMgr.GameCopy != null ) {
			//直接查找id行
            ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(id);
			if( row != null ) {
				AddGameScene_bw(row);
			}
		}
	}

	public void RefreshRoomList_bw(S2CStructPveRoomList roomList) {
		// The room panel count is refreshed first, then the hall list is cleared and rebuilt from
		// the same rooms.
		RefreshRoomInfo(roomList.rooms);

        if (_HallControl != null)
        {
            _HallControl.ClearRoomListInfo_bw();
            if (roomList != null)
            {
                _HallControl.RefreshRoomListInfo_bw(roomList.rooms);
            }
        }
	}
    //提示中间面板，点击关闭按钮关闭。【不显示时，不能作为类显示进行当前物体显示】
    private void OnTishiCentreDisplay_bw(int text_id, string text, int color)
    {
        if (_TipsCentre == null)
        {
            return;
        }

        // The tips panel is activated on demand before its text is set.
        if (!_TipsCentre.gameObject.active)
        {
            _TipsCentre.gameObject.SetActiveRecursively(true);
        }
		_TipsCentre.SetText(text_id, text, color);
    }

    void CreateCopyList_bw()
    {
        // Scenes are taken in load order. With no marker, a scene is listed, and it becomes the
        // marker if it is above the player level. Scenes with the marker's lock level are listed.
        // A scene below the marker's level and strictly below the player level is listed and
        // clears the marker. Others are skipped. E.g. at player level 10 with locks 5, 15, 15, 20:
        // 5 is listed, the first 15 is listed and marked, the second 15 is listed, and 20 is
        // skipped.
        if (_MGameScenes != null && _MGameScenes.Count > 0)
        {
            foreach (GameScenePojo_bw pScene in _MGameScenes)
            {
                if (_lastUnlockScene == null)
                {
                    if (Game.ClientRoleInfo.role_level < pScene.LvLock)
                    {
                        _lastUnlockScene = pScene;
                    }

                    // Dragging any item moves the grid transform, so the whole list scrolls
                    // together.
                    GameObject pObject = NGUITools.AddChild(_CopyGrid.gameObject, _CopyItemPrefab);
                    UIDragObject pDragObject = pObject.GetComponent<UIDragObject>();
                    pDragObject.target = _CopyGrid.transform;

                    CopyItemMgr_bw pInfo = pObject.GetComponent<CopyItemMgr_bw>();
                    int reward1 = System.Convert.ToInt32(pScene.Reward_1_1);
                    int reward2 = System.Convert.ToInt32(pScene.Reward_2_1);

                    pInfo.InitData_bw(pScene, string.Empty, this);
                }
                else if (_lastUnlockScene.LvLock == pScene.LvLock)
                {
                    GameObject pObject = NGUITools.AddChild(_CopyGrid.gameObject, _CopyItemPrefab);
                    UIDragObject pDragObject = pObject.GetComponent<UIDragObject>();
                    pDragObject.target = _CopyGrid.transform;

                    CopyItemMgr_bw pInfo = pObject.GetComponent<CopyItemMgr_bw>();
                    int reward1 = System.Convert.ToInt32(pScene.Reward_1_1);
                    int reward2 = System.Convert.ToInt32(pScene.Reward_2_1);

                    pInfo.InitData_bw(pScene, string.Empty, this);
                    _lastUnlockScene = pScene;
                }
                // 已解锁副本
                else if (_lastUnlockScene.LvLock > pScene.LvLock && Game.ClientRoleInfo.role_level > pScene.LvLock)
                {
                    GameObject pObject = NGUITools.AddChild(_CopyGrid.gameObject, _CopyItemPrefab);
                    UIDragObject pDragObject = pObject.GetComponent<UIDragObject>();
                    pDragObject.target = _CopyGrid.transform;

                    CopyItemMgr_bw pInfo = pObject.GetComponent<CopyItemMgr_bw>();
                    int reward1 = System.Convert.ToInt32(pScene.Reward_1_1);
                    int reward2 = System.Convert.ToInt32(pScene.Reward_2_1);

                    pInfo.InitData_bw(pScene, string.Empty, this);
                    _lastUnlockScene = null;
                }
            }

            // Asks the grid to lay out the new children.
            _CopyGrid.repositionNow = true;
        }
    }

	//大厅和房间显示切换
    public void LeftGameObjectChange_bw(int index) 
	{
        //大厅
        if (index == 0)
        {
            // Index 0 shows the hall and hides the room, index 1 does the reverse, and any other
            // index changes nothing.
            _HallControl.gameObject.SetActive(true);
            _RoomControl.gameObject.SetActive(false);
        }
        //房间
        else if (index == 1)
        { 
            _HallControl.gameObject.SetActive(false);
            _RoomControl.gameObject.SetActive(true);
        }
    }

	/// <summary>
	/// Closes the on disconnect.
	/// </summary>
	void CloseOnDisconnect_bw()
	{
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        // Opens the disconnect panel and frees assets no longer referenced.
        Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Removes the same ten handlers OnEnable adds, so a disabled screen gets no room or stamina
	/// events.
	/// </summary>
	void OnDisable() {
		(Game.Instance as Game).DisplayPromptCenterEvt -= OnTishiCentreDisplay_bw;
        (Game.Instance as Game).NetDisconnectEvt -= this.CloseOnDisconnect_bw;
        (Game.Instance as Game).PvemoreRoomListEvt -= RefreshRoomList_bw;
        (Game.Instance as Game).PvemoreCreateRoomEvt -= CreateRoom_bw;
        (Game.Instance as Game).PvemoreEnterRoomEvt -= EnterRoom_bw;
        (Game.Instance as Game).PvemoreRoomStartEvt -= RoomStart_bw;
        (Game.Instance as Game).PvemoreEnterRoomSeatEvt -= EnterRoomSeat_bw;
        (Game.Instance as Game).PvemoreOperateRoomSeatEvt -= OperateRoomSeat_bw;
        (Game.Instance as Game).PvemoreCostEvt -= this.RefreshFriendAndTili;
        (Game.Instance as Game).UpdateStaminaEvt -= this.RefreshTiliLabel;
	}
	
    void Start()
    {
        CreateCopyList_bw();
    }

	void CallToServerEnterRoom()
	{
	}

	void Awake()
	{
        // Set first, so OnClose_bw treats the screen as the hall until a room event arrives.
        _RoomStatus = EPVEMoreUIStatus.E_DA_TING;

		//设置默认的跳转位置【由于不能确定从哪儿跳入区域副本界面，所以需要确定的位置】
        if (_HallControl != null)
        {
            _HallControl.InitData_bw(this);
        }

        if (_RoomControl != null)
        {
            _RoomControl.gameObject.SetActive(false);
        }

        //load scenes...
        LoadScenes_bw(500);
	}

    /// <summary>
    /// 获取购买体力的钻石花销
    /// </summary>
    /// <returns></returns>
    int GetDiamondCost_bw()
    {
        int cost = 0;
        int count = 0;

        // Today's stamina purchase count, or 0 if none is recorded. The next purchase, count plus
        // one, is priced by tier: 1 to 5 cost 20, 6 to 20 cost 40, 21 to 45 cost 80, more cost
        // 200. E.g. after 5 purchases the sixth costs 40.
        foreach (StructDayCount dayCountInfo in Game.Instance._DayCountInfoList)
        {
            if (dayCountInfo.type == (int)GC_PlayerDayCount_bw.GC_BuyTili)
            {
                count = dayCountInfo.count;
                break;
            }
        }

        count = count + 1;

        if (count > 0 && count <= 5)
        {
            return 20;
        }
        else if (count > 5 && count <= 20)
        {
            return 40;
        }
        else if (count > 20 && count <= 45)
        {
            return 80;
        }
        else if (count > 45 && count <= 80)
        {
            return 200;
        }
        else if (count > 80)
        {
            return 200;
        }

        return 0;
    }

    /// <summary>
    /// 购买体力
    /// </summary>
    void BuyTiliHandler_bw()
    {
        MessageBox pBox = new MessageBox();
        // Full stamina blocks buying with a single-button message.
        if (Game.ClientRoleInfo.energy >= GamePlayerConfig_bw.RoleMaxStrength)
        {
            pBox.ShowSingleBtn(ExlDataMgr.GetText(-25202), this.gameObject);
            return;
        }

        int count = 0;
        foreach (StructDayCount dayCountInfo in Game.Instance._DayCountInfoList)
        {
            if (dayCountInfo.type == (int)GC_PlayerDayCount_bw.GC_BuyTili)
            {
                count = dayCountInfo.count;
                break;
            }
        }

        // The VIP Sinew value caps daily purchases. While it exceeds today's count, a confirm
        // dialog shows the diamond cost and only confirming sends the buy request.
        if (Game.VipMgr.Vip.Sinew > count)
        {
            pBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_313), GetDiamondCost_bw().ToString()), this.gameObject, () =>
            {
                GameSendMsg.StaminaBuy_bw();
            }, null, -99999);
        }
        else
        {
            pBox.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_49), this.gameObject);
        }
    }

    void OnEnable()
    {
        (Game.Instance as Game).DisplayPromptCenterEvt += OnTishiCentreDisplay_bw;
        (Game.Instance as Game).NetDisconnectEvt += this.CloseOnDisconnect_bw;
        (Game.Instance as Game).PvemoreRoomListEvt += RefreshRoomList_bw;
        (Game.Instance as Game).PvemoreCreateRoomEvt += CreateRoom_bw;
        (Game.Instance as Game).PvemoreEnterRoomEvt += EnterRoom_bw;
        (Game.Instance as Game).PvemoreRoomStartEvt += RoomStart_bw;
        (Game.Instance as Game).PvemoreEnterRoomSeatEvt += EnterRoomSeat_bw;
        (Game.Instance as Game).PvemoreOperateRoomSeatEvt += OperateRoomSeat_bw;
        (Game.Instance as Game).PvemoreCostEvt += this.RefreshFriendAndTili;

        // Filled once here, so the label is current before the first stamina event.
        RefreshTiliLabel();
        Game.Instance.UpdateStaminaEvt += this.RefreshTiliLabel;
    }

	void TestSetRoomSeats()
	{
		// Builds a room 1 entry with the local player in a single master seat and passes it to
		// EnterRoom_bw as a server message would.
		S2CStructPveRoomEnter roomEnter = new S2CStructPveRoomEnter();
		
		roomEnter.room_id = 1;
		
		StructPveBattleRoomPlace oneSeat =  new StructPveBattleRoomPlace();
		//update room
		{
			oneSeat.isMaster = 1;
			oneSeat.status = 4;
			StructPlayerInfo onePlayer = new StructPlayerInfo();
			onePlayer.role_id = Game.ClientRoleInfo.role_id;
			onePlayer.role_name = Game.ClientRoleInfo.role_name;
			onePlayer.profession = Game.ClientRoleInfo.profession;
			onePlayer.role_level = Game.ClientRoleInfo.role_level;
			oneSeat.player = onePlayer;
		}
		roomEnter.room_places.Add(oneSeat);
		
		EnterRoom_bw(roomEnter);
	}

    void RefreshFriendAndTili(int tiliRate, int friendRate)
    {
        _tiliRate = tiliRate;
        _friendRate = friendRate;
    }

    // 同步
    private void RefreshTiliLabel(long tili)
    {
        // Adapter for the stamina event signature; the passed value is ignored and the label reads
        // the role's energy.
        RefreshTiliLabel();
    }

    private void RefreshTiliLabel()
    {
        if (Game.ClientRoleInfo != null)
        {
            // Nothing is shown until the client role info exists.
            tiliValue.text = string.Format(CityRoleInfo_bw.STAMINA_FOTMAT, Game.ClientRoleInfo.energy);
        }
    }
}
