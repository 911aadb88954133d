/*
 * A single room row in the lobby list. InitSelf fills its labels, attaches it under the grid and
 * records its position. Pressing the row highlights it through the PVPRoomList_bw two levels up.
 * Clicking it stores the room name, then requests entry only if the bag has a free slot and PVP
 * daily count remains.
 */
using UnityEngine;


public class PVPRoomItems_bw : MonoBehaviour 
{
	public UILabel _IndexLabel;
	public int 					_Index;   
	public int 					_RoomId;
	public UILabel				_RoomLabel;
	public UILabel				_LevelLabel;
	public UILabel 				_StateLabel;
	public UILabel 				_TotalCountLabel;
	public UILabel 				_CurrentCountLabel;
	public GameObject 			_Selected;
	
	
	public void InitSelf(int nId, string sRoom, string sLevel, string sState, int nCurrent, int nTotal, Transform tParent)
	{
		// The room id is zero-padded to four digits, so 7 becomes "0007".
		_IndexLabel.text = string.Format("{0:d4}", nId);
		// The child count is read before reparenting, so it equals this row's position once
		// appended. With three rows already present, the index is 3.
		_Index = tParent.GetChildCount();
		_RoomId = nId;
		_RoomLabel.text = sRoom;
		_LevelLabel.text = sLevel;
		_StateLabel.text = sState;
		string.Format (ExlDataMgr.GetText(GCGameText_bw.GC_Text_4019));
		_CurrentCountLabel.text = nCurrent.ToString();
		_TotalCountLabel.text = "/" + nTotal;
		transform.parent = tParent;
		
		Vector3 vLocalScale = transform.localScale;
		vLocalScale.x = 1.0f;
		vLocalScale.y = 1.0f;
		vLocalScale.z = 1.0f;
		// Reparenting keeps world scale, so the local scale is forced back to 1.
		transform.localScale = vLocalScale;
		_Selected.SetActiveRecursively(false);
	}
	
	void OnPress()
	{
		// transform.parent is the grid, and its parent holds the PVPRoomList_bw component.
		transform.parent.parent.gameObject.GetComponent<PVPRoomList_bw>().OnSelectItem(_Index);
	}
	
	void Awake()
	{
		_Selected.SetActiveRecursively(false);
	}
	
	void OnClick()
	{	
		Game.BattleVSPlayer.RoomName_bw = this._RoomLabel.text;
		
		
		ClientContainerObj_bw cobj = Game.StockTake.GetPlayerBag_bw(0);
		int index = cobj.GetEmptySlotNum_bw();
		
		// Zero empty bag slots blocks entry with a system message.
		if(index == 0)
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_2104);
			return;
		}
		
		int pvpcount = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_PvP);
		if(pvpcount > 0)
		{
			GameSendMsg.PvpRoomEnter_bw(this._RoomId);
		}else
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_4042);
		}
	}
}
