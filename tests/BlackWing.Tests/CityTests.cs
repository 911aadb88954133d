/*
 * Runs the client's town (GameCity) scenes against a loopback game server and checks what the
 * player sees and what the client sends. Each test builds a Town. Its constructor connects the
 * client socket to the loopback server, answers with an enter-game reply for role 501, seeds data
 * rows, builds the level's objects and the GameCityMgr_bw, and runs two frames. Tests then push
 * server messages with Net.Send and run frames until the expected state appears. They read the
 * client's outgoing frames in order with Next, which skips pings. Game's static state outlives
 * each test, so the constructor resets the parts it relies on and Dispose destroys the made
 * objects, closes the socket and empties the seeded tables.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// The town: entering it, walking in it, the other players in view, doors to other towns, NPCs, pets,
/// online hang and the level-up effect, the city hall's energy button.
/// </summary>
public class CityTests
{
    /// <summary>
    /// Hero is the role id the Town's enter-game reply gives the client. Other, Other + 1 and Other
    /// + 2 are the ids of further players in view.
    /// </summary>
    const long Hero = 501, Other = 777;

    // ---- jobs ----

    [Fact]
    public void EnteringTheTownPutsTheHeroInItAndAClickOnTheGroundWalksHimThere()
    {
        using var town = new Town();
        // The first frame the client sends once the town starts is the hide-others setting. Tests
        // that read later frames consume it first so that Next reaches what they expect.
        Assert.Equal(0, town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS).value);   // the others shown
        var hero = town.Mgr.MainPlayer;
        Assert.NotNull(hero);
        // The name board reads "Lv.{level} {name}" from the enter-game reply (level 12, "Hero").
        // The main player's name is yellow, while other players get the cyan checked in the next
        // test.
        Assert.Equal("Lv.12 Hero", hero._displayName.UIName.text);
        Assert.Equal(Color.yellow, hero._displayName.UIName.color);

        // With the Town's camera mapping a screen pixel to a world unit, the click at screen (400,
        // 200) aims the hero at world (400, 200).
        town.ClickAt(400, 200);
        var walk = town.Next<C2SStructBroadcast>(C2S_ActionEnumEnum.C2S_BROADCAST);
        // A walk is sent to the other players as a broadcast of type 5 whose data field holds a
        // protobuf-serialized town move notify.
        Assert.Equal((5, S2C_ActionEnumEnum.S2C_TOWN_MOVE_NOTIFY_RESP), (walk.broadcast_type, walk.message_id));
        var to = ProtoBuf.Serializer.Deserialize<S2CStructTownMoveNotify>(new System.IO.MemoryStream(walk.data));
        Assert.Equal((Hero, 400f, 200f), (to.role_id, to.location.x, to.location.y));
        Assert.True(town.Mgr._mouseClickEffect.gameObject.activeSelf);
        // The stored role position takes the click point at once, keeping the z of 2 that the
        // constructor set.
        Assert.Equal(new Vector3(400, 200, 2), Game._RolePos);
        // The hero gets within 5 units of the point. The larger limit of 600 gives the walk time
        // to finish from (100, 100).
        Assert.True(TestGame.RunUntil(() => (hero._gameObject.transform.position - new Vector3(400, 200, 0)).magnitude < 5, 600));
        Assert.True(TestGame.RunUntil(() => !town.Mgr._mouseClickEffect.gameObject.activeSelf));   // the mark goes once he is there
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void PlayersInViewAppearWithTheirNamesWalkWhereTheServerSaysAndGoWhenTheyLeave()
    {
        using var town = new Town();
        // Show sends the display list and waits until Bob's actor exists. Bob then stands exactly
        // at his listed (300, 150).
        town.Show(Player(Other, "Bob", 300, 150));
        var bob = town.Mgr.GetActorObject_bw(Other);
        Assert.Equal("Lv.30 Bob", bob._displayName.UIName.text);
        Assert.Equal(new Color(0.46f, 1.0f, 1.0f, 1.0f), bob._displayName.UIName.color);
        Assert.Equal(new Vector3(300, 150, 0), bob._gameObject.transform.position);

        // A single enter notify adds one player without a new display list.
        town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_ENTER_NOTIFY_RESP, new S2CStructTownEnterNotify { player_attr = Player(Other + 1, "Ann", 500, 100) });
        Assert.True(TestGame.RunUntil(() => town.Mgr.GetActorObject_bw(Other + 1) != null));

        town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_MOVE_NOTIFY_RESP, new S2CStructTownMoveNotify { role_id = Other, location = new StructDimension3 { x = 360, y = 150 } });
        // The move notify starts a walk rather than a jump. Once Bob has left x 300, his stored
        // player info already holds the target x of 360.
        Assert.True(TestGame.RunUntil(() => bob._gameObject.transform.position.x > 300));
        Assert.Equal(360, Game.GetPlayerInfo_bw(Other).townLocation.x);

        town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_QUIT_NOTIFY_RESP, new S2CStructTownQuitNotify { role_id = Other });
        // A quit notify removes the actor, drops the player's info and destroys his object, while
        // Ann stays.
        Assert.True(TestGame.RunUntil(() => town.Mgr.GetActorObject_bw(Other) == null));
        Assert.Null(Game.GetPlayerInfo_bw(Other));
        // Unity's overloaded == is used here, because a destroyed object only compares equal to
        // null through it.
        Assert.True(bob._gameObject == null);
        Assert.NotNull(town.Mgr.GetActorObject_bw(Other + 1));
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>
    /// Town 2's LvLock of 20 (seeded by the Town constructor) is the gate: level 20 passes it and
    /// level 12 does not.
    /// </summary>
    [Theory]
    [InlineData(20, true)]
    [InlineData(12, false)]
    public void WalkingIntoTheDoorTakesAHeroOfItsLevelToTheOtherTownAndTellsALowerOneTheLevel(int level, bool goes)
    {
        // The door row joins town 1 to town 2 at (800, 298). The click at (800, 350) walks the
        // hero onto it.
        using var town = new Town(t => TestGame.SetRows(ExlDataMgr.TownsDoor, new object[] { "ID", 11, "TownsID1", 1, "TownsID2", 2, "DoorType", 0,
            "Point_X1", 800, "Point_Y1", 298, "DoorEffect", "SpecialEffect/Scene/t_secne_41" }));   // any clip: the door's art is not drawn here
        town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS);
        // Text 8017 and 1005 make up the prompt "Needs " + "level 20". The level is wrapped in
        // NGUI's red colour tags, as the assert in the else branch expects.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 1005, "Text", "level {0}" }, new object[] { "ID", 8017, "Text", "Needs " });
        // The level is overwritten after entering, so only the door's check sees it.
        Game.ClientRoleInfo.role_level = level;
        string told = null;
        // The handler is removed at the end because Game.Instance outlives the test, and a
        // leftover handler would keep writing into this closure.
        Game.DisplayPromptCenterDelegate onPrompt = (id, text, color) => told = text;
        Game.Instance.DisplayPromptCenterEvt += onPrompt;

        town.ClickAt(800, 350);
        // The walk broadcast comes first. Anything the door does follows once the hero reaches it.
        Assert.Equal(C2S_ActionEnumEnum.C2S_BROADCAST, town.Next().action);   // walks to the door
        if (goes)
        {
            // The town entry request carries the target town's id, 2.
            Assert.Equal(2, town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_ENTER).value);
            town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_ENTER_RESP, new S2CStructTownEnter { town_id = 2, location = new StructDimension3 { x = 50, y = 60 } });
            Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
            // The server's reply switches to the "Loading" level. The current town becomes 2, the
            // next scene is "GameCity" and the role position comes from the reply's location with
            // z 0.
            Assert.Equal((2, "GameCity"), (Game._CurGameCityID, Game.NextScene));
            Assert.Equal(new Vector3(50, 60, 0), Game._RolePos);
        }
        else
        {
            // The prompt comes only after the walk to the door ends, hence the larger limit.
            Assert.True(TestGame.RunUntil(() => told != null, 600));
            Assert.Equal("Needs [ff0000]level 20[-]", told);
            GameSendMsg.GameCityPlayerHidden_bw(1);   // a marker: the next frame sent is this one, no town entry before it
            Assert.Equal(1, town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS).value);
        }
        Game.Instance.DisplayPromptCenterEvt -= onPrompt;
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void LevellingUpInTownPlaysTheEffectOverTheHeroAndShowsHisNewLevelAfterIt()
    {
        using var town = new Town();
        // Effect builds the effect inactive under the manager. The test then watches its
        // cityPlayer field to see on whom the manager put it.
        var effect = town.Effect<LevelUpEffect_bw>();
        var name = town.Mgr.MainPlayer._displayName;

        // The level reply updates ClientRoleInfo (checked below). The town level-up notice for
        // role 501 starts the effect over the hero.
        town.Net.Send(S2C_ActionEnumEnum.S2C_LEVEL_RESP, new StructInt { value = 13 });
        town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_ROLE_LEVELUP_RESP, new StructPlayerInfo { role_id = Hero, role_level = 13 });
        Assert.True(TestGame.RunUntil(() => effect.cityPlayer != null));
        Assert.Equal(town.Mgr.MainPlayer._gameObject.transform, effect.cityPlayer);
        Assert.Equal(13, Game.ClientRoleInfo.role_level);
        // The name board's isHidden flag is set while the effect plays, then cleared with the
        // actor's B_Level at 13.
        Assert.True(name.isHidden);   // the effect over the name while it plays
        Assert.True(TestGame.RunUntil(() => !name.isHidden && town.Mgr.MainPlayer._moveMgr.PlayerPojo.B_Level == 13));
        PlayerLoop.Run(5f);   // the hero's name board is renewed every 5 s
        Assert.Equal("Lv.13 Hero", name.UIName.text);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheExperienceBarShowsTheHerosShareOfHisLevelsExperienceAlsoOnceHiddenAndShownAgain()
    {
        using var town = new Town();
        // The bar reads the max level (60) from the config row and the level's experience from the
        // Experience row 12. With 200 needed, 50 shows as 25.00% and 100 as 50.00%.
        TestGame.SetRows(ExlDataMgr.GameConfig, new object[] { "ID", ConfigType._MaxLevel, "Id", ConfigType._MaxLevel, "P_1", "60" });
        TestGame.SetRows(ExlDataMgr.Experience, new object[] { "ID", 12, "Id", 12, "Exp", 200 });
        // The HUD stays inactive while the bar's fields are wired, so its components wake only
        // with their slider, background and label set.
        var hud = NGUITools.AddChild(town.Mgr.gameObject);   // the HUD's experience bar
        hud.SetActive(false);
        var bar = hud.AddComponent<ExpInfo_bw>();
        bar._ExpSlider = hud.AddComponent<UISlider>();
        bar._Background = NGUITools.AddChild(hud);
        bar._ExpLabel = NGUITools.AddChild(hud).AddComponent<UILabel>();
        hud.SetActive(true);
        try
        {
            town.Net.Send(S2C_ActionEnumEnum.S2C_EXP_RESP, new StructLong { value = 50 });
            Assert.True(TestGame.RunUntil(() => bar._ExpLabel.text == "25.00%"));
            hud.SetActive(false);   // another window over it, then back
            hud.SetActive(true);
            // After the hide and show, the bar still follows experience updates: 100 / 200 gives
            // 50.00%.
            town.Net.Send(S2C_ActionEnumEnum.S2C_EXP_RESP, new StructLong { value = 100 });
            Assert.True(TestGame.RunUntil(() => bar._ExpLabel.text == "50.00%"));
            Assert.Null(PlayerLoop.LastException);
        }
        finally { TestGame.SetRows(ExlDataMgr.GameConfig); TestGame.SetRows(ExlDataMgr.Experience); }
    }

    [Fact]
    public void OnlineHangInTownPlaysItsEffectOnTheHeroUntilTheServerEndsIt()
    {
        using var town = new Town();
        var effect = town.Effect<OnlineHangEffect_bw>();

        // The AFK begin reply carries the time left, 3600 s. The effect goes on the hero's
        // transform and its sprite animation starts.
        town.Net.Send(S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP, new StructLong { value = 3600 });
        Assert.True(TestGame.RunUntil(() => effect.cityPlayer != null));
        Assert.Equal(town.Mgr.MainPlayer._gameObject.transform, effect.cityPlayer);
        Assert.True(effect.GetComponent<EasyMotion2D.SpriteAnimation>().isPlaying);
        PlayerLoop.Run(10f);
        // After 10 s, 3600 − 10 = 3590 is left. The range allows a second either way for frame
        // timing.
        Assert.InRange(Game.Instance._OnlineHangLastTime, 3589f, 3591f);   // the time left counts down

        // The end reply stops the animation, allows the reward and stores its value, 900, as the
        // total experience.
        town.Net.Send(S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP, new StructLong { value = 900 });
        Assert.True(TestGame.RunUntil(() => Game.CanGainOnlineHangReward));
        Assert.False(effect.GetComponent<EasyMotion2D.SpriteAnimation>().isPlaying);
        Assert.Equal(900, Game.OnlineHangTotalExp);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void APetFollowsItsOwnerInTown()
    {
        using var town = new Town();
        // Beast row 3 puts the pet 60 to the right with Offset_LX or 60 to the left with
        // Offset_RX, and 10 up either way. The position asserts below use these numbers.
        TestGame.SetRows(ExlDataMgr.Beast, new object[] { "ID", 3, "Resource", 0, "Offset_LX", 60, "Offset_LY", 10, "Offset_RX", -60, "Offset_RY", 10, "Target_X", 5 });
        town.Show(Player(Other, "Bob", 300, 150));
        var bob = town.Mgr.GetActorObject_bw(Other);

        // The pet level of 3 matches the Beast row's ID, and the role field names Bob as the
        // owner.
        town.Net.Send(S2C_ActionEnumEnum.S2C_PET_INFORMATION_RESP, new StructPetInformation { role = Other, petLevel = 3, petState = 1 });
        Assert.True(TestGame.RunUntil(() => bob._BeastMgr_bw != null));
        var pet = bob._BeastMgr_bw.transform;
        // Facing right (x ≥ 0) puts the pet at −60, otherwise +60. At Bob's (300, 150) that is
        // (240, 160) or (360, 160).
        float behind = bob._actionMgr.CurrentDirection().x >= 0 ? -60 : 60;   // behind its owner, on the side he faces away from
        Assert.Equal(new Vector3(300 + behind, 160, 0), pet.position);

        town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_MOVE_NOTIFY_RESP, new S2CStructTownMoveNotify { role_id = Other, location = new StructDimension3 { x = 500, y = 150 } });
        Assert.True(TestGame.RunUntil(() => bob._gameObject.transform.position.x == 500, 600));
        behind = bob._actionMgr.CurrentDirection().x >= 0 ? -60 : 60;
        Assert.Equal(-60, behind);   // he walked right
        // After Bob walks right to x 500, the pet follows to 500 − 60 = 440, staying 10 up at 160.
        Assert.True(TestGame.RunUntil(() => pet.position == new Vector3(440, 160, 0), 600));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void OnlyAsManyPlayersAsTheSettingAllowsAreShown()
    {
        PlayerPrefs.SetFloat("roleCount", 0.05f);   // a twentieth of the most the town shows (20): one
        using var town = new Town();
        town.Show(Player(Other, "Bob", 300, 150), Player(Other + 1, "Ann", 400, 150));
        // The setting is restored once both players are shown, so the one-player limit does not
        // carry into later tests.
        PlayerPrefs.SetFloat("roleCount", 1f);

        var (bob, ann) = (town.Mgr.GetActorObject_bw(Other), town.Mgr.GetActorObject_bw(Other + 1));
        // Bob, shown first, takes the one slot and stays valid with his name shown. Ann's actor
        // exists but is invalid, with her name hidden.
        Assert.Equal((true, false), (bob.Valid, ann.Valid));
        Assert.Equal((true, false), (bob._displayName.gameObject.activeSelf, ann._displayName.gameObject.activeSelf));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ANamesDepthIsFreedForOthersWhenItsPlayerLeaves()
    {
        using var town = new Town();
        town.Show(Player(Other, "Bob", 300, 173), Player(Other + 1, "Ann", 400, 173));
        // A name's depth follows its player's y, negated. At the same y of 173, Bob takes −173 and
        // Ann gets the next, −174.
        Assert.Equal((-173, -174), (town.Mgr.GetActorObject_bw(Other)._displayName.UIName.depth, town.Mgr.GetActorObject_bw(Other + 1)._displayName.UIName.depth));

        town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_QUIT_NOTIFY_RESP, new S2CStructTownQuitNotify { role_id = Other });
        Assert.True(TestGame.RunUntil(() => town.Mgr.GetActorObject_bw(Other) == null));
        town.Net.Send(S2C_ActionEnumEnum.S2C_TOWN_ENTER_NOTIFY_RESP, new S2CStructTownEnterNotify { player_attr = Player(Other + 2, "Cid", 500, 173) });
        Assert.True(TestGame.RunUntil(() => town.Mgr.GetActorObject_bw(Other + 2) != null));
        // Once Bob has left, Cid at the same y reuses the freed −173 rather than −175.
        Assert.Equal(-173, town.Mgr.GetActorObject_bw(Other + 2)._displayName.UIName.depth);
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ClickingAnNpcWalksTheHeroToItAndOpensItsDialogThere(bool discussCentreShown)
    {
        const string art = "SpecialEffect/Scene/t_secne_40";   // any clip: the NPC's art is not drawn here
        // NPC 5 stands in town 1 at (600, 300) with empty clothes paths. The row is seeded in the
        // constructor's callback so the manager finds it when it starts.
        using var town = new Town(t => TestGame.SetRows(ExlDataMgr.NPC, new object[] { "ID", 5, "Name", "Farmer", "Towns", 1, "Point_X", 600, "Point_Y", 300,
            "Size", 1f, "Cartoon_1", art, "Cartoon_2", art, "Clothes_1", "", "Clothes_2", "" }));
        town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS);
        // The town puts its NPCs under the "NPC" object the Town constructor made.
        var npc = GameObject.Find("NPC").GetComponentInChildren<Npc>();
        Assert.Equal((5, new Vector3(600, 300, 0)), (npc._NPCID, npc.transform.position));
        // The dialog and guide objects are built after the town starts. The discussion centre is
        // shown or hidden as the theory case says.
        var dialog = town.NpcDialog(discussCentreShown);

        town.ClickAt(600, 350);
        var walk = town.Next<C2SStructBroadcast>(C2S_ActionEnumEnum.C2S_BROADCAST);
        var to = ProtoBuf.Serializer.Deserialize<S2CStructTownMoveNotify>(new System.IO.MemoryStream(walk.data));
        // The hero is sent 50 below the NPC's y of 300, not to the clicked point (350).
        Assert.Equal((600f, 250f), (to.location.x, to.location.y));   // just below the NPC
        Assert.False(dialog.gameObject.activeSelf);
        Assert.True(TestGame.RunUntil(() => dialog.gameObject.activeSelf, 600));
        Assert.Equal("Farmer", dialog._NameLbl.text);
        // By the time the dialog opens, the discussion centre is active in both cases, including
        // the one where it was built hidden.
        Assert.True(GameObject.Find("MainUIPanel").GetComponent<GuideGlobalMgr_bw>()._DiscussCenter.activeSelf);
        var at = town.Mgr.MainPlayer._gameObject.transform.position;   // walked up to it
        // The hero ends within 10 units in x and 5 in y of the point below the NPC.
        Assert.InRange(at.x, 590, 610);
        Assert.InRange(at.y, 245, 255);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AnNpcShowsItsAcceptMarkForAQuestItGivesAndItsFinishMarkForOneItTakesBack()
    {
        // The game is started here so that the quest row seeded next is in place before the Town
        // is built.
        TestGame.Start();
        TestGame.SetRows(ExlDataMgr.Task, QuestTests.QuestRow(101));   // given and taken back by NPC 5
        const string art = "SpecialEffect/Scene/t_secne_40";
        using var town = new Town(t => TestGame.SetRows(ExlDataMgr.NPC, new object[] { "ID", 5, "Name", "Farmer", "Towns", 1, "Point_X", 600, "Point_Y", 300,
            "Size", 1f, "Cartoon_1", art, "Cartoon_2", art, "Clothes_1", "", "Clothes_2", "" }));
        var npc = GameObject.Find("NPC").GetComponentInChildren<Npc>();
        Assert.False(npc._AcceptMark.activeSelf || npc._FinishMark.activeSelf);

        // Each state update takes effect within one frame. Acceptable shows only the accept mark,
        // Accepted shows neither and Finishable shows only the finish mark.
        QuestTests.SendStates(town.Net, (101, QuestStatus_bw.Acceptable));
        PlayerLoop.RunFrame();
        Assert.True(npc._AcceptMark.activeSelf && !npc._FinishMark.activeSelf);
        QuestTests.SendStates(town.Net, (101, QuestStatus_bw.Accepted));
        PlayerLoop.RunFrame();
        Assert.False(npc._AcceptMark.activeSelf || npc._FinishMark.activeSelf);
        QuestTests.SendStates(town.Net, (101, QuestStatus_bw.Finishable));
        PlayerLoop.RunFrame();
        Assert.True(npc._FinishMark.activeSelf && !npc._AcceptMark.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AnNpcWhoseClothesAreNotInTheGameStandsInTownAllTheSame()
    {
        const string art = "SpecialEffect/Scene/t_secne_40";
        using var town = new Town(t => TestGame.SetRows(ExlDataMgr.NPC, new object[] { "ID", 5, "Name", "Farmer", "Towns", 1, "Point_X", 600, "Point_Y", 300,
            "Size", 1f, "Cartoon_1", art, "Cartoon_2", art, "Clothes_1", "Equipment/NoBody", "Clothes_2", "Equipment/NoClothes" }));
        // Clothes paths that load nothing do not break the town's start, and the NPC still stands
        // at its row's point.
        Assert.Null(PlayerLoop.LastException);
        var npc = GameObject.Find("NPC").GetComponentInChildren<Npc>();
        Assert.Equal((5, new Vector3(600, 300, 0)), (npc._NPCID, npc.transform.position));
    }

    [Theory]
    [InlineData(0, 20)]
    [InlineData(5, 40)]
    public void BuyingEnergyInTheHallAsksThePriceOfTodaysNextBuyAndTheServerGivesTheEnergy(int boughtToday, int price)
    {
        using var town = new Town();
        town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS);
        // Hall allows 10 buys a day at VIP 0, with 100 energy, and stores today's buy count as
        // day-count type 4.
        var hall = town.Hall(buysADay: 10, energy: 100, boughtToday);

        // SendMessage calls the hall's AddEnergy by name, as its button would.
        hall.SendMessage("AddEnergy");
        var box = hall.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Buy energy for " + price + "?", box.Message);
        // OK in the price box sends the buy request. The energy comes back from the server reply,
        // which sets the role's energy to 220.
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        Assert.Equal(C2S_ActionEnumEnum.C2S_BUY_ENERGY, town.Next().action);
        town.Net.Send(S2C_ActionEnumEnum.S2C_ENERGY_RESP, new StructLong { value = 220 });
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo.energy == 220));
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(400, 10, "Energy is full")]
    [InlineData(100, 0, "VIP too low")]
    public void EnergyIsNotOfferedWhenFullOrWhenTheVipLevelAllowsNoMoreBuys(int energy, int buysADay, string told)
    {
        using var town = new Town();
        town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS);
        var hall = town.Hall(buysADay, energy, 0);

        hall.SendMessage("AddEnergy");
        var box = hall.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal(told, box.Message);
        Assert.False(box.transform.Find("CancelBtn").gameObject.activeSelf);   // only "OK"
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        GameSendMsg.GameCityPlayerHidden_bw(1);   // a marker: nothing bought before it
        Assert.Equal(1, town.Next<StructInt>(C2S_ActionEnumEnum.C2S_TOWN_HIDE_OTHERS).value);
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OfflineExpToldBeforeTheTownIsGivenWhenItStartsAndInTheTownAtOnce(bool beforeTown)
    {
        // With beforeTown, the offline experience reply arrives inside the constructor's callback,
        // before GameCityMgr_bw exists. Otherwise it arrives after the town has started.
        long given = 0;
        Game.GetOfflineExpDelegate onExp = exp => given = exp;
        Game.Instance.GetOfflineExpEvt += onExp;
        using var town = new Town(t =>
        {
            // Before the town, the value is only held in _OfflineExpToShow and the event has not
            // fired. The town gives it out when it starts and resets the held value to 0.
            if (beforeTown) { t.Net.Send(S2C_ActionEnumEnum.S2C_OFFLINE_EXP_RESP, new StructLong { value = 5000 }); Assert.True(TestGame.RunUntil(() => Game.Instance._OfflineExpToShow == 5000)); }
            Assert.Equal(0, given);
        });
        if (!beforeTown) town.Net.Send(S2C_ActionEnumEnum.S2C_OFFLINE_EXP_RESP, new StructLong { value = 5000 });
        Assert.True(TestGame.RunUntil(() => given == 5000));
        Assert.Equal(0, Game.Instance._OfflineExpToShow);
        Game.Instance.GetOfflineExpEvt -= onExp;
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AWalkRelayedInTheBattleRoomMovesThatFighterToItsStop()
    {
        using var town = new Town();
        // The fighter is made from the player prefab at (100, 100), outside the town's list of
        // actors.
        var fighterObj = town.Fighter(Other, new Vector3(100, 100, 0));
        var battle = town.Make("BattleMgr");
        // The battle object stays inactive, so BattleMgr_bw's Awake never runs. It serves only as
        // the Instance whose friend list maps Other to the fighter.
        battle.SetActive(false);
        BattleMgr_bw.Instance = battle.AddComponent<BattleMgr_bw>();
        BattleMgr_bw.Instance._friendList = new Dictionary<long, ActorObjectPojo_bw> { { Other, fighterObj } };
        var walk = new UnSafeMove_bw
        {
            role_id = Other, pos = new UnSafeVector_bw { x = 100, y = 100 }, dir = new UnSafeVector_bw { x = 1, y = 0 },
            move_speed = 300, stop = new UnSafeVector_bw { x = 250, y = 100 },
        };

        // The relayed walk is raw struct bytes from UnSafeStructConverter rather than protobuf,
        // sent under the C2C_WALK_TRANSMIT action.
        town.Net.Send(S2C_ActionEnumEnum.C2C_WALK_TRANSMIT, UnSafeStructConverter.ToBytes(walk));
        Assert.True(TestGame.RunUntil(() => fighterObj._gameObject.transform.position.x > 100));
        // The fighter moves right at speed 300 and stops at the stop point (250, 100), not beyond
        // it.
        Assert.True(TestGame.RunUntil(() => fighterObj._gameObject.transform.position == new Vector3(250, 100, 0), 600));
        // The static Instance is cleared so later tests see no battle.
        BattleMgr_bw.Instance = null;
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(2, "VIP2", "8 h", 4)]   // a higher VIP level hangs longer: the next one is shown
    [InlineData(0, "VIP0", "4 h", 2)]   // none higher: the last hint
    public void TheOnlineHangInfoShowsTheHeroesHangTimeAndWhatTheNextVipLevelGives(int topHintVip, string vip, string time, int cellsShown)
    {
        using var town = new Town();
        // The hero's VIP row allows 4 hours of hang. Text 3802 formats it as "4 h".
        town.SetVip(0, afkHours: 4);
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 3801, "Text", "Now" }, new object[] { "ID", 3802, "Text", "{0} h" });
        // The second hint row takes the theory's VIP level. At VIP 2 it offers 8 hours over 4
        // cells, so it is the next level shown. At VIP 0 nothing is higher, and the last hint
        // shown gives 4 hours and 2 cells.
        TestGame.SetRows(ExlDataMgr.HangHint, new object[] { "ID", 1, "HupVip", 0, "Time", "4", "Show", 2, "Text_1", "", "Text_2", "hang 4 h" },
            new object[] { "ID", 2, "HupVip", topHintVip, "Time", topHintVip == 0 ? "4" : "8", "Show", topHintVip == 0 ? 2 : 4, "Text_1", "", "Text_2", "more" });
        var info = town.Make("OnlineHangInfo").AddComponent<OnlineHangInfoUI>();
        // The named public label fields are filled by reflection, each with a new UILabel child.
        foreach (var f in new[] { "curLabel", "curInfoLabel", "VIPLabel", "VIPInfoLabel", "extendLabel", "extendInfoLabel", "centerTipsLabel", "bottomTipsLabel" })
            typeof(OnlineHangInfoUI).GetField(f).SetValue(info, NGUITools.AddChild(info.gameObject).AddComponent<UILabel>());
        info.cbox = NGUITools.AddChild(info.gameObject).AddComponent<UICheckbox>();
        info.cbox.checkSprite = NGUITools.AddChild(info.cbox.gameObject).AddComponent<UISprite>();
        // Each of the three progress lines gets six cells. The asserts count only the active ones.
        GameObject[] Cells() { var c = new GameObject[6]; for (int i = 0; i < 6; i++) c[i] = NGUITools.AddChild(info.gameObject); return c; }
        (info.ProcessLine1, info.ProcessLine2, info.ProcessLine3) = (Cells(), Cells(), Cells());
        // One frame lets the info fill its labels and cells.
        PlayerLoop.RunFrame();

        Assert.Equal("4 h", info.curInfoLabel.text);
        // 4 hours at a cell each 2 hours gives 2 active cells in the first line.
        Assert.Equal(2, System.Array.FindAll(info.ProcessLine1, c => c.activeSelf).Length);   // a cell each 2 hours
        Assert.Equal((vip, time), (info.VIPLabel.text, info.VIPInfoLabel.text));
        Assert.Equal(cellsShown, System.Array.FindAll(info.ProcessLine2, c => c.activeSelf).Length);
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>
    /// Every player made here is level 30 and profession 0, with a pet record owned by the same id,
    /// as the name and pet tests expect.
    /// </summary>
    static StructPlayerInfo Player(long id, string name, float x, float y) => new StructPlayerInfo
    {
        role_id = id, role_name = name, role_level = 30, profession = 0,
        townLocation = new StructDimension3 { x = x, y = y }, beast = new StructPetInformation { role = id },
    };

    // ---- the town as the GameCity level holds it ----

    const string HeroTree = "CartoonTree/Actor_bw";   // the shipped placeholder tree: standing ("Rest") and running ("Run") states, no art

    /// <summary>
    /// The GameCity level on a loopback game server: the hero (role 501, level 12) in town 1 with its data rows, the level's
    /// objects; the players, their pets, NPCs and doors come from the shipped prefabs.
    /// </summary>
    sealed class Town : System.IDisposable
    {
        /// <summary>
        /// The client's socket connects to this server's port. Net.Send plays the server and
        /// Net.Read returns what the client sent.
        /// </summary>
        public readonly LoopbackServer Net = new LoopbackServer();
        public GameCityMgr_bw Mgr;
        public readonly Camera Camera;
        /// <summary>
        /// Objects made by Make, and fighters, are destroyed in Dispose.
        /// </summary>
        readonly List<GameObject> _made = new List<GameObject>();

        /// <summary>
        /// The before callback runs after the level's objects and the name prefab exist but before
        /// GameCityMgr_bw is added. Rows it seeds, or messages it sends, are in place when the
        /// manager starts.
        /// </summary>
        public Town(System.Action<Town> before = null)
        {
            TestGame.Start();
            Game.QuestMgr.Clear();
            Game.GuideMgr.ClearAll_bw();
            // ClientRoleInfo is cleared so the wait below sees this enter-game reply and not a
            // role left by an earlier test.
            Game.ClientRoleInfo = null;
            Game.ClientNetWork.SocketConnect("127.0.0.1", Net.Port, null);
            Net.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = Hero, role_name = "Hero", role_level = 12, profession = 0 });
            Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo != null));
            Game._CurGameCityID = 1;
            // The destination town, NPC and trigger are set to −1.
            Game._DesGameCityID = Game._DesCityNPCID = Game._DesCityTriggerID = -1;
            // The hero starts at (100, 100). The click test's walk starts from here.
            Game._RolePos = new Vector3(100, 100, 2);
            Game.NetHallPlayerInfoList.Clear();
            TestGame.SetRows(ExlDataMgr.Role, new object[] { "ID", 1, "Name", "Swordsman", "Cartoon_Tree", HeroTree, "B_Move", 1, "B_Actor", 1 });
            TestGame.SetRows(ExlDataMgr.MoveSpeed, new object[] { "ID", 1, "Move_Speed", 300 });
            // Town 2's level lock of 20 is what the door test checks against.
            TestGame.SetRows(ExlDataMgr.Towns, new object[] { "ID", 1, "UseMap", "Map/Town1", "LvLock", 0 }, new object[] { "ID", 2, "UseMap", "Map/Town2", "LvLock", 20 });
            // The door, NPC and beast tables start empty. A test's rows come only through the
            // before callback or later calls.
            foreach (var table in new[] { ExlDataMgr.TownsDoor, ExlDataMgr.NPC, ExlDataMgr.Beast }) TestGame.SetRows(table);
            // VIP 0 with no energy buys and no hang hours, until Hall or SetVip changes it.
            SetVip(0);

            Make("MusicGameObject").AddComponent<MusicChoose_bw>();
            var map = Make("NearMap");
            map.AddComponent<MoveArea_bw>();
            map.AddComponent<NearMapArea_bw>();
            Make("MiddleMap").AddComponent<GameMapScroll_bw>();
            Make("FarMap");
            Make("NPC");
            Make("Trigger");
            var cam2D = Make("Camera2D");
            cam2D.AddComponent<Camera>();
            cam2D.AddComponent<EasyMotion2D.Camera2D>();
            // The town's camera: one world unit a screen pixel, the screen's corner at the world's origin.
            Camera = Make("Camera").AddComponent<Camera>();
            Camera.orthographic = true;
            // For example, on an 800 × 600 screen the size is 300 and the camera sits at (400,
            // 300). Screen (x, y) then falls on world (x, y), which ClickAt relies on.
            Camera.orthographicSize = Screen.height / 2f;
            Camera.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            var uiRoot = Make("UI Root (2D)");
            // Name boards go under this panel, which the manager gets as _displayNamePanel.
            var names = new GameObject("PanelDisplayName");
            names.transform.parent = uiRoot.transform;
            TestGame.HallUI(uiRoot);   // the town's main screen

            // The name prefab is tagged "PlayerNameDisplay" and given a label and an empty board
            // list, ready to be copied for each actor.
            var name = Prefab("PlayerName", typeof(PlayerNameDisplay_bw));
            name.tag = "PlayerNameDisplay";
            var nameDisplay = name.GetComponent<PlayerNameDisplay_bw>();
            nameDisplay.UIName = NGUITools.AddChild(name).AddComponent<UILabel>();
            nameDisplay.showBoardList = new List<UISprite>();
            before?.Invoke(this);

            var go = Make("GameCityMgr");
            // The manager's object stays inactive while its fields are set. Its Awake and OnEnable
            // run only at SetActive(true), with the cameras, controllers, click mark and name
            // prefab in place.
            go.SetActive(false);
            Mgr = go.AddComponent<GameCityMgr_bw>();
            Mgr._camera2D = cam2D.GetComponent<EasyMotion2D.Camera2D>();
            Mgr._camera = Camera;
            Mgr._playerLevelUpCtrl = go.AddComponent<PlayerLevelUpCtrl>();
            Mgr._playerOnlineHangCtrl = go.AddComponent<PlayerOnlineHangControl>();
            // The click mark the first test watches appear and disappear.
            Mgr._mouseClickEffect = Make("ClickEffect").AddComponent<CityHallObj_bw>();
            Mgr._mouseClickEffect.gameObject.AddComponent<EasyMotion2D.SpriteRenderer>();
            Mgr._displayNamePanel = names;
            Mgr._playerNameObj = name;
            go.SetActive(true);
            PlayerLoop.Run(2);   // the town starts, then the hero
        }

        /// <summary>
        /// Objects made here are tracked so Dispose destroys them.
        /// </summary>
        public GameObject Make(string name)
        {
            var go = new GameObject(name);
            _made.Add(go);
            return go;
        }

        GameObject _prefabHolder;

        /// <summary>An object with the given components, standing for a prefab: kept under an inactive holder, out of play.</summary>
        GameObject Prefab(string name, params System.Type[] components)
        {
            // The holder is created once and kept inactive, so the components on objects under it
            // never run.
            if (_prefabHolder == null) { _prefabHolder = Make("Prefabs"); _prefabHolder.SetActive(false); }
            var go = new GameObject(name);
            go.transform.parent = _prefabHolder.transform;
            foreach (var c in components) go.AddComponent(c);
            return go;
        }

        /// <summary>An effect object under the town manager, as the level holds the level-up and online hang effects.</summary>
        public T Effect<T>() where T : Component
        {
            var go = NGUITools.AddChild(Mgr.gameObject);
            go.AddComponent<EasyMotion2D.SpriteRenderer>();
            go.AddComponent<EasyMotion2D.SpriteAnimation>();
            var effect = go.AddComponent<T>();
            // The effect starts inactive, with its sprite renderer and animation already on it.
            go.SetActive(false);
            return effect;
        }

        /// <summary>The server's list of the players in view; waits until the town shows them.</summary>
        public void Show(params StructPlayerInfo[] players)
        {
            // The display list is a town enter message for town 1 with an empty location. Waiting
            // for every listed id keeps later asserts from racing the town.
            var shown = new S2CStructTownEnter { town_id = 1, location = new StructDimension3() };
            shown.players.AddRange(players);
            Net.Send(S2C_ActionEnumEnum.S2C_TOWN_DISPLAY_RESP, shown);
            Assert.True(TestGame.RunUntil(() => System.Array.TrueForAll(players, p => Mgr.GetActorObject_bw(p.role_id) != null)));
        }

        /// <summary>The hall's guide manager, its discussion centre (shown or not) with the button that opens it, and the NPC dialog (hidden).</summary>
        public NPCDialogMgr_bw NpcDialog(bool discussCentreShown)
        {
            var root = Make("MainUIPanel");
            // The root stays inactive while it is wired, so the guide, button and dialog wake with
            // their references set.
            root.SetActive(false);
            var guide = root.AddComponent<GuideGlobalMgr_bw>();
            guide._DiscussCenter = NGUITools.AddChild(root);
            var centre = guide._DiscussCenter.AddComponent<DiscussCenter_bw>();
            guide._DiscussCenter.SetActive(discussCentreShown);
            guide._GHDiscuss = NGUITools.AddChild(root);
            // The button holds the same discussion centre the guide holds, and the centre holds
            // the dialog.
            guide._GHDiscuss.AddComponent<DiscussCenterBtn_bw>()._DiscussCenter = guide._DiscussCenter;
            guide._GHDiscuss.SetActive(false);
            var dialog = NGUITools.AddChild(root).AddComponent<NPCDialogMgr_bw>();
            centre._NPCDialog = dialog;
            dialog._NameLbl = NGUITools.AddChild(dialog.gameObject).AddComponent<UILabel>();
            dialog._DialogLbl = NGUITools.AddChild(dialog.gameObject).AddComponent<UILabel>();
            dialog._ItemGrid = NGUITools.AddChild(dialog.gameObject).AddComponent<UIGrid>();
            dialog._ItemPrefab = NGUITools.AddChild(dialog.gameObject);
            dialog._ItemPrefab.AddComponent<NPCDialogInfo_bw>()._Content = NGUITools.AddChild(dialog._ItemPrefab).AddComponent<UILabel>();
            // The dialog starts hidden, and the NPC test waits for it to open.
            dialog.gameObject.SetActive(false);
            guide._NPCDialog = dialog;
            root.SetActive(true);
            return dialog;
        }

        /// <summary>The city hall's buttons (CityHallMgr_bw) for a hero of the given energy whose VIP level buys energy so many times a day.</summary>
        public CityHallMgr_bw Hall(int buysADay, int energy, int boughtToday)
        {
            // SetVip sets the daily buy count, and the role's energy is overwritten directly.
            SetVip(buysADay);
            Game.ClientRoleInfo.energy = energy;
            Game.Instance._DayCountInfoList.Clear();
            // Day-count type 4 holds the number of energy buys made today, which sets the price.
            Game.Instance._DayCountInfoList.Add(new StructDayCount { type = 4, count = boughtToday });
            // The prompts: the price question (313), the full-energy message (-25202) and the
            // low-VIP message (49).
            TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 313, "Text", "Buy energy for {0}?" }, new object[] { "ID", -25202, "Text", "Energy is full" },
                new object[] { "ID", 49, "Text", "VIP too low" });
            return Make("CityHall").AddComponent<CityHallMgr_bw>();
        }

        /// <summary>VIP level 0 as the server tells it, buying energy so many times a day and hanging online so many hours.</summary>
        public void SetVip(int buysEnergy, int afkHours = 0)
        {
            // Buy_2 gives the energy buys and Function_2 the hang hours. The wait at the end
            // checks these as Vip.Sinew and Vip.Afk. Every other column named in the loop is 0.
            var vip = new List<object> { "ID", 1, "Level", 1, "Title_Tex", "VIP0", "Buy_2", buysEnergy, "Function_2", afkHours };
            foreach (var c in new[] { "Charge", "Buy_1", "Buy_3", "Buy_4", "Buy_5", "Buy_6", "Buy_7", "Buy_10", "Function_1", "Function_3",
                "Function_4", "Function_5", "Function_13", "WaitCD_1", "WaitCD_2", "WaitCD_3" }) { vip.Add(c); vip.Add(0); }
            TestGame.SetRows(ExlDataMgr.Vip, vip.ToArray());
            // VipMgr is cleared so the wait below sees the row read again after this VIP reply.
            Game.VipMgr.Clear();
            Net.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 0 });
            Assert.True(TestGame.RunUntil(() => Game.VipMgr.Vip != null && Game.VipMgr.Vip.Sinew == buysEnergy && Game.VipMgr.Vip.Afk == afkHours));
        }

        /// <summary>A fighter of the swordsman row made from the player prefab, as the battle makes the other players of its room.</summary>
        public ActorObjectPojo_bw Fighter(long id, Vector3 at)
        {
            // The fighter comes from the manager's player prefab at the given point and is tracked
            // for Dispose.
            var go = (GameObject)Object.Instantiate(Mgr.GetPrefab_bw("PrefabN/GameCity/CityPlayer_bw"), at, Quaternion.identity);
            _made.Add(go);
            var pojo = new PlayerPojo_bw();
            // The actor's data is loaded from the Role row at index 1, the swordsman row the
            // constructor seeded.
            pojo.LoadConfig_bw(ExlDataMgr.Role, ExlDataMgr.Role.GetRowByIndex(1));
            var actor = new ActorObjectPojo_bw { _gameObject = go };
            // "Rest" and "Run" are the standing and running states of the hero's animation tree.
            actor.Init_bw(pojo, string.Empty, string.Empty, false, "Rest", "Run");
            actor.SessionId = id;
            actor.Valid = true;
            // One frame lets the new object's components start before the test moves it.
            PlayerLoop.RunFrame();
            return actor;
        }

        /// <summary>The mouse goes down and up at a screen (= world) point, a frame each.</summary>
        public void ClickAt(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            // The button is held down for one frame and released the next. Each flag is cleared
            // after its frame so it is not seen again.
            Input.MouseDown[0] = true;
            PlayerLoop.RunFrame();
            Input.MouseDown[0] = false;
            Input.MouseUp[0] = true;
            PlayerLoop.RunFrame();
            Input.MouseUp[0] = false;
        }

        /// <summary>The next frame the game sent, past heartbeats.</summary>
        public (int action, byte[] body) Next()
        {
            var frame = Net.Read();
            while (frame.action == C2S_ActionEnumEnum.C2S_PING) frame = Net.Read();
            return frame;
        }

        public T Next<T>(int expectedAction)
        {
            var (action, body) = Next();
            // A frame of another action fails the test before its body is deserialized as T.
            Assert.Equal(expectedAction, action);
            return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(body));
        }

        public void Dispose()
        {
            // The mouse position is reset so the next test's first frames see no leftover click
            // point.
            Input.mousePosition = Vector3.zero;
            // The manager is destroyed first, then the tracked objects, skipping any already
            // destroyed.
            if (Mgr != null) Object.DestroyImmediate(Mgr.gameObject);
            foreach (var go in _made) if (go != null) Object.DestroyImmediate(go);
            // The client socket is closed before the server it points at is disposed.
            Game.ClientNetWork.SocketClose();
            Net.Dispose();
            // These tables are emptied for the next test. GameConfig and Experience are left for
            // the test that seeded them to clear.
            foreach (var table in new[] { ExlDataMgr.Role, ExlDataMgr.MoveSpeed, ExlDataMgr.Towns, ExlDataMgr.TownsDoor, ExlDataMgr.NPC, ExlDataMgr.Beast, ExlDataMgr.HangHint }) TestGame.SetRows(table);
            Game.NetHallPlayerInfoList.Clear();
            Game.Instance._DayCountInfoList.Clear();
        }
    }
}
