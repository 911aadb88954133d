/*
 * Runs the PvP hall: OnEnable fills the player's stats and requests reward status and the room
 * list, and Update polls the room list every _RefreshTime seconds. Server callbacks only store
 * data and set flags. Update draws a stored room list into the room grid at most once. The class
 * also offers extra PvP count for purchase, moves to the room window on quick entry and sets the
 * daily reward button from reward status.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

public class PVPHallWnd_bw : MonoBehaviour
{
	/// <summary>
	/// 按钮奖励
	/// </summary>
	public	UIImageButton			_BtnReward;
	public	UILabel					_BtnRewardLab;
	public	UILabel					_RoleNobilityReward;
	public	UILabel					_RoleNobility;
	public	UILabel					_RoleWinCount;
	public	UILabel					_RolePKCount;
	public	UILabel					_RolePrestige;
    public GameObject _RoomList;
    public GameObject _RoleList;
    float _CurrentTime;
    public float _RefreshTime = 10f;
    /// <summary>
    /// Written by OnRoomList_bw and cleared by Update every frame, so a list that arrives is drawn
    /// at most once.
    /// </summary>
    List<StructPvpBattleRoom> _Rooms;
    bool _IsNeedUpdateRoomList;
    bool _IsNeedUpdatePlayerList;

	//召唤pvp次数按钮
	public UILabel				_BtnCreate;
	public UILabel				_QuickStart;

	public PVPRoomWnd_bw	_RoomWnd;

	public UIImageButton	_BtnAddPvp;

	/// <summary>
	/// Removes every row from both the room grid and the player grid.
	/// </summary>
	void OnClose()
	{
        PVPRoomList_bw roomList = _RoomList.GetComponentInChildren<PVPRoomList_bw>();
        NGUITools.RemoveChild(roomList._List.transform);

        PVPPlayerList_bw roleList = _RoleList.GetComponentInChildren<PVPPlayerList_bw>();
        NGUITools.RemoveChild(roleList._List.transform);
	}

	//填充房间列表
	public void OnRoomList_bw ( int index, List<StructPvpBattleRoom> rooms )
	{
        _IsNeedUpdateRoomList = true;
        _Rooms = rooms;
	}

	//填充等待房间玩家列表
	public	void	OnWaitPlayerList_bw ()
	{
		_IsNeedUpdatePlayerList = true;
	}

	void AsyncUpdateRoomList_bw()
	{
		if (_IsNeedUpdateRoomList && _Rooms != null)
		{
			PVPRoomList_bw roomList = _RoomList.GetComponentInChildren<PVPRoomList_bw>();
			roomList.FillItem_bw(_Rooms);
		}
	}

	/// <summary>
	/// Refills the player list only when its flag is set and a room list is also waiting in the
	/// same frame.
	/// </summary>
	void AsyncUpdatePlayerList_bw()
	{
		if (_IsNeedUpdatePlayerList && _Rooms != null)
		{
			PVPPlayerList_bw roleList = _RoleList.GetComponentInChildren<PVPPlayerList_bw>();
			roleList.FillItem_bw();
		}
	}

	//等到获取房间列表
	void Update ()
	{
		_CurrentTime += Time.deltaTime;
		if (_CurrentTime >= _RefreshTime)
		{
			_CurrentTime = 0;
			GameSendMsg.PvpRoomListGet_bw(0); //previous都传0
		}
		AsyncUpdateRoomList_bw();
		_IsNeedUpdateRoomList = false;
		_Rooms = null;
	}

	public void ForceRequestRoomList_bw()
	{
	  // Resetting the timer here means the next automatic poll waits a full interval after this
	  // forced request.
	  _CurrentTime = 0;
	  GameSendMsg.PvpRoomListGet_bw(0); //previous都传0
	}

	/// <summary>
	/// 增加pvp做战斗的次数
	/// </summary>
	void	AddPvpCount_bw ()
	{
		if (Game.VipMgr.CanBuyPvp())
		{
			MessageBox MessageBoxObj = new MessageBox();
			// The amount grows by 5 for each purchase already made today and is capped at 200. For
			// example, 3 purchases give (3+1)*5 = 20, and 40 purchases give 205, which is capped
			// to 200.
			int	_NextAddPvpValue	= (Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvpCount) + 1) * 5;
			_NextAddPvpValue		= _NextAddPvpValue > 200 ? 200 : _NextAddPvpValue;
			string pstrText = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_6004), _NextAddPvpValue);
			// The purchase request and button refresh run only when the dialog is confirmed.
			MessageBoxObj.Show(pstrText, gameObject, () =>
			{
				GameSendMsg.PvpCountAddition_bw();
				RefreshPvpAddBtn_bw();
			}, null, -99999);
		}
		else
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_49);
			return;
		}
	}
	/// <summary>
	/// 更具充值VIP状态,刷新pvp按钮
	/// </summary>
	public	void	RefreshPvpAddBtn_bw ()
	{
		// Only turns the button on; nothing here turns it off.
		if (_BtnAddPvp != null && Game.VipMgr.CanBuyPvp())
		{
			_BtnAddPvp.enable = true;
		}
	}
	public void OnPvpCountChanged_bw ( int count )
	{
		// Every count change also increases the VIP purchase counter before the label is updated.
		Game.VipMgr.AddBuyPvpNum();
		_RolePKCount.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4021), count);
		RefreshPvpAddBtn_bw();//刷新充值pvp次数的按钮
	}
	/// <summary>
	/// Swaps the hall for the room window, then fills seats 0 to 3 from the player list, skipping
	/// any other seat number. Non-zero ready and owner flags become true, and each filled seat is
	/// also added to the battle role list.
	/// </summary>
	public void OnRoomFastEntered_bw ( StructPvpBattleRoom room, List<StructBattleRoomPlayer> players )
	{
		_RoomWnd.gameObject.SetActiveRecursively(true);
		gameObject.SetActiveRecursively(false);

		foreach (StructBattleRoomPlayer player in players)
		{
			if (player.place >= 0 && player.place < 4)
			{
				bool bReady = false;
				if (player.isReday != 0)
				{
					bReady = true;
				}
				bool bLeader = false;
				if (player.isOwner != 0)
				{
					bLeader = true;
				}
				_RoomWnd._PvpRoleInfo[player.place].UpdateRoleData_bw(player.player, bReady, bLeader);
				Game.BattleVSPlayer.RoleList.Add(_RoomWnd._PvpRoleInfo[player.place]);
			}
		}
	}


    public GameObject _createRoomWnd;
    void OnShowCreateWnd()
    {
        if(_createRoomWnd)
        {
            _createRoomWnd.SetActive(true);
        }
    }

	void Start()
	{
		if(_createRoomWnd)
		{
			_createRoomWnd.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sends -1 to request reward status. That status later arrives in RewardBtnState and sets the
	/// reward button.
	/// </summary>
	void OnEnable()
	{
		GameSendMsg.DailyAward_bw(-1);//领取奖励状态
		GameSendMsg.PvpRoomListGet_bw(0);

		_RoleNobilityReward.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9736).ToString() + ": " + PvpAwdlist();
		_RolePrestige.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9737).ToString() + ": " + Game.ClientRoleInfo.honor;
		_RoleNobility.text = (ExlDataMgr.GetText(4050) + ": " + ExlField_Title.GetTitle(Game.ClientRoleInfo.honor));
		_RoleWinCount.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4006), Game.BattleVSPlayer.WinNumber, Game.BattleVSPlayer.FailNumber);
		int _OldPvpCount = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_PvP);
		_RolePKCount.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4021), _OldPvpCount);//pvp个数
		_BtnCreate.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4011);
		_QuickStart.text = ExlDataMgr.GetText(6311);
		RefreshPvpAddBtn_bw();//刷新增加pvp充值按钮

		//创建房间窗口
		if(_createRoomWnd)
		{
			_createRoomWnd.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Finds the title id for the player's honor and returns an empty string when there is none
	/// (-1). Each reward row's Id is used to look up a row, and rows with CompetType 1 whose LvMax
	/// equals the title id add text. Each match appends an amount wrapped in an NGUI colour tag,
	/// and several matches are joined together.
	/// </summary>
	public	string	PvpAwdlist ()
	{
		int id = ExlField_Title.GetId(Game.ClientRoleInfo.honor);
		if (id == -1)
		{
			return string.Empty;
		}
		string text = string.Empty;
		for (int i = 0; i <= ExlDataMgr.CompetReward.GetRowCount() - 1; i++)
		{
			int rewardId = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Id);
			ExlRow_bw rowByIndex = ExlDataMgr.CompetReward.GetRowByIndex(rewardId);
			if (rowByIndex != null && (int)rowByIndex.GetRowField(ExlField_CompetReward.CompetType) == 1 && (int)rowByIndex.GetRowField(ExlField_CompetReward.LvMax) == id)
			{
				int rewardNum = int.Parse(rowByIndex.GetRowField(ExlField_CompetReward.Reward_1_1).ToString());
				text = text + ExlDataMgr.GetText(3005) + "*[cc8c14]" + rewardNum + "[-]";
			}
		}
		return text;
	}
	void DrawgoBt()
	{
		GameSendMsg.DailyAward_bw(3);
	}
	/// <summary>
	/// 0 means the reward can be claimed (enabled), 1 means it was claimed (disabled with other
	/// text), and any other value disables the button.
	/// </summary>
	void BtnValue(int keyValue)
	{
		if (keyValue == 0)
		{
			_BtnRewardLab.text = Game.GetText(9424).ToString();
			_BtnReward.enable = true;
		}
		else if (keyValue == 1)
		{
			_BtnRewardLab.text = Game.GetText(3404).ToString();
			_BtnReward.enable = false;
		}
		else
		{
			_BtnRewardLab.text = Game.GetText(9424).ToString();
			_BtnReward.enable = false;
		}
	}

	/// <summary>
	/// 按钮是否可按
	/// </summary>
	public	void	RewardBtnState ( int preaward, List<socket_struct.StructKeyValue> curaward, List<socket_struct.StructReward> awardtype, int arenarank )
	{
		if (preaward == 0)
		{
			return;
		}
		foreach(socket_struct.StructKeyValue current in curaward)
		{
			int key = (int)current.key;
			int value = (int)current.value;
			if (key == 3)
			{
				BtnValue(value);
			}
		}
		if (preaward > 0)
		{
			string text = string.Empty;
			string title = string.Empty;
			if (preaward == 3)
			{

				string bmText = ExlDataMgr.GetText(6010);

				string name = ExlField_Title.GetTitle(Game.ClientRoleInfo.honor);

				title = ExlDataMgr.GetText(9120);

				text = string.Format(bmText, name, RewardList.BuildStrByPBAward(awardtype));
			}
			AutoMessageBox autoMessageBox = new AutoMessageBox();
			autoMessageBox.Show(text, title, gameObject, gameObject, -500);
		}
	}
}
