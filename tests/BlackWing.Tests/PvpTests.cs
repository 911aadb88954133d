/*
 * Drives the player-against-player and multiplayer-copy screens end to end against a loopback game
 * server. Most tests build a screen's object tree in code, press a button with SendMessage or push
 * a server frame, then read what the client sent and check the screen and the shared game state.
 * Session connects the client to the loopback server, sets my role (id 1), fills data tables and
 * daily counts, and puts them back in Dispose. PvpScreen, ArenaScreen and PveScreen extend Session
 * and wire their window's fields by reflection. ReadUntil and NextSent take frames off the server
 * and deserialize them with protobuf-net, while TestGame.RunUntil pumps game frames until a
 * condition holds.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// Player against player: the PVP rooms (hall, create, list, enter, ready, leave, begin), the rooms of the
/// multiplayer copies, the arena (PVAI) and its revenge, the ranking challenge and the room battle ends:
/// each from the screen's button to the message sent, the server's reply and the screen or data it updates.
/// </summary>
public class PvpTests
{
    // ---------- the PVP hall and its rooms ----------

    [Fact]
    public void CreatingAPvpRoomOpensItOnTheServerAndSeatsMeAsItsMaster()
    {
        // The PvpScreen constructor has already read the exit-game frame sent at the screen's
        // start, so the next frames read here come from the create window.
        using var s = new PvpScreen();
        // SendMessage calls the hall's OnShowCreateWnd by name, the way its button would, so the
        // create window opens with its default type and level.
        s.Hall.SendMessage("OnShowCreateWnd");
        s.Create.SendMessage("OnBtnClickOk");
        // No type or level arrow was touched, so the open request carries the create window's
        // defaults: name "_Room1", type 1, level 0.
        var open = ReadUntil<C2SStructPvpRoomOpen>(s.Server, C2S_ActionEnumEnum.C2S_PVP_OPEN_ROOM);
        Assert.Equal(("_Room1", 1, 0), (open.room_name, open.pvp_type, open.level));
        // The room window is already shown and the hall hidden when the request goes out, before
        // any server reply.
        Assert.True(s.Room.gameObject.activeSelf);
        Assert.False(s.Hall.gameObject.activeSelf);

        // The reply's key is the new room id: 42 is shown as "0042", padded to four digits.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_OPEN_ROOM_RESP, new StructKeyValue { key = 42, value = 2 });
        Assert.True(TestGame.RunUntil(() => s.Room.RoomIdNum.text == "0042"));
        Assert.Equal("Me", s.Room._PvpRoleInfo[0]._Name.text);
        Assert.True(s.Room._PvpRoleInfo[0]._BMaster);
        // In this setup the first two of the four seats stay open and the last two show as closed.
        Assert.Equal(new[] { false, false, true, true }, System.Array.ConvertAll(s.Room._PvpRoleInfo, c => c.Closed));
        // bRoomMaster lives on the shared Game.BattleVSPlayer state, so code outside the room
        // window also sees me as the room's master.
        Assert.True(Game.BattleVSPlayer.bRoomMaster);
        Assert.True(s.Room._BtnStart.gameObject.activeSelf);
        // PlayerLoop.LastException holds an exception thrown by a component callback during the
        // pumped frames; every test ends by checking that none was thrown.
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheHallListsTheServersRoomsAndClickingOneEntersIt()
    {
        using var s = new PvpScreen();
        // The first room is half empty (1 of 4). The second has state 3 and as many players as
        // seats, and the item reports it with text 4019 ("full").
        var list = new S2CStructPVPRoomList();
        list.rooms.Add(new StructPvpBattleRoom { room_id = 7, room_name = "fight", room_level = 0, state = 1, size = 4, playerCount = 1 });
        // room_level 1 is looked up in the PvpLvLimit rows from Session: row 1 has LvMin 1 and
        // LvMax 20, so the item reads "Lv1-Lv20".
        list.rooms.Add(new StructPvpBattleRoom { room_id = 9, room_name = "duel", room_level = 1, state = 3, size = 2, playerCount = 2 });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_ROOM_LIST_RESP, list);
        var grid = s.RoomList._List.transform;
        // The grid gets one child per room in the reply, copied from the room item prefab, and in
        // the reply's order.
        Assert.True(TestGame.RunUntil(() => grid.childCount == 2));
        var duel = grid.GetChild(1).GetComponent<PVPRoomItems_bw>();
        // The room id 9 is padded to "0009", the same way as the room window's id.
        Assert.Equal(("duel", "0009", "Lv1-Lv20", "full"), (duel._RoomLabel.text, duel._IndexLabel.text, duel._LevelLabel.text, duel._StateLabel.text));

        // Clicking the first item asks to enter room 7. The hall is only left once the server's
        // enter reply arrives.
        grid.GetChild(0).gameObject.SendMessage("OnClick");
        Assert.Equal(7, ReadUntil<C2SStructRoomEnter>(s.Server, C2S_ActionEnumEnum.C2S_PVP_ENTER_ROOM).room_id);
        // EnterRoom plays the server's answer: the owner (id 5) in seat 0 and me in seat 1.
        s.EnterRoom(7, Player(5, "Ann", 0, owner: true), Player(1, "Me", 1));
        Assert.False(s.Hall.gameObject.activeSelf);
        Assert.Equal(("Ann", "Me"), (s.Room._PvpRoleInfo[0]._Name.text, s.Room._PvpRoleInfo[1]._Name.text));
        Assert.Equal("0007", s.Room.RoomIdNum.text);
        // RoleList on the shared battle state gets one entry per player in the enter reply.
        Assert.Equal(2, Game.BattleVSPlayer.RoleList.Count);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AGuestGetsReadyThenLeavesTheRoomBackToTheHall()
    {
        using var s = new PvpScreen();
        s.EnterRoom(7, Player(5, "Ann", 0, owner: true), Player(1, "Me", 1));

        s.Main.CallToServerReady_bw();
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVP_DO_READY);
        // The confirmation carries a role id. It is mine (1), so the card of my seat 1 is marked
        // ready and the button label turns to text 5.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_DO_READYED_RESP, new StructLong { value = 1 });
        Assert.True(TestGame.RunUntil(() => Game.BattleVSPlayer.Ready_bw));
        Assert.True(s.Room._PvpRoleInfo[1]._BReady);
        Assert.Equal("cancel ready", s.Room._PvpReady.text);
        s.Main.CallToServerReady_bw();
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVP_DO_UNREADY);

        // Leaving sends EXIT_GAME. The client stays in the room until the out-of-room reply names
        // my id.
        s.Main.CallToServerLeavePvp_bw();
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVP_EXIT_GAME);
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_OUT_ROOM_RESP, new S2CStructPvpOutRoom { role_id = 1, owner_id = 5 });
        Assert.True(TestGame.RunUntil(() => s.Hall.gameObject.activeSelf));
        Assert.False(s.Room.gameObject.activeSelf);
        Assert.Empty(Game.BattleVSPlayer.RoleList);
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVP_GET_ROOM_LIST);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void WhenTheMasterLeavesTheNextPlayerBecomesMasterAndCanStart()
    {
        using var s = new PvpScreen();
        s.EnterRoom(7, Player(5, "Ann", 0, owner: true), Player(1, "Me", 1));

        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_OUT_ROOM_RESP, new S2CStructPvpOutRoom { role_id = 5, owner_id = 1 });
        Assert.True(TestGame.RunUntil(() => s.Room._BtnStart.gameObject.activeSelf));
        Assert.True(Game.BattleVSPlayer.bRoomMaster);
        Assert.True(s.Room._PvpRoleInfo[1]._BMaster);
        Assert.True(s.Room._PvpRoleInfo[0]._BEmpty);
        Assert.False(s.Room._BtnReady.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void QuickStartPutsMeIntoARoomTheServerPicks()
    {
        using var s = new PvpScreen();
        // Quick start sends only the request. The server chooses the room and answers with the
        // room and its players in one frame, with no separate enter reply.
        s.Main.PVPCallToServerFastEnter_bw();
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVP_QUICK_ENTER_ROOM);
        var direct = new S2CStructPvpRoomEnterDirect { pvp_room = new StructPvpBattleRoom { room_id = 4, room_name = "quick", size = 4 } };
        direct.players.Add(Player(5, "Ann", 0, owner: true));
        direct.players.Add(Player(1, "Me", 2));
        // Each player's place picks the card: place 2 puts me on card 2, leaving card 1 empty.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_QUICK_ENTER_ROOM_RESP, direct);
        Assert.True(TestGame.RunUntil(() => s.Room.gameObject.activeSelf));
        Assert.False(s.Hall.gameObject.activeSelf);
        Assert.Equal(("Ann", "Me"), (s.Room._PvpRoleInfo[0]._Name.text, s.Room._PvpRoleInfo[2]._Name.text));
        Assert.True(s.Room._PvpRoleInfo[0]._BMaster);
        Assert.Equal(2, Game.BattleVSPlayer.RoleList.Count);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheMasterKicksAGuestWhoseSeatEmpties()
    {
        using var s = new PvpScreen();
        // The room window opens on my side first. The create reply then makes me master of room 7,
        // and the enter reply seats the guest (id 5) in seat 1.
        s.Main.ShowRoomWnd_bw();   // my room: created, then Ann joins
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_OPEN_ROOM_RESP, new StructKeyValue { key = 7, value = 4 });
        Assert.True(TestGame.RunUntil(() => Game.BattleVSPlayer.bRoomMaster));
        s.EnterRoom(7, Player(1, "Me", 0, owner: true), Player(5, "Ann", 1));

        // The card's kick handler sends the role id of the player sitting in that seat (5), not
        // the seat index.
        s.Room._PvpRoleInfo[1].SendMessage("OnKickRole_bw");
        Assert.Equal(5, ReadUntil<StructLong>(s.Server, C2S_ActionEnumEnum.C2S_PVP_KICK_ROLE).value);
        // The kick reply names the kicked role. It is not mine, so only that seat empties and
        // clears its name, and the room stays open.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_KICK_ROLE_RESP, new StructLong { value = 5 });
        Assert.True(TestGame.RunUntil(() => s.Room._PvpRoleInfo[1]._BEmpty));
        Assert.Equal("", s.Room._PvpRoleInfo[1]._Name.text);
        Assert.True(s.Room.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void BeingKickedTakesMeBackToTheHall()
    {
        using var s = new PvpScreen();
        s.EnterRoom(7, Player(5, "Ann", 0, owner: true), Player(1, "Me", 1));
        // A kick reply naming my own id (1) takes me out of the room: RoleList is cleared and the
        // hall is shown again, as when leaving.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_KICK_ROLE_RESP, new StructLong { value = 1 });
        Assert.True(TestGame.RunUntil(() => s.Hall.gameObject.activeSelf));
        Assert.False(s.Room.gameObject.activeSelf);
        Assert.Empty(Game.BattleVSPlayer.RoleList);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ClickingAnEmptySeatMovesMeThere()
    {
        using var s = new PvpScreen();
        s.EnterRoom(7, Player(5, "Ann", 0, owner: true), Player(1, "Me", 1));

        // Clicking an empty card sends that card's seat index (3) as the place to move to.
        s.Room._PvpRoleInfo[3].SendMessage("OnClick");
        Assert.Equal(3, ReadUntil<StructInt>(s.Server, C2S_ActionEnumEnum.C2S_PVP_MOVE_PLACE).value);
        // The move reply names the player and the new place. My name moves from card 1 to card 3,
        // and _mySeat follows.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_MOVE_PLACE_RESP, new S2CStructPvpMovePlace { player = 1, place = 3 });
        Assert.True(TestGame.RunUntil(() => s.Room._PvpRoleInfo[3]._Name.text == "Me"));
        Assert.True(s.Room._PvpRoleInfo[1]._BEmpty);
        Assert.Equal(3, s.Room._mySeat);
        // RoleList keeps its order and only my entry's _Seat changes: the owner at 0, me now at 3.
        Assert.Equal(new[] { 0, 3 }, Game.BattleVSPlayer.RoleList.ConvertAll(c => c._Seat).ToArray());
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(10, true)]    // my level is in the chosen bracket: I go into the room
    [InlineData(30, false)]   // it is not: the room is opened for others, I stay in the hall
    public void TheLevelArrowsPickTheBracketTheRoomIsOpenedFor(int myLevel, bool roomShown)
    {
        // myLevel sets my role's level in Session, which decides whether the create window puts me
        // into the room it opens.
        using var s = new PvpScreen(myLevel);
        s.Hall.SendMessage("OnShowCreateWnd");
        // OnSetLevelLimit reads the name of the object it is given, here "rightBtn", to step the
        // level bracket.
        var arrow = new GameObject("rightBtn");
        s.Made.Add(arrow);
        s.Create.SendMessage("OnSetLevelLimit", arrow);
        s.Create.SendMessage("OnBtnClickOk");
        Assert.Equal(1, ReadUntil<C2SStructPvpRoomOpen>(s.Server, C2S_ActionEnumEnum.C2S_PVP_OPEN_ROOM).level);
        Assert.Equal(roomShown, s.Room.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(true, 3)]    // the bag is full
    [InlineData(false, 0)]   // no PVP fights left today
    public void ARoomIsNotEnteredWithAFullBagOrNoFightsLeft(bool bagFull, int fightsLeft)
    {
        using var s = new PvpScreen();
        // Session added a GC_PvP daily count of 3. This case overwrites it with today's fights
        // left.
        Game.Instance._DayCountInfoList.Find(c => c.type == (int)GC_PlayerDayCount_bw.GC_PvP).count = fightsLeft;
        // Session raised bag 0 by 20 slots, so the bag starts with room.
        var bag = Game.StockTake.GetPlayerBag_bw(0);
        var given = new List<long>();   // the server fills the bag's empty slots with ore
        // Item row 1 describes the ore the server hands out below. Without it, the created items
        // would have no data.
        s.Rows(ExlDataMgr.Item, new object[] { "ID", 1, "Name", "Ore", "Class", 1, "Group", 2 });
        // When bagFull holds, every empty slot gets a server item-create frame with id 9000 plus
        // the slot. The ids are kept so the items can be destroyed again later.
        for (int slot = 0; bagFull && slot < bag.GetCapacity_bw(); slot++)
            if (bag.GetItemBySlotID_bw(slot) == null)
            {
                given.Add(9000 + slot);
                s.Server.Send(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { item_id = 9000 + slot, item_info = new StructItemInfo { item_index = 1, count = 1, data = "" }, hole = slot });
            }
        // Waits until the bag is full when bagFull holds, or still has room when it does not.
        Assert.True(TestGame.RunUntil(() => bagFull == (bag.GetEmptySlotNum_bw() == 0)));
        var list = new S2CStructPVPRoomList();
        list.rooms.Add(new StructPvpBattleRoom { room_id = 7, room_name = "fight", state = 1, size = 4, playerCount = 1 });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_ROOM_LIST_RESP, list);
        Assert.True(TestGame.RunUntil(() => s.RoomList._List.transform.childCount == 1));

        // The click on the room comes while the blocking condition holds: a full bag, or no fights
        // left.
        s.RoomList._List.transform.GetChild(0).gameObject.SendMessage("OnClick");
        // The blocking items are destroyed afterwards. This way any frame the click had sent would
        // still be waiting before the one asked for next.
        foreach (long id in given) s.Server.Send(S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP, new StructLong { value = id });
        Assert.True(TestGame.RunUntil(() => bag.GetEmptySlotNum_bw() > 0));
        s.Main.CallToServerStartPvp_bw();
        // NextSent returns the first frame that is not a ping. Getting BEGIN_PK proves the room
        // click sent no enter request. With no room reply the hall stays shown.
        Assert.Equal(C2S_ActionEnumEnum.C2S_PVP_BEGIN_PK, NextSent(s.Server));   // nothing went between
        Assert.True(s.Hall.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheMastersStartLoadsThePvpBattleWithTheRoomsPlayers()
    {
        using var s = new PvpScreen();
        s.EnterRoom(7, Player(1, "Me", 0, owner: true), Player(5, "Ann", 1));

        s.Main.CallToServerStartPvp_bw();
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVP_BEGIN_PK);
        // A begin reply with value 0 leads to the loading scene, with the battle scene queued as
        // the next scene.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_BEGIN_PK_RESP, new StructInt { value = 0 });
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal("BattleScene", Game.NextScene);
        // The scene record and battle type set for a PVP room battle. The players' list keeps the
        // room's seat order.
        Assert.Equal((1001, 2), (Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType));
        Assert.Equal(GameClientStatus_bw.GC_Pvplayer, Game.Instance.CurStatus);
        Assert.Equal(new[] { "Me", "Ann" }, Game.PlayerInfoList.ConvertAll(p => p.role_name).ToArray());
        Assert.Null(PlayerLoop.LastException);
    }

    // ---------- the rooms of the multiplayer copies ----------

    [Fact]
    public void CreatingACopyRoomSeatsMeAsMasterAndAJoiningGuestIsShown()
    {
        using var s = new PveScreen();
        // CopyItem finds the copy list item by its label. Its create handler sends the copy id of
        // "Dragon Lair" (501) from the PveScreen rows.
        s.CopyItem("Dragon Lair").SendMessage("OnCreateRoomBtn_bw");
        Assert.Equal(501, ReadUntil<C2SStructPveCreateRoom>(s.Server, C2S_ActionEnumEnum.C2S_PVE_CREATE_ROOM).copy_id);

        // The create reply opens the room: the hall control is hidden, the seats shown, the status
        // set to E_ROOM, and the title and seat 0 filled with the copy name and my role name.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 3, copy_id = 501 });
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf));
        Assert.False(s.HallCtl.gameObject.activeSelf);
        Assert.Equal(EPVEMoreUIStatus.E_ROOM, s.Pve._RoomStatus);
        Assert.Equal(("Dragon Lair", "Me", 3), (s.Pve._lbTitle.text, s.Seats._RoomSeats[0]._UIName.text, s.Seats.CurrRoomId));
        Assert.True(s.Seats._IsMaster);

        // A guest's seat message fills seat 1 and stores the guest's role id there.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP, new S2CStructPveEnterRoomPlace { room_place = Place(1, 5, "Ann", EPVEMoreSeatStatus.E_UNREADY) });
        Assert.True(TestGame.RunUntil(() => s.Seats._RoomSeats[1]._UIName.text == "Ann"));
        Assert.Equal(5, s.Seats._RoomSeats[1].RoleId);
        // The count is the occupied seats over the open ones, 2 of 3, with the first number in a
        // colour tag. Only the end is checked because a text format comes before it.
        Assert.EndsWith("[00ff00]2[-]/3", s.Seats._playercount.text);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheCopyScreenHiddenAndShownAgainStillOpensTheRoomTheServerCreates()
    {
        using var s = new PveScreen();
        // Hiding and showing the screen runs its disable and enable callbacks. The create reply
        // that follows must still reach the screen and open the room.
        s.Pve.gameObject.SetActive(false);   // another window over it, then back
        s.Pve.gameObject.SetActive(true);

        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 3, copy_id = 501 });
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf));
        Assert.Equal((EPVEMoreUIStatus.E_ROOM, 3), (s.Pve._RoomStatus, s.Seats.CurrRoomId));
        Assert.Null(PlayerLoop.LastException);
    }

    // A room of copy 501 (the cave) that Ann joins and I begin as its master: its battle loaded and begun with my fight data's life.
    static BattleMgr_bw RoomBattle(PveScreen s, int blood, params object[] copyColumns)
    {
        // FightRows fills the data the battle scene needs. The copy row then points 501 at the
        // "cave" scene, and the caller's extra columns, such as "Continue", are added to it.
        BattleTests.FightRows(s.Rows);
        s.Rows(ExlDataMgr.GameCopy, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(new object[] { "ID", 501, "CopyID", 501, "CopyName", "Dragon Lair",
            "LvLock", 1, "TownsType", 500, "UseCopy", "cave", "Strength_1", 1, "Strength_2", 1 }, copyColumns)));
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 3, copy_id = 501 });
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf));
        // The guest takes seat 1 and then reports ready. The master's begin only sends once the
        // guest's ready mark is shown.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP, new S2CStructPveEnterRoomPlace { room_place = Place(1, 5, "Ann", EPVEMoreSeatStatus.E_UNREADY) });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP, new S2CStructPveOperateRoomPlace { room_id = 3, place_id = 1, state = EPVEMoreSeatStatus.E_READY });
        Assert.True(TestGame.RunUntil(() => s.Seats._RoomSeats[1]._UIReady.gameObject.activeSelf));
        Assert.Equal("Ann", s.Seats._RoomSeats[1]._UIName.text);
        // As master, begin sends START_GAME with the room id (3).
        s.Seats.OnClickBegin_bw();
        Assert.Equal(3, ReadUntil<C2SStructPveRoomBegin>(s.Server, C2S_ActionEnumEnum.C2S_PVE_START_GAME).room_id);
        var start = new S2CStructPveRoomStart { room_id = 3, copy_id = 501 };
        start.player_attrs.Add(new StructPlayerInfo { role_id = 1, role_name = "Me", role_level = 10, profession = 0 });
        // The start reply's players become Game.PlayerInfoList in the same order, me first.
        start.player_attrs.Add(new StructPlayerInfo { role_id = 5, role_name = "Ann", role_level = 10, profession = 0, fightAttr = new StructFightAttribute { blood = 500 } });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_START_GAME_RESP, start);
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        // The scene record carries battle type 1, the copy id 501 as the scene ID and the room id
        // 3.
        Assert.Equal((1, 501, 3), (Game.CurSceneAttrInfo.BattleType, Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.RoomId));
        Assert.Equal(GameClientStatus_bw.GC_PveMulity, Game.Instance.CurStatus);
        Assert.Equal(new[] { "Me", "Ann" }, Game.PlayerInfoList.ConvertAll(p => p.role_name));
        // LoadingLevel and BattleLevel from BattleTests run the loading scene, move on to the
        // battle scene and return its BattleMgr_bw.
        BattleTests.LoadingLevel();
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "BattleScene"));
        var mgr = BattleTests.BattleLevel();
        // Once loaded, the client asks for my fight attributes and then reports the load with the
        // room id. Both players are in the friend list, but the battle has not begun yet.
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_ROLE_FIGHT_ATTR);
        Assert.Equal(3, ReadUntil<C2SStructPveGameLoaded>(s.Server, C2S_ActionEnumEnum.C2S_PVE_GAME_LOAD).room_id);   // my first frame is in
        Assert.Equal(2, mgr._friendList.Count);
        Assert.False(mgr._gameBegin);
        // The battle begins only after the fight-attribute reply. Its blood becomes my life: the
        // caller's 900 shows up as Life 900.
        s.Server.Send(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { blood = blood, common_fight = 50, sorcery_fight = 80 });
        Assert.True(TestGame.RunUntil(() => mgr._gameBegin));
        return mgr;
    }

    [Fact]
    public void ARoomsCopyIsFoughtTogetherAndItsEndGoesToTheServer()
    {
        using var s = new PveScreen();
        // DataFiles serves the cave scene text, built by BattleTests for copy 501, for as long as
        // the test runs.
        using var data = new DataFiles(("Data/Scenes/cave.txt", BattleTests.CaveScene(501)));
        var mgr = RoomBattle(s, 900);
        var me = mgr._mainPlayerObject;
        Assert.Equal(900, me._beAttackMgr.Life);

        // main_ai 1 makes this client run the copy's monsters, so they are spawned and move here.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_MAIN_AI_RESP, new S2CStructPveGameCopyMainAi { main_ai = 1, curr_order = 1 });   // my side runs the monsters
        Assert.True(TestGame.RunUntil(() => mgr._enemyList.Count == 2));
        var monsters = new List<ActorObjectPojo_bw>(mgr._enemyList.Values);
        // The monsters start further right and walk toward the players. The wait allows up to 600
        // frames.
        Assert.True(TestGame.RunUntil(() => monsters.Exists(m => m._gameObject.transform.position.x < 300), 600));   // they come at us
        // OnPress with true holds the normal attack down, so the hero keeps striking until both
        // monsters reach zero life.
        GameObject.Find("NormalAttack").SendMessage("OnPress", true);
        Assert.True(TestGame.RunUntil(() => monsters.TrueForAll(m => m._beAttackMgr.Life == 0), 600));
        // The loop has no limit. It drops every frame until GAME_END comes, then decodes that
        // frame's body.
        var (action, body) = s.Server.Read();   // the fight's own frames to the room go first
        while (action != C2S_ActionEnumEnum.C2S_PVE_GAME_END) (action, body) = s.Server.Read();
        var end = ProtoBuf.Serializer.Deserialize<C2SStructPveGameEnd>(new System.IO.MemoryStream(body));
        // result 1 for the win, and the room id 3.
        Assert.Equal((1, 3), (end.result, end.room_id));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void APlayerFallenInARoomsCopyIsOfferedARevivalWhichGoesToTheServer()
    {
        using var s = new PveScreen();
        // Text 7004 is the revival label format. With the "Continue" column set to 3, the dialog
        // reads "Revive(0/3)": no revivals used out of 3.
        s.Rows(ExlDataMgr.Text, new object[] { "ID", 7004, "Text", "Revive" });
        using var data = new DataFiles(("Data/Scenes/cave.txt", BattleTests.CaveScene(501)));
        // A blood of 20 leaves my hero with so little life that the monsters kill it.
        RoomBattle(s, 20, "Continue", 3);

        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_MAIN_AI_RESP, new S2CStructPveGameCopyMainAi { main_ai = 1, curr_order = 1 });   // the monsters come and kill me
        UIBattleMultipeReborn_bw dialog = null;
        Assert.True(TestGame.RunUntil(() => (dialog = GameObject.Find("BattleSummaryUI").GetComponentInChildren<UIBattleMultipeReborn_bw>()) != null, 600));
        Assert.Equal("Revive(0/3)", dialog._rebornText.text);
        dialog.SendMessage("OnClick");
        var (action, body) = s.Server.Read();   // the fight's own frames to the room go first
        while (action != C2S_ActionEnumEnum.C2S_COPY_RELIVE) (action, body) = s.Server.Read();
        // The revival request carries the copy id (501) as a plain int.
        Assert.Equal(501, ProtoBuf.Serializer.Deserialize<StructInt>(new System.IO.MemoryStream(body)).value);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ATeammateLeavingTheRoomsCopyAfterMeIsTakenOutOfTheBattle()
    {
        using var s = new PveScreen();
        using var data = new DataFiles(("Data/Scenes/cave.txt", BattleTests.CaveScene(501)));
        var mgr = RoomBattle(s, 900);

        // dead_type 2 on my own id removes me from the battle's friend list first.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP, new S2CStructPvePlayerDead { role_id = 1, dead_type = 2 });   // I am out first
        Assert.True(TestGame.RunUntil(() => !mgr._friendList.ContainsKey(1)));
        // The teammate's later out message must also be handled with me already gone, leaving the
        // friend list empty.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP, new S2CStructPvePlayerDead { role_id = 5, dead_type = 2 });   // then Ann
        Assert.True(TestGame.RunUntil(() => !mgr._friendList.ContainsKey(5)));   // (before: KeyNotFoundException looking me up)
        Assert.Empty(mgr._friendList);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AGuestPicksARoomFromTheHallEntersItAndGetsReady()
    {
        using var s = new PveScreen();
        var list = new S2CStructPveRoomList();
        // A single room of copy 501 with 1 of 3 seats taken. Its item takes the copy name from the
        // GameCopy rows.
        list.rooms.Add(new StructPveBattleRoom { room_id = 8, copy_id = 501, size = 3, playerCount = 1, ownerName = "Ann" });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_GET_ROOM_LIST_RESP, list);
        var grid = s.HallCtl._RoomListGrid.transform;
        // The wait also needs the owner's name on the item, not only the item's presence in the
        // grid.
        Assert.True(TestGame.RunUntil(() => grid.childCount == 1 && grid.GetChild(0).GetComponent<RoomInfoMgr_bw>()._RoleName.text == "Ann"));
        var room = grid.GetChild(0).GetComponent<RoomInfoMgr_bw>();
        Assert.Equal(("Dragon Lair", "1/3"), (room._CopySceneName.text, room._RoleNum.text));

        // Clicking the room item sends an enter request with that room's id (8).
        room.SendMessage("OnClick");
        Assert.Equal(8, ReadUntil<C2SStructPveEnterRoom>(s.Server, C2S_ActionEnumEnum.C2S_PVE_ENTER_ROOM).room_id);
        var enter = new S2CStructPveRoomEnter { room_id = 8, copy_id = 501 };
        var master = Place(0, 5, "Ann", EPVEMoreSeatStatus.E_UNREADY);
        // isMaster 1 marks the owner's place. Since that is not me, _IsMaster stays false.
        master.isMaster = 1;
        enter.room_places.Add(master);
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP, enter);
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf && s.Seats.CurrRoomId == 8));
        Assert.False(s.Seats._IsMaster);
        s.Seats.OnClickBegin_bw();   // my seat not known yet: nothing to get ready
        // The seat message naming my role puts me in seat 1. Only then does begin have a seat to
        // mark ready.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP, new S2CStructPveEnterRoomPlace { room_place = Place(1, 1, "Me", EPVEMoreSeatStatus.E_UNREADY) });
        Assert.True(TestGame.RunUntil(() => s.Seats._RoomSeats[1]._UIName.text == "Me"));
        Assert.Equal(("Ann", "Me"), (s.Seats._RoomSeats[0]._UIName.text, s.Seats._RoomSeats[1]._UIName.text));

        s.Seats.OnClickBegin_bw();
        var ready = ReadUntil<C2SStructPveOptRoomPlace>(s.Server, C2S_ActionEnumEnum.C2S_PVE_OPERATE_PLACE);
        // A guest's begin sends a place operation for my own place (1) with E_READY, and the
        // button label turns to text 5.
        Assert.Equal((8, 1, EPVEMoreSeatStatus.E_READY), (ready.room_id, ready.place_id, ready.state));
        Assert.Equal("cancel ready", s.Seats._BtnLabel.text);

        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP, new S2CStructPveOperateRoomPlace { room_id = 8, place_id = 1, state = EPVEMoreSeatStatus.E_OPEN });   // put out
        Assert.True(TestGame.RunUntil(() => s.Pve._RoomStatus == EPVEMoreUIStatus.E_DA_TING));
        var other = new S2CStructPveRoomEnter { room_id = 9, copy_id = 501 };   // another room, seated third
        other.room_places.Add(master);
        other.room_places.Add(new StructPveBattleRoomPlace { order = 1, status = EPVEMoreSeatStatus.E_OPEN });
        other.room_places.Add(Place(2, 1, "Me", EPVEMoreSeatStatus.E_UNREADY));
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP, other);
        Assert.True(TestGame.RunUntil(() => s.Seats.CurrRoomId == 9 && s.Pve._RoomStatus == EPVEMoreUIStatus.E_ROOM));
        // A seat change on place 1 is not my place (2), so it only closes that seat and the room
        // status stays E_ROOM.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP, new S2CStructPveOperateRoomPlace { room_id = 9, place_id = 1, state = EPVEMoreSeatStatus.E_CLOSE });
        Assert.True(TestGame.RunUntil(() => s.Seats._RoomSeats[1].Status == EPVEMoreSeatStatus.E_CLOSE));
        Assert.Equal(EPVEMoreUIStatus.E_ROOM, s.Pve._RoomStatus);   // the seat closed was not mine
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void LeavingACopyRoomTellsTheServerAndGoesBackToTheHall()
    {
        using var s = new PveScreen();
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 3, copy_id = 501 });
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf));

        // Closing the screen from the room sends LEAVE_ROOM with the room id and switches to the
        // hall right away, without waiting for a reply.
        s.Pve.OnClose_bw();
        Assert.Equal(3, ReadUntil<C2SStructPveLeaveRoom>(s.Server, C2S_ActionEnumEnum.C2S_PVE_LEAVE_ROOM).room_id);
        Assert.True(s.HallCtl.gameObject.activeSelf);
        Assert.False(s.Seats.gameObject.activeSelf);
        Assert.Equal(EPVEMoreUIStatus.E_DA_TING, s.Pve._RoomStatus);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheMasterClosesAnOpenSeatAndOpensItAgain()
    {
        using var s = new PveScreen();
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 3, copy_id = 501 });
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf));
        var seat = s.Seats._RoomSeats[2];

        // The master's click on an empty open seat sends E_CLOSE for place 2 and shows the close
        // mark. A closed seat leaves the count, so it becomes 1 of 2.
        seat.SendMessage("OnClick");
        var closed = ReadUntil<C2SStructPveOptRoomPlace>(s.Server, C2S_ActionEnumEnum.C2S_PVE_OPERATE_PLACE);
        Assert.Equal((3, 2, EPVEMoreSeatStatus.E_CLOSE), (closed.room_id, closed.place_id, closed.state));
        Assert.True(seat._UIClose.gameObject.activeSelf);
        Assert.EndsWith("[00ff00]1[-]/2", s.Seats._playercount.text);

        // A second click on the same seat sends E_OPEN, hides the close mark and brings the count
        // back to 1 of 3.
        seat.SendMessage("OnClick");
        Assert.Equal(EPVEMoreSeatStatus.E_OPEN, ReadUntil<C2SStructPveOptRoomPlace>(s.Server, C2S_ActionEnumEnum.C2S_PVE_OPERATE_PLACE).state);
        Assert.False(seat._UIClose.gameObject.activeSelf);
        Assert.EndsWith("[00ff00]1[-]/3", s.Seats._playercount.text);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheMasterKicksAGuestOutOfHisCopyRoom()
    {
        using var s = new PveScreen();
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 3, copy_id = 501 });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP, new S2CStructPveEnterRoomPlace { room_place = Place(1, 5, "Ann", EPVEMoreSeatStatus.E_UNREADY) });
        var seat = s.Seats._RoomSeats[1];
        Assert.True(TestGame.RunUntil(() => seat.RoleId == 5));
        // Only the master sees the remove button on an occupied seat.
        Assert.True(seat._BtnRemove.activeSelf);

        // A kick is sent as a place operation setting that place to E_OPEN. The seat is cleared on
        // my side at once: role id 0, name hidden, count back to 1 of 3.
        seat.SendMessage("OnKickBtnClick_bw");
        var kick = ReadUntil<C2SStructPveOptRoomPlace>(s.Server, C2S_ActionEnumEnum.C2S_PVE_OPERATE_PLACE);
        Assert.Equal((3, 1, EPVEMoreSeatStatus.E_OPEN), (kick.room_id, kick.place_id, kick.state));
        Assert.Equal(0, seat.RoleId);
        Assert.False(seat._UIName.gameObject.activeSelf);
        Assert.EndsWith("[00ff00]1[-]/3", s.Seats._playercount.text);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AGmDiscountLowersTheCopyRoomsStaminaCost()
    {
        using var s = new PveScreen();
        // The Energy row for multiplayer copies costs 20, and the room shows it as is.
        s.Rows(ExlDataMgr.Energy, new object[] { "ID", EnergyType.multi, "EnergyCost", 20 });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 3, copy_id = 501 });
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf));
        Assert.Equal("20", s.Seats._lbCostNum.text);

        // A GM activity with energyDiscount 50 turns the cost into 20 × 50 / 100 = 10. Both rates
        // are kept on the PVE screen.
        s.Server.Send(S2C_ActionEnumEnum.S2C_GM_ACTIVITY_PVE, new S2CStructGmActivityPVE { energyDiscount = 50, friendShipMultipl = 200 });
        Assert.True(TestGame.RunUntil(() => s.Seats._lbCostNum.text == "10"));
        Assert.Equal((50, 200), (s.Pve._tiliRate, s.Pve._friendRate));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheMasterKickingMeOutOfACopyRoomTakesMeBackToTheHall()
    {
        using var s = new PveScreen();
        var enter = new S2CStructPveRoomEnter { room_id = 8, copy_id = 501 };
        var master = Place(0, 5, "Ann", EPVEMoreSeatStatus.E_UNREADY);
        master.isMaster = 1;
        enter.room_places.Add(master);
        enter.room_places.Add(Place(1, 1, "Me", EPVEMoreSeatStatus.E_UNREADY));
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP, enter);
        Assert.True(TestGame.RunUntil(() => s.Seats.gameObject.activeSelf));

        // When the server opens my own place (1), the master has put me out, and the screen
        // returns to the hall with status E_DA_TING.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP, new S2CStructPveOperateRoomPlace { room_id = 8, place_id = 1, state = EPVEMoreSeatStatus.E_OPEN });
        Assert.True(TestGame.RunUntil(() => s.HallCtl.gameObject.activeSelf));
        Assert.False(s.Seats.gameObject.activeSelf);
        Assert.Equal(EPVEMoreUIStatus.E_DA_TING, s.Pve._RoomStatus);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---------- the arena (PVAI), its revenge and the ranking challenge ----------

    [Fact]
    public void TheArenaListsMyOpponentsAndMyRecordsAndChallengingOneLoadsTheArenaBattle()
    {
        using var s = new ArenaScreen();
        // On start the arena screen asks for its records and then its opponents, in that order.
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVAI_LOG);
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVAI_INIT);
        var init = new S2CStructPvaiInit();
        // One of the three entries is me (id 1, rank 9). It is left out of the cards, so only two
        // cards are filled and the third is hidden.
        init.opponents.Add(Opponent(3, 5, "Ann"));
        init.opponents.Add(Opponent(9, 1, "Me"));
        init.opponents.Add(Opponent(2, 6, "Bob"));
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_INIT_RESP, init);
        Assert.True(TestGame.RunUntil(() => s.Arena._Roles[1].gameObject.activeSelf));
        Assert.Equal(("Ann", "3"), (s.Arena._Roles[0]._NameLabel.text, s.Arena._Roles[0]._Rank.text));
        Assert.Equal(("Bob", "2"), (s.Arena._Roles[1]._NameLabel.text, s.Arena._Roles[1]._Rank.text));
        Assert.False(s.Arena._Roles[2].gameObject.activeSelf);   // me: not among my opponents, my rank in the title
        // My rank fills text 4032's first slot. Its second slot is empty, giving "#4032 9 ".
        Assert.Equal("#4032 9 ", s.Arena._AwardLabel.text);

        var log = new S2CStructPvaiLog();
        // A record of type 2 uses text 4023 with the opponent's name.
        log.pvaiLogs.Add(new StructPvaiLog { type = 2, opponent = "Cid" });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP, log);
        Assert.True(TestGame.RunUntil(() => s.Arena._BattleInfos[0].activeSelf));
        Assert.Equal("#4023 Cid", s.Arena._BattleInfos[0].GetComponentInChildren<UILabel>().text);

        // Touching the second card challenges its opponent: the begin frame carries id 6 and type
        // 1.
        s.Arena._Roles[1].SendMessage("onTouch_bw");
        var begin = ReadUntil<C2SPvaiBegin>(s.Server, C2S_ActionEnumEnum.C2S_PVAI_BEGIN);
        Assert.Equal((6L, 1), (begin.opponent, begin.type));
        var attrs = new S2CStructPlayerAttrs();
        attrs.player_attrs.Add(new StructPlayerInfo { role_id = 6, role_name = "Bob" });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_BEGIN_RESP, attrs);
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        // The arena battle uses battle type 3 and the Arena copy row (900) from Session, with only
        // the opponent in the players' list.
        Assert.Equal((3, 900), (Game.CurSceneAttrInfo.BattleType, Game.CurSceneAttrInfo.ID));
        Assert.Equal(GameClientStatus_bw.GC_PvplayerAsync, Game.Instance.CurStatus);
        Assert.Equal("Bob", Assert.Single(Game.PlayerInfoList).role_name);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheArenaKeepsItsFourLatestRecordsNewestFirst()
    {
        // A bare Session has no screen: the records live on the shared battle state, which Session
        // starts out as null.
        using var s = new Session();
        var log = new S2CStructPvaiLog();
        // Five records come in oldest first. Only the four newest are kept, newest first: p5, p4,
        // p3, p2.
        for (int i = 1; i <= 5; i++) log.pvaiLogs.Add(new StructPvaiLog { type = 2, opponent = "p" + i });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP, log);
        Assert.True(TestGame.RunUntil(() => Game.BattleVSPlayer.RecordInfo != null));
        Assert.Equal(new[] { "p5", "p4", "p3", "p2" }, Game.BattleVSPlayer.RecordInfo.ConvertAll(r => r.opponent).ToArray());

        // A battle end adds its own record in front and drops the oldest: p6 goes in, p2 goes out,
        // and p6 keeps rank 3 and before_rank 7.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_END_RESP, new S2CStructPvaiEnd { result = 1, opponent = "p6", rank = 3, before_rank = 7 });
        Assert.True(TestGame.RunUntil(() => Game.BattleVSPlayer.RecordInfo[0].opponent == "p6"));
        Assert.Equal(new[] { "p6", "p5", "p4", "p3" }, Game.BattleVSPlayer.RecordInfo.ConvertAll(r => r.opponent).ToArray());
        Assert.Equal((3, 7), (Game.BattleVSPlayer.RecordInfo[0].rank, Game.BattleVSPlayer.RecordInfo[0].before_rank));
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(true)]    // records loaded: the arena screen was opened first
    [InlineData(false)]   // none: a revenge started from the town
    public void AWonArenaBattlesSummaryShowsTheRewardsTheServerSendsAtItsEnd(bool recordsLoaded)
    {
        using var s = new Session();
        if (recordsLoaded)
        {
            // An empty record list is enough to make RecordInfo non-null, as opening the arena
            // screen would.
            s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP, new S2CStructPvaiLog());
            Assert.True(TestGame.RunUntil(() => Game.BattleVSPlayer.RecordInfo != null));
        }
        // The summary is built inactive and hidden. BattleVSAiOpen_bw then opens it for a won AI
        // battle.
        var summary = Summary(s.Made);
        Game.BattleVSPlayer.Present = null;     // the battle's win, as BattleMgr_bw.BattleWin_bw does for an arena battle
        summary.BattleVSAiOpen_bw(true);

        var end = new S2CStructPvaiEnd { result = 1, opponent = "Bob", rank = 2, before_rank = 4 };
        // Reward type 2 fills the money label with text 3004 ("gold"), and type 5 fills the star
        // label with text 3006 ("stones"). Each amount is wrapped in a colour tag.
        end.rewards.Add(new StructReward { type = 2, arg1 = 100 });
        end.rewards.Add(new StructReward { type = 5, arg1 = 7 });
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_END_RESP, end);
        Assert.True(TestGame.RunUntil(() => summary._moneyValue.text != ""));
        Assert.Equal(("gold + [ffd205]100[-]", "stones + [ffd205]7[-]"), (summary._moneyValue.text, summary._starValue.text));
        Assert.True(summary._winSprite.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void BeingBeatenInTheArenaOffersRevengeWhichChallengesTheAttacker()
    {
        using var s = new Session();
        // The object is named like the town hall's instance, which is where the revenge prompt's
        // prefab is placed.
        var hall = new GameObject("GameHallUI(Clone)");
        s.Made.Add(hall);

        // The attacker frame carries the name and id of the player who beat me. The prompt shows
        // the name, and the id is used for the challenge.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVAI_ATTACKER, new S2CStructPvaiAttacker { attacker_name = "Bob", attacker_id = 9 });
        RevengeUI revenge = null;   // the town's guide manager updates it each frame; it loads the prompt's prefab into the hall
        Assert.True(TestGame.RunUntil(() => { Game.PVAIRevengeMgr.Update(); return (revenge = hall.GetComponentInChildren<RevengeUI>()) != null; }));
        Assert.Equal("Bob", revenge._NameLbl.text);

        revenge.transform.Find("RevengeBtn").SendMessage("OnClick");
        var begin = ReadUntil<C2SPvaiBegin>(s.Server, C2S_ActionEnumEnum.C2S_PVAI_BEGIN);
        // Revenge sends a begin frame with the attacker's id (9) and RevengeUI.RevengeType as its
        // type.
        Assert.Equal((9L, RevengeUI.RevengeType), (begin.opponent, begin.type));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void DecliningRevengeTellsTheServer()
    {
        using var s = new Session();
        // The prompt comes from its prefab in Resources, so its buttons are found by name as in
        // the game. InitData sets the attacker without any server frame.
        var revenge = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("PrefabN/UI/RevengeUI"))).GetComponent<RevengeUI>();
        s.Made.Add(revenge.gameObject);
        revenge.InitData("Bob", 9);
        // Declining sends UNREVENGE.
        revenge.transform.Find("CancelBtn").SendMessage("OnClick");
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVAI_UNREVENGE);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ARankedChallengeIsFoughtInTheBattleSceneAndItsResultScreenOpens()
    {
        using var s = new Session();
        BattleTests.FightRows(s.Rows);
        // The menu has no parent and is added to Made so Dispose destroys it. SetPlayer names the
        // player that OnChallenge then targets.
        var menu = Add<ChartsSmallMenu>(null, "ChartsSmallMenu");
        s.Made.Add(menu.gameObject);
        menu.SetPlayer("Bob", 9);
        menu.OnChallenge();
        // The challenge sends the ranked player's id (9) and hides the menu.
        Assert.Equal(9, ReadUntil<StructLong>(s.Server, C2S_ActionEnumEnum.C2S_CHALLENGE_RANK).value);
        Assert.False(menu.gameObject.activeSelf);
        var attrs = new S2CStructPlayerAttrs();
        // The ranked player's blood of 4 is what the result screen compares my own fight data
        // against.
        attrs.player_attrs.Add(new StructPlayerInfo { role_id = 9, role_name = "Bob", role_level = 10, profession = 0, fightAttr = new StructFightAttribute { blood = 4, common_fight = 5 } });
        s.Server.Send(S2C_ActionEnumEnum.S2C_CHALLENGE_RANK_RESP, attrs);
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        // A ranked challenge uses battle type 5 with the Arena row 900, and the client status
        // E_CS_CHALLENGAI.
        Assert.Equal((5, 900), (Game.CurSceneAttrInfo.BattleType, Game.CurSceneAttrInfo.ID));
        Assert.Equal(GameClientStatus_bw.E_CS_CHALLENGAI, Game.Instance.CurStatus);
        Assert.Equal("Bob", Assert.Single(Game.PlayerInfoList).role_name);
        BattleTests.LoadingLevel();
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "BattleScene"));
        var mgr = BattleTests.BattleLevel();
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_ROLE_FIGHT_ATTR);
        var bob = Assert.Single(mgr._enemyList.Values);
        Assert.NotNull(bob._gameObject.GetComponent<PlayerAIMgr_bw>());   // the ranked player fights as an AI
        // My blood of 90 becomes a life of 900.
        s.Server.Send(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { blood = 90, common_fight = 50 });
        Assert.True(TestGame.RunUntil(() => mgr._gameBegin, 600));   // after the count to the fight
        Assert.Equal(900, mgr._mainPlayerObject._beAttackMgr.Life);   // a challenge's life is ten times the fight data's

        var me = mgr._mainPlayerObject;
        Input.KeysHeld.Add(KeyCode.D);   // the hero walks up to him (the keyboard's "D") and strikes
        // RunUntil returns whether the gap closed, so the key is released before the result is
        // checked either way.
        bool near = TestGame.RunUntil(() => bob._gameObject.transform.position.x - me._gameObject.transform.position.x < 90, 600);
        Input.KeysHeld.Remove(KeyCode.D);
        Assert.True(near);
        GameObject.Find("NormalAttack").SendMessage("OnPress", true);
        Assert.True(TestGame.RunUntil(() => mgr._summaryUINew.GetComponentInChildren<ChallengeUI_bw>() != null, 600));   // he falls: the result screen
        var result = mgr._summaryUINew.GetComponentInChildren<ChallengeUI_bw>();
        Assert.True(result._SpriteShengLi.gameObject.activeSelf);
        Assert.False(result._SpriteShiBai.gameObject.activeSelf);
        // The shares come from the two bloods: 90 / 94 = 95.74 % shows as "95.7%", and 4 / 94 =
        // 4.255 % shows as "4.2%", cut to one decimal.
        Assert.Equal(("95.7%", "4.2%"), (result._LabelSelfLife.text, result._LabelOtherLife.text));   // each side's share of the life, from the fight data
        // My life bar shows my share as a fraction, 90 / 94 ≈ 0.957, compared to three decimals.
        Assert.Equal(90f / 94, result._BarSelfLife.sliderValue, 3);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---------- the room battle's end ----------

    [Fact]
    public void ALostRoomBattlesEndShowsTheSummaryWithTheServersRewards()
    {
        using var s = new Session();
        var mgrGo = new GameObject("BattleMgr");
        s.Made.Add(mgrGo);
        mgrGo.SetActive(false);   // its Start would build the whole level: the battle is taken as running
        var mgr = mgrGo.AddComponent<BattleMgr_bw>();
        // The summary is built outside the manager. The manager only reaches it through
        // _pvpSummary.
        mgr._pvpSummary = Summary(s.Made);
        // The singleton is set so that the server's end frame finds this manager. The finally
        // block clears it even when an assert fails, so later tests do not see it.
        BattleMgr_bw.Instance = mgr;
        try
        {
            // win 0 is a loss: the failed sprite is shown, not the win sprite.
            var end = new S2CStructRoomPvpGameEnd { win = 0 };
            // The gold reward goes into the prestige label with a leading space, not into the
            // money label as in the arena summary.
            end.rewards.Add(new StructReward { type = 2, arg1 = 30 });
            s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_ROOM_PVP_GAME_END_RESP, end);
            Assert.True(TestGame.RunUntil(() => mgr._pvpSummary.gameObject.activeSelf));
            Assert.Equal(" gold + [ffd205]30[-]", mgr._pvpSummary._prestigeValue.text);
            Assert.True(mgr._pvpSummary._faildSprite.activeSelf);
            Assert.False(mgr._pvpSummary._winSprite.activeSelf);
            Assert.Null(PlayerLoop.LastException);
        }
        finally { BattleMgr_bw.Instance = null; }
    }

    [Fact]
    public void WhenARoomBattlesTimeRunsOutEachFightersDamageGoesToTheServer()
    {
        using var s = new Session();
        var mgrGo = new GameObject("BattleMgr");
        s.Made.Add(mgrGo);
        mgrGo.SetActive(false);
        var mgr = mgrGo.AddComponent<BattleMgr_bw>();
        // Each fighter's damage is its blood minus its life left: 100 − 70 = 30 for me (1), and
        // 200 − 130 = 70 for the enemy (5).
        mgr._friendList = new Dictionary<long, ActorObjectPojo_bw> { [1] = Fighter(mgrGo, 1, 100, 70) };
        mgr._enemyList = new Dictionary<long, ActorObjectPojo_bw> { [5] = Fighter(mgrGo, 5, 200, 130) };
        BattleMgr_bw.Instance = mgr;
        try
        {
            // The time-up frame has an empty body. The client answers with each fighter's damage,
            // friends first and then enemies.
            s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_TIMEUP_RESULT, new byte[0]);
            var info = ReadUntil<C2SStructDamageInfo>(s.Server, C2S_ActionEnumEnum.C2S_PVP_TIMEUP_RESULT);
            Assert.Equal(new[] { (1L, 30), (5L, 70) }, info.damageInfo.ConvertAll(d => (d.role_id, d.damage)).ToArray());
            Assert.Null(PlayerLoop.LastException);
        }
        finally { BattleMgr_bw.Instance = null; }
    }

    // A fighter of the battle: its blood, and its life left.
    static ActorObjectPojo_bw Fighter(GameObject parent, long id, int blood, int life)
    {
        // The hit component sits under the manager's object. Data.Blood is the full blood, and
        // Life is what is left of it.
        var hit = Add<BeAttackedMgr_bw>(parent, "Fighter" + id);
        hit.Data = new PlayerPojo_bw { Blood = blood };
        hit.Life = life;
        return new ActorObjectPojo_bw { SessionId = id, _gameObject = hit.gameObject, _beAttackMgr = hit };
    }

    [Theory]
    [InlineData(false)]   // a PVP room battle
    [InlineData(true)]    // a multiplayer copy
    public void MyDeathToldAfterIHaveLeftTheBattleTakesMeToTheRoomsScreen(bool copy)
    {
        using var s = new Session();
        // No battle is running here. A death frame with dead_type 2 on my id makes the client load
        // the room screen of the battle's mode.
        s.Server.Send(copy ? S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP : S2C_ActionEnumEnum.S2C_PVP_ROLE_DEAD_RESP, new S2CStructPvpPlayerDead { role_id = 1, dead_type = 2 });
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(copy ? "BattleMultipleUI" : "BattlePlayerUI", Game.NextScene);
        Assert.Equal(copy ? GameClientStatus_bw.GC_PveMulity : GameClientStatus_bw.GC_PvplayerUI, Game.Instance.CurStatus);
        // The battle type is reset to 0, since the next scene is a screen and not a battle.
        Assert.Equal(0, Game.CurSceneAttrInfo.BattleType);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AfterARoomBattleTheChosenChestShowsTheRewardTheServerDraws()
    {
        using var s = new Session();
        var award = Award(s.Made);
        // Clicking chest 1 sends a reward request. The reward is only shown once the server has
        // drawn it.
        award._gridList[1].SendMessage("OnClick");
        ReadUntil(s.Server, C2S_ActionEnumEnum.C2S_PVP_ROLE_REWARD);

        // The drawn reward is 50 gold.
        s.Server.Send(S2C_ActionEnumEnum.S2C_PVP_ROLE_REWARD_RESP, new S2CStructPvpRewards { reward = new StructReward { type = (int)Encourage_bw.Gold, arg1 = 50 } });
        var chest = award._gridList[1].transform;
        // The chosen chest gets the reward icon as a second child, labelled with the amount. Its
        // cover picture is hidden while the other chests keep theirs, and the close button
        // appears.
        Assert.True(TestGame.RunUntil(() => chest.childCount == 2));
        Assert.Equal("50", chest.GetChild(1).GetComponentInChildren<UILabel>().text);
        Assert.False(award._gridList[1]._pic.activeSelf);
        Assert.True(award._gridList[0]._pic.activeSelf);
        Assert.True(award._button.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---------- the town's PVP entries ----------

    /// <summary>The town hall's PVP entries (PVPMain) as the town scene holds them: the PVP hall's page button.</summary>
    static GameObject PvpEntries(Session s)
    {
        // The town hall's PVP entries: a PVPMain_bw and a page button whose UIButtonMessage calls
        // OpenPvpHall on it. The box collider lets the button take clicks.
        var entries = new GameObject("PVPMain");
        s.Made.Add(entries);
        entries.AddComponent<PVPMain_bw>();
        var hallPage = Add<UIButtonMessage>(entries, "PvpPage");
        hallPage.gameObject.AddComponent<BoxCollider>();
        (hallPage.target, hallPage.functionName) = (entries, "OpenPvpHall");
        return entries;
    }

    [Fact]
    public void TheTownsPvpEntriesOpenThePvpHallFromItsButtonAndTheArenaFromTheGuidesPvpStep()
    {
        using var s = new Session();
        // A single guide step of the PVP pop-up type, pointing at the "PvpAsyncPage" entry. Next
        // −1 makes it the last step.
        s.Rows(ExlDataMgr.InTurn, new object[] { "ID", 1, "Next", -1, "InTurn_1", (int)Enum_GuidePopUp_Type.PopUp_Type_PVP, "InTurn_2", 0,
            "InTurn_3", "PvpAsyncPage", "Block", 0, "Point_X", 0, "Point_X_1", 0, "Point_Y", 0, "TextIn", "" });
        Game.GuideMgr.ClearAll_bw();
        // The enter-game reply sets my role to level 11, which is what makes the guide read its
        // steps.
        s.Server.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 1, role_name = "Me", role_level = 11 });   // the guide reads its steps
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo.role_level == 11));

        // The hall's page button loads the BattlePlayerUI scene with the GC_PvplayerUI status.
        PvpEntries(s).transform.Find("PvpPage").SendMessage("OnClick");
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(("BattlePlayerUI", GameClientStatus_bw.GC_PvplayerUI), (Game.NextScene, Game.Instance.CurStatus));

        PvpEntries(s);   // back in the town, the guide's layer: its click mask and arrow
        var guide = new GameObject("GuideGlobal");
        s.Made.Add(guide);
        // The guide layer is built inactive and switched on only once its click mask, arrow and
        // icon parts are wired in, so it wakes with all of them set.
        guide.SetActive(false);
        var click = Add<GuideClick_bw>(guide, "Click");
        click.gameObject.AddComponent<BoxCollider>();
        var icon = click._GuideIcon = Add<GuideIcon_bw>(guide, "Icon");
        (icon._GuideBlock, icon._left, icon._right, icon._down) = (NGUITools.AddChild(guide), NGUITools.AddChild(guide), NGUITools.AddChild(guide), NGUITools.AddChild(guide));
        guide.AddComponent<GuideGlobalMgr_bw>()._GuideBtnClick = click;
        guide.SetActive(true);
        // Popping up step 1 shows the click mask over the arena entry. Its click goes through to
        // the page, which loads BattleAIUI with the asynchronous PVP status.
        Game.GuideMgr.PopUp(1);   // the guide's PVP step, as the step before it passes on
        Assert.True(click.gameObject.activeSelf);
        click.SendMessage("OnClick");
        Assert.True(TestGame.RunUntil(() => Game.NextScene == "BattleAIUI"));
        Assert.Equal(GameClientStatus_bw.GC_PvplayerAsync, Game.Instance.CurStatus);
        // The guide is cleared again so its step does not carry over into other tests.
        Game.GuideMgr.ClearAll_bw();
        Assert.Null(PlayerLoop.LastException);
    }

    // ---------- helpers ----------

    static StructPvaiPlayer Opponent(int rank, long id, string name) =>
        new StructPvaiPlayer { rank = rank, playerInfo = new StructPlayerInfo { role_id = id, role_name = name, role_level = 10 } };

    /// <summary>The battle's player-against-player summary as the battle scene holds it (hidden until the battle ends).</summary>
    static BattleVSPlayerSummary_bw Summary(List<GameObject> made)
    {
        // The summary's object is built inactive, and its fields are set by reflection from their
        // names, each to a label or a plain child object.
        var go = new GameObject("BattleVSPlayerSummary");
        made.Add(go);
        go.SetActive(false);
        var summary = go.AddComponent<BattleVSPlayerSummary_bw>();
        // The summary's end time is set to 1000 before it wakes.
        summary._battleEndTime = 1000f;
        foreach (var f in new[] { "_prestigeValue", "_moneyValue", "_starValue" })
            typeof(BattleVSPlayerSummary_bw).GetField(f).SetValue(summary, Label(go, f));
        foreach (var f in new[] { "_battleVsPlayerGO", "_battleVsAIGO", "_faildSprite", "_winSprite", "_bgSprite", "_confirmBtn" })
        {
            var part = new GameObject(f);
            part.transform.parent = go.transform;
            typeof(BattleVSPlayerSummary_bw).GetField(f).SetValue(summary, part);
        }
        return summary;
    }

    /// <summary>The chests after a room battle (the summary's award window): three chests, the reward icon they show, the close button.</summary>
    static PvpAwardUI_bw Award(List<GameObject> made)
    {
        // The award window is built inactive and switched on once its chests, labels and reward
        // icon are in place.
        var go = new GameObject("PvpAward");
        made.Add(go);
        go.SetActive(false);
        var award = go.AddComponent<PvpAwardUI_bw>();
        // The wait time is set to 1000 before the window wakes.
        award._waitTime = 1000f;
        award._timeLab = Label(go, "Time");
        award._button = new GameObject("Button");
        award._button.transform.parent = go.transform;
        award._gridList = new PvpAwardGridUI_bw[3];
        award._gridLabList = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            // Each chest knows its index and targets the award window. Its "Pic" child is the
            // cover that a drawn reward hides.
            var grid = award._gridList[i] = Add<PvpAwardGridUI_bw>(go, "Chest" + i);
            grid._index = i;
            grid._target = go;
            grid._pic = new GameObject("Pic");
            grid._pic.transform.parent = grid.transform;
            award._gridLabList[i] = Label(go, "ChestLabel" + i);
        }
        // The icon the chosen chest shows: item info, an image and a count label, which receives
        // the reward's amount.
        var icon = new GameObject("AwardIcon");
        made.Add(icon);
        icon.AddComponent<ItemInfoEx_bw>();
        Add<ItemImageInfoData_bw>(icon, "Image");
        Label(icon, "Count");
        award._itemObj = icon;
        go.SetActive(true);
        return award;
    }

    /// <summary>
    /// A copy-room place: its order (seat), its status, and a player at level 10 with empty fight
    /// attributes.
    /// </summary>
    static StructPveBattleRoomPlace Place(int order, long id, string name, int status) =>
        new StructPveBattleRoomPlace { order = order, status = status, player = new StructPlayerInfo { role_id = id, role_name = name, role_level = 10, fightAttr = new StructFightAttribute() } };

    /// <summary>
    /// A PVP room player: its place (seat) and isOwner set to 1 for the room's master.
    /// </summary>
    static StructBattleRoomPlayer Player(long id, string name, int place, bool owner = false) =>
        new StructBattleRoomPlayer { player = new StructPlayerInfo { role_id = id, role_name = name, role_level = 10 }, place = place, isOwner = owner ? 1 : 0 };

    /// <summary>Reads frames (skipping others, such as pings) until one of the given action comes.</summary>
    static byte[] ReadUntil(LoopbackServer server, int action)
    {
        // Reads at most 20 frames. If the action is not among them, it throws with that action's
        // number instead of reading on.
        for (int i = 0; i < 20; i++)
        {
            var (got, body) = server.Read();
            if (got == action) return body;
        }
        throw new System.IO.InvalidDataException("no frame " + action);
    }

    /// <summary>The next frame the game sends, pings skipped.</summary>
    static int NextSent(LoopbackServer server)
    {
        // No limit here: every ping is skipped until another frame comes.
        while (true)
        {
            var (action, _) = server.Read();
            if (action != C2S_ActionEnumEnum.C2S_PING) return action;
        }
    }

    /// <summary>
    /// The generic form decodes the matched frame's body with protobuf-net into the expected
    /// message type.
    /// </summary>
    static T ReadUntil<T>(LoopbackServer server, int action) =>
        ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(ReadUntil(server, action)));

    static T Add<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;   // first: under an inactive screen it wakes with the screen
        return go.AddComponent<T>();
    }

    static UILabel Label(GameObject parent, string name)
    {
        // The label gets a font component on its own object, so it has a font to render with.
        var label = Add<UILabel>(parent, name);
        label.font = label.gameObject.AddComponent<UIFont>();
        return label;
    }

    /// <summary>
    /// The game's side of a test: a loopback game server, my role (id 1, "Me", level 10 unless given), the texts, the
    /// title and level-limit rows, a bag with room and daily counts; all put back at Dispose.
    /// </summary>
    class Session : System.IDisposable
    {
        public readonly LoopbackServer Server = new LoopbackServer();
        /// <summary>
        /// Objects to destroy in Dispose: screen roots and helper objects created by the tests.
        /// </summary>
        public readonly List<GameObject> Made = new List<GameObject>();
        /// <summary>
        /// My role is stored before it is replaced, and Dispose puts it back.
        /// </summary>
        readonly StructRoleInfo _oldRole = Game.ClientRoleInfo;
        /// <summary>
        /// Tables given rows in this session, emptied again in Dispose.
        /// </summary>
        readonly List<ExlData_bw> _tables = new List<ExlData_bw>();

        public Session(int myLevel = 10)
        {
            TestGame.Start();
            Game.ClientNetWork.SocketConnect("127.0.0.1", Server.Port, null);
            Game.ClientRoleInfo = new StructRoleInfo { role_id = 1, role_name = "Me", role_level = myLevel };
            // The role's battle data is created only if it is missing, so an existing one is left
            // alone.
            if (Game.RoleBattleData.Battle == null) Game.RoleBattleData.Battle = new StructFightAttribute();
            Game.StockTake.GetPlayerBag_bw(0).RaiseCapacity_bw(20);
            // Three PVP and three arena fights for today. Tests that lower them find the entry by
            // its type.
            Game.Instance._DayCountInfoList.Add(new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_PvP, count = 3 });
            Game.Instance._DayCountInfoList.Add(new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_Pvai, count = 3 });
            // The shared PVP state is cleared so that rooms, players and master flags from earlier
            // tests do not carry over.
            Game.BattleVSPlayer.Clear_bw();
            // The VIP row sets every charge, buy, function and wait value to 0.
            var vip = new List<object> { "ID", 1, "Level", 1, "Title_Tex", "VIP0" };   // VIP level 0, as the server tells it on entering the game
            foreach (var c in new[] { "Charge", "Buy_1", "Buy_2", "Buy_3", "Buy_4", "Buy_5", "Buy_6", "Buy_7", "Buy_10", "Function_1", "Function_2", "Function_3",
                "Function_4", "Function_5", "Function_13", "WaitCD_1", "WaitCD_2", "WaitCD_3" }) { vip.Add(c); vip.Add(0); }
            Rows(ExlDataMgr.Vip, vip.ToArray());
            Game.VipMgr.Clear();
            Server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 0 });
            // Waits for the VIP reply so the VIP manager has a level before any screen asks for
            // it.
            Assert.True(TestGame.RunUntil(() => Game.VipMgr.Vip != null));
            var texts = new List<object[]>
            {
                new object[] { "ID", (int)GCGameText_bw.GC_Text_4019, "Text", "full", "Priority", 0, "Color", 0 },
                new object[] { "ID", (int)GCGameText_bw.GC_Text_4100, "Text", "any level", "Priority", 0, "Color", 0 },
                new object[] { "ID", (int)GCGameText_bw.GC_Text_5, "Text", "cancel ready", "Priority", 0, "Color", 0 },
                new object[] { "ID", (int)GCGameText_bw.GC_Text_4016, "Text", "ready", "Priority", 0, "Color", 0 },
                new object[] { "ID", (int)GCGameText_bw.GC_Text_3004, "Text", "gold", "Priority", 0, "Color", 0 },
                new object[] { "ID", (int)GCGameText_bw.GC_Text_3006, "Text", "stones", "Priority", 0, "Color", 0 },
            };
            // Each format text shows its own id followed by its arguments, so a label's text shows
            // both which text was used and what filled it.
            foreach (int id in new[] { 4007, 4021, 4023, 4024, 4037, 9736, 9737 })   // the formats the screens fill
                texts.Add(new object[] { "ID", id, "Text", "#" + id + " {0}", "Priority", 0, "Color", 0 });
            foreach (int id in new[] { 4006, 4022, 4025, 4032, 4040 })
                texts.Add(new object[] { "ID", id, "Text", "#" + id + " {0} {1}", "Priority", 0, "Color", 0 });
            Rows(ExlDataMgr.Text, texts.ToArray());
            Rows(ExlDataMgr.Title, new object[] { "ID", 1, "Id", 1, "Honor", 0, "Title", "Knight", "Pane", "pane1" });
            // The Arena copy row (900) is the scene that arena and ranked battles load.
            Rows(ExlDataMgr.GameCopy, new object[] { "ID", 900, "CopyID", 900, "CopyName", "Arena", "CopyType", 5 });
            // _RecordInfo is set back to null by reflection, so no records exist until a log reply
            // comes.
            typeof(BattleVSPlayer_bw).GetField("_RecordInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Game.BattleVSPlayer, null);
            // Level brackets: 0 covers 0 to 99, 1 covers 1 to 20, and 2 covers 21 to 40.
            Rows(ExlDataMgr.PvpLvLimit, new object[] { "ID", 0, "LvMin", 0, "LvMax", 99 }, new object[] { "ID", 1, "LvMin", 1, "LvMax", 20 }, new object[] { "ID", 2, "LvMin", 21, "LvMax", 40 });
        }

        /// <summary>Rows for this test only: the table is emptied again at the end (the tables ship empty).</summary>
        public void Rows(ExlData_bw table, params object[][] rows)
        {
            // The rows go into the table now, and the table is noted so Dispose can empty it.
            TestGame.SetRows(table, rows);
            _tables.Add(table);
        }

        public virtual void Dispose()
        {
            // The teardown order: destroy the objects, close the socket, stop the server, empty
            // the tables, remove the daily counts, clear the PVP state and restore my role.
            foreach (var go in Made) Object.DestroyImmediate(go);
            Game.ClientNetWork.SocketClose();
            Server.Dispose();
            foreach (var t in _tables) TestGame.SetRows(t);
            Game.Instance._DayCountInfoList.RemoveAll(c => c.type == (int)GC_PlayerDayCount_bw.GC_PvP || c.type == (int)GC_PlayerDayCount_bw.GC_Pvai);
            Game.BattleVSPlayer.Clear_bw();
            Game.ClientRoleInfo = _oldRole;
        }
    }

    /// <summary>The PVP screen as its prefab holds it: the hall (room list, player list, create window) and the room of four seats.</summary>
    sealed class PvpScreen : Session
    {
        public readonly PVPMainWnd_bw Main;
        public readonly PVPHallWnd_bw Hall;
        public readonly PVPRoomWnd_bw Room;
        public readonly PVPRoomList_bw RoomList;
        public readonly PVPCreateRoom_bw Create;

        public PvpScreen(int myLevel = 10) : base(myLevel)
        {
            // The root stays inactive while its windows are wired, so every component wakes only
            // on the SetActive(true) call at the end, with its fields already set.
            var root = new GameObject("PVPMain");
            Made.Add(root);
            root.SetActive(false);
            Main = root.AddComponent<PVPMainWnd_bw>();

            Hall = Add<PVPHallWnd_bw>(root, "HallWnd");
            var h = Hall.gameObject;
            // The hall's labels and buttons are set by reflection from their field names, each as
            // a label.
            foreach (var f in new[] { "_RoleNobilityReward", "_RolePrestige", "_RoleNobility", "_RoleWinCount", "_RolePKCount", "_BtnCreate", "_QuickStart", "_BtnRewardLab" })
                typeof(PVPHallWnd_bw).GetField(f).SetValue(Hall, Label(h, f));
            Hall._RoomList = new GameObject("RoomList");
            Hall._RoomList.transform.parent = h.transform;
            RoomList = Add<PVPRoomList_bw>(Hall._RoomList, "List");
            RoomList._List = Add<UIGrid>(RoomList.gameObject, "Grid");
            RoomList._RoomItemProfab = RoomItemPrefab();
            Hall._RoleList = new GameObject("RoleList");
            Hall._RoleList.transform.parent = h.transform;
            var players = Add<PVPPlayerList_bw>(Hall._RoleList, "List");
            players._List = Add<UIGrid>(players.gameObject, "Grid");

            Room = Add<PVPRoomWnd_bw>(root, "RoomWnd");
            var r = Room.gameObject;
            Room._PvpHall = h;
            Room._PvpReady = Label(r, "Ready");
            Room._lbStart = Label(r, "Start");
            Room.RoomIdNum = Label(r, "RoomId");
            Room._BtnStart = Add<UIImageButton>(r, "BtnStart");
            Room._BtnReady = Add<UIImageButton>(r, "BtnReady");
            Room._PvpRoleInfo = new PVPRoleCard_bw[4];
            for (int i = 0; i < 4; i++) Room._PvpRoleInfo[i] = Card(r, i);
            // Every card holds the whole array of cards, so a card can reach the other seats.
            foreach (var c in Room._PvpRoleInfo) c._RoleList = Room._PvpRoleInfo;

            Create = Add<PVPCreateRoom_bw>(root, "CreateRoom");
            var cr = Create.gameObject;
            // The create window sends through the main window, which switches between the hall and
            // the room.
            Create._Room = Main;
            Create._grid = Add<UIGrid>(cr, "Grid");
            foreach (var name in new[] { "_btn1v1", "_btn2v2" })
            {
                var b = Add<PvpTypeButton>(cr, name);
                b._label = Label(b.gameObject, "Label");
                b._frame = Add<UISprite>(b.gameObject, "Frame");
                typeof(PVPCreateRoom_bw).GetField(name).SetValue(Create, b.gameObject);
            }
            Hall._createRoomWnd = cr;
            Hall._RoomWnd = Room;

            Main._HallWnd = h;
            Main._Hall = Hall;
            Main._SingleRoomWnd = r;
            Main._Room = Room;
            root.SetActive(true);
            // One frame lets the components' Start run. The exit-game frame that Start sends is
            // read here, so tests begin with no frames waiting.
            PlayerLoop.RunFrame();
            ReadUntil(Server, C2S_ActionEnumEnum.C2S_PVP_EXIT_GAME);   // the screen's start: out of any room, into the hall
        }

        GameObject RoomItemPrefab()
        {
            var go = new GameObject("RoomItem");
            Made.Add(go);
            go.SetActive(false);
            // The item prefab is wired while inactive and then switched on. The grid copies it for
            // each room.
            var item = go.AddComponent<PVPRoomItems_bw>();
            foreach (var f in new[] { "_IndexLabel", "_RoomLabel", "_LevelLabel", "_StateLabel", "_TotalCountLabel", "_CurrentCountLabel" })
                typeof(PVPRoomItems_bw).GetField(f).SetValue(item, Label(go, f));
            item._Selected = new GameObject("Selected");
            item._Selected.transform.parent = go.transform;
            go.SetActive(true);
            return go;
        }

        static PVPRoleCard_bw Card(GameObject room, int seat)
        {
            var card = Add<PVPRoleCard_bw>(room, "Card" + seat);
            var go = card.gameObject;
            card._SpriteRole = Add<UISprite>(go, "Role");
            card._Frame = Add<UISprite>(go, "Frame");
            card._LevelPanel = new GameObject("LevelPanel").transform;
            card._LevelPanel.parent = go.transform;
            card._LevelLabel = Label(go, "Level");
            card._Name = Label(go, "Name");
            card._ZhanLi = Label(go, "ZhanLi");
            card._ReadyImg = Add<UISprite>(go, "ReadyImg");
            card._RoomMaster = new GameObject("Master");
            card._RoomMaster.transform.parent = go.transform;
            card._ButtonClose = Add<UIImageButton>(go, "Close");
            card._goodFriend = new GameObject("Friend");
            card._goodFriend.transform.parent = go.transform;
            card._closeImg = Add<UISprite>(go, "Closed");
            return card;
        }

        /// <summary>The server's answer to entering a room: its players in their seats.</summary>
        public void EnterRoom(int roomId, params StructBattleRoomPlayer[] players)
        {
            // The enter reply always describes a four-seat room, with the given players at their
            // places.
            var infos = new S2CStructPvpRoomPlayerInfos { room_id = roomId, room_size = 4 };
            infos.players.AddRange(players);
            Server.Send(S2C_ActionEnumEnum.S2C_PVP_ENTER_ROOM_RESP, infos);
            // Waits until the room is shown and RoleList holds every given player.
            Assert.True(TestGame.RunUntil(() => Room.gameObject.activeSelf && Game.BattleVSPlayer.RoleList.Count == players.Length));
        }
    }

    /// <summary>The arena screen as its prefab holds it: three opponents, four records, my rank and counts.</summary>
    sealed class ArenaScreen : Session
    {
        public readonly PVAI_bw Arena;

        public ArenaScreen()
        {
            var root = new GameObject("PVAI");
            Made.Add(root);
            root.SetActive(false);
            Arena = root.AddComponent<PVAI_bw>();
            // The arena's labels are set by reflection from their field names.
            foreach (var f in new[] { "_RewardBtnLab", "_AwardLabel", "_NameLabel", "_StarStoneLabel", "_StarStoneEXLabel", "_PKCountLabel" })
                typeof(PVAI_bw).GetField(f).SetValue(Arena, Label(root, f));
            Arena._RewardsBtn = Add<UIImageButton>(root, "Rewards");
            Arena._VipAddNumBtn = Add<UIImageButton>(root, "VipAdd").gameObject;
            Arena._Roles = new PVAIRoleInfo_bw[3];
            for (int i = 0; i < 3; i++)
            {
                var role = Arena._Roles[i] = Add<PVAIRoleInfo_bw>(root, "Role" + i);
                role._Rank = Label(role.gameObject, "Rank");
                role._NameLabel = Label(role.gameObject, "Name");
                role._Level = Label(role.gameObject, "Level");
                role._RoleSprite = Add<UISprite>(role.gameObject, "Sprite");
            }
            Arena._BattleInfos = new GameObject[4];
            // The four record slots are labels. A record's slot is switched on when it is filled.
            for (int i = 0; i < 4; i++) Arena._BattleInfos[i] = Label(root, "Record" + i).gameObject;
            root.SetActive(true);
            PlayerLoop.RunFrame();
        }
    }

    /// <summary>The multiplayer copy screen ("PVEMore") as its prefab holds it: the copy list, the hall of rooms and the room of three seats.</summary>
    sealed class PveScreen : Session
    {
        public readonly PVEMoreMgr_bw Pve;
        public readonly RoomHallMgr_bw HallCtl;
        public readonly RoomSeatsMgr_bw Seats;

        public PveScreen()
        {
            // Copy 500 is the town and copy 501 lies in it (TownsType 500). Each copy has two
            // reward columns.
            Rows(ExlDataMgr.GameCopy, Copy(500, 0, "Town"), Copy(501, 500, "Dragon Lair"));
            var root = new GameObject("PVEMore");
            Made.Add(root);
            root.SetActive(false);
            Pve = root.AddComponent<PVEMoreMgr_bw>();
            Pve.tiliValue = Label(root, "Tili");
            Pve._lbTitle = Label(root, "Title");
            Pve._CopyGrid = Add<UIGrid>(root, "CopyGrid");
            // The copy item prefab is copied into the copy grid, one item per copy.
            Pve._CopyItemPrefab = CopyItemPrefab();

            HallCtl = Add<RoomHallMgr_bw>(root, "Hall");
            HallCtl._RoomListGrid = Add<UIGrid>(HallCtl.gameObject, "RoomGrid");
            HallCtl._RoomPrefab = RoomItemPrefab();
            Pve._HallControl = HallCtl;

            Seats = Add<RoomSeatsMgr_bw>(root, "Room");
            var r = Seats.gameObject;
            Seats._PveMore = Pve;
            foreach (var f in new[] { "_BtnLabel", "_sceneName", "_playercount", "_rewardTxt", "_CDLabel", "_lbFriendship", "_lbCostNum" })
                typeof(RoomSeatsMgr_bw).GetField(f).SetValue(Seats, Label(r, f));
            // A copy room has three seats, 0 to 2.
            Seats._RoomSeats = new[] { Seat(r, 0), Seat(r, 1), Seat(r, 2) };
            Pve._RoomControl = Seats;
            root.SetActive(true);
            PlayerLoop.RunFrame();
        }

        static object[] Copy(int id, int town, string name) =>
            new object[] { "ID", id, "CopyID", id, "CopyName", name, "LvLock", 1, "TownsType", town, "Reward_1_1", "10", "Reward_2_1", "20" };

        public GameObject CopyItem(string name)
        {
            // Returns the list item whose name label matches, or null if no item has that name.
            foreach (Transform t in Pve._CopyGrid.transform)
                if (t.GetComponent<CopyItemMgr_bw>()._CopyName.text == name) return t.gameObject;
            return null;
        }

        GameObject CopyItemPrefab()
        {
            var go = new GameObject("CopyItem");
            Made.Add(go);
            go.SetActive(false);
            go.AddComponent<UIDragObject>();
            var item = go.AddComponent<CopyItemMgr_bw>();
            item._CopyName = Label(go, "Name");
            item._lbLeftCount = Label(go, "LeftCount");
            item._CopyTex = Add<UITexture>(go, "Tex");
            item._createButton = Add<UIImageButton>(go, "Create");
            go.SetActive(true);
            return go;
        }

        GameObject RoomItemPrefab()
        {
            var go = new GameObject("RoomInfo");
            Made.Add(go);
            go.SetActive(false);
            go.AddComponent<UIDragObject>();
            var item = go.AddComponent<RoomInfoMgr_bw>();
            foreach (var f in new[] { "_CopySceneName", "_RoleNum", "_CopyLevel", "_RoleName", "_lbRoomId", "_lbState" })
                typeof(RoomInfoMgr_bw).GetField(f).SetValue(item, Label(go, f));
            return go;   // a prefab: it stays inactive, its copies wake under the hall
        }

        static RoomSeatMgr_bw Seat(GameObject room, int i)
        {
            var seat = Add<RoomSeatMgr_bw>(room, "Seat" + i);
            var go = seat.gameObject;
            // The level label sits in its own panel, and so does the master label.
            var levelPanel = new GameObject("LevelPanel");
            levelPanel.transform.parent = go.transform;
            seat._UILevel = Label(levelPanel, "Level");
            var masterPanel = new GameObject("MasterPanel");
            masterPanel.transform.parent = go.transform;
            seat._UIMaster = Label(masterPanel, "Master");
            seat._BtnRemove = new GameObject("Remove");
            seat._BtnRemove.transform.parent = go.transform;
            seat._UIImg = Add<UISprite>(go, "Img");
            seat._UIName = Label(go, "Name");
            seat._UIClose = Add<UISprite>(go, "Close");
            seat._UIReady = Add<UISprite>(go, "Ready");
            seat._battlePower = Label(go, "Power");
            seat._spFriend = Add<UISprite>(go, "Friend");
            return seat;
        }
    }
}
