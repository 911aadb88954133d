/*
 * Drives the PVP room screen by mapping server room events onto the seat cards in _PvpRoleInfo,
 * whose array position is the seat number. It keeps Game.BattleVSPlayer.RoleList, the shared list
 * of occupied cards, in step by looking entries up by seat or role id. Host state decides whether
 * the start or the ready button shows. After changes, refreshFriendship sums each card's
 * friendship bonus into a "+N" label.
 */
using UnityEngine;
using socket_struct;
using System.Collections.Generic;

public class PVPRoomWnd_bw : MonoBehaviour {

	public GameObject _PvpBack = null;		
	public GameObject _PvpHall = null;		         //大厅界面
	public PVPRoleCard_bw[] _PvpRoleInfo = null;   	 //玩家信息
	public GameObject _PvpCreate = null;	         //创建房间界面
	
	public GameObject _PlayerPrefab = null;			 //玩家模型预设
	public UILabel _RoomName = null;				 //房间名字
	
	public UILabel _PvpReady = null;				 //准备
    public UILabel _lbStart;
    public UILabel _lbQuit;
	
	public UIImageButton _BtnStart;			//开始按钮
	public UIImageButton _BtnReady;			//准备按钮
	public UIImageButton _BtnQuit;			//退出按钮
	
	
	private Transform _Trans = null;        //变换  
	
	public bool _BMaster = false;			//是否房主
	
	/// <summary>
	/// Cards write this when they display the client's own role, and read it in IsMyTeam.
	/// </summary>
	public int _mySeat = 1;
	public UILabel _lbFriendship;
	public UILabel _lb_explain;
	
	public UILabel RoomIdNum;
	


	void Awake()
	{		
        _Trans = this.transform;    
		
		//默认非房主，隐藏开始按钮，显示准备按钮
		_BtnStart.gameObject.SetActiveRecursively(false);
		_BtnReady.gameObject.SetActiveRecursively(true);
	}

	void OnEnable()
	{
		Reset_bw();
		_lbStart.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4015);
		
		if(_lb_explain)
		_lb_explain.text =  ExlDataMgr.GetText(9637);
	}
	
	private void Reset_bw()
	{
		// The shared room state is cleared each time the window is enabled.
		Game.BattleVSPlayer.Clear_bw();
		
		_BMaster = false;
		
		int seat = 0;
		foreach(PVPRoleCard_bw i in _PvpRoleInfo)
		{
			i.Reset_bw();
			// Seat numbers are assigned from array order, starting at 0.
			i._Seat = seat;
			seat++;
		}
		
		_BtnStart.gameObject.SetActiveRecursively(_BMaster);
		_BtnReady.gameObject.SetActiveRecursively(!_BMaster);
		_PvpReady.text =  ExlDataMgr.GetText(GCGameText_bw.GC_Text_4016);
	}
	
	public void OnRoomCreated_bw(int size, int roomId)
	{
		RoomIdNum.text = string.Format("{0:d4}", roomId);
		// Closes seats past the room size.
		RefreshRoomSize(size);
				
		this._BMaster = true;
		
		StructBattleRoomPlayer player = new StructBattleRoomPlayer();
		Game.BattleVSPlayer.bRoomMaster = true;
		
		player.place = 0;	//默认第一个位置
		
		StructPlayerInfo Attr = new StructPlayerInfo();
		Attr.fight_capacity = Game.RoleBattleData.Battle.fightCapacity;
		Attr.role_name = Game.ClientRoleInfo.role_name;
		Attr.role_level = Game.ClientRoleInfo.role_level;
		Attr.profession = Game.ClientRoleInfo.profession;
		Attr.honor = Game.ClientRoleInfo.honor;
		
		ClientItem cItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
		if(cItem != null)
		{
			Attr.fashion_id = cItem.GetItemID_bw();
		}

        ClientItem cbegItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
        if (cbegItem != null && cbegItem.Const != null)
        {
            Attr.body = cbegItem.GetItemID_bw();
        }

        ClientItem cwepItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        if (cwepItem != null && cwepItem.Const != null)
        {
            Attr.weapon = cwepItem.GetItemID_bw();
        }

        // The client is placed as host in seat 0 and marked ready.
        _PvpRoleInfo[0].UpdateRoleData_bw(Attr, true, true);
		
		// The card keeps this same object, so the role_id set here is what later lookups by role
		// id see.
		Attr.role_id = Game.ClientRoleInfo.role_id;
		
		this._BtnStart.gameObject.SetActiveRecursively(this._BMaster);
		this._BtnReady.gameObject.SetActiveRecursively(!this._BMaster);
		
		// Seat 0's list entry is added if missing, otherwise replaced.
		if(findPlayer_bw(0) == -1)
		{
			Game.BattleVSPlayer.RoleList.Add(_PvpRoleInfo[0]);
		}
		else
		{
			Game.BattleVSPlayer.RoleList[0] = _PvpRoleInfo[0];	
		}
		refreshFriendship();
	}
	
	private void refreshFriendship()
	{
		int id = 0;
		foreach(PVPRoleCard_bw i in _PvpRoleInfo)
    	{
    		i.SetGoodBrother();
    		id += i._friendships;
    	}
		
		if(_lbFriendship != null)
		_lbFriendship.text = "+" + id ;
	}
	
	/// <summary>
	/// Returns the RoleList index of the first card whose seat matches, or -1.
	/// </summary>
	private int findPlayer_bw(int seat)
	{
		int num = 0;
		foreach(PVPRoleCard_bw i in Game.BattleVSPlayer.RoleList)
		{
			if(i._Seat == seat)
			{
				return num;
			}
			num++;
		}
		return -1;
	}
	
	private void RefreshRoomSize(int size)
	{
		int id = 0;
		foreach(PVPRoleCard_bw i in _PvpRoleInfo)
    	{
    		id++;
    		// id counts from 1. With size 2, the third and fourth cards are closed.
    		if(id > size)
    		{
    			i.Closed = true;
    		}
    		else 
    		{
    			i.Closed =false;
    		}
    	}
	}
	
	public void OnRoomPlayers_bw(List<StructBattleRoomPlayer> players, int size, int roomId)
	{
		RoomIdNum.text = string.Format("{0:d4}", roomId);
		
		RefreshRoomSize(size);
		
    	foreach(StructBattleRoomPlayer i in players)
    	{
    		// Places outside 0 to 3 are ignored.
    		if(i.place >=0 && i.place < 4)
    		{
    			bool ready = false;
				if(i.isReday != 0) ready = true;
				
				bool bMaster = false;
				if(i.isOwner != 0) bMaster = true;
    			_PvpRoleInfo[i.place].UpdateRoleData_bw(i.player, ready, bMaster);
				
				int isInList = 0;
				isInList = findPlayer_bw(i.place);
				
				if(isInList == -1)
				{
					Game.BattleVSPlayer.RoleList.Add(_PvpRoleInfo[i.place]);
				}
				else
				{
					// An existing entry for the seat copies its state from the freshly updated
					// seat card.
					Game.BattleVSPlayer.RoleList[isInList].Set(_PvpRoleInfo[i.place]);
				}
    		}
    	}
		
		refreshFriendship();
	}
	
	public void OnSeatMoved_bw(long roleId, int seat)
	{
		foreach(PVPRoleCard_bw i in Game.BattleVSPlayer.RoleList)
		{
			if(i._PlayerAttr != null && i._PlayerAttr.role_id == roleId)
			{
				// The mover's data is drawn into the target seat card first, and then the old card
				// is reset.
				_PvpRoleInfo[seat].UpdateRoleData_bw(i._PlayerAttr, i._BReady, i._BMaster);
				int index = findPlayer_bw(seat);
				if(index == -1)
				{
					Game.BattleVSPlayer.RoleList.Remove(i);
					Game.BattleVSPlayer.RoleList.Add(_PvpRoleInfo[seat]);
				}
				else 
				{
					Game.BattleVSPlayer.RoleList[index].Set(i);
				}
				i.Reset_bw();
				refreshFriendship();
				// The loop must stop here, because RoleList may have been modified during the
				// foreach, and continuing would throw.
				break;
			}
		}
	}
	
	/*
	 * 玩家退出队伍
	 */
	public void OnRoomOuted_bw(long roleId, long masterId)
	{
		//离开或者是被踢出
		if(roleId == Game.ClientRoleInfo.role_id)
		{
			// When the client itself leaves or is kicked, the whole window closes.
			OnLeaveRoom_bw();
		}else
		{
			foreach(PVPRoleCard_bw i in Game.BattleVSPlayer.RoleList)
			{
				if(i._PlayerAttr != null )
				{
					if(i._PlayerAttr.role_id == masterId)
					{
						// The new host is marked ready. If the host is the client, the start
						// button replaces the ready button.
						i.SetMaster_bw();
						i.SetReady_bw(true);
						
						if(masterId == Game.ClientRoleInfo.role_id)
						{
							Game.BattleVSPlayer.bRoomMaster = true;
							this._BMaster = true;
							this._BtnStart.gameObject.SetActiveRecursively(true);
							this._BtnReady.gameObject.SetActiveRecursively(false);
						}
					}
					else if(i._PlayerAttr.role_id == roleId)
					{
						i.Reset_bw();
					}
				}
			}
		}
		refreshFriendship();
	}
	
	public void OnPlayerReadyed_bw(bool bReady, long roleId)
	{
		if(roleId == Game.ClientRoleInfo.role_id)
		{
			Game.BattleVSPlayer.Ready_bw = bReady;
			if(bReady)
			{
				_PvpReady.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_5);
			}
			else
			{
				_PvpReady.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4016);
			}
		}
		
		foreach(PVPRoleCard_bw i in Game.BattleVSPlayer.RoleList)
		{
			if(i._PlayerAttr != null)
			{
				if(i._PlayerAttr.role_id == roleId)
				{
					i.SetReady_bw(bReady);
					// Only the first matching card is updated.
					break;
				}
			}
		}
	}
	
	public void OnKickRole_bw(long roleId)
	{
		foreach(PVPRoleCard_bw i in Game.BattleVSPlayer.RoleList)
		{
			if(i._PlayerAttr != null)
			{
				if(i._PlayerAttr.role_id == roleId)
				{
					if(roleId == Game.ClientRoleInfo.role_id)
					{
						this.OnLeaveRoom_bw();
					}
					else 
					{
						i.Reset_bw();
					}
					// A match returns here, so the friendship total is refreshed only when no card
					// matched.
					return;
				}
			}
		}
		refreshFriendship();
	}
	
	private void OnLeaveRoom_bw()
	{
		// Hides the room, shows the hall, asks the hall to re-request the room list, then clears
		// shared room state.
		this.gameObject.SetActiveRecursively(false);
		this._PvpHall.SetActiveRecursively(true);
		GameObject obj = GameObject.Find("HallWnd");
		if(obj != null)
		{
			PVPHallWnd_bw wnd = obj.GetComponent<PVPHallWnd_bw>();
			wnd.ForceRequestRoomList_bw();
		}
		
		Game.BattleVSPlayer.Clear_bw();
	
		refreshFriendship();
	}
}
