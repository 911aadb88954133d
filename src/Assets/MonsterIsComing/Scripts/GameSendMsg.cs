/*
 * Builds client-to-server requests and hands each one to Game.ClientNetWork, one static method per
 * request, with no state of its own. Most methods pack their arguments into a socket_struct type
 * and call SendNetMessage, and requests without a body call SendNetEmptyMessage. Battle sync works
 * another way: an UnSafe*_bw struct is turned into raw bytes by UnSafeStructConverter.ToBytes and
 * sent under C2S_BATTLEROOM_BROADCAST, together with a second id that names the payload. Town
 * movement instead puts a protobuf-serialized notify inside a C2SStructBroadcast. Several methods
 * read Game singletons or managers (user id, token, current tower, egg type, team-battle land), so
 * that state must be set before they are called.
 */
using System.Collections.Generic;

using UnityEngine;



public class GameSendMsg

{
    /// <summary>
    /// The constructor does nothing, and every other member is static, so callers invoke
    /// GameSendMsg.Method(...) without creating an instance.
    /// </summary>
    public GameSendMsg()

    {
    }

    /// <summary>
    /// RewardType and RewardId are copied unchanged into timing_type and timing_id. The bool
    /// returned is SendNetMessage's own result for this send.
    /// </summary>
    public static bool GetTimingReward(int RewardType, int RewardId)

    {
        socket_struct.C2SStructTimingReward mess = new socket_struct.C2SStructTimingReward
        {
            timing_type = RewardType,
            timing_id = RewardId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TIMING_REWARD, mess);
    }
    /// <summary>
    /// Sends only the C2S_COPY_ACTIVITY_RANKING action id, so nothing the caller holds changes the
    /// request.
    /// </summary>
    public static bool GetCopyActivityRanking()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_COPY_ACTIVITY_RANKING);
    }
    /// <summary>
    /// The reward id travels as a string in StructString.value and is not checked here before
    /// sending.
    /// </summary>
    public static bool GetSnsReward(string snsRewardId)
    {
        socket_struct.StructString mess = new socket_struct.StructString
        {
            value = snsRewardId,
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_DRAW_SNS_REWARD, mess);

    }

    /// <summary>
    /// Maps actyRewardType to rewardType and actyRewardId to rewardId of
    /// C2SStructCopyActivityGetReward, then sends it as C2S_GET_COPY_ACTIVITY_REWARD.
    /// </summary>
    public static bool GetBattleActyReward(int actyRewardType, int actyRewardId)

    {
        socket_struct.C2SStructCopyActivityGetReward mess = new socket_struct.C2SStructCopyActivityGetReward
        {
            rewardType = actyRewardType,
            rewardId = actyRewardId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_COPY_ACTIVITY_REWARD, mess);
    }

    /// <summary>
    /// Claims a single compensation entry by id. GetCompenSateList below asks for the whole list,
    /// with no body.
    /// </summary>
    public static bool GetCompenSateReward(int compensateId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = compensateId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_COMPENSATE_REWARD, mess);
    }
    public static bool GetCompenSateList()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_GET_COMPENSATE_LIST);
    }

    public static bool GetShowEgg()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_SHOW_EGG);
    }

    /// <summary>
    /// The egg type is wrapped in StructInt. GetShowEgg above sends the related show request with
    /// no body.
    /// </summary>
    public static bool GetEnterEgg(int eggType)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = eggType
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ENTER_EGG, mess);
    }

    public static bool GetAchievementReward(int id)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ACHIEVE_GET_REWARD, mess);
    }

    /// <summary>
    /// The level is sent as the only value. The companion BuyGrowFund request below carries no
    /// body.
    /// </summary>
    public static bool GetFundReward(int level)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = level
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_FUND_REWARD, mess);
    }

    public static bool BuyGrowFund()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_BUY_GROW_UP_FUND);
    }

    /// <summary>
    /// Shares the C2S_CHARGE_ORDER_ID action with GetPayOrder. This variant carries the caller's
    /// order id, while GetPayOrder sends an empty string under the same id.
    /// </summary>
    public static bool SendPayOrder(string orderid)
    {
        socket_struct.StructString mess = new socket_struct.StructString
        {
            value = orderid
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_CHARGE_ORDER_ID, mess);
    }

    /// <summary>
    /// The multi-player PVE room lifecycle (enter, leave, seat, start, load, next order, relive,
    /// end, list, create) goes to the server as socket_struct requests. The _bw methods further
    /// down that use C2S_BATTLEROOM_BROADCAST relay in-battle state between room members instead.
    /// </summary>
    public static bool MutiplePveRoomEnter_bw(int roomId)

    {
        socket_struct.C2SStructPveEnterRoom mess = new socket_struct.C2SStructPveEnterRoom
        {
            room_id = roomId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_ENTER_ROOM, mess);
    }

    /// <summary>
    /// Sends the room id in C2SStructPveLeaveRoom under C2S_PVE_LEAVE_ROOM. It uses the same
    /// one-field pattern as the enter request.
    /// </summary>
    public static bool MutiplePveRoomLevel_bw(int roomId)

    {
        socket_struct.C2SStructPveLeaveRoom mess = new socket_struct.C2SStructPveLeaveRoom
        {
            room_id = roomId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_LEAVE_ROOM, mess);
    }

    /// <summary>
    /// The payload type is S2CStructPveOperateRoomPlace even though it goes out as the
    /// C2S_PVE_OPERATE_PLACE request. seatId is stored as place_id and state is passed through
    /// unchanged.
    /// </summary>
    public static bool MutiplePveRoomOperate_bw(int roomId, int seatId, int state)

    {
        socket_struct.S2CStructPveOperateRoomPlace mess = new socket_struct.S2CStructPveOperateRoomPlace
        {
            room_id = roomId,
            place_id = seatId,
            state = state
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_OPERATE_PLACE, mess);
    }

    /// <summary>
    /// Asks the server to start the room's game, with only the room id in C2SStructPveRoomBegin.
    /// </summary>
    public static bool MutiplePveRoomStart_bw(int roomId)

    {
        socket_struct.C2SStructPveRoomBegin mess = new socket_struct.C2SStructPveRoomBegin
        {
            room_id = roomId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_START_GAME, mess);
    }

    /// <summary>
    /// Reports that this client finished loading the room's copy, through C2S_PVE_GAME_LOAD.
    /// </summary>
    public static bool MutiplePveRoomCopyLoad_bw(int roomId)

    {
        socket_struct.C2SStructPveGameLoaded mess = new socket_struct.C2SStructPveGameLoaded
        {
            room_id = roomId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_GAME_LOAD, mess);
    }

    /// <summary>
    /// First of the battle-room relays. The struct is turned into bytes by
    /// UnSafeStructConverter.ToBytes and sent under C2S_BATTLEROOM_BROADCAST, and
    /// C2C_PVE_LOAD_COPY_CONFIG_TRANSMIT names the payload. Editing a relayed struct's fields
    /// therefore changes the bytes every peer reads for that id.
    /// </summary>
    public static bool MutiplePveRoomCopyConfig_bw(string sceneName)

    {
        UnSafeLoadScene_bw mess = new UnSafeLoadScene_bw
        {
            file_name = sceneName
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_LOAD_COPY_CONFIG_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// The orderId argument is written into the struct's scene field before the bytes are relayed
    /// with C2C_PVE_GAME_INIT_COPY_TRANSMIT.
    /// </summary>
    public static bool MutiplePveGameInit_bw(int orderId)

    {
        UnSafeInitGame_bw mess = new UnSafeInitGame_bw
        {
            scene = orderId
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_GAME_INIT_COPY_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// The Vector3 is copied component by component into UnSafeVector_bw, because the relayed
    /// struct holds that type and not Unity's Vector3. Field mapping: type→scene_type,
    /// id→monster_id, ssId→role_id, orderId→scene, outType→out_scene, dir→direction, nextcopy→next.
    /// </summary>
    public static bool MutiplePvePreInit_bw(int type, int id, long ssId, int orderId, Vector3 position, int outType, int dir, float scale, int nextcopy)

    {
        UnSafeInitScene_bw mess = new UnSafeInitScene_bw
        {
            pos = new UnSafeVector_bw() { x = position.x, y = position.y, z = position.z },
            scene_type = type,
            monster_id = id,
            role_id = ssId,
            scene = orderId,
            out_scene = outType,
            direction = dir,
            scale = scale,
            next = nextcopy
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_BEFORE_INIT_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// ssId goes to role_id and order to scene. The struct is relayed with
    /// C2C_PVE_GAME_SET_LEFT_TRANSMIT.
    /// </summary>
    public static bool MutiplePveLeftSet_bw(long ssId, int order)

    {
        UnSafeSetArea_bw mess = new UnSafeSetArea_bw
        {
            role_id = ssId,
            scene = order
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_GAME_SET_LEFT_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Mapping: id→cross_id, ssId→cross, orderId→scene, outType→out_scene, dir→direction,
    /// count→number. The position is copied into UnSafeVector_bw the same way as in
    /// MutiplePvePreInit_bw.
    /// </summary>
    public static bool MutiplePveGoods_bw(int id, long ssId, int orderId, Vector3 position, int outType, int dir, float scale, int count)

    {
        UnSafeAddCross_bw mess = new UnSafeAddCross_bw
        {
            cross_id = id,
            cross = ssId,
            scene = orderId,
            pos = new UnSafeVector_bw() { x = position.x, y = position.y, z = position.z },
            out_scene = outType,
            direction = dir,
            scale = scale,
            number = count
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_CROSS_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Relays a clear for one object. id→cross_id, ssId→cross, and tSsId→target_cross identifies
    /// the other party.
    /// </summary>
    public static bool MutiplePveGoodsClear_bw(int id, long ssId, long tSsId)

    {
        UnSafeCrossClear_bw mess = new UnSafeCrossClear_bw
        {
            cross_id = id,
            cross = ssId,
            target_cross = tSsId
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_CLEAR_CROSS_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Mapping: index→brush_index, ssId→role_id, modelId→id, orderId→scene, tSsId→attack_role,
    /// dir→direction, position→pos. The bytes go out with C2C_PVE_ADD_MONSTER_TRANSMIT.
    /// </summary>
    public static bool MutiplePveMonsterAddition_bw(int index, long ssId, int modelId, int orderId, long tSsId, Vector3 position, int dir)

    {
        UnSafeAddMonster_bw mess = new UnSafeAddMonster_bw
        {
            brush_index = index,
            role_id = ssId,
            scene = orderId,
            direction = dir,
            attack_role = tSsId,
            id = modelId,

            pos = new UnSafeVector_bw() { x = position.x, y = position.y, z = position.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_ADD_MONSTER_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Relays only the scene order in UnSafeGo_bw under C2C_PVE_GO_TRANSMIT.
    /// </summary>
    public static bool MutiplePveGO_bw(int order)

    {
        UnSafeGo_bw mess = new UnSafeGo_bw
        {
            scene = order
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_GO_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Unlike the relays around it, this goes to the server itself as C2S_PVE_WAIT_FOR_PLAYER_SYNC.
    /// It carries the room id, the order id and the copy id.
    /// </summary>
    public static bool MutiplePveCopyOrder_bw(int roomId, int order, int copyId)

    {
        socket_struct.C2SStructPveNextOrder mess = new socket_struct.C2SStructPveNextOrder
        {
            room_id = roomId,
            order_id = order,
            copy_id = copyId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_WAIT_FOR_PLAYER_SYNC, mess);
    }

    /// <summary>
    /// Relayed through the battle room but tagged with S2C_PVE_GAME_END_RESP rather than a C2C id.
    /// Mapping: result→state, star→level, time→use_time, deathMonster→monster_num.
    /// MutiplePveServerEnd_bw sends the server-side end request.
    /// </summary>
    public static bool MutiplePveEnd_bw(int result, int star, int time, int deathMonster)

    {
        UnSafeMultiplePVEEnd_bw mess = new UnSafeMultiplePVEEnd_bw
        {
            state = result,
            level = star,
            use_time = time,
            monster_num = deathMonster
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.S2C_PVE_GAME_END_RESP,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Relays this player's position for a copy. ssId→player_id and copyId→scene, and the Vector3
    /// is copied into UnSafeVector_bw.
    /// </summary>
    public static bool MutiplePvePlayerPosition_bw(long ssId, int copyId, Vector3 position)

    {
        UnSafePlayerPos_bw mess = new UnSafePlayerPos_bw
        {
            player_id = ssId,
            scene = copyId,
            pos = new UnSafeVector_bw() { x = position.x, y = position.y, z = position.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PVE_GAME_POSITION_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Sends C2SStructPvePlayerDeadOrRelive with result 0. MutiplePvePlayerReborn_bw sends the same
    /// struct under the same C2S_PVE_RELIVE action with result 1, so this flag is the only
    /// difference between them.
    /// </summary>
    public static bool MutiplePvePlayerDepth_bw(int roomId)

    {
        socket_struct.C2SStructPvePlayerDeadOrRelive mess = new socket_struct.C2SStructPvePlayerDeadOrRelive
        {
            room_id = roomId,
            result = 0
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_RELIVE, mess);
    }

    /// <summary>
    /// result = 1 is the relive case. It pairs with the result = 0 sent by
    /// MutiplePvePlayerDepth_bw.
    /// </summary>
    public static bool MutiplePvePlayerReborn_bw(int roomId)

    {
        socket_struct.C2SStructPvePlayerDeadOrRelive mess = new socket_struct.C2SStructPvePlayerDeadOrRelive
        {
            room_id = roomId,
            result = 1
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_RELIVE, mess);
    }

    /// <summary>
    /// The server-side end of a multi-player PVE game. It sends result, room id and gold as
    /// C2S_PVE_GAME_END.
    /// </summary>
    public static bool MutiplePveServerEnd_bw(int result, int roomId, int gold)

    {
        socket_struct.C2SStructPveGameEnd mess = new socket_struct.C2SStructPveGameEnd
        {
            result = result,
            room_id = roomId,
            gold = gold
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_GAME_END, mess);
    }

    public static bool DragonPrealGet_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_DRAGON_BALL_GET);
    }

    /// <summary>
    /// Lights one entry by id. DragonPrealGet_bw above fetches the state with an empty request.
    /// </summary>
    public static bool DragonPrealLight_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_DRAGON_BALL_LIGHT, mess);
    }

    /// <summary>
    /// Always asks for an increase of 1. The method takes no count argument.
    /// </summary>
    public static bool AlchemyBagAddition_bw()

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = 1
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ADD_LIFESTONE_BAG_SIZE, mess);
    }

    public static bool BattleTowerEnter_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TOWN_ENTER, mess);
    }

    /// <summary>
    /// iFlag is passed straight through as the hide-others value for the town view.
    /// </summary>
    public static bool GameCityPlayerHidden_bw(int iFlag)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = iFlag
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS, mess);
    }

    public static bool StaminaBuy_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_BUY_ENERGY);
    }

    /// <summary>
    /// Sends count under C2S_GOLD_APPLY_MONEY. AppleTreeAlchemyStone_bw sends the same shape under
    /// C2S_GOLD_APPLY_EXPLOIT, and the action id is the only difference.
    /// </summary>
    public static bool AppleTreeAlchemyMoney_bw(int count)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = count
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GOLD_APPLY_MONEY, mess);
    }

    public static bool AppleTreeAlchemyStone_bw(int count)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = count
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GOLD_APPLY_EXPLOIT, mess);
    }

    /// <summary>
    /// The daily reward type is the only field sent.
    /// </summary>
    public static bool DailyAward_bw(int type)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = type
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_DAILY_REWARD, mess);
    }

    /// <summary>
    /// monsterList must not be null: foreach over a null list throws NullReferenceException before
    /// anything is sent. An empty list sends the request with no monster entries.
    /// </summary>
    public static bool CopyHangStart_bw(int copyId, int totalCount, int autoSell, List<socket_struct.StructCount> monsterList)
    {
        socket_struct.C2SStructCopyAfkBegin mess = new socket_struct.C2SStructCopyAfkBegin
        {
            copy_id = copyId,
            total_count = totalCount,
            auto_sell = autoSell,
        };
        // Each entry is rebuilt as a new StructCount holding only id and count, so mess owns its
        // own objects rather than the caller's.
        foreach (var copyMonsterInfo in monsterList)
        {
            socket_struct.StructCount temp = new socket_struct.StructCount();
            temp.id = copyMonsterInfo.id;
            temp.count = copyMonsterInfo.count;
            mess.monster.Add(temp);
        }

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_AFK_BEGIN, mess);
    }
    /// <summary>
    /// Cancels an AFK run for one copy. The next two methods send the same StructInt shape under
    /// the collect-result and speed-up actions.
    /// </summary>
    public static bool CopyHangCancel_bw(int copyId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = copyId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_AFK_CANCEL, mess);
    }

    public static bool CopyHangAction_bw(int copyId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = copyId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT, mess);
    }

    public static bool CopyHangSpeed_bw(int copyId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = copyId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_AFK_SPEED_UP, mess);
    }

    /// <summary>
    /// Has no body, unlike the copy-specific AFK requests above it.
    /// </summary>
    public static bool CopyHangLastCheck_bw()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_COPY_AFK_LAST_CHECK);
    }

    /// <summary>
    /// Retries a copy through C2S_COPY_RELIVE.
    /// </summary>
    public static bool CopyReborn_bw(int copyId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = copyId
        };
        // LittleLoading opens before the send and whatever its result, so the loading overlay
        // appears even when SendNetMessage returns false.
        LittleLoading.Open(3f, true);
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_RELIVE, mess);
    }

    /// <summary>
    /// Same per-entry copy as CopyHangStart_bw but with no copy id. monsterList must still be
    /// non-null.
    /// </summary>
    public static bool CopyHangActionOff_bw(List<socket_struct.StructCount> monsterList)
    {
        socket_struct.C2SStructCopyAfkOffline mess = new socket_struct.C2SStructCopyAfkOffline();

        foreach (var copyMonsterInfo in monsterList)
        {
            socket_struct.StructCount temp = new socket_struct.StructCount();
            temp.id = copyMonsterInfo.id;
            temp.count = copyMonsterInfo.count;
            mess.monster.Add(temp);
        }

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_AFK_OFFLINE_RESULT, mess);
    }


    /// <summary>
    /// Combine request. id goes to itemId and type is passed unchanged.
    /// </summary>
    public static bool GameGemMerge_bw(long id, int type)

    {
        socket_struct.C2SStructGemCombine mess = new socket_struct.C2SStructGemCombine
        {
            itemId = id,
            type = type
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GEM_COMBINE, mess);
    }

    /// <summary>
    /// Puts a gem into a numbered hole of an equipment item. The ids are longs and the hole is an
    /// int.
    /// </summary>
    public static bool GameGemEmbed_bw(long equipId, long gemId, int hole)

    {
        socket_struct.C2SStructGemFill mess = new socket_struct.C2SStructGemFill
        {
            equip_id = equipId,
            gem_id = gemId,
            gem_hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GEM_FILL, mess);
    }

    /// <summary>
    /// Takes a gem out. Only the equipment id and hole are needed, with no gem id.
    /// </summary>
    public static bool GameGemUnEmbed_bw(long equipId, int hole)

    {
        socket_struct.C2SStructGemPutOff mess = new socket_struct.C2SStructGemPutOff
        {
            equip_id = equipId,
            gem_hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GEM_TAKE_DOWN, mess);
    }

    /// <summary>
    /// Opens a gem hole on the item given by id.
    /// </summary>
    public static bool GameGemMakeHole_bw(long id, int hole)

    {
        socket_struct.C2SStructGemOpenHole mess = new socket_struct.C2SStructGemOpenHole
        {
            item_id = id,
            gem_hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GEM_OPEN_HOLE, mess);
    }

    /// <summary>
    /// Sends the empty C2S_PING_ALIVE request.
    /// </summary>
    public static bool GameMonterActive_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PING_ALIVE);
    }

    /// <summary>
    /// Checks two things locally before sending. If either check fails, a system text is shown,
    /// false is returned and nothing goes to the network.
    /// </summary>
    public static bool GlyphsEmbed_bw(long equipId, long glyphsId, int hole)

    {
        // A negative equipment id is refused with GC_Text_8018. Zero passes this check.
        if (equipId < 0)

        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_8018);

            return false;
        }

        ClientItem item = null;

        // The lookup uses Game.RuneMgr.CurEqipID, not the equipId argument. The slot limit below
        // therefore applies to the rune manager's current equipment.
        Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.CurEqipID, out item);

        // With six or more entries in _RuneSlotList the embed is refused with GC_Text_8020. For
        // example, Count 5 passes and Count 6 is blocked. If no item is found, or it has no slot
        // list, the check passes.
        if (item != null && item._RuneSlotList != null && item._RuneSlotList.Count >= 6)

        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_8020);

            return false;
        }

        socket_struct.C2SStructGlyphsFill mess = new socket_struct.C2SStructGlyphsFill
        {
            equip_id = equipId,
            glyphs_id = glyphsId,
            glyphs_hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GLYPHS_EMBED, mess);
    }

    /// <summary>
    /// bag is sent as bag_hole, the bag slot for the glyph being unloaded.
    /// </summary>
    public static bool GlyphsUnEmbed_bw(long equipId, int hole, int bag)

    {
        socket_struct.C2SStructGlyphsPutOff mess = new socket_struct.C2SStructGlyphsPutOff
        {
            equip_id = equipId,
            glyphs_hole = hole,
            bag_hole = bag
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GLYPHS_UNLOAD, mess);
    }

    /// <summary>
    /// Reuses C2SStructGlyphsLockAttr but fills only item_id, glyphs_hole and type. attr_id and
    /// lock_flag keep their defaults, and the action is C2S_GLYPHS_ACTIVE_ATTR.
    /// </summary>
    public static bool GlyphsOpen_bw(long equipId, int glyphsHole, int type)

    {
        socket_struct.C2SStructGlyphsLockAttr mess = new socket_struct.C2SStructGlyphsLockAttr
        {
            item_id = equipId,
            glyphs_hole = glyphsHole,
            type = type
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GLYPHS_ACTIVE_ATTR, mess);
    }

    /// <summary>
    /// Same struct as GlyphsOpen_bw with every field filled. lk becomes lock_flag and the action is
    /// C2S_GLYPHS_LOCK_ATTR.
    /// </summary>
    public static bool GlyphsLock_bw(long equipId, int glyphsHole, int attr_id, int lk, int type)

    {
        socket_struct.C2SStructGlyphsLockAttr mess = new socket_struct.C2SStructGlyphsLockAttr
        {
            item_id = equipId,
            glyphs_hole = glyphsHole,
            attr_id = attr_id,
            lock_flag = lk,
            type = type
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GLYPHS_LOCK_ATTR, mess);
    }

    /// <summary>
    /// Refresh uses its own C2SStructGlyphsRefressAttr type with item, hole and type.
    /// </summary>
    public static bool GlyphsRefresh_bw(long equipId, int glyphsHole, int type)

    {
        socket_struct.C2SStructGlyphsRefressAttr mess = new socket_struct.C2SStructGlyphsRefressAttr
        {
            item_id = equipId,
            glyphs_hole = glyphsHole,
            type = type
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GLYPHS_REFRESH_ATTR, mess);
    }

    public static bool GlyphsLegacy_bw(long equipId, int hole, long itemId)

    {
        return true;
    }

    /// <summary>
    /// Putting a skill on sends the skill id. SkillUnEquip_bw below sends a slot index instead.
    /// </summary>
    public static bool SkillEquip_bw(int skillId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = skillId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_SKILL_PUT_ON, mess);
    }

    public static bool SkillUnEquip_bw(int index)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = index
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_SKILL_PUT_OFF, mess);
    }

    /// <summary>
    /// The VIP level picks which VIP reward is claimed.
    /// </summary>
    public static bool VipAwardGet_bw(int vipLevel)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = vipLevel
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COMMON_REWARD_VIP, mess);
    }

    /// <summary>
    /// When Game._HasGodFriendList is set, nothing is sent. Game.MonitorSetFriendList_bw is called
    /// and true is returned. Otherwise an empty C2S_FRIEND_LIST request goes out and its send
    /// result is returned.
    /// </summary>
    public static bool FrientListInfo_bw()

    {
        if (Game._HasGodFriendList)
        {
            Game.MonitorSetFriendList_bw();
            return true;
        }
        else
        {
            return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_FRIEND_LIST);
        }
    }

    /// <summary>
    /// This overload adds a friend by numeric id (C2S_FRIEND_ADD). The string overload further down
    /// adds one by name under C2S_FRIEND_ADD_NAME.
    /// </summary>
    public static bool FriendAddition_bw(long ssId)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = ssId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_ADD, mess);
    }

    /// <summary>
    /// The signature text goes out unchanged as a string.
    /// </summary>
    public static bool FrientSignaturelab_bw(string signaturelab)

    {
        socket_struct.StructString mess = new socket_struct.StructString
        {
            value = signaturelab
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_MODIFY_SIGN, mess);
    }

    /// <summary>
    /// The target's id is wrapped in StructLong and sent as C2S_CHALLENGE_RANK.
    /// </summary>
    public static bool SendChallenge_bw(long ssId)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = ssId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_CHALLENGE_RANK, mess);
    }

    public static bool FriendAddition_bw(string name)

    {
        socket_struct.StructString mess = new socket_struct.StructString
        {
            value = name
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_ADD_NAME, mess);
    }

    /// <summary>
    /// roleId is sent in StructInt under C2S_FRIEND_BIND_INVITER.
    /// </summary>
    public static bool FriendSearch_bw(int roleId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = roleId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_BIND_INVITER, mess);
    }

    /// <summary>
    /// Claims an inviter reward by id through C2S_FRIEND_INVITER_REWARD.
    /// </summary>
    public static bool ClickFriendReward_bw(int rewardId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = rewardId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_INVITER_REWARD, mess);
    }

    /// <summary>
    /// Answers a friend application by name. result is passed through as an int.
    /// </summary>
    public static bool FriendAgree_bw(string name, int result)

    {
        socket_struct.C2SStructFriendApplyResult mess = new socket_struct.C2SStructFriendApplyResult
        {
            friend_name = name,
            result = result
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_RESULT, mess);
    }

    /// <summary>
    /// Both FriendDelete_bw overloads use C2S_FRIEND_REMOVE. This one sends a StructLong id, and
    /// the other sends a StructString name.
    /// </summary>
    public static bool FriendDelete_bw(long id)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_REMOVE, mess);
    }

    public static bool FriendDelete_bw(string name)

    {
        socket_struct.StructString mess = new socket_struct.StructString
        {
            value = name
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_REMOVE, mess);
    }

    /// <summary>
    /// Asks for another player's equipment through C2S_RANKING_SHOW_PLAYER, with the player's id as
    /// a long.
    /// </summary>
    public static bool GetOtherRoleEquipInfo(long id)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_RANKING_SHOW_PLAYER, mess);
    }

    /// <summary>
    /// The new union's name is sent as given in StructString.
    /// </summary>
    public static bool SendCreateTradeUnion(string TradeUnionName)
    {
        socket_struct.StructString mess = new socket_struct.StructString { value = TradeUnionName };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_CREATE, mess);
    }

    /// <summary>
    /// Takes the union id as a long in StructLong.
    /// </summary>
    public static bool SendDismissTradeUnion(long TrandUnionId)
    {
        socket_struct.StructLong mess = new socket_struct.StructLong { value = TrandUnionId };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_DISMISS, mess);
    }

    /// <summary>
    /// flag is passed unchanged beside the union id in C2SStructApplyTradeUnion.
    /// </summary>
    public static bool SendApplyTradeUnion(long tradeId, int flag)
    {
        socket_struct.C2SStructApplyTradeUnion mess = new socket_struct.C2SStructApplyTradeUnion { tradeId = tradeId, flag = flag };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_APPLY, mess);
    }

    public static bool SendQuitTradeUnion()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_QUIT);
    }

    /// <summary>
    /// Accepts or declines an invitation. The union id, role name and flag all go into one struct.
    /// </summary>
    public static bool SendAcceptJoinTradeUnion(long tradeId, string roleName, int flag)
    {
        socket_struct.C2SStructAcceptJoinTradeUnion mess = new socket_struct.C2SStructAcceptJoinTradeUnion { tradeId = tradeId, roleName = roleName, flag = flag };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_INVITE_ACCEPT, mess);
    }

    /// <summary>
    /// One request covers several operations. opId becomes optType, and the role id, name, notice
    /// and content fields ride along whatever the operation.
    /// </summary>
    public static bool SendTradeUnionOperate(int opId, long roleId, string roleName, string notice, string content)
    {
        socket_struct.C2SStructOperateTradeUnion mess = new socket_struct.C2SStructOperateTradeUnion { optType = opId,
            roleId = roleId, roleName = roleName, notice = notice, content = content};
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE, mess);
    }

    /// <summary>
    /// The next three requests have no body and differ only in action id: union list, apply list,
    /// union info.
    /// </summary>
    public static bool SendRequireTradeUnionList()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_INIT);
    }

    public static bool SendRequireTradeUnionApplyList()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_APPLY_LIST);
    }

    public static bool SendRequireTradeUnionInfo()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_INFO);
    }

    /// <summary>
    /// The donation reuses StructCount, with typeId in id and amount in count.
    /// </summary>
    public static bool SendDevoteTradeUnion(int typeId, int amount)
    {
        socket_struct.StructCount mess = new socket_struct.StructCount { id = typeId, count = amount };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_DONATE, mess);
    }

    /// <summary>
    /// Begin and end of watching the divine event are separate empty requests under
    /// C2S_TRADEUNION_WATCH_DIVINE_BEGIN and C2S_TRADEUNION_WATCH_DIVINE_END.
    /// </summary>
    public static bool SendTradeUnionDivineStart()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_WATCH_DIVINE_BEGIN);
    }

    public static bool SendTradeUnionDivineEnd()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_WATCH_DIVINE_END);
    }

    public static bool SendTradeUnionDivineInfo()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_DIVINE_INIT);
    }

    public static bool SendTradeUnionDivine()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_DIVINE);
    }

    public static bool SendTradeUnionMallRefresh()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_REFRESH_MALL);
    }

    /// <summary>
    /// The friends mall refresh goes out under C2S_RANDOM_MALL_REFRESH, not a friend-specific id.
    /// </summary>
    public static bool SendFriendsMallRefresh()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_RANDOM_MALL_REFRESH);
    }

    /// <summary>
    /// itemID and amount fill StructItemCount's item_id and count.
    /// </summary>
    public static bool SendTradeUnionMallBuyItem(int itemID, int amount)
    {
        socket_struct.StructItemCount mess = new socket_struct.StructItemCount {item_id = itemID, count = amount};
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TRADEUNION_BUY_MALL, mess);
    }

    public static bool SendLampWish()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_GODLAMP_VOW);
    }

    /// <summary>
    /// Blesses a friend by name. SendLampCallFriendWish below takes a friend id instead.
    /// </summary>
    public static bool SendBlessToFriend(string name)
    {
        socket_struct.StructString mess = new socket_struct.StructString {value = name};
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GODLAMP_BLESS, mess);
    }

    public static bool SendLampCallFriendWish(long friendId)
    {
        socket_struct.StructLong mess = new socket_struct.StructLong {value = friendId};
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GODLAMP_CALL_FRIENDS, mess);
    }

    public static bool SendLampAchieveMoney()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_GODLAMP_GET_MONEY);
    }

    /// <summary>
    /// Empty request for the lamp state. The other lamp actions above are either empty or carry one
    /// name or id.
    /// </summary>
    public static bool SendLampGetAllData()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_GODLAMP_INFO);
    }

    /// <summary>
    /// BattleId is stored as chapter_id in C2SStructChapterReward.
    /// </summary>
    public static bool SendGetBattleAward(int BattleId)
    {
        socket_struct.C2SStructChapterReward mess = new socket_struct.C2SStructChapterReward { chapter_id = BattleId };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_CHAPTER_REWARD, mess);
    }
    /// <summary>
    /// Sending and receiving energy use the same StructLong shape. Only the action id differs
    /// (C2S_FRIEND_SEND_ENERGY vs C2S_FRIEND_GOT_ENERGY).
    /// </summary>
    public static bool FriendsSendEnergy_bw(long friendId)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = friendId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_SEND_ENERGY, mess);
    }

    public static bool FriendsGotEnergy_bw(long friendId)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = friendId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_FRIEND_GOT_ENERGY, mess);
    }


    /// <summary>
    /// Online AFK start and end are empty requests. SendGainOnlineHangReward at the end of the
    /// class claims a reward by type.
    /// </summary>
    public static bool SendOnlineHangBegin()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_ONLINE_AFK_BEGIN);
    }
    public static bool SendCancelOnlineHangBegin()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_ONLINE_AFK_END);
    }

    /// <summary>
    /// Buys a mall entry by id through C2S_BUY_MALL. The next method uses
    /// C2S_BUY_MALL_ACTIVITY_ITEM for activity items.
    /// </summary>
    public static bool SendBuyGoods(int mallid)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = mallid
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BUY_MALL, mess);
    }

    public static bool SendBuyActivityItems(int itemid)


    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = itemid
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BUY_MALL_ACTIVITY_ITEM, mess);
    }
    /// <summary>
    /// Takes no argument. The battle id is read from Game.TowerMgr.m_currentTowerInfo at call time,
    /// so whichever tower is current then is the one challenged.
    /// </summary>
    public static bool SendTowerChallenge()

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = Game.TowerMgr.m_currentTowerInfo.battleId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TOWER_ENTER_COPY, mess);
    }

    /// <summary>
    /// Refresh and sweep both send an explicit battle id, unlike SendTowerChallenge.
    /// </summary>
    public static bool SendTowerRefresh(int battleId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = battleId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TOWER_REFRESH, mess);
    }

    public static bool SendTowerSweep(int battleId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = battleId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TOWER_COPY_AFK, mess);
    }

    public static bool SendTowerGetInfo()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TOWER_INFO);
    }
    /// <summary>
    /// Builds the same C2SStructCopyOut as GameCopyPassed_bw but sends it as C2S_TOWER_OUT_COPY,
    /// without pass_score. Mapping: time→user_time, combo→max_strike, otherMoney→gold,
    /// bossId→boss_id.
    /// </summary>
    public static bool SendTowerOut(int copyId,
        int type, int is_pass, int time, int combo, int star, List<socket_struct.StructMonsterCount> monster, int otherMoney, int bossId)

    {
        socket_struct.C2SStructCopyOut mess = new socket_struct.C2SStructCopyOut
        {
            copy_id = copyId,
            type = type,
            is_pass = is_pass,
            user_time = time,
            max_strike = combo,
            star = star,
            gold = otherMoney,
            boss_id = bossId,
        };

        // A null monster list is skipped, so the message goes out with no monsters. Entries are
        // added as the same objects, not copied as in CopyHangStart_bw.
        if (monster != null)
        {
            foreach (var item in monster)
            {
                mess.monsters.Add(item);
            }
        }
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TOWER_OUT_COPY, mess);
    }


    /// <summary>
    /// Assistant requests: all-info is empty, while find and award each send one int id.
    /// </summary>
    public static bool SendAssistantAll()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_ASSISTANT_ALL);
    }

    public static bool SendAssistantFind(int infoId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = infoId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ASSISTANT_FIND, mess);
    }

    public static bool SendAssistantGetAward(int awardId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = awardId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ASSISTANT_AWARD, mess);
    }

    /// <summary>
    /// Buys another daily entry for the given copy under C2S_BUY_COPY_DAILY_COUNT.
    /// </summary>
    public static bool SendSceneAddDayCount(int copyId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = copyId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BUY_COPY_DAILY_COUNT, mess);
    }

    public static bool SendGardenTudiType()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_GARDEN_SHOW);
    }

    /// <summary>
    /// Refresh-seed and refresh-full send the same seed id and differ only in action id.
    /// </summary>
    public static bool SendGardenRefresh(int ZhongZiId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt { value = ZhongZiId };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GARDEN_REFRESH_SEED, mess);
    }

    public static bool SendGardenFullLv(int ZhongZiId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt { value = ZhongZiId };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GARDEN_REFRESH_FULL, mess);
    }

    /// <summary>
    /// Upgrades a plot of land by its id through C2S_GARDEN_UP_LAND.
    /// </summary>
    public static bool SendGardenUpTuDi(int TuDiId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt { value = TuDiId };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GARDEN_UP_LAND, mess);
    }

    /// <summary>
    /// ZhongZiId becomes seed_type and Tudi_id becomes land_id.
    /// </summary>
    public static bool SendGardenPlant(int ZhongZiId, int Tudi_id)
    {
        socket_struct.C2SStructLandSeed mess = new socket_struct.C2SStructLandSeed { seed_type = ZhongZiId, land_id = Tudi_id };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GARDEN_GROW, mess);
    }

    public static bool SendGardenBuySeed()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_GARDEN_BUY_SEED);
    }

    /// <summary>
    /// t is passed as the harvest type beside landId.
    /// </summary>
    public static bool SendGardenHarvest(int Tudi_id, int t)
    {
        socket_struct.C2SStructGardenHarvest mess = new socket_struct.C2SStructGardenHarvest { landId = Tudi_id, type = t };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GARDEN_HARVEST, mess);
    }

    /// <summary>
    /// Resets one plot's cooldown. It has the same StructInt shape as the other single-id garden
    /// requests.
    /// </summary>
    public static bool SendGardenReset_LandCD(int Tudi_id)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt { value = Tudi_id };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GARDEN_RESET_LAND_CD, mess);
    }

    /// <summary>
    /// Sends type, title and content in C2SStructBug under the C2S_BUG action.
    /// </summary>
    public static bool SendSeetingGM(int type, string title, string content)
    {
        socket_struct.C2SStructBug mess = new socket_struct.C2SStructBug { type = type, title = title, content = content };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BUG, mess);
    }

    /// <summary>
    /// Serializes data with BuildMessage_bw.PbSerialize and copies the result into a byte array.
    /// CityActorMove_bw uses this to nest one message inside the data field of another.
    /// </summary>
    public static byte[] ToArray<T>(T data)
    {
        return BuildMessage_bw.PbSerialize<T>(data).ToArray();
    }

    /// <summary>
    /// command_params must not be null, since foreach over null throws. Each parameter is appended
    /// to command_args in order, so ordering is kept.
    /// </summary>
    public static bool TransmitTest_bw(string command, string[] command_params)

    {
        socket_struct.C2SStructGM gm = new socket_struct.C2SStructGM
        {
            command = command
        };

        foreach (var command_param in command_params)

        {
            gm.command_args.Add(command_param);
        }
        
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GM_COMMAND, gm);
    }

    /// <summary>
    /// The caller supplies the time value to send. TransmitGetServerTime_bw uses the same
    /// StructLong shape under a different action.
    /// </summary>
    public static bool TransmitPing_bw(long time)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = time
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PING_VALUE, mess);
    }

    /// <summary>
    /// World chat carries only the text.
    /// </summary>
    public static bool TransmitWorldSpeak_bw(string content)

    {
        socket_struct.C2SStructTalkWorld mess = new socket_struct.C2SStructTalkWorld
        {
            content = content
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TALK_WORLD_CHANNEL, mess);
    }

    /// <summary>
    /// The union id is read from Game.TradeUnionMgr.Id and cast to int for trade_union_id, so it
    /// reflects the union the manager holds when the call is made.
    /// </summary>
    public static bool TransmitTradeUnionSpeak_bw(string content)

    {
        socket_struct.C2SStructTalkTradeUnion mess = new socket_struct.C2SStructTalkTradeUnion
        {
            message = content,
            trade_union_id = (int)Game.TradeUnionMgr.Id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TALK_TRADEUNION_CHANNEL, mess);
    }

    /// <summary>
    /// Private chat addresses the recipient by role name, not by id.
    /// </summary>
    public static bool TransmitPrivateSpeak_bw(string content, string recv_role_name)

    {
        socket_struct.C2SStructTalkPrivate mess = new socket_struct.C2SStructTalkPrivate
        {
            message = content,
            to_role_name = recv_role_name
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TALK_PRIVATE_CHANNEL, mess);
    }

    public static bool TransmitRequestLoginServer_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_GET_LOGIN_SERVER);
    }

    /// <summary>
    /// user_type comes from the "Platform" integer in GamePlayerConfig_bw, not from an argument.
    /// The optional sid, nick and uid default to empty strings, and uid is stored in other_id.
    /// </summary>
    public static bool TransmitLogin_bw(string userName, string pwd, int channelType, string sid = "", string nick = "", string uid = "")

    {
        socket_struct.C2SStructLogin mess = new socket_struct.C2SStructLogin
        {
            username = userName,
            user_type = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform"),
            password = pwd,
            channel = channelType,
            sid = sid,
            other_id = uid,
            nick = nick
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LOGIN, mess);
    }

    /// <summary>
    /// user_id is read from Game's _UserID, so it must already hold the logged-in user before a
    /// role is created.
    /// </summary>
    public static bool TransmitCreateRole_bw(int career, string role_name)

    {
        socket_struct.C2SStructCreateRole mess = new socket_struct.C2SStructCreateRole
        {
            profession = career,
            role_name = role_name,
            user_id = Singleton<Game>.Instance._UserID

        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ROLE_CREATE, mess);
    }

    /// <summary>
    /// Every auth field comes from shared state: user id, token and server ids from the Game
    /// singleton, version and channel from GamePlayerConfig_bw. Two messages go out, auth first,
    /// then the device message.
    /// </summary>
    public static bool TransmitAuth_bw()

    {
        socket_struct.C2SStructAuth mess = new socket_struct.C2SStructAuth
        {
            userId = Singleton<Game>.Instance._UserID,
            token = Singleton<Game>.Instance._TokenStr,
            serverId = Singleton<Game>.Instance._ServerID,
            otherId = Singleton<Game>.Instance._OtherServerID,
            version = GamePlayerConfig_bw.ClientVersion,
            channel = GamePlayerConfig_bw.ChannelType
        };

        // The result of the auth send is discarded. The method's bool reflects only the device
        // send that follows.
        Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_AUTH_CALLBACK, mess);

        // The value from PluginMgr's GetMachineName is stored in an int field and sent as
        // C2S_DEVICE.
        socket_struct.StructInt mess2 = new socket_struct.StructInt
        {
            value = Singleton<PluginMgr>.Instance.GetMachineName()
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_DEVICE, mess2);
    }

    //上传设备名
    public static bool SendMachineName()
    {
        // Repeats the device half of TransmitAuth_bw, so the device message can be sent again
        // without re-authenticating.
        socket_struct.StructInt mess2 = new socket_struct.StructInt
        {
            value = Singleton<PluginMgr>.Instance.GetMachineName()
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_DEVICE, mess2);
    }

    /// <summary>
    /// Deletes a role by its long id through C2S_ROLE_DELETE.
    /// </summary>
    public static bool TransmitDeleteRole_bw(long role_id)
    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = role_id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ROLE_DELETE, mess);
    }

    public static bool TransmitLogout_bw()

    {
        // Sends a StructLong whose value is left at its default, not an empty message, so a body
        // is always present.
        socket_struct.StructLong mess = new socket_struct.StructLong();

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT, mess);
    }

    /// <summary>
    /// The chosen role's id goes out as C2S_ENTER_GAME.
    /// </summary>
    public static bool TransmitEnterGame_bw(long role_id)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = role_id
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ENTER_GAME, mess);
    }

    public static bool TransmitBindPassport_bw(string passport_name, string pwd)

    {
        return true;
    }
    //获取服务器时间

    public static bool TransmitGetServerTime_bw(long time)

    {
        // The time argument is sent as given in StructLong under C2S_GAIN_SERVER_TIME.
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = time
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME, mess);
    }

    //物品功能

    public static bool UseItem_bw(long id, long targetId, int batch = 0)

    {
        // batch defaults to 0 and is sent as is_batch. targetId names what the item is used on.
        socket_struct.C2SStructUseItem mess = new socket_struct.C2SStructUseItem
        {
            item_id = id,
            target_id = targetId,
            is_batch = batch
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ITEM_USE, mess);
    }

    public static bool GetBattlePlayerAttribute_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_ROLE_FIGHT_ATTR);
    }

    /// <summary>
    /// hole is sent as target_hole, the slot the removed equipment should move to.
    /// </summary>
    public static bool TakeOffEquip_bw(long id, int hole)

    {
        socket_struct.C2SStructItemMove mess = new socket_struct.C2SStructItemMove
        {
            item_id = id,
            target_hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ITEM_PUT_OFF_EQUIP, mess);
    }

    /// <summary>
    /// bag picks which bag the tidy request applies to.
    /// </summary>
    public static bool BagResort_bw(int bag)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = bag
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BAG_TIDY, mess);
    }

    /// <summary>
    /// RemoveItem_bw and SendToServerDestroyItem both use C2S_ITEM_DESTROY. This one sends a long
    /// item id in StructLong, and the other sends an int slot in StructInt.
    /// </summary>
    public static bool RemoveItem_bw(long id)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = id
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ITEM_DESTROY, mess);
    }

    /// <summary>
    /// Strengthens one equipment item by its long id.
    /// </summary>
    public static bool EquipStreng_bw(long id)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_EQUP_STRENGTH, mess);
    }

    /// <summary>
    /// Sells by item id and hole together.
    /// </summary>
    public static bool ItemSell_bw(long id, int hole)

    {
        socket_struct.C2SStructItemSell mess = new socket_struct.C2SStructItemSell
        {
            item_id = id,
            hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ITEM_SELL, mess);
    }

    /// <summary>
    /// Clears a cooldown given by type and hole.
    /// </summary>
    public static bool RefreshSystemCD_bw(int type, int hole)

    {
        socket_struct.C2SStructUnfreezeCD mess = new socket_struct.C2SStructUnfreezeCD
        {
            type = type,
            hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_CLEAR_CD, mess);
    }

    /// <summary>
    /// Like GemBagExtension_bw below, it always asks for an increase of 1.
    /// </summary>
    public static bool MainBagExtension_bw()

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = 1
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ADD_MAIN_BAG_SIZE, mess);
    }

    public static bool GemBagExtension_bw()

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = 1
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ADD_GEM_BAG_SIZE, mess);
    }

    /// <summary>
    /// Fetches the skill list with an empty request. SkillLevelUp_bw sends one skill id.
    /// </summary>
    public static bool GetSkillList_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_SKILL_GET_LIST);
    }

    public static bool SkillLevelUp_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_SKILL_LEVEL_UP, mess);
    }

    /// <summary>
    /// Copies the position, direction and stop Vector3 values into three UnSafeVector_bw values.
    /// The assembled UnSafeMove_bw is relayed under C2C_WALK_TRANSMIT.
    /// </summary>
    public static bool ActorMove_bw(long sessionId, Vector3 position, Vector3 dir, float speed, Vector3 stop)

    {
        UnSafeVector_bw posTemp = new UnSafeVector_bw
        {
            x = position.x,
            y = position.y,
            z = position.z
        };

        UnSafeVector_bw dirTemp = new UnSafeVector_bw
        {
            x = dir.x,
            y = dir.y,
            z = dir.z
        };

        UnSafeVector_bw stopTemp = new UnSafeVector_bw
        {
            x = stop.x,
            y = stop.y,
            z = stop.z
        };

        UnSafeMove_bw mess = new UnSafeMove_bw
        {
            role_id = sessionId,
            pos = posTemp,
            dir = dirTemp,
            move_speed = speed,
            stop = stopTemp
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_WALK_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Town movement uses the protobuf path instead of the raw battle-room bytes. Only sessionId
    /// and the stop point go into the message, with stop stored as location.
    /// </summary>
    public static bool CityActorMove_bw(long sessionId, Vector3 position, Vector3 dir, float speed, Vector3 stop)

    {
        socket_struct.StructDimension3 stopTemp = new socket_struct.StructDimension3
        {
            x = stop.x,
            y = stop.y,
            z = stop.z
        };

        socket_struct.S2CStructTownMoveNotify mess2 = new socket_struct.S2CStructTownMoveNotify
        {
            role_id = sessionId,
            location = stopTemp
        };

        // broadcast_type 5 goes with S2C_TOWN_MOVE_NOTIFY_RESP. The inner notify is serialized to
        // bytes by ToArray and placed in data, and the outer C2SStructBroadcast is what
        // SendNetMessage sends under C2S_BROADCAST.
        socket_struct.C2SStructBroadcast transData = new socket_struct.C2SStructBroadcast
        {
            broadcast_type = 5,
            message_id = S2C_ActionEnumEnum.S2C_TOWN_MOVE_NOTIFY_RESP,
            data = ToArray(mess2)
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BROADCAST, transData);
    }

    /// <summary>
    /// Same construction as CityActorMove_bw for the team-battle town.
    /// </summary>
    public static bool TeamBattleCityActorMove_bw(long sessionId, Vector3 position, Vector3 dir, float speed, Vector3 stop)

    {
        socket_struct.StructDimension3 stopTemp = new socket_struct.StructDimension3
        {
            x = stop.x,
            y = stop.y,
            z = stop.z
        };
        socket_struct.S2CStructTownMoveNotify mess2 = new socket_struct.S2CStructTownMoveNotify
        {
            role_id = sessionId,
            location = stopTemp
        };

        // Differs from the ordinary town move only in broadcast_type 6 and the
        // S2C_TEAMBATTLE_TOWN_MOVE_NOTIFY_RESP id.
        socket_struct.C2SStructBroadcast transData = new socket_struct.C2SStructBroadcast
        {
            broadcast_type = 6,
            message_id = S2C_ActionEnumEnum.S2C_TEAMBATTLE_TOWN_MOVE_NOTIFY_RESP,
            data = ToArray(mess2)
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BROADCAST, transData);
    }

    /// <summary>
    /// Skill movement carries position, direction and speed but no stop point, and is relayed as
    /// C2C_SKILL_WALK_TRANSMIT.
    /// </summary>
    public static bool SkillMove_bw(long sessionId, Vector3 position, Vector3 dir, float speed)

    {
        UnSafeVector_bw posTemp = new UnSafeVector_bw
        {
            x = position.x,
            y = position.y,
            z = position.z
        };

        UnSafeVector_bw dirTemp = new UnSafeVector_bw
        {
            x = dir.x,
            y = dir.y,
            z = dir.z
        };

        UnSageSkillMove_bw mess = new UnSageSkillMove_bw
        {
            role_id = sessionId,
            pos = posTemp,
            dir = dirTemp,
            move_speed = speed
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_SKILL_WALK_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Stop notices send position and direction. This one uses C2C_WALK_STOP_TRANSMIT, and
    /// SkillMoveStop_bw below the skill variant.
    /// </summary>
    public static bool ActorMoveStop_bw(long sessionId, Vector3 position, Vector3 dir)

    {
        UnSafeVector_bw posTemp = new UnSafeVector_bw
        {
            x = position.x,
            y = position.y,
            z = position.z
        };

        UnSafeMoveStop_bw mess = new UnSafeMoveStop_bw
        {
            role_id = sessionId,
            pos = posTemp,
            dir = new UnSafeVector_bw() { x = dir.x, y = dir.y, z = dir.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_WALK_STOP_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    public static bool SkillMoveStop_bw(long sessionId, Vector3 position, Vector3 dir)

    {
        UnSafeVector_bw posTemp = new UnSafeVector_bw
        {
            x = position.x,
            y = position.y,
            z = position.z
        };

        UnSafeSkillStopMove_bw mess = new UnSafeSkillStopMove_bw
        {
            role_id = sessionId,
            pos = posTemp,
            dir = new UnSafeVector_bw() { x = dir.x, y = dir.y, z = dir.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_SKILL_WALK_STOP_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Relays an attack start: attack id, position and an int direction, under
    /// C2C_ATTACK_BEGIN_TRANSMIT.
    /// </summary>
    public static bool AttackStartNotice_bw(long sessionId, int id, Vector3 postion, int dir, float dis)

    {
        UnSafeVector_bw posTemp = new UnSafeVector_bw
        {
            x = postion.x,
            y = postion.y,
            z = postion.z
        };

        UnSafeStartAttack_bw mess = new UnSafeStartAttack_bw
        {
            role_id = sessionId,
            attack_id = id,
            pos = posTemp,
            dir = dir
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_ATTACK_BEGIN_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Like AttackStartNotice_bw, with skill_id instead of attack_id plus the isCatch flag.
    /// </summary>
    public static bool SkillStartNotice_bw(long sessionId, int id, Vector3 postion, int dir, bool isCatch)

    {
        UnSafeVector_bw posTemp = new UnSafeVector_bw
        {
            x = postion.x,
            y = postion.y,
            z = postion.z
        };

        UnSafeStartSkill_bw mess = new UnSafeStartSkill_bw
        {
            role_id = sessionId,
            skill_id = id,
            pos = posTemp,
            dir = dir,
            isCatch = isCatch
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_SKILL_START_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// state is a string copied into action_state. Both the current position and the stop point are
    /// sent.
    /// </summary>
    public static bool AttackStopNotice_bw(long sessionId, string state, Vector3 position, Vector3 stop)

    {
        UnSafeStopAttack_bw mess = new UnSafeStopAttack_bw
        {
            role_id = sessionId,
            action_state = state,
            pos = new UnSafeVector_bw() { x = position.x, y = position.y, z = position.z },
            stop = new UnSafeVector_bw() { x = stop.x, y = stop.y, z = stop.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_ATTACK_STOP_POSITION_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// ssId becomes role_id and beHitSSId becomes attack_role. Damage, direction, effect id, the
    /// changeUp flag, the move distance and the position are relayed under
    /// C2C_BE_ATTACKED_TRANSMIT.
    /// </summary>
    public static bool BeAttackedNotice_bw(
        long ssId,
        long beHitSSId,
        int dmg,
        int dir,
        int eftId,
        float attackActionMoveDistance,
        Vector3 position,
        bool changeUp
        )

    {
        UnSafeBeAttacked_bw mess = new UnSafeBeAttacked_bw
        {
            role_id = ssId,
            attack_role = beHitSSId,
            damage = dmg,
            direction = dir,
            effect = eftId,
            changeUp = changeUp,
            attackActionMoveDistance = attackActionMoveDistance,
            pos = new UnSafeVector_bw() { x = position.x, y = position.y, z = position.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_BE_ATTACKED_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Only x and y are set on the position. z keeps the UnSafeVector_bw default.
    /// </summary>
    public static bool EffectPlayNotice_bw(int type, float x, float y)

    {
        UnSafeEffect_bw mess = new UnSafeEffect_bw
        {
            id = type,

            pos = new UnSafeVector_bw() { x = x, y = y }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_PLAY_EFFECT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Only the role id is relayed, under C2C_BE_ATTACKED_COLOR_TRANSMIT.
    /// </summary>
    public static bool BeAttackedColorChange_bw(long ssId)

    {
        UnSafeBeAttackedColorChage_bw mess = new UnSafeBeAttackedColorChage_bw
        {
            role_id = ssId
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_BE_ATTACKED_COLOR_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// dis is sent as width and the stop point as pos.
    /// </summary>
    public static bool BeAttackedMoveNotice_bw(long ssId, int dir, bool changeDir, float speed, float dis, Vector3 stop)

    {
        UnSafeBeAttackedMove_bw mess = new UnSafeBeAttackedMove_bw
        {
            role_id = ssId,
            direction = dir
        };

        // change_direction encodes the bool as 1 for true and -1 for false. The fly notice below
        // uses 1 and 0 instead, so each id has its own encoding.
        int dirTemp = 1;

        if (!changeDir)

        {
            dirTemp = -1;
        }

        mess.change_direction = dirTemp;
        mess.move_speed = speed;
        mess.width = dis;
        mess.pos = new UnSafeVector_bw() { x = stop.x, y = stop.y, z = stop.z };
        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_BE_ATTACKED_MOVE_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// time→use_time; width, height and dir pass unchanged; stopPoint→stop.
    /// </summary>
    public static bool BeAttackedFlyNotice_bw(long ssId, int time, int width, int height, int dir, bool changeDir, Vector3 stopPoint)

    {
        UnSafeBeAttackedFly_bw mess = new UnSafeBeAttackedFly_bw
        {
            role_id = ssId,
            use_time = time,
            width = width,
            height = height,
            dir = dir
        };

        // changeDir true gives change_dir 1 and false gives 0, unlike the 1/-1 used by
        // BeAttackedMoveNotice_bw.
        if (changeDir)

        {
            mess.change_dir = 1;
        }

        else

        {
            mess.change_dir = 0;
        }

        mess.stop = new UnSafeVector_bw() { x = stopPoint.x, y = stopPoint.y, z = stopPoint.z };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_BE_ATTACKED_FLY_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// change_dir is sent as the bool itself here, a third encoding beside the two above.
    /// </summary>
    public static bool BeAttackedFlyMoveNotice_bw(long session, float speed, int dir, Vector3 stopVectory, bool changeDir)

    {
        UnSafeBeAttackedFlyMove_bw mess = new UnSafeBeAttackedFlyMove_bw
        {
            role_id = session,
            speed = speed,
            dir = dir,
            change_dir = changeDir,
            stopPosition = new UnSafeVector_bw() { x = stopVectory.x, y = stopVectory.y, z = stopVectory.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_UNDER_ATTACK_FLY_MOVE_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Packs up to three buffers into the fixed fields buf1, buf2 and buf3 of UnSafeBuffers_bw and
    /// relays them.
    /// </summary>
    public static bool BeAttackedBuffersNotice_bw(long ssId, BufferParamsPo_bw[] pos)

    {
        // A null array or an ssId of 0 or less sends nothing and returns false.
        if (pos != null && ssId > 0)

        {
            UnSafeBuffers_bw mess = new UnSafeBuffers_bw
            {
                role_id = ssId
            };

            int index = 0;

            // Null entries are skipped without taking a slot, and entries after the third are
            // dropped. Example: [null, a, b, c, d] gives buf1=a, buf2=b, buf3=c, and d is not
            // sent.
            foreach (BufferParamsPo_bw p in pos)

            {
                if (p != null)

                {
                    UnSafeBuffer_bw single = new UnSafeBuffer_bw
                    {
                        buffer_id = p._effectid,
                        value1 = p._bufferValue1,
                        value2 = p._bufferValue2,
                        value3 = p._bufferValue3,
                        buffer_level = p._bufferLevel,
                        buffer_time = p._bufferTime
                    };

                    if (index == 0)

                    {
                        mess.buf1 = single;
                    }

                    else if (index == 1)

                    {
                        mess.buf2 = single;
                    }

                    else if (index == 2)

                    {
                        mess.buf3 = single;
                    }

                    // index only advances for non-null entries, which is why nulls do not leave
                    // gaps.
                    index++;
                }
            }

            return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_BUFFERS_TRANSMIT,
                                         UnSafeStructConverter.ToBytes(mess));
        }

        return false;
    }

    /// <summary>
    /// Only x and y of stop are set, so z keeps its default. dir and speed go to direction and
    /// move_speed.
    /// </summary>
    public static bool ActorInterimNotice_bw(long ssId, int dir, float speed, Vector3 stop)

    {
        UnSafeChangeWait_bw mess = new UnSafeChangeWait_bw
        {
            role_id = ssId,
            direction = dir,
            move_speed = speed,
            stop = new UnSafeVector_bw() { x = stop.x, y = stop.y }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_INTERIM_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Relays a bullet clear for the given id under C2C_BULLET_CLEAR_TRANSMIT.
    /// </summary>
    public static bool AttackBulletEmptyNotice_bw(long id)

    {
        UnSafeClearBullet_bw mess = new UnSafeClearBullet_bw
        {
            id = id
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_BULLET_CLEAR_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// hitDir→dir, deathId→dead, stop→stop, hitSSId→attack_role.
    /// </summary>
    public static bool ActorDeathNotice_bw(long ssId, int hitDir, int deathId, Vector3 stop, long hitSSId)

    {
        UnSafeDead_bw mess = new UnSafeDead_bw
        {
            role_id = ssId,
            dir = hitDir,
            dead = deathId,
            stop = new UnSafeVector_bw() { x = stop.x, y = stop.y, z = stop.z },
            attack_role = hitSSId
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_DEATH_TRANSMIT,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Relays a relive with the role, direction and position under C2C_ROLE_RELIVE.
    /// </summary>
    public static bool ActorRebornNotice_bw(long ssId, int dir, Vector3 position)

    {
        UnSafeRelive_bw mess = new UnSafeRelive_bw
        {
            role_id = ssId,
            direction = dir,
            pos = new UnSafeVector_bw() { x = position.x, y = position.y, z = position.z }
        };

        return
            Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, S2C_ActionEnumEnum.C2C_ROLE_RELIVE,
                                      UnSafeStructConverter.ToBytes(mess));
    }

    /// <summary>
    /// Sends the empty C2S_PVP_ROLE_DEAD request.
    /// </summary>
    public static bool ActorDeathInPVPNotice_bw(long ssId)
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_ROLE_DEAD);
    }

    /// <summary>
    /// Asks to enter a copy by id through C2S_COPY_ENTER.
    /// </summary>
    public static bool GameCopyEnter_bw(int copyId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = copyId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_ENTER, mess);
    }

    /// <summary>
    /// score defaults to 0 and becomes pass_score. The other fields map as in SendTowerOut, and the
    /// request goes out as C2S_COPY_OUT.
    /// </summary>
    public static bool GameCopyPassed_bw(int copyId, int type, int pass, int time, int combo, int star, List<socket_struct.StructMonsterCount> monsterList, int gold, int boss, int score = 0)

    {
        socket_struct.C2SStructCopyOut mess = new socket_struct.C2SStructCopyOut
        {
            copy_id = copyId,
            type = type,
            is_pass = pass,
            user_time = time,
            max_strike = combo,
            star = star,
            gold = gold,
            boss_id = boss,
            pass_score = score
        };

        // A null monsterList sends no monster entries. Otherwise each entry is added as the same
        // object.
        if (monsterList != null)

        {
            foreach (var item in monsterList)

            {
                mess.monsters.Add(item);
            }
        }

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COPY_OUT, mess);
    }

    /// <summary>
    /// Accepting and delivering a main mission send one mission id each, under C2S_MISSION_GET and
    /// C2S_MISSION_DELIVER.
    /// </summary>
    public static bool MissionAccept_bw(int mission)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = mission
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_MISSION_GET, mess);
    }

    public static bool MissionFinish_bw(int mission)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = mission
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_MISSION_DELIVER, mess);
    }

    public static bool ClickQuestDailyReward_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_MISSION_DAILY_ALL_DONE_REWARD);
    }

    /// <summary>
    /// The daily mission requests nearby take a mission id, except the list and all-done-reward
    /// requests, which are empty.
    /// </summary>
    public static bool MissionGetQuest_bw(int mission)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = mission
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_MISSION_DAILY_GET, mess);
    }

    /// <summary>
    /// mission becomes missionId and type becomes finishType.
    /// </summary>
    public static bool DailyMissionFinish_bw(int mission, int type)

    {
        socket_struct.C2SStructDeliverDailyMission mess = new socket_struct.C2SStructDeliverDailyMission
        {
            missionId = mission,
            finishType = type
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_MISSION_DAILY_DELIVER, mess);
    }

    public static bool GetDailyMission_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_MISSION_DAILY_LIST);
    }

    /// <summary>
    /// pass is always string.Empty, so this method never supplies a room password.
    /// </summary>
    public static bool PvpRoomEnter_bw(int roomId)

    {
        socket_struct.C2SStructRoomEnter mess = new socket_struct.C2SStructRoomEnter
        {
            room_id = roomId,
            pass = string.Empty
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVP_ENTER_ROOM, mess);
    }

    public static bool PvpRoomEnterDirect_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_QUICK_ENTER_ROOM);
    }

    /// <summary>
    /// password is set to string.Empty. The room name, room type, pvp type and level are sent as
    /// given.
    /// </summary>
    public static bool PvpRoomOpen_bw(string roomName, int roomType, int pvpType, int level, int m)

    {
        socket_struct.C2SStructPvpRoomOpen mess = new socket_struct.C2SStructPvpRoomOpen
        {
            room_name = roomName,
            password = string.Empty,
            room_type = roomType,
            pvp_type = pvpType,
            level = level
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVP_OPEN_ROOM, mess);
    }

    /// <summary>
    /// Kicks a room member by long id through C2S_PVP_KICK_ROLE.
    /// </summary>
    public static bool PvpPlayerKickOut_bw(long id)

    {
        socket_struct.StructLong mess = new socket_struct.StructLong
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVP_KICK_ROLE, mess);
    }

    public static bool PvpPlayerReady_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_DO_READY);
    }

    public static bool PvpPlayerReadyCanle_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_DO_UNREADY);
    }

    public static bool PvpGameStart_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_BEGIN_PK);
    }

    /// <summary>
    /// The target seat number is the only value.
    /// </summary>
    public static bool PvpRoomSeatChange_bw(int seat)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = seat
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVP_MOVE_PLACE, mess);
    }

    /// <summary>
    /// page picks which page of the room list to fetch.
    /// </summary>
    public static bool PvpRoomListGet_bw(int page)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = page
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVP_GET_ROOM_LIST, mess);
    }

    public static bool PvpGameLoad_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_LOAD_GAME);
    }

    /// <summary>
    /// Reports end-of-time PVP state. Each side's remaining life is gathered, and then either a
    /// team-battle result or the full damage list is sent. Both dictionaries may be null, in which
    /// case that side adds nothing.
    /// </summary>
    public static bool PvpGameInfo_bw(Dictionary<long, ActorObjectPojo_bw> friends, Dictionary<long, ActorObjectPojo_bw> enemys)

    {
        // Both totals start at -1, so the same offset applies to each side and does not change
        // which total is smaller.
        int friendBlood = -1;
        int enemyBlood = -1;
        ActorObjectPojo_bw f = null;
        ActorObjectPojo_bw e = null;

        socket_struct.C2SStructDamageInfo mess = new socket_struct.C2SStructDamageInfo();

        if (friends != null)
        {
            // One StructDamageInfo per non-null actor. Its damage field holds GetLastLife_bw cast
            // to int, which is also added to that side's total.
            foreach (var item in friends.Values)
            {
                if (item != null)
                {
                    socket_struct.StructDamageInfo tempData = new socket_struct.StructDamageInfo();

                    tempData.role_id = item.SessionId;

                    tempData.damage = (int)item._beAttackMgr.GetLastLife_bw();
                    friendBlood += tempData.damage;
                    // f ends as the last non-null friend in dictionary order, and e below as the
                    // last non-null enemy. The team-battle result reads them.
                    f = item;
                    mess.damageInfo.Add(tempData);
                }
            }
        }

        if (enemys != null)
        {
            foreach (var item in enemys.Values)
            {
                if (item != null)
                {
                    socket_struct.StructDamageInfo tempData = new socket_struct.StructDamageInfo();

                    tempData.role_id = item.SessionId;

                    tempData.damage = (int)item._beAttackMgr.GetLastLife_bw();
                    enemyBlood += tempData.damage;
                    e = item;
                    mess.damageInfo.Add(tempData);
                }
            }
        }

        // In team-battle PVP the damage list built above is not sent. A C2SUnionWarTeamPvPResult
        // is built with the land and team ids from the Game singleton instead.
        if (Singleton<Game>.Instance._TeamBattlePVP)
        {
            socket_struct.C2SUnionWarTeamPvPResult teampvp = new socket_struct.C2SUnionWarTeamPvPResult();
            teampvp.landId = Singleton<Game>.Instance._TeamBattleLand.landId;
            teampvp.teamId = Singleton<Game>.Instance._TeamBattlePVPTeamId;
            // Example: friend lives 300 gives friendBlood 299, enemy lives 500 gives enemyBlood
            // 499; 299 < 499 takes this branch, with loster from e and leftBlood from f's Life /
            // 10. Equal totals fall to the else branch.
            if (friendBlood < enemyBlood)
            {
                teampvp.loster = e.SessionId;
                teampvp.leftBlood = f._beAttackMgr.Life / 10;
            }
            else
            {
                teampvp.loster = f.SessionId;
                teampvp.leftBlood = e._beAttackMgr.Life / 10;
            }
            return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_TEAMPVP_RESULT, teampvp);
        }
        // Outside team battle the per-actor list goes out as C2S_PVP_TIMEUP_RESULT.
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVP_TIMEUP_RESULT, mess);

    }

    public static bool PvpRoleAward_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_ROLE_REWARD);
    }

    /// <summary>
    /// PvpRoomOut_bw and PvpGameQuit_bw both send the empty C2S_PVP_EXIT_GAME request, so the
    /// server receives the same thing from either.
    /// </summary>
    public static bool PvpRoomOut_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_EXIT_GAME);
    }

    public static bool PvpGameQuit_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_EXIT_GAME); ;
    }

    /// <summary>
    /// Buys another daily PVP attempt with an empty request.
    /// </summary>
    public static bool PvpCountAddition_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVP_BUY_DAILY_COUNT); ;
    }

    public static bool PvAIOpen_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVAI_INIT);
    }

    public static bool PvAIRecordGet_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVAI_LOG);
    }

    /// <summary>
    /// id becomes opponent and type is passed through as the fight type.
    /// </summary>
    public static bool PvAIStart_bw(long id, int type)

    {
        socket_struct.C2SPvaiBegin mess = new socket_struct.C2SPvaiBegin
        {
            opponent = id,
            type = type
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVAI_BEGIN, mess);
    }

    /// <summary>
    /// The fight result is sent as a single int.
    /// </summary>
    public static bool PvAIEnd_bw(int result)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = result
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVAI_END, mess);
    }

    public static bool PvAICountAddition_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVAI_BUY_DAILY_COUNT);
    }

    /// <summary>
    /// SceneID is sent as the copy whose high-level daily count is bought.
    /// </summary>
    public static bool HighActiveCopyCountAdd_bw(int SceneID)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = SceneID
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BUY_HIGH_COPY_DAILY_COUNT, mess);
    }

    public static bool PvAIUnRevenge_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVAI_UNREVENGE);
    }

    public static bool PvAIRankAwardGet_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVAI_GET_RANK_REWARDS);
    }

    /// <summary>
    /// iType picks the training attribute. SendRequestSpriteSave_Attribute below saves it by
    /// sending a StructInt left at its default value.
    /// </summary>
    public static bool SendRequestSpriteTraining_Attribute(int iType)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = iType
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ROLE_TRAINING, mess);
    }

    public static bool SendRequestSpriteSave_Attribute()

    {
        socket_struct.StructInt mess = new socket_struct.StructInt();

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ROLE_TRAINING_SAVE, mess);
    }

    /// <summary>
    /// npcid is the only value in the refine request.
    /// </summary>
    public static bool AlchemyPowerCreate_bw(int npcid)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = npcid
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_REFINE, mess);
    }

    public static bool AlchemyNpcActive_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_ACTIVE_FURNACE);
    }

    /// <summary>
    /// Sell and pick-up each send one id. AlchemyBagPowerSell_bw sells by bag hole instead.
    /// </summary>
    public static bool AlchemyPowerSell_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_SELL, mess);
    }

    public static bool AlchemyPowerPickUp_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_PICK_UP, mess);
    }

    public static bool AlchemyPowerPatch_bw()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_BATCH_REFINE);
    }

    public static bool AlchemyBagPowerSell_bw(int hole)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_BAG_SELL, mess);
    }

    /// <summary>
    /// group becomes group_type and hole is passed through.
    /// </summary>
    public static bool AlchemyPowerEquip_bw(int group, int hole)

    {
        socket_struct.C2SStructLifeStoneEquip mess = new socket_struct.C2SStructLifeStoneEquip
        {
            group_type = group,
            hole = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_PUT_ON, mess);
    }

    /// <summary>
    /// Taking off uses pos instead of hole, in C2SStructLifeStonePutOff.
    /// </summary>
    public static bool AlchemyPowerEquipOff_bw(int group, int position)

    {
        socket_struct.C2SStructLifeStonePutOff mess = new socket_struct.C2SStructLifeStonePutOff
        {
            group_type = group,
            pos = position
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_PUT_OFF, mess);
    }

    /// <summary>
    /// Lock and unlock send the same hole value under C2S_LIFESTONE_LOCK and C2S_LIFESTONE_UNLOCK.
    /// </summary>
    public static bool AlchemyPowerLock_bw(int hole)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_LOCK, mess);
    }

    public static bool AlchemyPowerUnLock_bw(int hole)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = hole
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_UNLOCK, mess);
    }

    /// <summary>
    /// pre and suf pass unchanged. src and dest become src_item_id and dest_item_id in
    /// StructLifeStoneMove.
    /// </summary>
    public static bool AlchemyPowerMove_bw(int pre, int suf, int src, int dest, int group)

    {
        socket_struct.StructLifeStoneMove mess = new socket_struct.StructLifeStoneMove
        {
            pre = pre,
            suf = suf,
            src_item_id = src,
            dest_item_id = dest,
            group_type = group
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_MOVE, mess);
    }

    /// <summary>
    /// Same arguments as AlchemyPowerMove_bw, but they go into C2SStructMerge's src_id and dest_id
    /// and are sent as C2S_LIFESTONE_MIX.
    /// </summary>
    public static bool AlchemyPowerMerge_bw(int pre, int suf, int src, int dest, int group)

    {
        socket_struct.C2SStructMerge mess = new socket_struct.C2SStructMerge
        {
            pre = pre,
            suf = suf,
            src_id = src,
            dest_id = dest,
            group_type = group
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_MIX, mess);
    }

    /// <summary>
    /// id is the single field of the PVE room-list request.
    /// </summary>
    public static bool MutiplePveRoomList_bw(int id)

    {
        socket_struct.C2SStructPveRoomList mess = new socket_struct.C2SStructPveRoomList
        {
            id = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_GET_ROOM_LIST, mess);
    }

    /// <summary>
    /// Creating a room needs only the copy id.
    /// </summary>
    public static bool MutiplePveRoomCreate_bw(int copyId)

    {
        socket_struct.C2SStructPveCreateRoom mess = new socket_struct.C2SStructPveCreateRoom
        {
            copy_id = copyId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_CREATE_ROOM, mess);
    }
    //礼品码
    public static bool AwardCode_bw(string content)

    {
        // The code text is sent unchanged under C2S_SERIAL_NO.
        socket_struct.StructString mess = new socket_struct.StructString
        {
            value = content
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_SERIAL_NO,  mess);
    }
    //PVE死亡
    public static bool MutiplePveRoomEnd(int roomId)
    {
        // Reports this player's death in a PVE room through C2S_PVE_DEAD, with only the room id.
        socket_struct.C2SStructPvePlayerDead mess = new socket_struct.C2SStructPvePlayerDead
        {
            room_id = roomId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_PVE_DEAD, mess);
    }

    public static bool MaxActivityId_bw(int actMaxId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = actMaxId
        };

        return true;
    }
    //运营活动领取奖励
    public static bool ActivityRewardzy(int actId, int awardId)
    {
        // actId goes to activityId and awardId to rewardId.
        socket_struct.C2SGetActivityReward mess = new socket_struct.C2SGetActivityReward
        {
            activityId = actId,
            rewardId = awardId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_SYS_ACTIVITY_REWARD, mess);
    }

    //每日在线领取奖励
    public static bool DayOnlineActyzxc(int awardId)

    {
        // Claims one daily-online reward by id.
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = awardId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_DAY_ONLINE_REWARD, mess);
    }

    /// <summary>
    /// emailId is sent under C2S_BUG_READ.
    /// </summary>
    public static bool ClickEmail(int emailId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = emailId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BUG_READ, mess);
    }

    /// <summary>
    /// Claims a login reward by id through C2S_COMMON_REWARD_LOGIN.
    /// </summary>
    public static bool CommonRewardLogin(int awardId)


    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = awardId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_COMMON_REWARD_LOGIN, mess);
    }

    /// <summary>
    /// typeId picks which ranking list is requested.
    /// </summary>
    public static bool RequestChartsList(int typeId)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = typeId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_RANKING, mess);
    }

    /// <summary>
    /// Same action as SendPayOrder, but value is set to string.Empty, so this request carries no
    /// order id.
    /// </summary>
    public static bool GetPayOrder()

    {
        socket_struct.StructString mess = new socket_struct.StructString();

        mess.value = string.Empty;

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_CHARGE_ORDER_ID, mess);
    }

    public static bool SendBuyTowerRefreshCount()

    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TOWER_BUY_DAILY_COUNT);
    }

    /// <summary>
    /// actId selects the first-charge activity.
    /// </summary>
    public static bool SendGetFirstChargeReward(int actId)


    {
        socket_struct.StructInt mess = new socket_struct.StructInt { value = actId };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_USER_FIRST_CHARGE_REWARD, mess);
    }

    /// <summary>
    /// ids must not be null, since foreach over null throws. Every id is added to egg_ids in order.
    /// </summary>
    public static bool SendSmashEgg(List<long> ids)
    {
        socket_struct.C2SKnockEgg mess = new socket_struct.C2SKnockEgg();

        foreach (long item in ids)
        {
            mess.egg_ids.Add(item);
        }

        // The egg type comes from EggMgr.OpenEggType at call time, not from an argument.
        mess.type = Singleton<Game>.Instance.EggMgr.OpenEggType;

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_KNOCK_EGG, mess);
    }

    /// <summary>
    /// Evolution and auto-evolution are both empty requests. Only the action id differs.
    /// </summary>
    public static bool SendPetEvolution()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PET_EVOLUTION);
    }

    public static bool SendPetEvolutionAll()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PET_EVOLUTION_AUTO);
    }

    /// <summary>
    /// Sends the same OpenEggType value that SendSmashEgg uses, under C2S_REFRESH_EGG.
    /// </summary>
    public static bool SendResetEgg()
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = Singleton<Game>.Instance.EggMgr.OpenEggType
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_REFRESH_EGG, mess);
    }

    /// <summary>
    /// id is sent under C2S_LIFESTONE_BUY_STONE.
    /// </summary>
    public static bool SendChipExchange(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_BUY_STONE, mess);
    }

    public static bool SendLifeStoneTempBagFuse()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_LIFESTONE_TEMP_BAG_MIX);
    }

    /// <summary>
    /// Give-up, up-star and all-star for daily quests each send one int under their own action id.
    /// </summary>
    public static bool SendFangQiDailyQuest_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_MISSION_DAILY_GIVE_UP, mess);
    }

    public static bool SendRefreshDailyQuest_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_MISSION_DAILY_UP_STAR, mess);
    }

    public static bool SendRefreshAllDailyQuest_bw(int id)

    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = id
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_MISSION_DAILY_ALL_STAR, mess);
    }

    /// <summary>
    /// slot is sent as an int under C2S_ITEM_DESTROY, the same action RemoveItem_bw uses with a
    /// long id.
    /// </summary>
    public static bool SendToServerDestroyItem(int slot)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt { value = slot };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ITEM_DESTROY, mess);
    }

    /// <summary>
    /// Sends the order id and book id as two strings in C2SAppStoreBook.
    /// </summary>
    public static bool SendAppStoreBookID(string orderId, string bookId)

    {
        socket_struct.C2SAppStoreBook mess = new socket_struct.C2SAppStoreBook
        {
            order_id = orderId,
            book_id = bookId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_SEND_APPSTORE_BOOK_ID, mess);
    }

    /// <summary>
    /// Empty quick-enter request for multi-player PVE.
    /// </summary>
    public static bool SendToServerQuickEnterPveMore()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PVE_FAST_ENTER_ROOM);
    }

    /// <summary>
    /// Entering and leaving the team-battle area are empty requests.
    /// </summary>
    public static bool TeamBattleAreaInit()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TBUI_INIT);
    }

    public static bool TeamBattleAreaOut()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TBUI_OUT);
    }

    /// <summary>
    /// landId and the long price form the bid.
    /// </summary>
    public static bool TeamBattleAuction(int landId, long price)
    {
        socket_struct.C2SUnionWarBid mess = new socket_struct.C2SUnionWarBid
        {
            landId = landId,
            price = price
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBUI_AREA_AUCTION, mess);
    }

    /// <summary>
    /// unionId, the vote type and landId go into C2SUnionWarVote.
    /// </summary>
    public static bool TeamBattleSuport(long unionId, int type, int landId)
    {
        socket_struct.C2SUnionWarVote mess = new socket_struct.C2SUnionWarVote
        {
            unionId = unionId,
            voteType = type,
            landId = landId
        };

        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBUI_AREA_SUPPORT, mess);
    }

    public static bool TeamBattleGetSuportAward()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_TBUI_SUPORT_AWARD);
    }

    /// <summary>
    /// Claims a land reward by land id. The support reward above takes no argument.
    /// </summary>
    public static bool TeamBattleGetLandAward(int landId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = landId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBUI_LAND_AWARD, mess);
    }

    /// <summary>
    /// The city init request sends the land id in StructInt. The out request below wraps it in
    /// C2SUnionWarOut.
    /// </summary>
    public static bool TeamBattleCityInit(int landId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = landId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_INIT, mess);
    }

    public static bool TeamBattleCityOut(int landId)
    {
        socket_struct.C2SUnionWarOut mess = new socket_struct.C2SUnionWarOut
        {
            landId = landId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_OUT, mess);
    }

    /// <summary>
    /// role1 and role2 become roleId1 and roleId2 for the team PVP start on a land.
    /// </summary>
    public static bool TeamBattlePVPCollide(int landId, long role1, long role2)
    {
        socket_struct.C2SUnionWarTeamPlayers mess = new socket_struct.C2SUnionWarTeamPlayers
        {
            landId = landId,
            roleId1 = role1,
            roleId2 = role2
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_TEAMPVP_BEGIN, mess);
    }

    /// <summary>
    /// Reports the team's PVP scene as loaded for the land and team.
    /// </summary>
    public static bool TeamBattlePVPLoaded(int landId, int teamId)
    {
        socket_struct.C2SUnionWarTeamLoaded mess = new socket_struct.C2SUnionWarTeamLoaded
        {
            landId = landId,
            teamId = teamId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_TEAMPVP_LOADED, mess);
    }

    /// <summary>
    /// Explicit form of the team PVP result. PvpGameInfo_bw builds the same struct from actor life
    /// totals when the team-battle flag is set.
    /// </summary>
    public static bool TeamBattlePVPResult(int landId, int teamId, long losterId, int leftBlood)
    {
        socket_struct.C2SUnionWarTeamPvPResult mess = new socket_struct.C2SUnionWarTeamPvPResult
        {
            landId = landId,
            teamId = teamId,
            loster = losterId,
            leftBlood = leftBlood
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_TEAMPVP_RESULT, mess);
    }

    /// <summary>
    /// Sends the current remaining blood for a land.
    /// </summary>
    public static bool TeamBattlePVPBloodUpdate(int landId, int leftBlood)
    {
        socket_struct.C2SUnionWarUpdateBlood mess = new socket_struct.C2SUnionWarUpdateBlood
        {
            landId = landId,
            leftBlood = leftBlood
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_UPDATE_BLOOD, mess);
    }

    /// <summary>
    /// Entering takes an explicit land id. TeamBattleCityReEnter reads it from shared state.
    /// </summary>
    public static bool TeamBattleCityEnter(int landId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = landId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_ENTER, mess);
    }

    /// <summary>
    /// roleId names the member removed from the land.
    /// </summary>
    public static bool TeamBattleSetPlayerOut(int landId, long roleId)
    {
        socket_struct.C2SUnionWarKick mess = new socket_struct.C2SUnionWarKick
        {
            landId = landId,
            roleId = roleId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_KICK, mess);
    }

    /// <summary>
    /// The land id is read from Game's _TeamBattleLand, so it re-enters whichever land that field
    /// holds.
    /// </summary>
    public static bool TeamBattleCityReEnter()
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = Singleton<Game>.Instance._TeamBattleLand.landId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_TBCITY_PK_BACK_ENTER, mess);
    }

    /// <summary>
    /// Sends the caller's StructItemCountStr as is, with no copy or check here.
    /// </summary>
    public static bool BuyFriendMall(socket_struct.StructItemCountStr data)
    {
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_BUY_FRIEND_MALL, data);
    }

    /// <summary>
    /// maleId is the only value in the random-name request.
    /// </summary>
    public static bool GetRandomRoleName(int maleId)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = maleId
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_RANDOM_NAME, mess);
    }
    /// <summary>
    /// An empty C2S_PING. TransmitPing_bw sends a time value and GameMonterActive_bw sends
    /// C2S_PING_ALIVE, so there are three distinct ping-like requests.
    /// </summary>
    public static bool SendSocketPing()
    {
        return Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PING);
    }
    /// <summary>
    /// goodId becomes good_id and apkname becomes pack_name, and the token is passed through.
    /// </summary>
    public static bool SendGooglePlayBookID(string goodId,string token,string apkname)
    {
        socket_struct.StructGooglePlayCharge mess = new socket_struct.StructGooglePlayCharge { good_id = goodId, token = token, pack_name = apkname };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_SEND_GOOGLE_PLAY_BOOK_ID, mess);
    }

    /// <summary>
    /// Like TransmitLogin_bw, user_type is read from the "Platform" config integer. The user id and
    /// channel come from the arguments.
    /// </summary>
    public static bool SendGainServerList(long user_id, int channelType)
    {
        socket_struct.C2SStructGetGates mess = new socket_struct.C2SStructGetGates
        {
            user_id = user_id,
            user_type = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform"),
            channel = channelType
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_GET_GATES, mess);
    }

    /// <summary>
    /// type picks which online AFK reward is claimed.
    /// </summary>
    public static bool SendGainOnlineHangReward(int type)
    {
        socket_struct.StructInt mess = new socket_struct.StructInt
        {
            value = type
        };
        return Game.ClientNetWork.SendNetMessage(C2S_ActionEnumEnum.C2S_ONLINE_AFK_REWARD, mess );
    }
}
