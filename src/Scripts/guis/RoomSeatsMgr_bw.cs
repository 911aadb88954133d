/*
 * Drives the seat panel of a multi-player PVE room. Room snapshots from the server (create, enter,
 * single-seat updates) are mapped onto the seat widgets in _RoomSeats by index, and the local
 * player's seat and host flag are recorded along the way. Button clicks and seat clicks change the
 * local seat state and send the seat index and status back through GameSendMsg. After each change
 * the player count, friendship total and start-button label are recomputed. A countdown in Update
 * runs only while every non-host seat is neither open nor unready, and closes the room through
 * _PveMore when it runs out, but only on the host's client.
 */
using UnityEngine;

public class RoomSeatsMgr_bw : MonoBehaviour
{

    /// <summary>
    /// Seat widgets in room order; the array index is the seat number used in server messages and
    /// in room_places.
    /// </summary>
    public RoomSeatMgr_bw[] _RoomSeats;
    //显示该UI的控件
    public PVEMoreMgr_bw _PveMore;
    public UILabel _BtnLabel;
    public bool _IsMaster;
    public GameObject _BeginButton;

    /// <summary>
    /// Seat held by the local role, or null when it has none; the ready toggle and the button label
    /// read its Status.
    /// </summary>
    private RoomSeatMgr_bw _CurrPlayerSeat;
    /// <summary>
    /// Room id received on create or enter; every outgoing seat or start message carries it.
    /// </summary>
    private int _RoomId;

    public UILabel _sceneName;
    public UILabel _playercount;
    public UILabel _rewardTxt;
    public UILabel _lbExplain;
    public UILabel _CDLabel;
    private bool _bInCountDown;
    public UILabel _lbFriendship;
    public UILabel _lbCostTitle;
    public UILabel _lbCostNum;
	public UILabel _friendExplain;
	/// <summary>
	/// Countdown length in seconds, also inserted into the explain text in OnEnable.
	/// </summary>
	private int _timeLimit = 10;
	/// <summary>
	/// Remaining countdown seconds; -1 marks an idle countdown.
	/// </summary>
	private float _leftTime = -1f;
	
	public int FRIEND = 15;
	public int NOTFRIEND = 5;
	/// <summary>
	/// Applies a server-side status change to one seat and returns true only when an open or close
	/// hits the local role's own seat. An out-of-range seatId or a null seat skips the update, but
	/// the player count is still refreshed.
	/// </summary>
	public bool OperateRoomSeat_bw(int seatId, int state)
    {
        bool bok = false;
        if (_RoomSeats != null && seatId >= 0 && seatId < _RoomSeats.Length)
        {
            RoomSeatMgr_bw roomSeat = _RoomSeats[seatId];
            if (roomSeat != null)
            {
                if (state == EPVEMoreSeatStatus.E_CLOSE)
                {
                    //被邀请点：当前角色被房主拒绝
                    if (roomSeat.RoleId == Game.ClientRoleInfo.role_id)
                    {
                        bok = true;
                    }
                    roomSeat.SetClose_bw(true);
                    roomSeat.Status = state;
                }
                else if (state == EPVEMoreSeatStatus.E_OPEN)
                {
                    //房主：房主操作空位：可见可点击操作。操作后的状态：被房主拒绝：显示拒绝文字和图标。
                    roomSeat.Status = state;
                    if (roomSeat.RoleId == Game.ClientRoleInfo.role_id)
                    {
                        //被T出房间
                        bok = true;
                    }
                    // Both flags false, the same call used elsewhere to reset a seat to its empty
                    // display.
                    roomSeat.DisplayRoleOp_bw(this, false, false);
                }
                else
                {
                    roomSeat.Status = state;
                    // Any other status is treated as a ready/unready update, so the local button
                    // label is refreshed as well.
                    roomSeat.SetReadyState_bw(state == EPVEMoreSeatStatus.E_READY);
                    this.SetButtonLabel_bw();
                }
                // Re-checked after every seat change, because one seat turning unready or opening
                // must cancel a running countdown.
                TimeCountDown();
            }
        }
        RefreshPlayerCount();
        return bok;
    }

    /// <summary>
    /// Starts or cancels the countdown from seat states. Example: a host plus two ready guests
    /// starts it at 10; if one guest turns unready it stops and resets to -1. The host seat is
    /// ignored, and a running countdown is not restarted.
    /// </summary>
    public void TimeCountDown()
    {
        foreach (RoomSeatMgr_bw roomSeat in _RoomSeats)
        {
            if (!roomSeat.MasterSeat)
            {
                if (roomSeat.Status == EPVEMoreSeatStatus.E_OPEN || roomSeat.Status == EPVEMoreSeatStatus.E_UNREADY)
                {
                    _bInCountDown = false;
                    _leftTime = -1;
                    return;
                }
            }
        }
        if (!_bInCountDown)
        {
            _bInCountDown = true;
            _leftTime = _timeLimit;
        }
    }

    void Update()
    {
        if (_bInCountDown)
        {
            // The label shows whole seconds by truncation, so 9.7 seconds left displays as 9.
            if (_leftTime > 0)
            {
                _leftTime -= Time.deltaTime;
                int lefttime = (int)_leftTime;
                if (_CDLabel && _CDLabel.text != lefttime.ToString())
                {
                    _CDLabel.text = ExlDataMgr.GetText(9610) + ":" + lefttime.ToString();
                }
            }
            // Not an else branch, so the frame that takes _leftTime to zero or below also ends the
            // countdown.
            if (_leftTime <= 0)
            {
                // Only the host closes the room when time runs out; guests just clear their
                // countdown label.
                if (_IsMaster)
                {
                    _PveMore.OnClose_bw();
                }
                _bInCountDown = false;
                _leftTime = -1;
                if (_CDLabel)
                {
                    _CDLabel.text = string.Empty;
                }
            }
        }
        else if (_CDLabel && _CDLabel.gameObject.activeSelf)
        {
            _CDLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Updates a single seat from a server record. The order field picks the seat and must be
    /// inside the array. If the record is the local player, it also sets the current seat and the
    /// host flag.
    /// </summary>
    public void EnterRoomSeat_bw(socket_struct.StructPveBattleRoomPlace roomSeat)
    {
        if (roomSeat != null && _RoomSeats != null && roomSeat.order >= 0 && roomSeat.order < _RoomSeats.Length)
        {
            RoomSeatMgr_bw seat = _RoomSeats[roomSeat.order];
            if (roomSeat.player != null && roomSeat.player.role_id == Game.ClientRoleInfo.role_id)
            {
                this._CurrPlayerSeat = seat;
                this._IsMaster = roomSeat.isMaster == 1;
            }
            seat.DisplayInfo_bw(roomSeat, this);
            this.SetButtonLabel_bw();
			RefreshPlayerCount();
            TimeCountDown();
        }
    }

    /// <summary>
    /// Sets up a freshly created room with the local role as host in seat 0. All seats are reset
    /// first so leftovers from an earlier room do not show.
    /// </summary>
    public void DisplayCreate_bw(socket_struct.S2CStructPveRoomCreate room)
    {
        if (room != null)
        {
            _IsMaster = true;
            this._RoomId = room.room_id;
            _CurrPlayerSeat = null;
            if (_RoomSeats != null)
            {
                foreach (RoomSeatMgr_bw roomSeat in _RoomSeats)
                {
                    if (roomSeat != null)
                        roomSeat.DisplayRoleOp_bw(this, false, false);
                }
                if (_RoomSeats.Length > 0)
                {
                    _RoomSeats[0].DisplayCreaterRole_bw(this);
                    _RoomSeats[0].RoleId = Game.ClientRoleInfo.role_id;
                    _RoomSeats[0].MasterSeat = true;
                    _CurrPlayerSeat = _RoomSeats[0];
                    if (this._BeginButton != null)
                    {
                        this._BeginButton.SetActiveRecursively(true);
                        this._BtnLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4015);
                    }
                }
                this.SetButtonLabel_bw();
            }
			refreshRoomCopyInfo(room.copy_id);
            TimeCountDown();
            RefreshPlayerCount();
        }
		// Runs even when room is null, so the panel opens in any case.
		base.gameObject.SetActive(true);
    }

	/// <summary>
	/// Fills the reward and scene name labels from the scene data for copyId; nothing changes when
	/// no scene is found.
	/// </summary>
	public void refreshRoomCopyInfo(int copyId){
		GameScenePojo_bw scene = this._PveMore.GetMGameScene_bw(copyId);
        if (scene != null)
        {
            _rewardTxt.text = ExlDataMgr.GetText(3016) + ExlDataMgr.GetText(3004) + "+" + scene.Reward_2_1 + " " + ExlDataMgr.GetText(3003) + "+" + scene.Reward_1_1;
            _sceneName.text = ExlDataMgr.GetText(3215) + ": " + scene.CopyName;
        }
	}
	
    /// <summary>
    /// Sums seat friendship and scales it by _PveMore._friendRate with integer division. Example:
    /// 15 + 5 at rate 150 gives 30. The count label reads occupied seats (RoleId &gt; 0) over seats
    /// not closed, and the NGUI tag shows the occupied number in green.
    /// </summary>
    public void RefreshPlayerCount()
    {
        int totalPlayerCount = 0;
        int currPlayerCount = 0;
        int FriendPower = 0;

        foreach (RoomSeatMgr_bw item in _RoomSeats)
        {
            FriendPower += item._friendship;
            if (item.RoleId > 0)
            {
                totalPlayerCount += 1;
            }

            if (item.Status != EPVEMoreSeatStatus.E_CLOSE)
            {
                currPlayerCount += 1;
            }
        }

        _lbFriendship.text = string.Empty + FriendPower * _PveMore._friendRate / 100;
        _playercount.text = ExlDataMgr.GetText(4004) + ":[00ff00]" + totalPlayerCount + "[-]/" + currPlayerCount.ToString();
    }
    /// <summary>
    /// Same computation as above, but with a rate supplied by the caller, used when the cost event
    /// pushes new rates.
    /// </summary>
    public void RefreshPlayerCount(int rate)
    {
        int totalPlayerCount = 0;
        int currPlayerCount = 0;
        int FriendPower = 0;

        foreach (RoomSeatMgr_bw item in _RoomSeats)
        {
            FriendPower += item._friendship;
            if (item.RoleId > 0)
            {
                totalPlayerCount += 1;
            }

            if (item.Status != EPVEMoreSeatStatus.E_CLOSE)
            {
                currPlayerCount += 1;
            }
        }

        _lbFriendship.text = string.Empty + FriendPower * rate / 100;
        _playercount.text = ExlDataMgr.GetText(4004) + ":[00ff00]" + totalPlayerCount + "[-]/" + currPlayerCount.ToString();
    }
	
    /// <summary>
    /// Finds a seat by reference and returns its index, or -1 when it is null or not in the array;
    /// that value is passed on as the seat number in operate messages.
    /// </summary>
    public int GetIndexSeat_bw(RoomSeatMgr_bw seat)
    {
        if (seat != null && this._RoomSeats != null)
        {
            int length = this._RoomSeats.Length;
            for (int i = 0; i < length; i++)
            {
                if (this._RoomSeats[i] == seat)
                {
                    return i;
                }
            }
        }
        return -1;
    }
	
	/// <summary>
	/// Rebuilds the room from a full enter snapshot. Host flag and current seat are cleared first,
	/// every seat is reset with RoleId 0, and then room_places[i] fills seat i. Entries beyond the
	/// seat array are ignored. Nothing is shown when room_id is not positive.
	/// </summary>
	public void Display_bw(socket_struct.S2CStructPveRoomEnter enterRoom){
        _IsMaster = false;
        _CurrPlayerSeat = null;
        if (enterRoom != null)
        {
            _RoomId = enterRoom.room_id;
            if (_RoomId > 0)
            {
                this.gameObject.SetActiveRecursively(true);
                if (this._RoomSeats != null)
                {
                    foreach (RoomSeatMgr_bw roomSeat in _RoomSeats)
                    {
                        if (roomSeat != null)
                        {
                            roomSeat.DisplayRoleOp_bw(this, false, false);
                            roomSeat.RoleId = 0;
                        }
                    }
                }
                if (enterRoom.room_places != null)
                {
                    for (int i = 0; i < enterRoom.room_places.Count; i++)
                    {
                        socket_struct.StructPveBattleRoomPlace roomSeat = enterRoom.room_places[i];
                        if (roomSeat != null && i < _RoomSeats.Length)
                        {
                            RoomSeatMgr_bw seat = _RoomSeats[i];
                            if (roomSeat.player != null)
                            {
                                // The host seat is marked for every client, while _IsMaster is set
                                // only when the host is the local role.
                                if (roomSeat.isMaster == 1)
                                {
                                    if (roomSeat.player.role_id == Game.ClientRoleInfo.role_id)
                                    {
                                        _IsMaster = true;
                                    }
                                    seat.MasterSeat = true;
                                }
                                if (roomSeat.player.role_id == Game.ClientRoleInfo.role_id)
                                {
                                    this._CurrPlayerSeat = seat;
                                }
                                seat.RoleId = roomSeat.player.role_id;
                            }
                            seat.DisplayInfo_bw(roomSeat, this);
                        }
                    }
                }
                this.SetButtonLabel_bw();
				RefreshPlayerCount();
                TimeCountDown();
				refreshRoomCopyInfo(enterRoom.copy_id);
            }
        }
    }

    /// <summary>
    /// The host sends the room start. A guest toggles its own seat between ready and unready and
    /// reports it. Any other status is sent unchanged.
    /// </summary>
    public void OnClickBegin_bw()
    {
        if (_IsMaster)
        {
            Game.CurSceneAttrInfo.IfPveDuorenServer = true;
            GameSendMsg.MutiplePveRoomStart_bw(_RoomId);
        }
        else
        {
            if (this._CurrPlayerSeat != null)
            {
                if (this._CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_UNREADY)
                {
                    this._CurrPlayerSeat.Status = EPVEMoreSeatStatus.E_READY;
                }
                else if (this._CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_READY)
                {
                    this._CurrPlayerSeat.Status = EPVEMoreSeatStatus.E_UNREADY;
                }
                GameSendMsg.MutiplePveRoomOperate_bw(_RoomId, GetIndexSeat_bw(this._CurrPlayerSeat), this._CurrPlayerSeat.Status);
            }
            SetButtonLabel_bw();
        }
    }

    /// <summary>
    /// Host only: resets a seat that holds a player (unready or ready) and sends the seat's status
    /// after that reset to the server.
    /// </summary>
    public void OnRemoveRoomSeatPlayer_bw(RoomSeatMgr_bw roomSeat)
    {
        if (!_IsMaster)
            return;
        if (roomSeat.Status == EPVEMoreSeatStatus.E_UNREADY ||
            roomSeat.Status == EPVEMoreSeatStatus.E_READY)
        {
            roomSeat.DisplayRoleOp_bw(this, false, false);
            GameSendMsg.MutiplePveRoomOperate_bw(this._RoomId, GetIndexSeat_bw(roomSeat), roomSeat.Status);
            this.RefreshPlayerCount();
        }
    }

    //点击后，变为开放或关闭状态
    public void OnRoomSeatClose_bw(RoomSeatMgr_bw roomSeat)
    {
        // Guests cannot change seats; only the host may open or close one.
        if (!_IsMaster)
            return;
        if (roomSeat.Status == EPVEMoreSeatStatus.E_OPEN)
        {
            roomSeat.DisplayRoleOp_bw(this, false, true);
        }
        else if (roomSeat.Status == EPVEMoreSeatStatus.E_CLOSE)
        {
            roomSeat.DisplayRoleOp_bw(this, false, false);
        }
        // Sends whatever status the seat holds after DisplayRoleOp_bw ran, and sends it even when
        // the seat was in neither state.
        GameSendMsg.MutiplePveRoomOperate_bw(this._RoomId, GetIndexSeat_bw(roomSeat), roomSeat.Status);
        RefreshPlayerCount();
    }

    /// <summary>
    /// Host always sees the start text. A guest sees a text for ready or unready, and other states
    /// leave the label as it was.
    /// </summary>
    public void SetButtonLabel_bw()
    {
        if (this._BtnLabel != null)
        {
            if (_IsMaster)
            {
                this._BtnLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4015);
            }
            else if (this._CurrPlayerSeat != null)
            {
                if (this._CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_READY)
                {
                    this._BtnLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_5);
                }
                else if (this._CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_UNREADY)
                {
                    this._BtnLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4016);
                }
            }
        }
    }

    /// <summary>
    /// Room id from the last create or enter.
    /// </summary>
    public int CurrRoomId
    {
        get { return this._RoomId; }
    }
    void OnEnable()
    {
		// Subscribes on enable and unsubscribes in OnDisable, so re-enabling the panel does not
		// add a second handler.
		Singleton<Game>.Instance.PvemoreCostEvt += RefreshFriendAndTili;
        if (_CDLabel)
        {
            _CDLabel.text = string.Empty;
        }

        if (_lbExplain)
        {
            _lbExplain.text = string.Format(ExlDataMgr.GetText(9601), _timeLimit);
        }

        if (_lbCostTitle)
        {
            _lbCostTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3104);
        }

		if(_friendExplain){
			_friendExplain.text = ExlDataMgr.GetText(9637);
		}
        if (_lbCostNum)
        {
            // Cost is the multi-player energy value scaled by a percentage rate, with integer
            // division.
            _lbCostNum.text = string.Empty + ExlField_Energy.GetEnergyById(EnergyType.multi) * _PveMore._tiliRate / 100;
		}

        // int.TryParse writes 0 on failure, so a missing or bad config entry replaces the defaults
        // with 0 instead of keeping 5 and 15.
        int.TryParse(ExlField_GameConfig.GetDataByIndex(ConfigType._PveNotFriend), out NOTFRIEND);
        int.TryParse(ExlField_GameConfig.GetDataByIndex(ConfigType._PveFriend), out FRIEND);
    }

	void OnDisable ()
	{
		Singleton<Game>.Instance.PvemoreCostEvt -= RefreshFriendAndTili;
	}
	
	/// <summary>
	/// Handler for the cost event. It uses the rates passed in rather than those stored on _PveMore
	/// to refresh the cost and the friendship totals.
	/// </summary>
	void RefreshFriendAndTili(int tiliRate, int friendRate){
		_lbCostNum.text = string.Empty + ExlField_Energy.GetEnergyById(EnergyType.multi) * tiliRate / 100;
		RefreshPlayerCount(friendRate);
	}
}
