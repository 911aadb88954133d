/*
 * Keeps a pool of room row widgets under a grid, asks the server for the room list of the current
 * multiplayer PvE battle, and tracks which row the player has selected. InitData_bw must run first
 * to set _PveMore, because no request is sent while it is null or its BattleId is not positive.
 * Update then repeats the request whenever at least _MaxSendTime milliseconds of server time have
 * passed since the last one. RefreshRoomListInfo_bw fills one row per room id, reusing pooled rows
 * through GetRoomItemById_bw. ClearRoomListInfo_bw hides rows instead of destroying them, so later
 * refreshes reuse them.
 */
using UnityEngine;
using System.Collections.Generic;
public class RoomHallMgr_bw : MonoBehaviour {

	public UIGrid _RoomListGrid;
	public UIGrid _CopyListGrid;
	public GameObject _RoomPrefab;
	private PVEMoreMgr_bw _PveMore;
	private RoomInfoMgr_bw _RoomItem;
	private List<RoomInfoMgr_bw> _RoomList;
	/// <summary>
	/// Request interval in milliseconds, measured in server time: 3000 gives at most one list
	/// request about every three seconds.
	/// </summary>
	private long _MaxSendTime = 3000;
	/// <summary>
	/// Server time of the last request actually sent. It starts at 0, so the first Update passes
	/// the interval check at once.
	/// </summary>
	private long _CurrTime;
	public RoomInfoMgr_bw _curRoomItem;
	
	public bool Visible{
		get{ return this.gameObject.active; }
		set{ this.gameObject.SetActiveRecursively(value); }
	}


    public void ClearRoomListInfo_bw()
    {
        if (this._RoomList != null)
        {
            foreach (RoomInfoMgr_bw roomListItem in this._RoomList)
            {
                roomListItem.gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Searches every pooled row, hidden ones included, so a room id always maps back to the same
    /// row. On a miss it creates a new row from _RoomPrefab under the grid, makes the grid its drag
    /// target, and adds it to the pool. It returns null only when no prefab is set.
    /// </summary>
    public RoomInfoMgr_bw GetRoomItemById_bw(int roomId)
    {
        if (this._RoomList == null)
        {
            this._RoomList = new List<RoomInfoMgr_bw>();
        }
        if (this._RoomList != null)
        {
            foreach (RoomInfoMgr_bw listItem in this._RoomList)
            {
                if (listItem.GetRoomId_bw() == roomId)
                {
                    return listItem;
                }
            }
        }
        if (this._RoomPrefab != null)
        {
            GameObject o = NGUITools.AddChild(this._RoomListGrid.gameObject, this._RoomPrefab);
            RoomInfoMgr_bw roomItem = o.GetComponent<RoomInfoMgr_bw>();
            o.GetComponent<UIDragObject>().target = this._RoomListGrid.transform;
            this._RoomList.Add(roomItem);
            return roomItem;
        }
        return null;
    }

    public void GetRoomListInfo_bw()
    {
        if (this._PveMore != null && this._PveMore.BattleId > 0)
        {
            GameSendMsg.MutiplePveRoomList_bw(this._PveMore.BattleId);
            // The timer resets only when a request was really sent, so while no battle is set
            // Update retries on every frame.
            this._CurrTime = Game.GainServerTimeInMills_bw();
        }
    }

    public RoomInfoMgr_bw AddRoomInfo_bw(socket_struct.StructPveBattleRoom room)
    {
        if (room != null)
        {
            RoomInfoMgr_bw roomInfo = this.GetRoomItemById_bw(room.room_id);
            if (roomInfo != null)
            {
                // Reused rows may have been hidden by ClearRoomListInfo_bw, so they are shown
                // again before being filled.
                if (!roomInfo.gameObject.active)
                {
                    roomInfo.gameObject.SetActiveRecursively(true);
                }
                roomInfo.Display_bw(room, this);
                return roomInfo;
            }
        }
        return null;
    }

    public void RefreshRoomListInfo_bw(List<socket_struct.StructPveBattleRoom> roomList)
    {
        if (roomList != null)
        {
            foreach (socket_struct.StructPveBattleRoom room in roomList)
            {
                if (room != null)
                {
                    RoomInfoMgr_bw roomInfo = this.AddRoomInfo_bw(room);
                    // _RoomItem becomes the row at index 0 of the pool, which is the first row
                    // ever created. It is not necessarily the first room in this reply.
                    if (roomInfo != null && this._RoomList.IndexOf(roomInfo) == 0)
                    {
                        this._RoomItem = roomInfo;
                    }
                }
            }
            if (this._RoomListGrid != null)
            {
                // Makes the grid lay out the rows again on its next update, after rows were added
                // or reshown.
                this._RoomListGrid.repositionNow = true;
            }
        }
    }

	public void InitData_bw(PVEMoreMgr_bw MultiplePVE){
		this._PveMore = MultiplePVE;
		
		this.Visible = true;
		if (_PveMore && _PveMore._lbTitle)	_PveMore._lbTitle.text = ExlDataMgr.GetText(4045);
	}


	void Update(){
		if(Game.GainServerTimeInMills_bw() - _CurrTime >= _MaxSendTime){
			GetRoomListInfo_bw();
		}
	}

	/// <summary>
	/// Clears the highlight on every active row and highlights the one whose id matches. Hidden
	/// rows are skipped, so a stale hidden row with the same id is never selected.
	/// </summary>
	public void OnSelectRoom(int roomId){
		foreach (RoomInfoMgr_bw item in _RoomList) {
			if(item.gameObject.activeSelf){
				item.Selected(false);
				if(item.GetRoomId_bw() == roomId){
					item.Selected(true);
					this._curRoomItem = item;
				}
			}
		}
	}
	
	void OnEnable() {
		// Reopening the hall drops the old selection and requests a fresh list at once instead of
		// waiting for the timer.
		_curRoomItem = null;
		GetRoomListInfo_bw();	
		if (_PveMore && _PveMore._lbTitle)	_PveMore._lbTitle.text = ExlDataMgr.GetText(4045);
	}

	public void OnQuickEnterRoom_bw(){
		GameSendMsg.SendToServerQuickEnterPveMore();
	}
	
	public void OnEnterRoom(){
		if(_curRoomItem == null){
			return;
		}
		
		// A _RoomStatus of 3 blocks entering and shows system text 4044 instead.
		if (_PveMore._RoomStatus == 3) {
            Game.ShowSystemText(GCGameText_bw.GC_Text_4044);
            return;
        }
		
		GameSendMsg.MutiplePveRoomEnter_bw(_curRoomItem.GetRoomId_bw());
	}
}
