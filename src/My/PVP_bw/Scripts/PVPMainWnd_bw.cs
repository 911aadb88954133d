/*
 * Parent window that switches between the hall and room views and forwards server PvP events to
 * them. Awake subscribes the hall, the room and this class's own handler to BattleVSPlayer events,
 * and OnDestroy removes the same handlers. The disconnect handler follows OnEnable and OnDisable
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class PVPMainWnd_bw : MonoBehaviour
{
    public GameObject _HallWnd;
    public PVPHallWnd_bw _Hall;

    public GameObject _SingleRoomWnd;
    public PVPRoomWnd_bw _Room;

    public UIImageButton _Close;

    /// <summary>
    /// Going back to the hall also tells the server to quit the game, so any room is left. Start
    /// uses this to set the opening state.
    /// </summary>
    public	void	ShowHallWnd_bw ()
    {
        _HallWnd.SetActiveRecursively(true);
        _SingleRoomWnd.SetActiveRecursively(false);

        GameSendMsg.PvpGameQuit_bw();
    }

    public	void	ShowRoomWnd_bw ()
    {
        // Toggles each window only when its state differs.
        if (_HallWnd.activeSelf)
        {
            _HallWnd.SetActiveRecursively(false);
        }
        if (!_SingleRoomWnd.activeSelf)
        {
            _SingleRoomWnd.SetActiveRecursively(true);
        }
    }


    /// <summary>
    /// Quick entry needs a free bag slot and PvP count left today; otherwise a system message is
    /// shown and nothing is sent.
    /// </summary>
    public void PVPCallToServerFastEnter_bw()
    {
        ClientContainerObj_bw pAndLimitationBag = Game.StockTake.GetPlayerBag_bw(0);
        if (pAndLimitationBag.GetEmptySlotNum_bw() == 0)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_2104);
            return;
        }

        int newCount = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_PvP);
        if (newCount > 0)
        {
            GameSendMsg.PvpRoomEnterDirect_bw();
        }
        else
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_4042);
            return;
        }
    }

    public void CallToServerLeavePvp_bw()
    {
        GameSendMsg.PvpGameQuit_bw();
    }

    public void PVPCallToAddCount_bw()
    {
        GameSendMsg.PvpCountAddition_bw();
    }

    /// <summary>
    /// Sends ready or cancel depending on the current ready flag.
    /// </summary>
    public void CallToServerReady_bw()
    {
        if (Game.BattleVSPlayer.Ready_bw)
        {
            GameSendMsg.PvpPlayerReadyCanle_bw();
        }
        else
        {
            GameSendMsg.PvpPlayerReady_bw();
        }
    }

    public void CallToServerUnReady_bw()
    {
        GameSendMsg.PvpPlayerReadyCanle_bw();
    }

    public void CallToServerStartPvp_bw()
    {
        GameSendMsg.PvpGameStart_bw();
    }
    void Awake()
    {
        // _Hall and _Room must be assigned before Awake. Subscribing here lets them receive events
        // while their own objects are inactive.
        Singleton<Game>.Instance.GetDailyAwardEvt += _Hall.RewardBtnState;
        //when pvpcount update
        Game.BattleVSPlayer.ChangePVPLeftCount += _Hall.OnPvpCountChanged_bw;
        //refresh roomlist items
        Game.BattleVSPlayer.RefreshRoomList += _Hall.OnRoomList_bw;

        Game.BattleVSPlayer.CreatedRoom += _Room.OnRoomCreated_bw;
        Game.BattleVSPlayer.QuickJoinRoom += _Hall.OnRoomFastEntered_bw;
        Game.BattleVSPlayer.RoomPlayers += OnRoomPlayers_bw;
        Game.BattleVSPlayer.LeaveRoom += _Room.OnRoomOuted_bw;
        Game.BattleVSPlayer.ChangeRoomPositon += _Room.OnSeatMoved_bw;
        Game.BattleVSPlayer.PlayerPrepared += _Room.OnPlayerReadyed_bw;
        Game.BattleVSPlayer.RemovePlayer += _Room.OnKickRole_bw;
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.GetDailyAwardEvt -= _Hall.RewardBtnState;
        Game.BattleVSPlayer.ChangePVPLeftCount -= _Hall.OnPvpCountChanged_bw;
        //refresh roomlist items
        Game.BattleVSPlayer.RefreshRoomList -= _Hall.OnRoomList_bw;

        Game.BattleVSPlayer.CreatedRoom -= _Room.OnRoomCreated_bw;
        Game.BattleVSPlayer.QuickJoinRoom -= _Hall.OnRoomFastEntered_bw;
        Game.BattleVSPlayer.RoomPlayers -= OnRoomPlayers_bw;
        Game.BattleVSPlayer.LeaveRoom -= _Room.OnRoomOuted_bw;
        Game.BattleVSPlayer.ChangeRoomPositon -= _Room.OnSeatMoved_bw;
        Game.BattleVSPlayer.PlayerPrepared -= _Room.OnPlayerReadyed_bw;
        Game.BattleVSPlayer.RemovePlayer -= _Room.OnKickRole_bw;
        // Removed again here in case OnDisable did not run; removing a delegate that is not
        // subscribed does nothing.
        Singleton<Game>.Instance.NetDisconnectEvt -= CloseOnDisconnect_bw;
    }

    public void OnRoomPlayers_bw ( List<StructBattleRoomPlayer> players, int size, int roomId )
    {
        // Shows the room window before passing the player list on, so the room view is active when
        // it fills.
        ShowRoomWnd_bw();
        _Room.OnRoomPlayers_bw(players, size, roomId);
    }

    void Start()
    {
        Game.MonitorEnterBattleVSPlayerScene_bw();
        ShowHallWnd_bw();
    } 
    void OnEnable()
    {
        Singleton<Game>.Instance.NetDisconnectEvt += CloseOnDisconnect_bw;
    }
    void OnDisable()
    {

        Singleton<Game>.Instance.NetDisconnectEvt -= CloseOnDisconnect_bw;
    }
    void CloseOnDisconnect_bw()
    {
        // Opens the disconnect panel and then releases assets no longer referenced.
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        Resources.UnloadUnusedAssets();
    }
}
