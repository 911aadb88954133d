/*
 * Most handlers here take one server Message_bw, deserialize its body with DeSerializeProtocol
 * into a socket_struct type, and pass the fields to a game manager or a Game.Monitor…
 * notification. The multi-player copy transmit handlers instead convert the raw body buffer into
 * an UnSafe…_bw struct through UnSafeStructConverter. Shared client state lives on Game and
 * Game.Instance: the per-copy daily count list, CurSceneAttrInfo, PlayerInfoList and
 * NetHallPlayerInfoList. Many battle-time handlers call GetBattleMgr() first and drop the message
 * when it returns null. The error-code handler routes a numeric code through popups, loading
 * close, special cases and a text-table lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public partial class GameProcessMsg : IGameProcess_bw
{
    #region 活动副本开启次数
    /// <summary>
    /// Merges the server's per-copy counts into Game.Instance._HeroCopyCountInfoList, matched by
    /// copyId. An existing entry gets both leftCount and buyCount overwritten, and an unknown
    /// copyId is appended. The list is shared with CopyDailyCountProcessMsg_bw, which updates only
    /// leftCount.
    /// </summary>
    private void HighActiveCopyCountMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructCopyDayCount resp = message.DeSerializeProtocol<socket_struct.S2CStructCopyDayCount>();

        // When copy_day_count is null nothing changes and no monitor fires.
        if (resp.copy_day_count != null)
        {
            // The list is created lazily on first use, so either count handler may be the one that
            // creates it.
            if (Game.Instance._HeroCopyCountInfoList == null)
            {
                Game.Instance._HeroCopyCountInfoList = new List<socket_struct.S2CStructCount>();
            }

            foreach (socket_struct.S2CStructCount info in resp.copy_day_count)
            {
                // Entries with a copyId of zero or below are skipped entirely.
                if (info.copyId > 0)
                {
                    bool bContain = false;
                    // A linear search over the stored list. Example: the list holds copyId 3 with
                    // leftCount 5, and the message carries copyId 3 with leftCount 2 and buyCount
                    // 1. The stored entry becomes 2/1 and nothing is appended. A copyId repeated
                    // later in the same message updates the entry appended earlier in this loop.
                    foreach (socket_struct.S2CStructCount count in Game.Instance._HeroCopyCountInfoList)
                    {
                        if (info.copyId == count.copyId)
                        {
                            count.leftCount = info.leftCount;
                            count.buyCount = info.buyCount;
                            bContain = true;
                            break;
                        }
                    }
                    if (!bContain)
                    {
                        // The message's own object is stored in the list, not a new one.
                        Game.Instance._HeroCopyCountInfoList.Add(info);
                    }
                }
            }
            // Fires once after the whole merge, even if every incoming entry was skipped.
            Game.MonitorHighActiveCopyDayCount_bw();
        }

    }
    #endregion

    #region 副本开启次数
    /// <summary>
    /// Same merge as HighActiveCopyCountMsg_bw, but existing entries get only leftCount, so their
    /// stored buyCount is kept. A newly appended entry keeps whatever buyCount the message carried.
    /// </summary>
    private void CopyDailyCountProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructCopyDayCount resp = message.DeSerializeProtocol<socket_struct.S2CStructCopyDayCount>();
        if (resp.copy_day_count != null)
        {
            if (Game.Instance._HeroCopyCountInfoList == null)
            {
                Game.Instance._HeroCopyCountInfoList = new List<socket_struct.S2CStructCount>();
            }

            foreach (socket_struct.S2CStructCount info in resp.copy_day_count)
            {
                if (info.copyId > 0)
                {
                    bool bContain = false;
                    foreach (socket_struct.S2CStructCount count in Game.Instance._HeroCopyCountInfoList)
                    {
                        if (info.copyId == count.copyId)
                        {
                            count.leftCount = info.leftCount;
                            bContain = true;
                            break;
                        }
                    }
                    if (!bContain)
                    {
                        Game.Instance._HeroCopyCountInfoList.Add(info);
                    }
                }
            }
            // This handler fires the hero-copy monitor rather than the high-active one.
            Game.MonitorHeroCopyDayCount_bw();
        }

    }
    #endregion

    #region 角色退出游戏
    /// <summary>
    /// The message body is not read; only the logout monitor is raised.
    /// </summary>
    private void RoleLogOutProcessMsg_bw(Message_bw message)
    {
        Game.MonitorLogoutGame_bw();
    }
    #endregion

    #region 副本关卡通过
    /// <summary>
    /// Stores a copy-pass result on Game.CurSceneAttrInfo and notifies the guide and battle system.
    /// </summary>
    private void CopyOutProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructCopyPassed resp = message.DeSerializeProtocol<socket_struct.S2CStructCopyPassed>();
        // The guide and battle-system calls need pass_copy_info. The reward fields below are
        // written whether or not it is present.
        if (resp.pass_copy_info != null)//处理翅膀教学数据
        {
            Game.GuideMgr.OnScenePassed(resp.pass_copy_info.copy_id, resp.copyRewards);
            Game.BattleSysMgr.CopyPassedHandler(resp.pass_copy_info);
        }

        // The reward list is stored even when null; the null check below only logs.
        Game.CurSceneAttrInfo.AwardList = resp.copyRewards;

        if (Game.CurSceneAttrInfo.AwardList == null)
        {
            Debug.Log("CopyPassedAward is null");
        }
        // is_reward and extra are copied as they arrive, with no validation.
        Game.CurSceneAttrInfo.IfBattleAward = resp.is_reward;
        Game.CurSceneAttrInfo.BattleAdd = resp.extra;
    }
    #endregion

    #region 任务更新
    /// <summary>
    /// Each quest handler below reads one int from StructInt and passes resp.value straight to the
    /// matching QuestMgr call.
    /// </summary>
    private void MissionGetProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructInt resp = message.DeSerializeProtocol<socket_struct.StructInt>();
        Game.QuestMgr.AcceptQuestDelegate(resp.value);
    }

    private void MissionDeliverProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructInt resp = message.DeSerializeProtocol<socket_struct.StructInt>();
        Game.QuestMgr.FinishQuestDelegate(resp.value);
    }
    private void DailyMissionAbandonProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructInt resp = message.DeSerializeProtocol<socket_struct.StructInt>();
        Game.QuestMgr.GiveUpDailyQuestHandler_bw(resp.value);
    }

    private void DailyMissionDeliverProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructInt resp = message.DeSerializeProtocol<socket_struct.StructInt>();
        // QuestMgr records the finished daily quest before MissionDailyGiveUp_bw runs, so that
        // call sees the updated quest state.
        Game.QuestMgr.OnFinishedDailyQuest(resp.value);

        Game.MissionDailyGiveUp_bw();
    }

    private void DailyMissionRefreshProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructMissionState resp = message.DeSerializeProtocol<socket_struct.StructMissionState>();
        // Passes mission_id, state and level together so QuestMgr can refresh one daily quest in a
        // single call.
        Game.QuestMgr.OnRefreshDailyQuest(resp.mission_id, resp.state, resp.level);

    }

    private void DailyMissionGetProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructDailyMission resp = message.DeSerializeProtocol<socket_struct.S2CStructDailyMission>();
        Game.QuestMgr.GetDailyQuestEvt(resp.mission);
    }

    private void RoleTitleNameProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructPlayerInfo resp = message.DeSerializeProtocol<socket_struct.StructPlayerInfo>();
        // Forwards the honor value of the given role_id to the city prestige monitor. Only role_id
        // and honor are read from the player info.
        Game.MonitorUpdateCityPrestige_bw(resp.role_id, resp.honor);
    }

    private void RoleLevelUpProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructPlayerInfo resp = message.DeSerializeProtocol<socket_struct.StructPlayerInfo>();
        // Same pattern as the title handler, forwarding role_level instead of honor.
        Game.MonitorUpdateCityLevel_bw(resp.role_id, resp.role_level);
    }

    private void MissionRequireProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructMissionData resp = message.DeSerializeProtocol<socket_struct.S2CStructMissionData>();
        // QuestMgr takes the new requirements first, so both monitors raised afterwards see
        // updated data.
        Game.QuestMgr.QuestFactorHandler_bw(resp.missionRequires);
        Game.MonitorUpdateCondition_bw();
        Game.MonitorFinishDailyQuest_bw();
    }

    private void MissionStateProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructMissions resp = message.DeSerializeProtocol<socket_struct.S2CStructMissions>();
        // Quest states are refreshed before the daily-finish monitor fires, for the same ordering
        // reason as MissionRequireProcessMsg_bw.
        Game.QuestMgr.RefeshQuestStateHandler_bw(resp.missions);
        Game.MonitorFinishDailyQuest_bw();
    }
    #endregion

    #region 错误信息
    /// <summary>
    /// Checks run in a fixed order. A code1 match shows a shortfall popup and returns. A code2
    /// match opens the pay reminder and returns if the UI root exists. A code3 match closes
    /// LittleLoading but continues. Three codes are then handled specially. Any other code is
    /// looked up in the text table and shown as a prompt.
    /// </summary>
    private void ErrorCodeProcessMsg_bw(Message_bw message)
    {
        // Each of these four codes maps to its own text and Game.Error… call, passed the fixed
        // numbers 1 to 4.
        int[] code1 = { (int)GameError_bw.gError_Alert_Game_DecreaseGold, (int)GameError_bw.gError_Alert_Game_DecreaseMilitaryScore, (int)GameError_bw.gError_Alert_Game_DecreaseFeatCoin, (int)GameError_bw.gError_Alert_Game_DecreaseFeat };
        int[] code2 = { (int)GameError_bw.gError_Alert_Trade_Try_AddGold, (int)GameError_bw.gError_Alert_Game_Is_Lack };//元宝不足弹出充值
        // Codes that close the loading indicator before further handling; the list only triggers
        // LittleLoading.Close.
        int[] code3 = { -100, -200, -100001, -201, -202, -500, -10001, -10002, -10005, -10006, -10008, -10009, -10012, -10014, -10015, -10018, -10019, -20002,
                                    -100002, -100003, -100004, -100006, -100008, -100010, -100012, -100015, -510001, -510002, -99999999, -25200, -1447, -613101, -613102 };
        socket_struct.S2CStructErrorCode resp = message.DeSerializeProtocol<socket_struct.S2CStructErrorCode>();
        // Any match in code1 returns after its popup, so none of the later steps run for these
        // codes.
        foreach (int value in code1)
        {
            if (resp.code == value)
            {
                if (resp.code == (int)GameError_bw.gError_Alert_Game_DecreaseGold)
                {
                    string text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9526).ToString();
                    Game.ErrorGoldNot(1, text);
                }
                if (resp.code == (int)GameError_bw.gError_Alert_Game_DecreaseMilitaryScore)
                {
                    string text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9550).ToString();
                    Game.ErrorExploitNot(2, text);
                }
                if (resp.code == (int)GameError_bw.gError_Alert_Game_DecreaseFeatCoin)
                {
                    string text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9551).ToString();
                    Game.ErrorFinestoneNot(3, text);
                }
                if (resp.code == (int)GameError_bw.gError_Alert_Game_DecreaseFeat)
                {
                    string text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9552).ToString();
                    Game.ErrorChipNot(4, text);
                }
                return;
            }

        }

        // If "UI Root (2D)" is not found there is no return. The code then falls through to the
        // code3 scan and the text-table lookup.
        foreach (int value in code2)//跳转充值
        {
            if (resp.code == value)
            {
                GameObject uiRoot = GameObject.Find("UI Root (2D)");
                if (uiRoot != null)
                {
                    // The PayRemind prefab is loaded from Resources and added as a child of the UI
                    // root. Its local z is then set to -100.
                    GameObject obj = Resources.Load("PrefabN/UI/PayRemind") as GameObject;
                    GameObject gameObject = NGUITools.AddChild(uiRoot, obj);
                    Vector3 pos = gameObject.transform.localPosition;
                    pos.z = -100;
                    gameObject.transform.localPosition = pos;
                    return;
                }
            }
        }
        // The loop breaks at the first match and only closes the loading indicator; handling
        // continues below.
        for (int i = 0; i < code3.Length; i++)
        {
            if (code3[i] == resp.code)
            {
                LittleLoading.Close();
                break;
            }
        }
        // This code returns with no prompt, after any loading close above.
        if (resp.code == -100004)//屏蔽字判断
        {
            return;
        }
        else if (resp.code == -100002) //交易正在进行中
        {
            // This code shows a message box built from the code itself instead of going through
            // the text-table prompt.
            Game.CreatMessBox_bw(resp.code);
            return;
        }
        else if (resp.code == -100001) //登录密码有误
        {
            // Returns the client to the login state. CurStatus becomes GC_Login and
            // _IsChangeAccount is set before BattleGameStart_bw is called.
            Game.Instance.CurStatus = GameClientStatus_bw.GC_Login;
            Game.Instance._IsChangeAccount = true;
            Global.Instance.BattleGameStart_bw();
            return;
        }


        // The error code is used directly as the text-table row index. A code with no row returns
        // silently.
        ExlRow_bw row = ExlDataMgr.Text.GetRowByIndex(resp.code);
        if (row == null)
        {
            return;
        }

        List<string> args = resp.arguments;

        string tipInfo = (string)row.GetRowField(ExlField_Text.m_nText);
        // Server arguments fill the {0}, {1} … placeholders of the row text. Example: row text
        // "Need {0} gold" with arguments ["50"] gives "Need 50 gold".
        if ((args != null) && (args.Count > 0))//填充原文本中的{}数据
        {
            string orgTxt = (string)row.GetRowField(ExlField_Text.m_nText);
            tipInfo = String.Format(orgTxt, args.ToArray());
        }
        int priority = (int)row.GetRowField(ExlField_Text.m_nPriority);
        int color = (int)row.GetRowField(ExlField_Text.m_nColor);
        // Reached when the row's text field is null. The fallback text is the GameError_bw name of
        // the code, or the bare number for an undefined enum value, shown both in the prompt
        // centre and as a unique system text.
        if (tipInfo == null)//没有配置的错误码
        {
            tipInfo = String.Format("{0}", (GameError_bw)resp.code);
            Game.MonitorPromptCenter_bw(0, tipInfo, color);
            Game.ShowUniqueSysTxt_bw(tipInfo, 2);
        }
        else
        {
            Debug.Log("code=" + resp.code);
            // The code is reused as a GCGameText_bw id for ShowSystemText, and the formatted text
            // goes to the prompt centre with the row's colour.
            Game.ShowSystemText((GCGameText_bw)resp.code, args.ToArray());
            Game.MonitorPromptCenter_bw(0, tipInfo, color);
        }
    }
    #endregion

    #region 广播消息
    private void BroadcastNoticeProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructString resp = message.DeSerializeProtocol<socket_struct.StructString>();

        // The notice text is forwarded together with the message id, so the monitor can tell
        // notice kinds apart.
        Game.MonitorGameMasterNotify_bw(resp.value, message.MessageId);
    }
    #endregion

    #region 心跳处理
    private void PingValueProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPingTimeResp resp = message.DeSerializeProtocol<socket_struct.S2CStructPingTimeResp>();
        // Both timestamps from the ping reply go to the ping monitor, which works out the timing
        // from them.
        Game.MonitorPingServerProcess_bw(resp.client_time, resp.server_time);
    }
    #endregion

    #region PVP
    private void PVPOpenRoomProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructKeyValue resp = message.DeSerializeProtocol<socket_struct.StructKeyValue>();
        // The value field is passed first and the key second, and both are narrowed to int.
        Game.BattleVSPlayer.DoCreatedRoom((int)resp.value, (int)resp.key);
    }
    private void PVPFastEnterRoomProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvpRoomEnterDirect resp = message.DeSerializeProtocol<socket_struct.S2CStructPvpRoomEnterDirect>();
        Game.BattleVSPlayer.DoQuickJoinRoom(resp.pvp_room, resp.players);
    }

    private void PVPEnterRoomProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvpRoomPlayerInfos resp = message.DeSerializeProtocol<socket_struct.S2CStructPvpRoomPlayerInfos>();
        Game.BattleVSPlayer.DoRoomPlayers(resp.players, resp.room_size, resp.room_id);
    }

    private void PVPQuitRoomProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvpOutRoom resp = message.DeSerializeProtocol<socket_struct.S2CStructPvpOutRoom>();
        Game.BattleVSPlayer.DoLeaveRoom(resp.role_id, resp.owner_id);
    }

    private void PVPKickRoleOutProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();
        Game.BattleVSPlayer.DoRemovePlayer(resp.value);
    }

    /// <summary>
    /// Starting a PVP fight first rebuilds Game.PlayerInfoList from the local room slots, then
    /// reads the scene id and loads the battle scene.
    /// </summary>
    private void PVPStartFightProcessMsg_bw(Message_bw message)
    {
        Game.PlayerInfoList.Clear();
        // Four room slots, 0 to 3, are scanned. Empty slots and roles without _PlayerAttr are
        // skipped, so the list can hold fewer than four entries.
        for (int i = 0; i < 4; i++)
        {
            PVPRoleCard_bw role = Game.BattleVSPlayer.FindPvpRole(i);
            if (role != null && role._PlayerAttr != null)
            {
                Game.PlayerInfoList.Add(role._PlayerAttr);
            }
        }

        socket_struct.StructInt resp = message.DeSerializeProtocol<socket_struct.StructInt>();
        Game.CurSceneAttrInfo.ID = resp.value;
        // A non-positive scene id falls back to 1001. Example: value 0 gives ID 1001, while value
        // 2005 is kept.
        if (Game.CurSceneAttrInfo.ID <= 0)
        {
            Game.CurSceneAttrInfo.ID = 1001;
        }
        // BattleType is set before the async load so it is already in place when the scene starts.
        Game.CurSceneAttrInfo.BattleType = 2;
        Game.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_Pvplayer);
    }

    /// <summary>
    /// Entering a town resets the hall player list to the server's list and records the town id and
    /// spawn position.
    /// </summary>
    private void HandleS2CCityEnter(Message_bw message)
    {
        if (Game.NetHallPlayerInfoList.Count > 0)
        {
            Game.NetHallPlayerInfoList.Clear();
        }
        socket_struct.S2CStructTownEnter resp = message.DeSerializeProtocol<socket_struct.S2CStructTownEnter>();
        Game._CurGameCityID = resp.town_id;
        Game._RolePos = new Vector3(resp.location.x, resp.location.y, resp.location.z);
        // The list is filled in the server's order with no duplicate check.
        foreach (socket_struct.StructPlayerInfo player in resp.players)
        {
            Game.NetHallPlayerInfoList.Add(player);
        }

        // At role level 1 no GameCity load is started here, though the city-enter monitor below
        // still fires.
        if (Game.ClientRoleInfo.role_level > 1) {
            Game.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
        }
        Game.MonitorCityEnter_bw();
    }

    private void TownEnterNotifyProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructTownEnterNotify resp = message.DeSerializeProtocol<socket_struct.S2CStructTownEnterNotify>();

        // The newcomer is appended without a duplicate check, so a repeated notify adds the same
        // player twice.
        Game.NetHallPlayerInfoList.Add(resp.player_attr);
        Game.MonitorCityEnterNotify_bw();
    }

    private void TownQuitNotifyProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructTownQuitNotify resp = message.DeSerializeProtocol<socket_struct.S2CStructTownQuitNotify>();

        // Only the role id is passed on; removing the player from the hall list is left to the
        // monitor.
        Game.MonitorCityQuit_bw(resp.role_id);
    }

    private void PVPRoomListProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPVPRoomList resp = message.DeSerializeProtocol<socket_struct.S2CStructPVPRoomList>();

        // The page index and its rooms are forwarded together so the room list can be refreshed
        // for that page.
        Game.BattleVSPlayer.DoRefreshRoomList(resp.index, resp.rooms);
    }

    private void PVPMovePlaceProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvpMovePlace resp = message.DeSerializeProtocol<socket_struct.S2CStructPvpMovePlace>();

        Game.BattleVSPlayer.DoChangeRoomPositon(resp.player, resp.place);

    }

    private void PVPDoReadyedPlaceProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();

        // The ready and unready handlers differ only in this flag, true here and false below, for
        // the role id in resp.value.
        Game.BattleVSPlayer.DoPlayerPrepared(true, resp.value);

    }

    private void PVPDoUnReadyedPlaceProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructLong resp = message.DeSerializeProtocol<socket_struct.StructLong>();

        Game.BattleVSPlayer.DoPlayerPrepared(false, resp.value);

    }

    private void PVPLoadGamePlaceProcessMsg_bw(Message_bw message)
    {
        // No battle manager means the message is ignored, and the body is not even deserialized.
        if (GetBattleMgr() == null)
        {
            return;
        }

        socket_struct.StructInt resp = message.DeSerializeProtocol<socket_struct.StructInt>();

        GetBattleMgr().BattleVSPlayerPlay_bw(resp.value);

        Game.MonitorEnterBattleVSPlayer_bw();
    }

    /// <summary>
    /// Handles a PVP death report in two cases. If there is no battle manager and the dead role is
    /// the local player, the client resets BattleType to 0 and loads BattlePlayerUI. Otherwise,
    /// removal happens only with dead_type 2 and a live battle manager.
    /// </summary>
    private void PVPRoleDeadPlaceProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvpPlayerDead resp = message.DeSerializeProtocol<socket_struct.S2CStructPvpPlayerDead>();
        // When there is no battle manager and another role died, neither branch runs.
        if (GetBattleMgr() == null && resp.role_id == Game.ClientRoleInfo.role_id)
        {
            Game.CurSceneAttrInfo.BattleType = 0;
            Game.NextScene = "BattlePlayerUI";
            Game.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_PvplayerUI);
            return;
        }
        if (resp.dead_type == 2 && GetBattleMgr() != null)//移除死亡
        {
            ActorObjectPojo_bw pojo = GetBattleMgr().GetActorObject_bw(resp.role_id);
            if (pojo != null)
            {
                // A Target of 1 removes the actor from the enemy side; any other value removes it
                // from the friendly side. Its info UI is removed in both cases.
                if (pojo._commonAttackMgr.Target == 1)
                {
                    GetBattleMgr().BattleRmEnemy_bw(resp.role_id, true);
                }
                else
                {
                    GetBattleMgr().BattleRmFriend_bw(resp.role_id, true);
                }
                GetBattleMgr().RmPlayerInfoUI_bw(resp.role_id);
            }
        }
    }

    private void PVPCancelLoadPlaceProcessMsg_bw(Message_bw message)
    {
        // The body is not read; the battle scene is exited through the BattleMgr_bw singleton
        // rather than GetBattleMgr().
        BattleMgr_bw.Instance.ExitBattleScene_bw();
    }

    private void PVEMoreCancelLoadPlaceProcessMsg_bw(Message_bw message)
    {
        MessageBox tishi = new MessageBox();
        GameObject tishiparent = null;
        // The box is shown only when "Tishi_center" exists, and it is parented to
        // "DisconnectParent". Its single button exits the battle scene.
        if (GameObject.Find("Tishi_center") != null)
        {
            tishiparent = GameObject.Find("DisconnectParent");
            tishi.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9597), tishiparent, delegate()
            {
                BattleMgr_bw.Instance.ExitBattleScene_bw();
            }, -99999);
        }
    }

    private void PVPEndGamePlaceProcessMsg_bw(Message_bw message)
    {
        // Without a battle manager the end-of-game result is dropped.
        if (GetBattleMgr() == null)
        {
            return;
        }

        socket_struct.S2CStructRoomPvpGameEnd resp = message.DeSerializeProtocol<socket_struct.S2CStructRoomPvpGameEnd>();

        GetBattleMgr().BattleVSPlayerGameEnd_bw(resp.win, resp.rewards);

    }

    private void PVPTimeEndPlaceProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        // The time-out carries no payload; it only notifies the battle manager.
        GetBattleMgr().BattleVSPlayerTimeEnd_bw();

    }

    private void PVPGainRewardPlaceProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvpRewards resp = message.DeSerializeProtocol<socket_struct.S2CStructPvpRewards>();

        // The reward's type and two arguments are forwarded unchanged for the PVP room to handle.
        Game.BattleVSPlayer.DoGainPresent(resp.reward.type, resp.reward.arg1, resp.reward.arg2);

    }
    private void PVPCountProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructInt resp = message.DeSerializeProtocol<socket_struct.StructInt>();

        // The new remaining PVP count replaces the old one through BattleVSPlayer.
        Game.BattleVSPlayer.DoChangePVPLeftCount(resp.value);
    }

    #endregion

    #region PVAI
    private void PVAIInitProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvaiInit resp = message.DeSerializeProtocol<socket_struct.S2CStructPvaiInit>();
        // The arena opponent list is passed whole to BattleVSPlayer to start the arena view.
        Game.BattleVSPlayer.DoStartArena(resp.opponents);
    }

    private void PVAILogContentProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvaiLog resp = message.DeSerializeProtocol<socket_struct.S2CStructPvaiLog>();
        // Arena log entries are forwarded whole for display.
        Game.BattleVSPlayer.DoArenaRecord(resp.pvaiLogs);
    }

    private void PVAIEndProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvaiEnd info = message.DeSerializeProtocol<socket_struct.S2CStructPvaiEnd>();
        // The whole end structure is passed on, not individual fields.
        Game.BattleVSPlayer.DoOverOfArena(info);
    }

    private void PVAIAttackerProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPvaiAttacker info = message.DeSerializeProtocol<socket_struct.S2CStructPvaiAttacker>();
        // The attacker's name and id become the revenge target.
        Game.PVAIRevengeMgr.DoGetRevengeTarget(info.attacker_name, info.attacker_id);
    }

    private void PVAIBeginProcessMsg_bw(Message_bw message)
    {
        // PlayerInfoList is replaced by the server's list rather than rebuilt from room slots as
        // in PVPStartFightProcessMsg_bw. The scene id comes from BattleSysMgr.PvpCopyId_bw.
        socket_struct.S2CStructPlayerAttrs resp = message.DeSerializeProtocol<socket_struct.S2CStructPlayerAttrs>();
        Game.PlayerInfoList = resp.player_attrs;
        Game.CurSceneAttrInfo.ID = Game.BattleSysMgr.PvpCopyId_bw();
        // The monitor is raised after the async load is requested, not after it finishes.
        Game.CurSceneAttrInfo.BattleType = 3;
        Game.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_PvplayerAsync);
        Game.MonitorEnterBattleVSPlayerAsync_bw();
    }

    private void ChallengeAIBeginProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPlayerAttrs resp = message.DeSerializeProtocol<socket_struct.S2CStructPlayerAttrs>();
        Game.PlayerInfoList = resp.player_attrs;
        Game.CurSceneAttrInfo.ID = Game.BattleSysMgr.PvpCopyId_bw();
        // Same setup as PVAIBeginProcessMsg_bw but with BattleType 5 and the E_CS_CHALLENGAI
        // status, and no monitor is raised.
        Game.CurSceneAttrInfo.BattleType = 5;
        Game.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.E_CS_CHALLENGAI);
    }
    #endregion

    #region 角色培养
    private void HandleSpriteTrainingResp_Attribute(Message_bw message)
    {
        socket_struct.StructRoleTraining resp = message.DeSerializeProtocol<socket_struct.StructRoleTraining>();
        // The false flag marks this path; the save handler below passes true and calls
        // SetTrainingValue_save instead.
        Game.AttrMgr.SetTrainingValue(resp, false);
        Game.MonitorUpdateAttrData_bw(resp, false);
    }

    private void RoleTrainingSaveProcessMsg_bw(Message_bw message)
    {
        socket_struct.StructRoleTraining resp = message.DeSerializeProtocol<socket_struct.StructRoleTraining>();
        // The flag passed here matches the one given to the monitor, so listeners can tell a save
        // from a non-save update.
        Game.AttrMgr.SetTrainingValue_save(resp, true);
        Game.MonitorUpdateAttrData_bw(resp, true);
    }
    #endregion

    #region 生命石
    private void LifeStoneSuccess_bw(Message_bw message)
    {
        // The body is not read; only the success notice is raised.
        Game.AchLifeStoneSuccess_bw();
    }
    /// <summary>
    /// 第一次打开
    /// </summary>
    private void LiftStoneProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructlifeStoneFurnaces resp = message.DeSerializeProtocol<socket_struct.S2CStructlifeStoneFurnaces>();
        // Init receives the furnaces and temporary stones. The monitor then gets a null change and
        // the NONE operation, since nothing was changed by the player.
        Game.AngelMgr.Init(resp.furnaces, resp.temp_stones);
        Game.MonitorUpdateGodGold_bw(null, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);
    }

    private void LiftStoneSellProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructLifeStoneResp resp = message.DeSerializeProtocol<socket_struct.S2CStructLifeStoneResp>();
        // Sell and pick-up both reload all furnace data from the response. They then pass the
        // change and their own operation value so the listener knows which action produced it.
        Game.AngelMgr.InitData_bw(resp.furnace.furnaces, resp.furnace.temp_stones);
        Game.MonitorUpdateGodGold_bw(resp.change, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_SELL);
    }

    private void LiftStonePickUpProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructLifeStoneResp resp = message.DeSerializeProtocol<socket_struct.S2CStructLifeStoneResp>();
        Game.AngelMgr.InitData_bw(resp.furnace.furnaces, resp.furnace.temp_stones);
        Game.MonitorUpdateGodGold_bw(resp.change, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_PICKUP);
    }

    private void LiftStonePutOnProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructLifeStoneEquip resp = message.DeSerializeProtocol<socket_struct.S2CStructLifeStoneEquip>();
        // Only the equipped stones are reloaded, followed by the equip monitor.
        Game.AngelMgr.InitEquipAlchemyData_bw(resp.lifestone_equips);
        Game.MonitorUpdateGodGoldEquip_bw();
    }

    private void LiftStoneMixProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructLifeStoneMerge resp = message.DeSerializeProtocol<socket_struct.S2CStructLifeStoneMerge>();

        // The merge response goes straight to the monitor with no AngelMgr update here.
        Game.MonitorMergeGodGold_bw(resp);
    }

    private void LiftStoneBatchRefineProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructLifeStoneBatchRefineResp resp = message.DeSerializeProtocol<socket_struct.S2CStructLifeStoneBatchRefineResp>();

        // Stone data is refreshed before the result is checked, so it updates whether the refine
        // succeeded or not.
        Game.AngelMgr.InitData_bw(resp.stones.furnaces, resp.stones.temp_stones);
        Game.MonitorUpdateGodGold_bw(null, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);

        // A result of 1 sends AlchemyPowerPatch_bw to the server. Any other result is shown as the
        // system text whose id equals that result.
        if (resp.result == 1)
        {
            GameSendMsg.AlchemyPowerPatch_bw();
        }
        else
        {
            Game.ShowSystemText((GCGameText_bw)resp.result);
        }
    }

    private void LiftStoneOpenEquipSizeProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructLifestoneEquipOpenSize resp = message.DeSerializeProtocol<socket_struct.S2CStructLifestoneEquipOpenSize>();

        // The new open equip size is applied before the equip monitor refreshes.
        Game.AngelMgr.AlchemyOpenSizeChange_bw(resp.equipOpenSize);
        Game.MonitorUpdateGodGoldEquip_bw();
    }
    #endregion

    #region 多人副本(大厅)(房间)
    private void PVEGetRoomListProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPveRoomList resp = message.DeSerializeProtocol<socket_struct.S2CStructPveRoomList>();

        // The multi-player room handlers below pass their whole deserialized response to the
        // matching Game.Pvemore… method.
        Game.PvemoreRoomList(resp);
    }

    private void PVECreateRoomProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPveRoomCreate resp = message.DeSerializeProtocol<socket_struct.S2CStructPveRoomCreate>();

        Game.PvemoreCreateRoom(resp);
    }

    private void PVEEnterRoomProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPveRoomEnter resp = message.DeSerializeProtocol<socket_struct.S2CStructPveRoomEnter>();

        Game.PvemoreEnterRoom(resp);
    }

    private void PVEEnterSeatProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPveEnterRoomPlace resp = message.DeSerializeProtocol<socket_struct.S2CStructPveEnterRoomPlace>();

        Game.PvemoreEnterRoomSeat(resp);
    }

    private void PVEOperateRolePlaceProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPveOperateRoomPlace resp = message.DeSerializeProtocol<socket_struct.S2CStructPveOperateRoomPlace>();

        Game.PvemoreOperateRoomSeat(resp);
    }

    private void PVEStartGameProcessMsg_bw(Message_bw message)
    {
        socket_struct.S2CStructPveRoomStart resp = message.DeSerializeProtocol<socket_struct.S2CStructPveRoomStart>();

        Game.PvemoreRoomStart(resp);
    }

    private void PVEGameLoadProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        // The multi-player start runs only while a battle manager exists.
        GetBattleMgr().BattleMultiplayerStart_bw();
    }
    #endregion

    #region 多人副本(副本传输)
    private void PVELoadCopyTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        // The raw body buffer is converted into the fixed-layout struct instead of going through
        // DeSerializeProtocol.
        UnSafeLoadScene_bw reslt = (UnSafeLoadScene_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeLoadScene_bw)); ;

        GetBattleMgr().BattleSceneDataLoad_bw(reslt.file_name);
    }

    private void PVEBeforeInitTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        UnSafeInitScene_bw reslt = (UnSafeInitScene_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeInitScene_bw)); ;

        // A scene_type of 2 adds a goods entry and passes the extra next value. Any other type
        // adds a pre-battle monster with no next value.
        if (reslt.scene_type == 2)
        {
            GetBattleMgr().AddGoodsMessage_bw(reslt.monster_id, reslt.scene, reslt.role_id, new Vector3(reslt.pos.x, reslt.pos.y, reslt.pos.z), reslt.out_scene, reslt.direction, reslt.scale, reslt.next);
        }
        else
        {
            GetBattleMgr().AddBattleBeforMonsterMessage_bw(reslt.monster_id, reslt.scene, reslt.role_id, new Vector3(reslt.pos.x, reslt.pos.y, reslt.pos.z), reslt.out_scene, reslt.direction, reslt.scale);
        }
    }

    private void PVECrossTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        UnSafeAddCross_bw reslt = (UnSafeAddCross_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeAddCross_bw));

        // All cross fields, including the position converted to a Vector3, are handed to the
        // battle manager in one call.
        GetBattleMgr().AddBattleSceneGoods_bw(reslt.cross_id, reslt.cross, reslt.scene, new Vector3(reslt.pos.x, reslt.pos.y, reslt.pos.z), reslt.out_scene, reslt.direction, reslt.scale, reslt.number);
    }

    private void PVEClearCrossTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        UnSafeCrossClear_bw reslt = (UnSafeCrossClear_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeCrossClear_bw));

        // The cross id, cross and target_cross are passed to clear the battle goods.
        GetBattleMgr().BattleGoodsCliear_bw(reslt.cross_id, reslt.cross, reslt.target_cross);
    }

    private void PVERoleDeadTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        socket_struct.S2CStructPvePlayerDead resp = message.DeSerializeProtocol<socket_struct.S2CStructPvePlayerDead>();

        // Same removal rule as the PVP death handler, without the local-player scene change. The
        // player info is removed from _leftPlayerInfoPanel.
        if (resp.dead_type == 2)//移除死亡
        {
            ActorObjectPojo_bw pojo = GetBattleMgr().GetActorObject_bw(resp.role_id);
            if (pojo != null)
            {
                if (pojo._commonAttackMgr.Target == 1)
                {
                    GetBattleMgr().BattleRmEnemy_bw(resp.role_id, true);
                }
                else
                {
                    GetBattleMgr().BattleRmFriend_bw(resp.role_id, true);
                }
                GetBattleMgr().RmPlayerInfoUI_bw(resp.role_id, GetBattleMgr()._leftPlayerInfoPanel);
            }
        }
    }

    private void PVERGameCopyMainAIProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        socket_struct.S2CStructPveGameCopyMainAi resp = message.DeSerializeProtocol<socket_struct.S2CStructPveGameCopyMainAi>();

        // main_ai and curr_order are forwarded together to drive the multi-player copy's main AI.
        GetBattleMgr().BattleMultiplayerMainAi_bw(resp.main_ai, resp.curr_order);
    }
    private void PVERInitCopyTransmitProcessMsg_bw(Message_bw message)
    {
        if (GetBattleMgr() == null)
        {
            return;
        }

        UnSafeInitGame_bw reslt = (UnSafeInitGame_bw)UnSafeStructConverter.ToStuct(message.MessageBody.GetBuffer(), typeof(UnSafeInitGame_bw));
        // A negative scene value is ignored; zero and above start that scene order.
        if (reslt.scene >= 0)
            GetBattleMgr().BattleSceneOrderBegin_bw(reslt.scene);
    }
    #endregion
}
