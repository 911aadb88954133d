/// <summary>
/// 游戏进程管理类
/// </summary>
public partial class GameProcessMsg : IGameProcess_bw
{
    public GameProcessMsg()
    {
        // The table is indexed directly by each code's numeric value, so its length MAX fixes the
        // valid range at 0 to MAX−1. Every slot starts null and stays null unless a line below
        // assigns it. A code equal to or above MAX throws IndexOutOfRangeException here and aborts
        // construction. If MAX were 600, a code of 600 would fail while 599 would fit. A new
        // message code therefore needs MAX to grow with it.
        _MsgHandles = new GameProcessHandler[S2C_ActionEnumEnum.MAX];

        // Each assignment turns the named method into a GameProcessHandler delegate. Every handler
        // listed must have a signature that fits that delegate, or the constructor does not
        // compile. The array index is the only link between a code and its handler; nothing else
        // here pairs them.
        _MsgHandles[S2C_ActionEnumEnum.S2C_SEND_DEVICE_PUSH] = S2CDevicePushMsg;
        // Handler names follow no single pattern: some carry the _bw suffix and some start with
        // S2C. The table stores only the delegate, so a name's shape has no effect on lookup.
        _MsgHandles[S2C_ActionEnumEnum.S2C_RANDOM_NAME_RESP] = S2CRandomRoleName;
        _MsgHandles[S2C_ActionEnumEnum.S2C_SEND_NOTICE] = S2CGetBoardNotice;

        // If two codes in this constructor shared a numeric value, the later assignment would
        // silently replace the earlier handler. Otherwise the order of these lines has no effect
        // on the finished table.
        _MsgHandles[S2C_ActionEnumEnum.S2C_LOAD_MALL_ACTIVITY] = GainMallActivity;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FIRST_CHARGE_RETURN_TICKET_RESP] = GetFirstChargeTicketReward;
        _MsgHandles[S2C_ActionEnumEnum.S2C_USER_FIRST_CHARGE_INFO] = CheckUserFirstChargeInfo;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_USER_FIRST_CHARGE_REWARD] = CheckUserGetFirstChargeReward;
        // The ranking code goes to ChartsListProcessMsg_bw. When tracing a code, follow the
        // assignment itself rather than matching words between the code name and the handler name.
        _MsgHandles[S2C_ActionEnumEnum.S2C_RANKING] = ChartsListProcessMsg_bw;
        // The daily-count purchase replies for PvAI and PvP each have their own slot and handler.
        // Changing one does not affect the other.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVAI_BUY_DAILY_COUNT_RESP] = PvAICountProcessMsg_bw;

        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP] = PVPCountProcessMsg_bw;

        //game服务器进程信息
        _MsgHandles[S2C_ActionEnumEnum.S2C_AUTH_RESP] = HandleAuthRespProcessMsg_bw;
        // These replies sit under the game-server comment, but grouping in this constructor is
        // only visual. Every slot is written independently of its neighbours.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_INFO_RESP] = PVPInfoProcessMsg_bw;
        // The GM command reply is routed to HandleTest0Resp. Replacing that handler means changing
        // this one assignment.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GM_COMMAND_RESP] = HandleTest0Resp;

        //---服务器确认已正着创建session,告知client进入游戏准备阶段----
        _MsgHandles[S2C_ActionEnumEnum.S2C_SESSION_CREATED] = CreateSessionSuccessProcessMsg_bw;

        //---帐号相应的消息处理------

        //多线服务器信息
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_LOGIN_SERVER_RESP] = GainLoginServerAddressProcessMsg_bw;
        // The login-server address reply and the login reply occupy separate slots. The table
        // imposes no order between them; any sequencing has to come from whatever sends or handles
        // them.
        _MsgHandles[S2C_ActionEnumEnum.S2C_LOGIN_RESP] = LoginGameProcessMsg_bw;

        // The gates push gets its own slot, distinct from the login-server address reply above.
        // The two codes never share a handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_GATES_PUSH] = GetServerListResp;

        //-------------角色信息相应的消息处理-----
        _MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_CREATE_RESP] = CreateRoleDataProcessMsg_bw;
        // Role create, delete and enter-game replies each map one code to one handler. No handler
        // is shared in this group.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_DELETE_RESP] = DeleteRoleDataProcessMsg_bw;
        // The enter-game reply goes to EnterCityHallProcessMsg_bw. The town-enter reply further
        // down is a separate code with its own handler, HandleS2CCityEnter.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP] = EnterCityHallProcessMsg_bw;

        //-------------物品系统相应的消息-----
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP] = CreateNewItemProcessMsg_bw;
        // In the item group, the set reply maps to AddNewItemProcessMsg_bw and the update-number
        // reply maps to UpdateItemQualityProcessMsg_bw. Match codes to handlers by these
        // assignments, not by similar wording.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP] = DeleteItemProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP] = UpdateItemQualityProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_SET_RESP] = AddNewItemProcessMsg_bw;
        // The cooldown reply sits among the item codes but is an independent slot. Moving this
        // line elsewhere in the constructor would not change routing.
        _MsgHandles[S2C_ActionEnumEnum.S2C_CD_RESP] = SetSystemCDProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP] = UpdateItemDataProcessMsg_bw;
        // Main bag and gem bag size increases use two distinct codes and two distinct handlers.
        // The life-stone bag size reply later on is a third, separate slot.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ADD_MAIN_BAG_SIZE_RESP] = EnlargePackageSizeProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ADD_GEM_BAG_SIZE_RESP] = EnlargeJewelSizeProcessMsg_bw;

        //--------------玩家自身属性相应的消息------
        _MsgHandles[S2C_ActionEnumEnum.S2C_EXP_RESP] = UpdateRoleExpProcessMsg_bw;
        // Experience, level and money updates each route to their own handler. The level reply
        // here is a different code from the town level-up reply in the mission group.
        _MsgHandles[S2C_ActionEnumEnum.S2C_LEVEL_RESP] = UpdateRoleLevelProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_MONEY_RESP] = UpdateRoleMoneyProcessMsg_bw;
        //聊天相应消息
        _MsgHandles[S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP] = ChatContentProcessMsg_bw;
        // The crystal reply comes after the chat line but is unaffected by it. Each of these
        // attribute codes owns exactly one slot.
        _MsgHandles[S2C_ActionEnumEnum.S2C_CRYSTAL_RESP] = UpdateRoleDiamondProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TICKET_RESP] = UpdateRoleTicketProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_EXPLOIT_RESP] = UpdateRoleExploitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_HONOR_RESP] = UpdateRoleHonorProcessMsg_bw;

        //--------------技能系统相应消息----
        _MsgHandles[S2C_ActionEnumEnum.S2C_SKILLS_RESP] = SkillDataListProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_SKILL_LEVEL_UP_RESP] = UpdateSkillDataProcessMsg_bw;

        // The fight-attribute reply has its own slot, separate from the experience and level codes
        // above.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP] = SetPlayerBattleAttrProcessMsg_bw;

        //----获取服务器时间----
        _MsgHandles[S2C_ActionEnumEnum.S2C_GAIN_SERVER_TIME_RESP] = GainServerTimeProcessMsg_bw;

        // Codes with the C2C_ prefix are members of the same S2C_ActionEnumEnum and land in this
        // same table. They obey the same MAX bound and stay null when unassigned, just like server
        // replies.
        _MsgHandles[S2C_ActionEnumEnum.C2C_WALK_TRANSMIT] = HandleWalkNotify;
        _MsgHandles[S2C_ActionEnumEnum.C2C_INTERIM_TRANSMIT] = InterimTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_SKILL_WALK_TRANSMIT] = SkillWalkTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_WALK_STOP_TRANSMIT] = StopWalkTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_SKILL_WALK_STOP_TRANSMIT] = SkillWalkStopTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_ATTACK_BEGIN_TRANSMIT] = AttackStartTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_SKILL_START_TRANSMIT] = SkillStartTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_ATTACK_STOP_POSITION_TRANSMIT] = AttackStopPointTransmitProcessMsg_bw;
        // The being-attacked codes (plain, colour, move, fly, and fly-move) each map to a distinct
        // handler. Adding a new variant needs both a new code below MAX and a new line here.
        _MsgHandles[S2C_ActionEnumEnum.C2C_BE_ATTACKED_TRANSMIT] = UnderAttackTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PLAY_EFFECT] = DisplayEffectTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_BE_ATTACKED_COLOR_TRANSMIT] = BeAttackedColorTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_BE_ATTACKED_MOVE_TRANSMIT] = BeAttackedMoveTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_BE_ATTACKED_FLY_TRANSMIT] = BeAttackedFlyTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_UNDER_ATTACK_FLY_MOVE_TRANSMIT] = BeAttackedFlyMoveTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_BULLET_CLEAR_TRANSMIT] = BulletClearTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_DEATH_TRANSMIT] = DeathTransmitProcessMsg_bw;
        // Role revival arrives through a C2C code here. The copy revival reply further down is a
        // different code routed to CopyReliveProcessMsg_bw.
        _MsgHandles[S2C_ActionEnumEnum.C2C_ROLE_RELIVE] = RoleReliveTransmitProcessMsg_bw;

        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP] = CopyEnterProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_OUT_RESP] = CopyOutProcessMsg_bw;
        // The daily copy count and the high copy count are separate codes with separate handlers.
        // The purchase of copy daily counts later uses yet another code.
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_DAILY_COUNT] = CopyDailyCountProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_HIGH_COPY_DAILY_COUNT] = HighActiveCopyCountMsg_bw;
        // The role logout reply sits in the copy group, but placement is cosmetic. Only the index
        // decides routing.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_LOGOUT_RESP] = RoleLogOutProcessMsg_bw;

        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_GET_RESP] = MissionGetProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_DELIVER_RESP] = MissionDeliverProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_DELIVER_DAILY_RESP] = DailyMissionDeliverProcessMsg_bw;
        // Daily mission init maps to DailyMissionGetProcessMsg_bw. The later daily-mission block
        // adds further daily codes, each with its own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP] = DailyMissionGetProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_ROLE_TITLE_RESP] = RoleTitleNameProcessMsg_bw;
        // The town level-up reply is distinct from S2C_LEVEL_RESP above. Both can be assigned
        // because they occupy different indices.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_ROLE_LEVELUP_RESP] = RoleLevelUpProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_REQUIRE] = MissionRequireProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_STATE] = MissionStateProcessMsg_bw;

        //错误
        _MsgHandles[S2C_ActionEnumEnum.S2C_ERR_CODE] = ErrorCodeProcessMsg_bw;

        //公告
        _MsgHandles[S2C_ActionEnumEnum.S2C_NOTICE_RESP] = BroadcastNoticeProcessMsg_bw;
        // 客户端ping服务器
        _MsgHandles[S2C_ActionEnumEnum.S2C_PING_VALUE_RESP] = PingValueProcessMsg_bw;

        #region PVP-begin
        // The PVP room codes (open, quick-enter, enter, leave and kick) each route to their own
        // handler. Every code in this region is assigned exactly once.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_OPEN_ROOM_RESP] = PVPOpenRoomProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_QUICK_ENTER_ROOM_RESP] = PVPFastEnterRoomProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_ENTER_ROOM_RESP] = PVPEnterRoomProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_OUT_ROOM_RESP] = PVPQuitRoomProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_KICK_ROLE_RESP] = PVPKickRoleOutProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_BEGIN_PK_RESP] = PVPStartFightProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_ROOM_LIST_RESP] = PVPRoomListProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_MOVE_PLACE_RESP] = PVPMovePlaceProcessMsg_bw;
        // Ready and un-ready replies are separate slots. Each toggle direction therefore reaches a
        // different handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_DO_READYED_RESP] = PVPDoReadyedPlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_DO_UNREADYED_RESP] = PVPDoUnReadyedPlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_LOAD_GAME_RESP] = PVPLoadGamePlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_ROLE_DEAD_RESP] = PVPRoleDeadPlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_CANCEL_GAME_RESP] = PVPCancelLoadPlaceProcessMsg_bw;
        // The time-up result and the game-end reply are separate codes with separate handlers.
        // They are handled independently even though both close a match.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_TIMEUP_RESULT] = PVPTimeEndPlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_ROOM_PVP_GAME_END_RESP] = PVPEndGamePlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVP_ROLE_REWARD_RESP] = PVPGainRewardPlaceProcessMsg_bw;
        #endregion

        #region PVAI-begin
        // The PVAI region covers init, begin, log, end and attacker codes. The challenge-rank
        // reply much later also starts from PvAI-style naming but uses its own code and handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVAI_INIT_RESP] = PVAIInitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVAI_BEGIN_RESP] = PVAIBeginProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP] = PVAILogContentProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVAI_END_RESP] = PVAIEndProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVAI_ATTACKER] = PVAIAttackerProcessMsg_bw;
        #endregion

        #region Train-begin

        // The training reply uses a handler named in a different style from its neighbour. The
        // table treats both identically.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_TRAINING_RESP] = HandleSpriteTrainingResp_Attribute;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_TRAINING_SAVE_RESP] = RoleTrainingSaveProcessMsg_bw;
        #endregion

        #region 息石系统-begin
        // The activation reply goes to LifeStoneSuccess_bw, while the other life-stone replies use
        // the LiftStone prefix. Search for both spellings when tracing this feature.
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_ACTIVE_RESP] = LifeStoneSuccess_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_RESP] = LiftStoneProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_SELL_RESP] = LiftStoneSellProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_PICK_UP_RESP] = LiftStonePickUpProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP] = LiftStonePutOnProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_MIX_RESP] = LiftStoneMixProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_BATCH_REFINE_RESP] = LiftStoneBatchRefineProcessMsg_bw;
        // Opening equip slots and batch refine are separate codes. Each one reaches only its own
        // handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_OPEN_EQUIP_SIZE_RESP] = LiftStoneOpenEquipSizeProcessMsg_bw;
        #endregion

        #region PvE-begin
        // The PvE region mixes S2C replies and C2C transmits in one block. Both kinds resolve
        // through the same table.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_CANCEL_GAME_RESP] = PVEMoreCancelLoadPlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP] = PVEPlayerDeadProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_GET_ROOM_LIST_RESP] = PVEGetRoomListProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP] = PVECreateRoomProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP] = PVEEnterRoomProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP] = PVEEnterSeatProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP] = PVEOperateRolePlaceProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_START_GAME_RESP] = PVEStartGameProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_GAME_LOAD_RESP] = PVEGameLoadProcessMsg_bw;
        // The load-copy-config transmit and the game-copy main AI reply are adjacent but
        // independent. Neither assignment depends on the other being present.
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_LOAD_COPY_CONFIG_TRANSMIT] = PVELoadCopyTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_MAIN_AI_RESP] = PVERGameCopyMainAIProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_GAME_INIT_COPY_TRANSMIT] = PVERInitCopyTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_BEFORE_INIT_TRANSMIT] = PVEBeforeInitTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_CROSS_TRANSMIT] = PVECrossTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_ADD_MONSTER_TRANSMIT] = PVERAddMonsterTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_CLEAR_CROSS_TRANSMIT] = PVEClearCrossTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_GO_TRANSMIT] = PVEGoTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_GAME_SET_LEFT_TRANSMIT] = PVEGameSetLeftTransmitProcessMsg_bw;
        // The copy-order code is an S2C reply even though its handler name contains Transmit.
        // Routing follows the code, not the handler's name.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_ORDER_RESP] = PVEGameCopyOrderTransmitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVE_GAME_END_RESP] = PVEGameEndProcessMsg_bw;
        // The position transmit is the last PvE entry. Any new PvE code can be added anywhere in
        // the constructor with the same effect.
        _MsgHandles[S2C_ActionEnumEnum.C2C_PVE_GAME_POSITION_TRANSMIT] = PVEGamePositionTransmitProcessMsg_bw;

        #endregion

        #region 龙珠系统
        // The dragon ball region holds a single code that maps to a single handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_DRAGON_BALL_LIGHT_RESP] = DragonBallLightProcessMsg_bw;
        #endregion

        #region finestone begin
        _MsgHandles[S2C_ActionEnumEnum.S2C_FINESTONE_RESP] = FineStoneProcessMsg_bw;
        // The life-stone bag size reply is grouped with fine stone. It is still a separate slot
        // from the bag and gem bag size codes above.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ADD_LIFESTONE_BAG_SIZE_RESP] = AddLiftStoneBagSizeProcessMsg_bw;
        #endregion

        //---------进入主城场景消息--------
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_ENTER_RESP] = HandleS2CCityEnter;
        // Town notifications for enter, quit, move, equip, display and hide each get their own
        // handler. The team-battle town move is a distinct code beside them.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_ENTER_NOTIFY_RESP] = TownEnterNotifyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_QUIT_NOTIFY_RESP] = TownQuitNotifyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_MOVE_NOTIFY_RESP] = TownMoveNotifyProcessMsg_bw;
        // The team-battle town move notify reuses no handler from the ordinary town move. Edits to
        // one do not reach the other.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TEAMBATTLE_TOWN_MOVE_NOTIFY_RESP] = TeamBattleTownMoveNotifyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_EQUIP_NOTIFY_RESP] = TownEquipNotifyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_DISPLAY_RESP] = TownDisplayProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWN_HIDDEN_RESP] = TownHidenProcessMsg_bw;

        //---------离线经验获得----------------
        _MsgHandles[S2C_ActionEnumEnum.S2C_OFFLINE_EXP_RESP] = OffLineExpProcessMsg_bw;
        // Energy, VIP, golden-apple money, golden-apple exploit and daily reward replies each
        // route independently.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ENERGY_RESP] = EnergyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_VIP_RESP] = VIPLevelProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GOLD_APPLE_MONEY_RESP] = GoldenApplyMoneyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GOLD_APPLE_EXPLOIT_RESP] = GoldenApplyExploitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP] = GainDailyAwardProcessMsg_bw;
        #region 副本挂机处理

        // The AFK copy codes (begin, cancel, call result, speed-up and last check) map one-to-one
        // to handlers. The offline result reply below completes the set.
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_BEGIN_RESP] = CopyHangBeginProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_CANCEL_RESP] = CopyHangCancelProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_CALL_RESULT_RESP] = CopyHangCallResultProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_SPEED_UP_RESP] = CopyHangSpeedUpProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP] = CopyHangLastCheckProcessMsg_bw;
        //重生
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_RELIVE] = CopyReliveProcessMsg_bw;

        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_AFK_OFFLINE_RESULT_RESP] = CopyHangOfflineResultProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_DAILY_DATA_RESET_RESP] = DailyDataResetProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP] = DataCountProcessMsg_bw;
        // The buffers transmit and the daily-count reply sit inside the AFK region, but the region
        // markers have no effect on routing.
        _MsgHandles[S2C_ActionEnumEnum.C2C_BUFFERS_TRANSMIT] = BuffersTransmitProcessMsg_bw;

        _MsgHandles[S2C_ActionEnumEnum.S2C_DAILY_COUNT_RESP] = DailyCountProcessMsg_bw;
        #endregion

        // The marquee reply is distinct from the notice and board notice codes earlier. Each has
        // its own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_MARQUEE_RESP] = MarqueeProcessMsg_bw;


        #region 珠宝系统相关处理
        // The jewel region maps combine, fill, take-down and open-hole replies to four distinct
        // handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GEM_COMBINE_RESP] = JewelCombineProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GEM_FILL_RESP] = JewelFillProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GEM_TAKE_DOWN_RESP] = JewelUnloadProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GEM_OPEN_HOLE_RESP] = JewelOpenHoleProcessMsg_bw;
        #endregion

        // This is one of three ping-related codes in the table, along with the ping-value reply
        // and the ping reply. Each routes to a different handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PING_ALIVE] = PingAliveProcessMsg_bw;



        #region 纹章系统
        // The glyph stone, open-size, fill and unload codes each have their own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GLYPHS_STONE_RESP] = GlyphsStoneProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GLYPHS_OPEN_SIZE_RESP] = GlyphsOpenSizeProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP] = GlyphsFillProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GLYPHS_UNLOAD] = GlyphsUnloadProcessMsg_bw;
        // The active, lock and refresh attribute codes all point to GlyphsSlotUpdateProcessMsg_bw.
        // Editing that method changes the behaviour for all three. Giving one of them separate
        // behaviour means assigning a different method to just that slot.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GLYPHS_ACTIVE_ATTR] = GlyphsSlotUpdateProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GLYPHS_LOCK_ATTR] = GlyphsSlotUpdateProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GLYPHS_REFRESH_ATTR] = GlyphsSlotUpdateProcessMsg_bw;
        #endregion

        #region 技能槽相关处理

        // Skill put-on and put-off are assigned in different places in the constructor. They are
        // still independent slots.
        _MsgHandles[S2C_ActionEnumEnum.S2C_SKILL_PUT_ON_RESP] = SkillPutOnProcessMsg_bw;

        #endregion

        #region 黄河战场
        // The battle-room broadcast region holds a single assignment.
        _MsgHandles[S2C_ActionEnumEnum.S2C_BATTLEROOM_BROADCAST] = BattleRoomBroadcastProcessMsg_bw;
        #endregion

        // The put-off code is assigned apart from the put-on line above. Because slots are
        // independent, this placement has no effect on routing.
        _MsgHandles[S2C_ActionEnumEnum.S2C_SKILL_PUT_OFF_RESP] = SkillUnloadProcessMsg_bw;

        #region VIP 返点
        // The VIP common reward reply is a different code from the login common reward reply and
        // from the plain common reward code later on.
        _MsgHandles[S2C_ActionEnumEnum.S2C_COMMON_REWARD_VIP_RESP] = CommonAwardVipProcessMsg_bw;
        #endregion

        //停服通知
        _MsgHandles[S2C_ActionEnumEnum.S2C_SERVER_WILL_SHUTDOWN_RESP] = ServerWillShutDownProcessMsg_bw;

        //--------好友系统
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_ADD_RESP] = FriendAdd_bw;
        // The friend list and online-state codes each have their own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_LIST_RESP] = FriendListProcessMsg_bw;
        // The remove reply and the delete-success reply, two lines down, both point to
        // FriendDeleteProcessMsg_bw. A change to that method affects both codes.
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_REMOVE_RESP] = FriendDeleteProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_APPLY_FRIEND_RESP] = FriendApplyProcessMsg_bw;
        // The apply-success code maps to FriendAddProcessMsg_bw. The add reply above maps to
        // FriendAdd_bw, which is a different method.
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_APPLY_SUCCESS_RESP] = FriendAddProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_DELETE_SUCCESS_RESP] = FriendDeleteProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_EQUIP_LIST_RESP] = FriendEquipInfoProcessMsg_bw;

        //---好友上线下线
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_ONLINE_STATE_RESP] = FriendOnlineStateProcessMsg_bw;

        //-----累计充值返利
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOTAL_CHARGE_RESP] = TotalChargeProcessMsg_bw;
        //------公会--
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_CREATE_RESP] = CreateTradeUnionProcessMsg_bw;

        // The INIT code routes to TradeUnionListProcessMsg_bw and the INFO code routes to
        // TradeUnionInitProcessMsg_bw. Use these assignments, not name similarity, when tracing
        // guild data.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INIT_RESP] = TradeUnionListProcessMsg_bw;

        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP] = TradeUnionInitProcessMsg_bw;
        // Guild dismiss, apply, refuse, contribution, quit, invite, kick and notice replies each
        // map to one handler. None is shared.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_DISMISS_SUCCESS_RESP] = TradeUnionDismissProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_SUCCESS_RESP] = TradeUnionApplySuccessProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_REFUSE_RESP] = TradeUnionRefuseApplyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_REFUSE_RESP] = TradeUnionRefuseInviteProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_CONTRIBUTION_RESP] = TradeUnionContributionProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_QUIT_SUCCESS_RESP] = TradeUnionQuitProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_RESP] = TradeUnionInviteProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_ACCEPT_SUCCESS_RESP] = TradeUnionInviteSuccessProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP] = TradeUnionKickOutProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_UPDATE_NOTICE_SUCCESS_RESP] = TradeUnionNoticeProcessMsg_bw;

        // Member contribution updates and member left-contribution replies are separate codes.
        // Each reaches its own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_MEMBER_CONTRIBUTION_RESP] = TradeUnionMemberContributionUpdateProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_MEMBER_LEFT_CONTRIBUTION_RESP] = TradeUnionMemberLeftContributionProcessMsg_bw;
        //神谕
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_DIVINE_REWARD_RESP] = TradeUnionDivineRewardProcessMsg_bw;
        // The divine reward, list and log codes route to three distinct handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_DIVINE_LIST_RESP] = TradeUnionDivineInfoProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_DIVINE_LOG_RESP] = TradeUnionDivineLogProcessMsg_bw;
        //审核
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_EXAMINE_APPLY_SUCCESS_RESP] = TradeUnionAffirmApplyProcessMsg_bw;
        // The examine-apply success reply and the apply list sit under the review comment. They
        // remain separate slots.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_LIST] = TradeUnionApplyListProcessMsg_bw;
        //惩罚
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_BUFF_LIMIT_RESP] = TradeUnionPunishBuffProcessMsg_bw;

        //公会商店
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_MALL_LIST] = TradeUnionMallListProcessMsg_bw;
        // Guild mall list and mall item state use their own handlers. The next-refresh-time code
        // below uses S2CMallTradeunionNextTime.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_MALL_ITEM_STATE_RESP] = TradeUnionMallItemProcessMsg_bw;

        // Guild skill list, duty change, experience and level replies each map one-to-one.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_SKILL_LIST_RESP] = TradeUnionSkillListProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_CHANGE_DUTY_RESP] = TradeUnionChangeDutyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_EXP_RESP] = TradeUnionUpdateExpProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_LEVEL_RESP] = TradeUnionUpdateLevelProcessMsg_bw;

        // This handler is one of the methods without the _bw suffix. The delegate type is the same
        // regardless.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TRADEUNION_MALL_NEXT_REFRESH_TIME_RESP] = S2CMallTradeunionNextTime;

        //章节
        _MsgHandles[S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_NOTIFY_RESP] = ChapterRewardNotifyProcessMsg_bw;
        // The chapter reward notify and the chapter reward reply are distinct codes with distinct
        // handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_RESP] = ChapterRewardProcessMsg_bw;

        // The mall list and mall result are routed here. The mall activity codes elsewhere use
        // other handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_MALL_LIST_RESP] = GainMallListProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP] = MallResultProcessMsg_bw;

        //---在线挂机---
        _MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP] = OnlineHangBeginProcessMsg_bw;
        // The online AFK experience and end replies each have their own handler. The reward code
        // uses GainOnlineHangRewardProcessMsg, without the suffix.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP] = GainOnlineHangExpProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP] = CancelOnlineHangProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_REWARD] = GainOnlineHangRewardProcessMsg;
        // The online AFK offline-experience code reuses OffLineExpProcessMsg_bw, which is also
        // assigned to S2C_OFFLINE_EXP_RESP. Both codes run the same method.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_AFK_OFFLINE_EXP_RESP] = OffLineExpProcessMsg_bw;

        //--------小助手，主线奖励提示
        _MsgHandles[S2C_ActionEnumEnum.S2C_ASSISTANT_ALL_RESP] = AssistantAllInfoProcessMsg_bw;
        // The assistant single-type and reward replies follow the all-info code, and each has its
        // own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ASSISTANT_TYPE_RESP] = AssistantSingleInfoProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ASSISTANT_REWARD_RESP] = AssistantRewardInfoProcessMsg_bw;

        //---英灵塔
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWER_INFO_RESP] = TowerInfoProcessMsg_bw;
        // The tower codes for AFK reward, enter copy, out copy and refresh map one-to-one. The
        // tower daily count purchase later is a separate code.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWER_AFK_REWARD_RESP] = TowerHangAwardProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWER_ENTER_COPY_RESP] = TowerEnterCopyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWER_OUT_COPY_RESP] = TowerOutCopyProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWER_REFRESH_RESP] = TowerRefreshProcessMsg_bw;

        //礼包系统
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_GIFT_COUNT_RESP] = ItemGiftCountProcessMsg_bw;

        //神灯系统
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_GET_MONEY_RESP] = GodLampGainMoneyProcessMsg_bw;
        // The vow reply and the reward reply, six lines down, both use
        // GodLampGainRewardsProcessMsg_bw. Changes there affect both codes.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_VOW_RESP] = GodLampGainRewardsProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_BLESS_RESP] = GodLampBlessOtherProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_INFO_RESP] = GodLampInfoProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_BE_BLESSED] = GodLampGetBlessedProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_RESP] = GodLampAskBlessProcessMsg_bw;
        // The call-friends cooldown reply is distinct from the call-friends reply and has its own
        // handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_CD_RESP] = GodLampCDTimeProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_REWARD_RESP] = GodLampGainRewardsProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GODLAMP_RESET_RESP] = GodLampResetProcessMsg_bw;
        //家园先应
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_SHOW_RESP] = GardenShowProcessMsg_bw;
        // The garden codes for upgrade land, refresh seed, refresh full, grow, harvest, reset land
        // cooldown, buy seed and free land each map to one handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_UP_LAND_RESP] = GardenImproveLandProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_REFRESH_SEED_RESP] = GardenRefreshSeedProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_REFRESH_FULL_RESP] = GardenRefreshFullProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_GROW_RESP] = GardenGrowProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_HARVEST_RESP] = GardenHarvestProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_RESET_LAND_CD_RESP] = GardenRefreshLandProcessMsg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_BUY_SEED_RESP] = GardenBuySeedProcessMsg_bw;
        // The free-land reply uses a handler named with the S2C prefix. This does not affect
        // lookup.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GARDEN_FREE_LAND_RESP] = S2CGardenFreeLand_bw;
        //---兑换码
        _MsgHandles[S2C_ActionEnumEnum.S2C_SERIAL_NO_RESP] = ActivationCodeSuccess_bw;

        //--------------家园活动消息处理
        _MsgHandles[S2C_ActionEnumEnum.S2C_SYN_SYS_ACTIVITY_RESP] = SysActivityResp_bw;
        // The system activity reward and new activity reward codes route to two different
        // handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_SYS_ACTIVITY_REWARD_RESP] = GetSysActivityRewad_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_NEW_SYS_ACTIVITY_REWARD] = GetSysNewActivityRewad_bw;

        //限时活动开启和关闭
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_LOGIN] = LimitActivityLogin;
        // The limited activity login, begin and end codes use three handlers that carry no suffix.
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_BEGIN] = LimitActivityStart;
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIMIT_ACTIVITY_END] = LimitActivityEnd;

        // The PvAI role rank reply is separate from the PvAI block above.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PVAI_ROLE_RANK] = GetPvaiRoleRank_bw;
        //--------提交反馈相关信息处理..........
        _MsgHandles[S2C_ActionEnumEnum.S2C_BUG_LIST] = E_mailList;
        // The single bug entry and the bug list use separate handlers. The version check and
        // remove-activity codes follow as independent slots.
        _MsgHandles[S2C_ActionEnumEnum.S2C_BUG_SINGLE] = E_mailNewList;
        _MsgHandles[S2C_ActionEnumEnum.S2C_CHECK_VERSION] = Check_Version;
        _MsgHandles[S2C_ActionEnumEnum.S2C_REMOVE_SYS_ACTIVITY] = RemoveActivity;

        //--------日常活动相关先应

        //-------在线活动
        _MsgHandles[S2C_ActionEnumEnum.S2C_DAY_ONLINE_ACTIVITY] = DayOnlineActivity;
        // The day-online activity, reward and get-reward codes map to three distinct handlers.
        // Continue-login and common login reward follow.
        _MsgHandles[S2C_ActionEnumEnum.S2C_DAY_ONLINE_REWARD] = DayOnlineReward;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_DAY_ONLINE_REWARD] = DayOnliREward;
        _MsgHandles[S2C_ActionEnumEnum.S2C_CONTINUE_LOGIN_ACTIVITY] = ContinueLoginActy;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COMMON_REWARD_LOGIN_RESP] = CommonSuccessReward;

        // The server connection id notice and the order id reply are separate codes with separate
        // handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_NOTICE_SERVER_CONN_ID] = S2cNoticeServerConnId;
        //-----服务器返回的订单ID
        _MsgHandles[S2C_ActionEnumEnum.S2C_ORDER_ID_RESP] = S2cNoticeOrderId;

        // The purchase of copy daily counts goes to CopyDailyCount, which is distinct from
        // CopyDailyCountProcessMsg_bw used for S2C_COPY_DAILY_COUNT.
        _MsgHandles[S2C_ActionEnumEnum.S2C_BUY_COPY_DAILY_COUNT] = CopyDailyCount;

        // The challenge rank reply routes to ChallengeAIBeginProcessMsg_bw. Follow this assignment
        // when tracing the challenge-rank code.
        _MsgHandles[S2C_ActionEnumEnum.S2C_CHALLENGE_RANK_RESP] = ChallengeAIBeginProcessMsg_bw;

        // The tower daily count purchase is distinct from the other tower codes above.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TOWER_BUY_DAILY_COUNT] = S2cTowerBuyDailyCout;
        //---获取财富
        _MsgHandles[S2C_ActionEnumEnum.S2C_SEND_CONSUME_TO_CLIENT] = SendConsumeToClient;
        // The egg knock reply, knock refresh, refresh reply and online activity notice each map to
        // their own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_KNOCK_EGG_RESP] = S2cGetEggEncourge;
        _MsgHandles[S2C_ActionEnumEnum.S2C_KNOCK_EGG_REFRESH] = S2CRefreshEggTimes;
        _MsgHandles[S2C_ActionEnumEnum.S2C_REFRESH_EGG_RESP] = S2CRefreshEggSmashedList;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ONLINE_ACTIVITY_NOTICE] = CheckOnlineCurActReward;



        #region 宠物进化系统
        //开始进化
        _MsgHandles[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_START_RESP] = S2CGetpetEvolution;
        //宠物属性
        _MsgHandles[S2C_ActionEnumEnum.S2C_PET_INFORMATION_RESP] = S2CGetpetInformation;
        //获取材料
        _MsgHandles[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_MATERIAL_RESP] = S2CGetpetMaterial;
        //自动获取
        _MsgHandles[S2C_ActionEnumEnum.S2C_PET_EVOLUTION_AUTO_RESP] = S2CGetEvoAutomatuc;
        #endregion

        #region 日常任务
        //放弃任务
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_DAILY_GIVE_UP] = S2CMissionDailyGiveUp;
        //任务升星
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_DAILY_UP_STAR] = S2CMissionDailyUp;
        //任务获取
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_DAILY_GET_RESP] = S2CMissionDailyGet;
        //领取每日任务奖励返回
        _MsgHandles[S2C_ActionEnumEnum.S2C_MISSION_DAILY_ALL_DONE_REWARD_RESP] = S2CClickQuestDailyReward;
        #endregion

        #region 熔炼
        //碎片更新
        _MsgHandles[S2C_ActionEnumEnum.S2C_LIFESTONE_CHIP_RESP] = S2CRefreshChips;
        #endregion

        #region 商城
        //购买商城
        _MsgHandles[S2C_ActionEnumEnum.S2C_BUY_MALL_ACTIVITY_ITEM] = S2CBuyMallActivityItem;
        #endregion 

        //物品回收
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_DESTROY_NOTICE] = ItemDestroyList;

        //商城限时活动的上架和下架
        _MsgHandles[S2C_ActionEnumEnum.S2C_MALL_ACTIVITY_SHELVES] = S2CMallActivityShelves;

        // The login rewards reply stands outside any region. The growth fund purchase and fund
        // reward codes that follow are independent slots.
        _MsgHandles[S2C_ActionEnumEnum.S2C_LOGIN_REWARDS_RESP] = S2CLoginRewards;

        _MsgHandles[S2C_ActionEnumEnum.S2C_BUY_GROW_UP_FUND_RESP] = S2CBuyGrowFund;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_FUND_REWARD_RESP] = S2CGotFundReward;

        #region 好友系统
        // Friend sign modification, friendship and bind-inviter replies each map one-to-one.
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_MODIFY_SIGN_RESP] = S2CFriendSignLabSucc;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIENDSHIP_RESP] = S2CFriendShipLab;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_BIND_INVITER_RESP] = S2CFriendInviteReward;

        //邀请系统
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_INVITER_STEP_RESP] = S2CFriendsInvierRewardResp;
        // Inviter step and inviter reward replies route to two different handlers. The energy
        // send, receive and notice codes follow.
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_INVITER_REWARD_RESP] = S2CClickFriendsRewardResp;
        //赠送能量
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_SEND_ENERGY_RESP] = S2CSendEnergyResp;
        //领取能量
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_GOT_ENERGY_RESP] = S2CGotEnergyResp;
        //广播能量赠送消息
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_SEND_ENERGY_NOTICE] = S2CSendEnergyNotice;
        //请求好友角色具体信息
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_SEND_ROLE_NAME] = S2CFriendSendBattleRole;
        // The sign update code is distinct from the sign modification reply above.
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_UPDATE_SIGN] = S2CFriendUpdateSign;
        #endregion

        #region 赛伦领域
        // The team-battle region maps UI init, area updates, city player changes, battle start and
        // end, records, awards and kicks to separate handlers. Every code here is assigned once.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBUI_INIT] = S2CTeamBattleUIInit;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBUI_AREA_UPDATE] = S2CTeamBattleAreaUpdate;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBUI_AREA_OVERSTEPED] = S2CTeamBattleAuctionOverstep;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_PLAYERS] = S2CTeamBattleCityPlayers;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_PLAYER_ENTER] = S2CTeamBattleCityPlayerEnter;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_PLAYER_OUTER] = S2CTeamBattleCityPlayerOut;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_TEAMBATTLE_BEGIN] = S2CTeamBattleBattleBegin;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_TEAMPVP] = S2CTeamBattlePVPBegin;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_TEAMBATTLE_OVER] = S2CTeamBattleTeamBattleOver;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_REFRESH_PLAYERS] = S2CTeamBattleRefreshPlayers;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_TEAMPVP_RESUTL] = S2CTeamBattlePVPResult;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_ENTER_RESP] = S2CTeamBattleCityEnterResp;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_TEAMPVP_LOADED] = TeamBattlePVPLoadOver;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_BE_WAR_END] = S2CTeamBattleEnterLimit;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_RECORD] = S2CTeamBattleCityRecord;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBUI_LAND_AWARD] = TeamBattleLandAward;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBUI_SUPORT_AWARD] = TeamBattleSuportAward;
        // The plain common reward code is placed in the team-battle region, but it is a standalone
        // slot like any other.
        _MsgHandles[S2C_ActionEnumEnum.S2C_COMMON_REWARD] = S2CCommonRewardList;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_ENTER_LOCATION] = S2CTeamBattleCityEnterPosition;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TBCITY_KICKED] = S2CTeamBattleSetPlayerOut;
        #endregion

        #region 日常任务成就系统
        // Achievement list, finish, point and reward codes map to four distinct handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ACHV_INITLIST] = S2CAchieveList;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ACHV_FINISH] = S2CAchieveInfo;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ACHIEVE_POINT_RESP] = S2CAchievePoint;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ACHV_REWARD] = S2CAchieveReward;
        #endregion

        #region 好友商店
        // Friend mall list, item and next refresh time each route independently.
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_MALL_LIST_RESP] = S2CFriendMallList;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_MALL_RESP] = S2CFriendMallItem;
        _MsgHandles[S2C_ActionEnumEnum.S2C_FRIEND_MALL_NEXT_REFRESH_TIME] = S2CFriendMallNextRefreshTime;
        #endregion

        #region Socket维持连接
        // The socket ping reply is one of three ping-related slots. It does not share a handler
        // with the other two.
        _MsgHandles[S2C_ActionEnumEnum.S2C_PING_RESP] = S2CSocketPing;
        #endregion

        #region 砸蛋活动
        // The egg activity login, show and enter codes use three distinct handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_EGG_ACTIVITY_LOGIN] = S2CActivityBattleEgg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_SHOW_EGG_RESP] = S2CShowEgg_bw;
        _MsgHandles[S2C_ActionEnumEnum.S2C_ENTER_EGG_RESP] = S2CEnterEgg_bw;
        #endregion

        #region 魔力榜
        // The magic point reply has its own single-code region.
        _MsgHandles[S2C_ActionEnumEnum.S2C_MAGIC_POINT_RESP] = S2CMagicPoint;
        #endregion

        #region 副本冲榜
        // The copy activity codes for reward, activity, score, ranking, reward refresh and the
        // final one map one-to-one.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_COPY_ACTIVITY_REWARD] = S2CBattleActyReward;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_ACTIVITY] = S2CcopyBattleActivity;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_ACTIVITY_SCORE_REFRESH] = S2CBattleActyScore;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_ACTIVITY_RANKING] = S2CCopyActivityRanking;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_ACTIVITY_REWARD_REFRESH] = S2CCopyActivityRewardRefersh;
        _MsgHandles[S2C_ActionEnumEnum.S2C_COPY_ACTIVITY_OUFLINE] = S2CCopyActivityOufline;
        #endregion

        #region 补偿中心
        // The compensation list and compensation reward replies route to two handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_COMPENSATE_LIST_RESP] = S2CcompemSate;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GET_COMPENSATE_REWARD_RESP] = S2CcompemSateReward;
        #endregion

        #region SNS系统
        // The SNS reward and draw-reward replies are separate slots.
        _MsgHandles[S2C_ActionEnumEnum.S2C_SNS_REWARD_RESP] = S2CSnsReward;
        _MsgHandles[S2C_ActionEnumEnum.S2C_SNS_DRAW_REWARD_RESP] = S2CSnsRewardSuccess;
        #endregion

        #region 每日充值
        // The timing reward list and its reward reply each have their own handler.
        _MsgHandles[S2C_ActionEnumEnum.S2C_TIMING_REWARD_LIST] = S2CTiMingRewardList;
        _MsgHandles[S2C_ActionEnumEnum.S2C_TIMING_REWARD_RESP] = S2CTiMingRewardListReward;
        #endregion

        #region 桌布返回订单号
        // The drop-order code maps to DropOder, a single handler in its own region.
        _MsgHandles[S2C_ActionEnumEnum.S2C_APP_STORE_DROP_ORDER] = DropOder;
        #endregion

        #region 物品合成
        // The item make reply is the only code in its region.
        _MsgHandles[S2C_ActionEnumEnum.S2C_ITEM_MAKE_RESP] = S2CGetMakeItem;
        #endregion

        #region GM随机活动副本冲榜
        // The GM copy activity and GM PVE activity codes use two distinct handlers.
        _MsgHandles[S2C_ActionEnumEnum.S2C_GM_ACTIVITY_COPY] = S2CActivityGMCopy;
        _MsgHandles[S2C_ActionEnumEnum.S2C_GM_ACTIVITY_PVE] = RefreshGmActivityPVE;
        #endregion

        // This is the last assignment. Any code in S2C_ActionEnumEnum not written in this
        // constructor stays null in the table.
        _MsgHandles[S2C_ActionEnumEnum.S2C_SPIRIT_RESP] = S2CSpirit_bw;

    }
}
