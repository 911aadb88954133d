/*
 * One seat slot in a room. It shows the occupant's name, level, profession image, honor frame,
 * battle power, friend, ready and master markers, and a kick button. It also holds the seat's
 * status code, using the EPVEMoreSeatStatus values, and the occupant's role id. DisplayRoleOp_bw
 * is the shared reset that toggles the occupant widgets and decides master and kick visibility.
 * DisplayCreaterRole_bw and DisplayInfo_bw call it first and then fill in data from the local
 * player or from a server seat record. Clicks go back to the owning RoomSeatsMgr_bw, which only a
 * display method sets.
 */
using UnityEngine;

public class RoomSeatMgr_bw : MonoBehaviour
{
    public bool Visible
    {
        get { return this.gameObject.active; }
        set { this.gameObject.SetActiveRecursively(value); }
    }
    //lv :
    public UILabel _UILevel;
    public UILabel _UIMaster;
    public GameObject _BtnRemove;
    //显示型
    public string[] _ImgNames;
    public UISprite _UIImg;
    public UILabel _UIName;
    public UILabel _UILevelLab;
    public UISprite _UIClose;
    public UISprite _UIReady;

    private RoomSeatsMgr_bw _RoomMgr;
    private bool _MasterSeat = false;
    private int _status;
    private long _RoleId = 0;
	public UISprite _Frame;

    /// <summary>
    /// Always clears the role id and overwrites the status with 5 (E_CLOSE) or 4 (E_OPEN). Callers
    /// that show an occupant must set both again afterwards.
    /// </summary>
    public void SetClose_bw(bool close)
    {
        this.RoleId = 0;
        if (this._UIClose != null)
        {
            this._UIClose.gameObject.SetActiveRecursively(close);
        }
        if (!close)
        {
            _status = 4;
        }
        else
        {
            _status = 5;
        }
    }

    public void DisplayRoleOp_bw(RoomSeatsMgr_bw croom, bool display, bool close)
    {
        _RoomMgr = croom;
        this._UIName.gameObject.SetActiveRecursively(display);
        this._UILevel.transform.parent.gameObject.SetActive(display);
        this._UIImg.gameObject.SetActiveRecursively(display);
        this._battlePower.gameObject.SetActive(display);
		// The friend marker and friendship are kept only when display and close are both true.
		// Every other combination hides and clears them.
		if (!display || !close){
			_spFriend.gameObject.SetActive(false);
			_friendship = 0;
		}
		SetFrame(0);
        SetClose_bw(close);
        if (display)
        {
            //自己的房间，要使用"踢出"操作
            if (_MasterSeat || !_RoomMgr._IsMaster)
            {
                if (_MasterSeat)
                    SetMasterVisible(true);
                this._BtnRemove.SetActiveRecursively(false);
            }
            else
            {
				SetMasterVisible(false);
                _BtnRemove.SetActiveRecursively(true);
            }
        }
        else
        {
            SetMasterVisible(false);
            _BtnRemove.SetActiveRecursively(false);
        }
        // SetClose_bw has just set the status to 4 or 5, so the ready marker is off here.
        // DisplayInfo_bw evaluates it again after restoring the real status.
        if (MasterSeat)
            SetReadyState_bw(false);
        else
            SetReadyState_bw(_status == 1);
    }

    /// <summary>
    /// The creator's own seat is always the master seat, filled from the local role info. Its ready
    /// marker stays hidden.
    /// </summary>
    public void DisplayCreaterRole_bw(RoomSeatsMgr_bw croom)
    {
        this._RoomMgr = croom;
        _MasterSeat = true;
        //自己必然是房主
        this.DisplayRoleOp_bw(croom, true, false);
        this.SetNameLabel_bw(Game.ClientRoleInfo.role_name);
        this.SetLevel_bw(Game.ClientRoleInfo.role_level);
        this.SetUIImg_bw(Game.ClientRoleInfo.profession);
		this.SetFrame(Game.ClientRoleInfo.honor);
        this._battlePower.text = ExlDataMgr.GetText(4028) + " " + Game.RoleBattleData.Battle.fightCapacity;
        this.SetReadyState_bw(false);
    }

    //后来加入的玩家
    public void DisplayInfo_bw(socket_struct.StructPveBattleRoomPlace roomSeat, RoomSeatsMgr_bw croom)
    {
        this._RoomMgr = croom;
        if (roomSeat != null)
        {
            socket_struct.StructPlayerInfo role = roomSeat.player;
            // A status of 5 or a missing player means no occupant. The close sprite appears only
            // for status 5, so a null player with any other status shows an open empty seat.
            if (roomSeat.status == 5 || roomSeat.player == null)
            {
                this.DisplayRoleOp_bw(croom, false, roomSeat.status == 5);
            }
            else
            {
                this.DisplayRoleOp_bw(croom, true, false);
                this.SetNameLabel_bw(role.role_name);
                this.SetLevel_bw(role.role_level);
                // Role id and status are assigned after DisplayRoleOp_bw, because its SetClose_bw
                // call reset them. RefreshFriend reads _status, so it must come after this
                // assignment.
                this._RoleId = role.role_id;
                this._status = roomSeat.status;
                this.SetUIImg_bw(role.profession);
				SetFrame(role.honor);
                RefreshFriend(role.role_name);
                _battlePower.text = ExlDataMgr.GetText(4028) + " " + role.fightAttr.fightCapacity;
                if (MasterSeat)
                    this.SetReadyState_bw(false);
                else
                    this.SetReadyState_bw(_status == 1);
            }
        }
    }
    private void OnKickBtnClick_bw()
    {
        // The master seat cannot be kicked, so the request goes to the owner only for other seats.
        if (!this._MasterSeat)
        {
            this._RoomMgr.OnRemoveRoomSeatPlayer_bw(this);
        }
    }

    public void SetReadyState_bw(bool b)
    {
        if (this._UIReady != null)
        {
            this._UIReady.gameObject.SetActiveRecursively(b);
        }
    }
    void OnClick()
    {
        // A click on any non-master seat is passed to the owner's close handler, whether or not
        // the seat is occupied.
        if (!this._MasterSeat)
        {
            this._RoomMgr.OnRoomSeatClose_bw(this);
        }
    }

    public void SetUIImg_bw(int profession)
    {
        if (this._UIImg != null)
        {
            // The sprite name is "role" plus the profession number; for example, profession 2
            // gives "role2".
            this._UIImg.spriteName = "role" + profession.ToString();
        }
    }

	public void SetFrame(int honor){
		if (_Frame)	_Frame.spriteName = ExlField_Title.GetPane(honor);
	}
	
    public void SetLevel_bw(int level)
    {
        if (this._UILevel != null)
        {
            // Uses NGUI colour markup so that only the caption from text 4027 is white. For level
            // 30 this gives "[ffffff]caption:[-] 30".
            this._UILevel.text = "[ffffff]" + ExlDataMgr.GetText(4027) + ":[-] " + level.ToString();
        }
    }

    public void SetNameLabel_bw(string name)
    {
        if (this._UIName != null)
        {
            this._UIName.text = name;
        }
    }

    public long RoleId
    {
        get { return this._RoleId; }
        set { this._RoleId = value; }
    }

    public int Status
    {
        get { return this._status; }
        set { this._status = value; }
    }

    public bool MasterSeat
    {
        get { return this._MasterSeat; }
        set { this._MasterSeat = value; }
    }

    /// <summary>
    /// Toggles the parent of the master label. Showing it also forces the kick button off, so the
    /// master seat is never kickable in the UI.
    /// </summary>
    public void SetMasterVisible(bool bshow)
    {
        (_UIMaster.transform.parent).gameObject.SetActive(bshow);
        if (bshow)
        {
            _BtnRemove.SetActive(false);
        }
    }
    
    /// <summary>
    /// Sets the caption texts and switches the kick button on each time the seat is enabled. Later
    /// display calls decide whether it stays visible.
    /// </summary>
    void OnEnable()
    {
        _UIMaster.text = ExlDataMgr.GetText(9388);
        if (_BtnRemove)
        {
            _BtnRemove.SetActive(true);
            UILabel label = _BtnRemove.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = ExlDataMgr.GetText(501);
            }
        }
    }
    public UILabel _battlePower;
    public UISprite _spFriend;
    public int _friendship;

    /// <summary>
    /// The marker shows whenever the name is in the friend list. _friendship is FRIEND for a friend
    /// who is not the local player, NOTFRIEND for any other occupied seat (status neither 4 nor 5)
    /// that is not the local player, and 0 otherwise.
    /// </summary>
    public void RefreshFriend(string name)
    {
        bool isFriend = Singleton<Game>.Instance._FriendMgr.IsMyFriend(name);
        _spFriend.gameObject.SetActive(isFriend);
        if (isFriend && name != Game.ClientRoleInfo.role_name)
        {
            _friendship = _RoomMgr.FRIEND;
        }
        else if (_status != EPVEMoreSeatStatus.E_CLOSE && _status != EPVEMoreSeatStatus.E_OPEN && name != Game.ClientRoleInfo.role_name)
        {
            _friendship = _RoomMgr.NOTFRIEND;
        }
        else
        {
            _friendship = 0;
        }
    }
}

/// <summary>
/// Seat status codes used by _status and by server seat records. Status 1 lights the ready marker,
/// and 4 and 5 are the values SetClose_bw assigns.
/// </summary>
public class EPVEMoreSeatStatus
{
    public const int E_UNREADY = 0;
    public const int E_READY = 1;
    public const int E_OPEN = 4;
    public const int E_CLOSE = 5;
}
