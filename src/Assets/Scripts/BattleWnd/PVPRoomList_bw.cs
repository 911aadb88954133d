/*
 * Lobby room list. FillItem_bw rebuilds the grid from server room data: it clears old rows,
 * creates one row per room with state and level-range text, then lays the grid out. OnSelectItem
 * keeps at most one row highlighted. RoomShow forwards to the main window to open the room view.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;
 
public class PVPRoomList_bw : MonoBehaviour 
{
	public UIGrid _List;
	public GameObject _RoomItemProfab; //大厅用ITEM
	public PVPRoomWnd_bw _RoomWnd;
	public PVPMainWnd_bw _MainWnd;
	
	public void RoomShow(bool b)
	{
		if(_MainWnd)
		{
			_MainWnd.ShowRoomWnd_bw();	
		}
	}
	
	void Awake () 
	{
		// An index of -1 clears every highlight without selecting a row.
		OnSelectItem(-1);
	}
	
	
	public void FillItem_bw(List<StructPvpBattleRoom> rooms)
	{
		// Old rows are removed immediately, so each new row's index, taken from the child count,
		// starts at 0.
		NGUITools.RemoveChildImmediate(_List.transform);
		foreach(StructPvpBattleRoom i in rooms)
		{
			GameObject roomItem = GameObject.Instantiate(_RoomItemProfab) as GameObject;
			UIDragObject dragobj = roomItem.GetComponent<UIDragObject>();
			if(dragobj != null)
			{
				dragobj.target = _List.transform;	
			}
			
			PVPRoomItems_bw hitem = roomItem.GetComponent<PVPRoomItems_bw>();
			
			// States other than 1 or 3 show empty state text.
			string enbaleState = string.Empty;
			if(i.state == 1) // BR_WAIT = 1;
			{
				enbaleState = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4018);
			}
			else if(i.state == 3) // BR_STOP = 3;
			{
				enbaleState = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4019);
			}
			
			PvpLevelLimitInfo level = ExlField_PvpLvLimit.GetInfoById(i.room_level);
			string levelStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4100);
			// A missing level entry, or one with id 0, keeps the generic level text.
			if(level != null && level.id != 0)
			{
				levelStr = "Lv" + level._minLevel + "-Lv"+level._maxLevel;
			}
			
			hitem.InitSelf(i.room_id, i.room_name, levelStr, enbaleState, i.playerCount, i.size, _List.transform);

		}
		_List.Reposition();
	}
	
	
	public void OnSelectItem(int index)
	{
		int num = _List.transform.GetChildCount();
		for(int i=0; i < num;++i)
		{
			PVPRoomItems_bw item = _List.transform.GetChild(i).gameObject.GetComponent<PVPRoomItems_bw>();
			item._Selected.SetActiveRecursively(false);
		}
		
		if(index >= 0)
		{
			// The index must be below the child count, or GetChild fails.
			PVPRoomItems_bw item = _List.transform.GetChild(index).gameObject.GetComponent<PVPRoomItems_bw>();
			item._Selected.SetActiveRecursively(true);
		}
	}
}
