/*
 * Exercises the battle code through its public entry points: direct BeAttacked_bw calls,
 * SendMessage to buttons, and messages exchanged with a LoopbackServer, with TestGame.RunUntil
 * stepping frames until a condition holds. Arena builds the objects a fighter needs and swaps
 * Game.ClientRoleInfo; Dispose empties every table filled through Rows, destroys what it made and
 * restores the role. The long tests chain CopyRows, LoadCopy (which builds the Loading and
 * BattleScene objects through LoadingLevel and BattleLevel) and BackToTown to go from the copy
 * window to the town. MovieTests starts the game through StartTests.UpdateStart and builds each
 * level's objects as the game loads it.
 */
using System.Collections.Generic;
using System.IO;
using socket_struct;
using UnityEngine;
using Xunit;

public class BattleTests
{
    // The battle scene's objects a fighter needs: the 2D camera, the battle manager and its panel of life bars.
    // The manager stays disabled (its Start builds the whole level: BattleLevel below), awake and found by name as the
    // actors find it; it is handed to them as it hands itself to the monsters it makes.
    sealed class Arena : System.IDisposable
    {
        /// <summary>
        /// The camera is destroyed on its own in Dispose, not through Made.
        /// </summary>
        public readonly GameObject Camera = new GameObject("Camera2D");
        /// <summary>
        /// Every object listed here is destroyed in Dispose; tests add their own objects to it as
        /// well.
        /// </summary>
        public readonly List<GameObject> Made = new List<GameObject>();
        /// <summary>
        /// Stays null until Mgr is first read.
        /// </summary>
        BattleMgr_bw _mgr;

        /// <summary>
        /// Field initializers run before the constructor body, so this captures the role from
        /// before the constructor replaces it; Dispose puts it back.
        /// </summary>
        readonly socket_struct.StructRoleInfo _oldRole = Game.ClientRoleInfo;

        public Arena()
        {
            // Role id 7 is the same number the tests pass as the attacker in BeAttacked_bw and as
            // the main player's SessionId.
            Game.ClientRoleInfo = new socket_struct.StructRoleInfo { role_id = 7 };
            Camera.AddComponent<EasyMotion2D.Camera2D>();
            Camera.AddComponent<BattleScreenShake_bw>();
        }

        // Made when a test first asks for it.
        public BattleMgr_bw Mgr
        {
            get
            {
                // Every later read returns the same manager; Monster reads Mgr several times and
                // relies on this.
                if (_mgr != null) return _mgr;
                var mgrGo = new GameObject("BattleMgr");
                _mgr = mgrGo.AddComponent<BattleMgr_bw>();
                _mgr.enabled = false;
                // Filled by Monster, keyed by each monster's SessionId.
                _mgr._enemyList = new Dictionary<long, ActorObjectPojo_bw>();
                Made.Add(mgrGo);

                // The right-hand panel of life bars, with the small bar it copies for a monster.
                var bar = new GameObject("SmallPlayerInfo");
                Made.Add(bar);
                bar.AddComponent<UISlider>();
                var info = bar.AddComponent<UIPlayerData_bw>();
                // Marked as a monster bar, so the panel's copies are monster life bars; the
                // room-battle test reads the single bar copied from it.
                info._playerUIType = UIPlayerData_bw.PlayerUITypeMonster;
                info._lifeSlider = bar.AddComponent<UISliderAnimation>();
                info._deadTx2D = new GameObject("Dead").AddComponent<UISprite>();
                info._deadTx2D.transform.parent = bar.transform;
                _mgr._rightPlayerInfoPanel = new GameObject("RightPlayerInfo").AddComponent<UIPlayerDataPanel_bw>();
                _mgr._rightPlayerInfoPanel._smallPlayerInfoPrefab = bar;
                Made.Add(_mgr._rightPlayerInfoPanel.gameObject);
                return _mgr;
            }
        }

        /// <summary>
        /// Instantiates the shipped monster prefab, points its buffer and hit managers at the
        /// manager, gives it SessionId 1001 and the given blood, and registers it in _enemyList.
        /// Every call uses 1001, so a second monster replaces the first in the dictionary.
        /// </summary>
        public BeAttackedMgr_bw Monster(int blood)
        {
            var mgr = Mgr;   // the monster's parts find the manager when it is made
            var go = (GameObject)Object.Instantiate(Resources.Load("PrefabN/BattlePlayer/Monster_bw"));   // the shipped monster
            Made.Add(go);
            go.GetComponent<BufferMgr_bw>()._battleMgr = Mgr;
            var hit = go.GetComponent<BeAttackedMgr_bw>();
            hit._battleMgr = Mgr;
            hit.SessionId = 1001;
            hit.Data = new PlayerPojo_bw { Blood = blood };
            Mgr._enemyList[hit.SessionId] = new ActorObjectPojo_bw { SessionId = hit.SessionId, _gameObject = go, _beAttackMgr = hit };
            // One frame is run before the monster is handed back.
            PlayerLoop.RunFrame();
            return hit;
        }

        /// <summary>
        /// Each table given to Rows, kept so Dispose can empty it.
        /// </summary>
        readonly List<ExlData_bw> _tables = new List<ExlData_bw>();

        // Rows for this test only: the table is emptied again at the end (the tables ship empty).
        public void Rows(ExlData_bw table, params object[][] rows)
        {
            TestGame.SetRows(table, rows);
            _tables.Add(table);
        }

        public void Dispose()
        {
            // SetRows with no rows empties each table. The static Instance is cleared so the next
            // test's manager does not meet this one's.
            foreach (var t in _tables) TestGame.SetRows(t);
            BattleMgr_bw.Instance = null;
            // DestroyImmediate, because a plain Destroy only takes effect at the end of a frame,
            // and no frame may run before the next test.
            foreach (var go in Made) Object.DestroyImmediate(go);
            Object.DestroyImmediate(Camera);
            Game.ClientRoleInfo = _oldRole;
        }
    }

    [Fact]
    public void AHitLowersTheMonstersHpAndAHitToZeroKillsIt()
    {
        TestGame.Start();
        using var arena = new Arena();
        // A table row is a flat array of column name followed by value, pair after pair.
        arena.Rows(ExlDataMgr.Dead, new object[] { "ID", 1, "DeadTime", 500, "DWidth", 40, "DHeight", 30 });
        var monster = arena.Monster(100);

        // Type 0, damage 30 against 100 blood leaves 70. The second hit of 500 is larger than the
        // 70 left; life stops at 0, not below, and the action status becomes death.
        monster.BeAttacked_bw(7, 0, 30, 1, 1, 1, 0, 0, 1, true, null, false);
        Assert.Equal(70, monster.Life);

        monster.BeAttacked_bw(7, 0, 500, 1, 1, 1, 0, 0, 1, true, null, false);
        Assert.Equal(0, monster.Life);
        Assert.Equal(ActionMgr_bw.AMDeath, monster._actionMgr.CurrentActionStatus);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AHitsDefenceBuffSoftensTheNextHitsUntilItRunsOut()
    {
        TestGame.Start();
        using var arena = new Arena();
        // Traced: the first hit of 50 lands whole (200 to 150) and applies the buff; the second
        // hit of 50 takes only 30 (150 to 120), 20 less, matching Buff_1_1's 20. Once the buff
        // list is empty, a third 50 lands whole (120 to 70).
        arena.Rows(ExlDataMgr.Sk_Buff, new object[] { "ID", 5, "Buff_1", 60, "Buff_1_1", 20, "Level", 1, "Type_Time", 0.2f });
        var monster = arena.Monster(200);
        var defenceUp = new[] { new BufferParamsPo_bw { _effectid = 5 } };

        monster.BeAttacked_bw(7, PlayerPojo_bw.TypeLongpressAtt, 50, 1, 1, 1, 0, 0, 1, true, defenceUp, false);
        Assert.Equal(150, monster.Life);
        monster.BeAttacked_bw(7, PlayerPojo_bw.TypeLongpressAtt, 50, 1, 1, 1, 0, 0, 1, true, null, false);
        Assert.Equal(120, monster.Life);

        var buffs = monster.GetComponent<BufferMgr_bw>();
        // Type_Time 0.2 is the row's timing column; frames run until the buffer manager holds no
        // buffs.
        Assert.True(TestGame.RunUntil(() => buffs._bufferPojoList.Count == 0));
        monster.BeAttacked_bw(7, PlayerPojo_bw.TypeLongpressAtt, 50, 1, 1, 1, 0, 0, 1, true, null, false);
        Assert.Equal(70, monster.Life);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ABuffPastTheTwentyHeldGoesAgainAndTakesItsBonusWithIt()
    {
        TestGame.Start();
        using var arena = new Arena();
        arena.Rows(ExlDataMgr.Sk_Buff, new object[] { "ID", 5, "Buff_1", 60, "Buff_1_1", 1, "Level", 1, "Type_Time", 0.2f });
        var monster = arena.Monster(5000);
        var defenceUp = new[] { new BufferParamsPo_bw { _effectid = 5 } };

        // 21 applications of the same buff, one past the twenty the test name refers to. After
        // every buff has run out, the next hit of 50 must land whole, so no defence from the extra
        // application is left behind.
        for (int i = 0; i < 21; i++) monster.BeAttacked_bw(7, PlayerPojo_bw.TypeLongpressAtt, 50, 1, 1, 1, 0, 0, 1, true, defenceUp, false);
        var buffs = monster.GetComponent<BufferMgr_bw>();
        Assert.True(TestGame.RunUntil(() => buffs._bufferPojoList.Count == 0));
        int life = monster.Life;
        monster.BeAttacked_bw(7, PlayerPojo_bw.TypeLongpressAtt, 50, 1, 1, 1, 0, 0, 1, true, null, false);
        Assert.Equal(life - 50, monster.Life);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AStunOfLessThanASecondHoldsTheMonsterForItsTime()
    {
        TestGame.Start();
        using var arena = new Arena();
        // Buff id 10000 is both the row ID and its Buff_1 value, and the hit below carries that id
        // as its effect.
        arena.Rows(ExlDataMgr.Sk_Buff, new object[] { "ID", 10000, "Buff_1", 10000, "Buff_1_1", 800, "Buff_1_2", 0, "Level", 1 });
        var monster = arena.Monster(5000);
        var move = monster.GetComponent<MoveMgr_bw>();

        monster.BeAttacked_bw(7, PlayerPojo_bw.TypeLongpressAtt, 50, 1, 1, 1, 0, 0, 1, true, new[] { new BufferParamsPo_bw { _effectid = 10000 } }, false);
        // After three frames the monster still must not move; later it must move again on its own.
        PlayerLoop.Run(3);
        Assert.False(move.Working);
        Assert.True(TestGame.RunUntil(() => move.Working));
        Assert.Null(PlayerLoop.LastException);
    }

    // The copy window as the map's flag opens it (SceneFlag: the shipped window prefab, then Init) for an ordinary copy.
    static BattleMapFlagWindow CopyWindow(int copyId, List<GameObject> made)
    {
        // The window goes into the caller's list so the caller destroys it; Init gets the copy id
        // and the copy name "Cave".
        var window = ((GameObject)Object.Instantiate(Resources.Load("PrefabN/UI/BattleMap/BattleMapFlagWindow"))).GetComponent<BattleMapFlagWindow>();
        made.Add(window.gameObject);
        window.Init(copyId, "Cave");
        return window;
    }

    // Copy 101 of the GameCopy table: an easy copy of town 1 opening at the given level, no award items (-1),
    // its monsters in Data/Scenes/cave.
    static object[] Cave(int lvLock = 1) =>
        new object[] { "ID", 101, "CopyID", 101, "CopyName", "Cave", "LvLock", lvLock, "Father", 0, "Strength_1", 1, "Strength_2", 1, "TownsType", 1, "Text", "", "Boss_Tex", "", "UseCopy", "cave",
            "Out_1", -1, "Out_2", -1, "Out_3", -1, "Out_4", -1, "Out_5", -1 };

    [Fact]
    public void InARoomBattleAHitGoesToTheRoomAndTheRoomsHitsLandHere()
    {
        TestGame.Start();
        using var server = new LoopbackServer();
        // The client connects to the local loopback port, so every message it sends can be read
        // back with server.Read.
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        using var arena = new Arena();
        var monster = arena.Monster(100);
        // With IfSendMessage set, the hit is also relayed to the battle room.
        monster.IfSendMessage = true;

        monster.BeAttacked_bw(7, 0, 30, 1, 1, 1, 0, 0, 1, true, null, false);
        // The first message is the room broadcast; its body starts with the relayed action's id.
        var (action, relay) = server.Read();
        Assert.Equal(C2S_ActionEnumEnum.C2S_BATTLEROOM_BROADCAST, action);
        // The id is written big-endian; NetworkToHostOrder turns it back into the enum value.
        Assert.Equal(S2C_ActionEnumEnum.C2C_BE_ATTACKED_TRANSMIT, System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(relay, 0)));

        // The room hands the hit on to the other players; this client stands in for one of them.
        server.Send(S2C_ActionEnumEnum.S2C_BATTLEROOM_BROADCAST, relay);
        // Both the local hit and the relayed copy take 30, so 100 leaves 40, and the monster's bar
        // reads 40/100 = 0.4.
        Assert.True(TestGame.RunUntil(() => monster.Life == 40));
        var bar = Assert.Single(arena.Mgr._rightPlayerInfoPanel.PlayerInfos.Values);
        Assert.Equal(0.4f, bar.GetComponent<UISlider>().sliderValue, 3);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void WinningACopySendsTheResultAndKeepsTheRewardsTheServerAnswers()
    {
        TestGame.Start();
        using var server = new LoopbackServer();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        using var arena = new Arena();
        arena.Rows(ExlDataMgr.GameCopy, Cave());
        Game.CurSceneAttrInfo.ID = 101;
        // The chained assignment gives both the scene info and the manager the common battle type.
        Game.CurSceneAttrInfo.BattleType = arena.Mgr.BattleType = (int)BattleMgrStatus.BATTLE_COMMON;
        // _anyMoney 25 is what the sent result reports as gold.
        arena.Mgr._mainPlayerObject = new ActorObjectPojo_bw { SessionId = 7, _anyMoney = 25 };
        arena.Mgr._autoFightGo = new GameObject("AutoFight");
        arena.Made.Add(arena.Mgr._autoFightGo);

        // A win sends C2S_COPY_OUT with is_pass 1, marks the game ended and hides the auto-fight
        // object.
        arena.Mgr.BattleResultCheckWin_bw();
        var result = server.Read<C2SStructCopyOut>(C2S_ActionEnumEnum.C2S_COPY_OUT);
        Assert.Equal((101, 1, 25), (result.copy_id, result.is_pass, result.gold));
        Assert.True(arena.Mgr._gameEnd);
        Assert.False(arena.Mgr._autoFightGo.activeSelf);

        // The server's answer, carrying three stars and one reward with arg1 500, becomes
        // AwardList and marks copy 101 passed.
        var passed = new S2CStructCopyPassed { pass_copy_info = new StructPassCopyInfo { copy_id = 101, star_type = 3 }, is_reward = 1 };
        passed.copyRewards.Add(new StructReward { type = 1, arg1 = 500 });
        server.Send(S2C_ActionEnumEnum.S2C_COPY_OUT_RESP, passed);
        Assert.True(TestGame.RunUntil(() => Game.CurSceneAttrInfo.AwardList != null && Game.CurSceneAttrInfo.AwardList.Count == 1));
        Assert.Equal(500, Game.CurSceneAttrInfo.AwardList[0].arg1);
        Assert.True(Game.BattleSysMgr.IfCopyPassed_bw(101));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ACopyAboveTheRolesLevelIsNotEntered()
    {
        TestGame.Start();
        using var arena = new Arena();
        // LvLock 10 against the role level 3 set below.
        arena.Rows(ExlDataMgr.GameCopy, Cave(lvLock: 10));
        Game.ClientRoleInfo.role_level = 3;
        Game.CurSceneAttrInfo.ID = 0;
        var made = new List<GameObject>();

        // EnterScene must not enter: the scene ID stays at the 0 it was set to.
        CopyWindow(101, made).SendMessage("EnterScene");
        Assert.Equal(0, Game.CurSceneAttrInfo.ID);
        // These windows are not in the arena's Made, so they are destroyed here.
        foreach (var go in made) Object.DestroyImmediate(go);
    }

    [Fact]
    public void ACopyEnteredAfterATeamRoomBattleRunsAsACommonCopy()
    {
        TestGame.Start();
        using var server = new LoopbackServer();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        // Leaves the scene info in a team room's battle state before the copy answer arrives.
        Game.CurSceneAttrInfo.EnterPveMoreGame(3, 501);   // a team room's battle, as its start enters it

        server.Send(S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP, new StructInt { value = 102 });
        // Entering copy 102 afterwards must reset the battle type to common and the status to
        // GC_Pve1; the team room's type does not carry over.
        Assert.True(TestGame.RunUntil(() => Game.CurSceneAttrInfo.ID == 102));
        Assert.Equal((int)BattleMgrStatus.BATTLE_COMMON, Game.CurSceneAttrInfo.BattleType);
        Assert.Equal(GameClientStatus_bw.GC_Pve1, Game.Instance.CurStatus);
        Assert.Null(PlayerLoop.LastException);
    }

    // The defence a hit meets is the one for its kind of attack; a hit below it still does the least damage.
    [Theory]
    [InlineData(PlayerPojo_bw.TypeLongpressAtt, 50, 55)]
    [InlineData(PlayerPojo_bw.TypeSkillAtt, 50, 60)]
    [InlineData(PlayerPojo_bw.TypeNormalAtt, 50, 70)]
    [InlineData(PlayerPojo_bw.TypeNormalAtt, 10, 98)]
    public void AHitMeetsTheDefenceForItsKindOfAttack(int type, int damage, int lifeLeft)
    {
        // The rows fit a hit of 50 less the defence for its kind: 45 against Basis_5's 5 for long
        // press, 40 against Basis_7's 10 for skill, 30 against Basis_9's 20 for normal. A normal
        // hit of 10 against 20 still takes 2.
        TestGame.Start();
        using var arena = new Arena();
        var monster = arena.Monster(100);
        monster.Data.Basis_5 = 5;
        monster.Data.Basis_7 = 10;
        monster.Data.Basis_9 = 20;

        monster.BeAttacked_bw(7, type, damage, 1, 2, 1, 0, 0, 1, true, null, false);
        Assert.Equal(lifeLeft, monster.Life);
    }

    [Fact]
    public void AutoFightHandsThePlayerToTheAiAndBackToTheControls()
    {
        TestGame.Start();
        using var arena = new Arena();
        // The joystick and attack button are plain objects with their names, added to Made so
        // Dispose removes them.
        var joystick = new GameObject("Joystick").AddComponent<Joystick_bw>();
        var attack = new GameObject("NormalAttack").AddComponent<AttackBtn_bw>();
        arena.Made.Add(joystick.gameObject); arena.Made.Add(attack.gameObject);
        // A monster prefab stands as the player here; it is wired into _mainPlayerObject below
        // with SessionId 7.
        var player = arena.Monster(100);
        var controls = player.gameObject.AddComponent<PlayerOperatorMgr_bw>();
        controls._operatorBegin = false;   // the battle has begun (its opening frame is another test's)
        arena.Mgr._mainPlayerObject = new ActorObjectPojo_bw { SessionId = 7, _gameObject = player.gameObject, _beAttackMgr = player, _moveMgr = player.GetComponent<MoveMgr_bw>(), _valid = true };
        var button = new GameObject("AutoFightBtn").AddComponent<BattleAutoFightMgr>();
        arena.Made.Add(button.gameObject);
        button.battleMgr = arena.Mgr;
        button.bg = button.gameObject.AddComponent<UISprite>();
        button.lab = new GameObject("Label").AddComponent<UISprite>();
        button.lab.transform.parent = button.transform;
        // One frame runs so the button and controls start before the first click.
        PlayerLoop.RunFrame();

        // The first click puts the AI in charge: its manager is on the player and working, the
        // controls are disabled and the joystick is hidden.
        button.SendMessage("OnAutoFightBtnClick");
        var ai = player.GetComponent<PlayerAIMgr_bw>();
        Assert.True(ai != null && ai._autoFightWorking);
        Assert.False(controls.OperateEnable_bw);
        Assert.False(joystick.gameObject.activeSelf);
        PlayerLoop.Run(5);

        // The second click reverses every one of those.
        button.SendMessage("OnAutoFightBtnClick");
        Assert.False(ai._autoFightWorking);
        Assert.True(controls.OperateEnable_bw && controls.Role);
        Assert.True(joystick.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- the battle from the town to its end ----

    // The Loading level's objects: LoadingMgr_bw with its background, tip, progress bar and text.
    internal static void LoadingLevel()
    {
        // The object is kept inactive while its fields are filled; components added to an inactive
        // object are not woken until it is activated, so LoadingMgr_bw starts with all its fields
        // in place.
        var go = new GameObject("Loading");
        go.SetActive(false);
        var mgr = go.AddComponent<LoadingMgr_bw>();
        mgr._BGTex = go.AddComponent<UITexture>();
        mgr._BGTex.material = new Material((Shader)null);
        mgr._Introduce = go.AddComponent<UILabel>();
        mgr._UIJingDu = go.AddComponent<UISlider>();
        mgr._LoadingText = new GameObject("LoadingText").AddComponent<UILabel>();
        mgr._LoadingText.transform.parent = go.transform;
        go.SetActive(true);
    }

    // The copy's scene file: one stretch of map with two wolves there from the start; killing them both wins.
    internal static string CaveScene(int copyId) =>
        "{\"CopyTask\":0,\"CopyID\":" + copyId + ",\"CopyTpye\":2,\"CopyTime\":0,\"CopyMaxMonster\":2,\"CopyStructure\":[{\"LineNum\":3,\"ColumnNum\":3,\"Monster\":" +
        "[{\"MonID\":\"201\",\"MonStyle\":\"monster\",\"MonAppear\":0,\"MonNum\":2,\"ComeStage\":5,\"LineNum\":1,\"ColumnNum\":2}]}]}";

    // The rows a fight reads: the swordsman (the hero, profession 0) and the wolf made from the shipped actor prefabs and
    // animation tree, their attack (a bullet of an emitter, hitting in an area) and the hero's skill Slash (placed first),
    // the monsters' and AI players' AI (walk to the target and attack), the walking speed, the dying, the first levels' experience, the loading screen's tips.
    internal static void FightRows(System.Action<ExlData_bw, object[][]> rows)
    {
        // The ids link the rows: B_Skill 301 is the Skills row, B_Attack 11 the BaseAtt row, whose
        // Sk_Emitters 21 fires Bullet_1 31, whose AttAreas 41 is the area.
        rows(ExlDataMgr.Role, new[] { new object[] { "ID", 1, "Name", "Swordsman", "B_Prefab", "BattlePlayer/Hero_bw", "Cartoon_Tree", "CartoonTree/Actor_bw", "B_Move", 1, "B_Actor", 1, "B_Skill", "301", "B_Attack", "11", "B_AI", "1", "Dead", 1 } });
        rows(ExlDataMgr.Skills, new[] { new object[] { "ID", 301, "Id", 301, "Name", "Slash", "Text", "", "Cost_item", 0, "Cost_Honor", 1, "Cost_Money", 1, "UnLock", 1,
            "UseProfession", 1, "Interval", 1, "IsCatch", 0, "Levelup", 10, "Skill_P", 1, "Skill_Type", (int)SkillType.SkillTypeList, "Sk_Uitimate", 0,
            "CoolDown", 0, "Relationship", "0", "Icon", "slash", "Things", 0, "Act_Name", "skill", "Sk_Emitters", 21 } });
        // Blood 150 is what the long test compares the wolves' life against.
        rows(ExlDataMgr.Monsters, new[] { new object[] { "ID", 201, "Name", "Wolf", "B_Prefab", "BattlePlayer/Monster_bw", "Cartoon_Tree", "CartoonTree/Actor_bw", "B_Move", 1, "B_Actor", 1, "B_AI", "1", "Blood", 150, "Basis_4", 5, "Dead", 1, "B_Attack", "11" } });
        rows(ExlDataMgr.BaseAtt, new[] { new object[] { "ID", 11, "Offset", 40, "Att_Width", 60, "Att_Height", 40, "Sk_Emitters", 21 } });
        rows(ExlDataMgr.SkEmitters, new[] { new object[] { "ID", 21, "Bullet_1", 31, "Number_1", 1 } });
        rows(ExlDataMgr.SkBullets, new[] { new object[] { "ID", 31, "Bullet_Type", 0, "Life", 0.3f, "CheckNum", 1, "InterTime", 0.1f, "AttAreas", 41 } });
        rows(ExlDataMgr.AttackAreas, new[] { new object[] { "ID", 41, "Area_Type", 3, "Area_Width", 150, "Area_Height", 150 } });
        rows(ExlDataMgr.Cartoon, new[] { new object[] { "ID", 1, "Attack", "Cartoon/Attack_bw", "Skill", "Cartoon/Attack_bw" } });
        rows(ExlDataMgr.Dead, new[] { new object[] { "ID", 1, "DeadTime", 500, "DWidth", 40, "DHeight", 30 } });
        // Experience rows for IDs 3 and 10.
        rows(ExlDataMgr.Experience, new[] { new object[] { "ID", 3, "Id", 3, "Exp", 1000 }, new object[] { "ID", 10, "Id", 10, "Exp", 1000 } });
        rows(ExlDataMgr.MonsterAIs, new[] { new object[] { "ID", 1, "Behavior", 1, "Probability", 100, "Go", 1, "AttCount", 1 } });
        rows(ExlDataMgr.MoveSpeed, new[] { new object[] { "ID", 1, "Move_Speed", 300, "Move_Type", 1 } });
        // Two Waiting rows, with a tip and a background each, for the loading screen.
        rows(ExlDataMgr.Waiting, new[] { new object[] { "ID", 1, "Text", "tip", "UesTex", "bg" }, new object[] { "ID", 2, "Text", "tip", "UesTex", "bg" } });
    }

    // A life bar of the battle screen: its slider and the mark shown at death.
    static UIPlayerData_bw LifeBar(string name, int type)
    {
        var bar = new GameObject(name);
        bar.AddComponent<UISlider>();
        var info = bar.AddComponent<UIPlayerData_bw>();
        info._playerUIType = type;
        info._lifeSlider = bar.AddComponent<UISliderAnimation>();
        info._deadTx2D = new GameObject("Dead").AddComponent<UISprite>();
        info._deadTx2D.transform.parent = bar.transform;
        return info;
    }

    // The BattleScene level's objects as the scene holds them: the map's walking area, the 2D camera, the music,
    // the actors' parent, the controls and the battle manager with its screens.
    internal static BattleMgr_bw BattleLevel()
    {
        // Every object is made under the name the level holds it by, since the long test and the
        // game look some of them up by name, as with "NormalAttack".
        new GameObject("MusicGameObject").AddComponent<MusicChoose_bw>();
        var near = new GameObject("NearMap");
        near.AddComponent<NearMapArea_bw>();
        var map = near.AddComponent<MoveArea_bw>();
        // The walking area runs from 0 to 2400 across and from 0 to 400 up; the camera starts at
        // 480, 200.
        map.LeftMax = 0; map.RightMax = 2400; map.BottomMax = 0; map.TopMax = 400;
        new GameObject("MiddleMap").AddComponent<GameMapScroll_bw>();
        new GameObject("FarMap");
        var cam = new GameObject("Camera2D");
        cam.transform.position = new Vector3(480, 200, 0);
        cam.AddComponent<Camera>();
        cam.AddComponent<EasyMotion2D.Camera2D>();
        cam.AddComponent<BattleScreenShake_bw>();
        new GameObject("ActorParent");
        new GameObject("Camera").AddComponent<Camera>();   // the UI camera, and the panel of names under it
        new GameObject("PanelDisplayName");
        var controls = new GameObject("OperateUI");
        new GameObject("Joystick").AddComponent<Joystick_bw>().transform.parent = controls.transform;
        // The attack buttons are found by these names; SkillAttack0 fires the skill placed at
        // location 0.
        foreach (var button in new[] { "NormalAttack", "SkillAttack0", "SkillAttack1", "SkillAttack2", "SkillAttack3" })
            new GameObject(button).AddComponent<AttackBtn_bw>().transform.parent = controls.transform;
        var go = new GameObject("BattleMgr");
        // Kept inactive until every field is set, then activated last, so the manager starts with
        // its screens in place.
        go.SetActive(false);
        var mgr = go.AddComponent<BattleMgr_bw>();
        mgr._autoFightGo = new GameObject("AutoFight");
        mgr._playerNameObj = new GameObject("PlayerName");   // the name board copied over each fighter
        NGUITools.AddChild(mgr._playerNameObj).AddComponent<UILabel>();
        var board = mgr._playerNameObj.AddComponent<PlayerNameDisplay_bw>();
        board.UIName = mgr._playerNameObj.GetComponentInChildren<UILabel>();
        board.showBoardList = new List<UISprite>();
        new GameObject("BattleSummaryUI");   // the panel the revive dialogs open in
        mgr._summaryUINew = new GameObject("Summary").AddComponent<SummaryUINew_bw>();
        // The win and loss panels are the same transform.
        mgr._summaryUINew._winUIPanel = mgr._summaryUINew._faileUIPanel = mgr._summaryUINew.transform;
        mgr._summaryUINew._winPrefabPath = "PrefabN/BattleSummary/SummaryWin_bw";
        mgr._summaryUINew._failePrefabPath = "PrefabN/BattleSummary/SummaryFail_bw";
        mgr._playerDataUI = LifeBar("PlayerInfo", 0);
        mgr._leftPlayerInfoPanel = new GameObject("LeftPlayerInfo").AddComponent<UIPlayerDataPanel_bw>();
        mgr._leftPlayerInfoPanel._smallPlayerInfoPrefab = LifeBar("SmallFriendInfo", 0).gameObject;
        mgr._rightPlayerInfoPanel = new GameObject("RightPlayerInfo").AddComponent<UIPlayerDataPanel_bw>();
        // Friends' bars use type 0 and monsters' bars the monster type.
        mgr._rightPlayerInfoPanel._smallPlayerInfoPrefab = LifeBar("SmallPlayerInfo", UIPlayerData_bw.PlayerUITypeMonster).gameObject;
        go.SetActive(true);
        return mgr;
    }

    [Fact]
    public void ACopyEnteredFromTheTownIsFoughtToItsEndAndItsSummaryShowsTheServersRewards()
    {
        TestGame.Start();
        using var server = new LoopbackServer();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        using var arena = new Arena();
        // Cargo row 50 and Text rows 2003 and 2012 are read by the drop and the summary.
        arena.Rows(ExlDataMgr.Cargo, new object[] { "ID", 50, "Name", "Gold", "CargoType", 1, "CartoonModel", 1 });
        arena.Rows(ExlDataMgr.Text, new object[] { "ID", 2003, "Text", "Exp" }, new object[] { "ID", 2012, "Text", "Gold" });
        using var data = new DataFiles(("Data/Scenes/cave.txt", CaveScene(101)));
        // Extra copy columns B_Drop and B_Pro are appended after the Cave ones.
        CopyRows(server, arena, "B_Drop", 1000, "B_Pro", 10000);
        Game.CurSceneAttrInfo.BattleType = (int)BattleMgrStatus.BATTLE_COMMON;   // as a new player's, whose copies are all ordinary ones
        var skills = new S2CStructSkills();
        skills.skills.Add(new StructSkill { skill_id = 301, level = 1, location = 0 });
        // The server places skill 301 at location 0, the slot the SkillAttack0 button uses.
        server.Send(S2C_ActionEnumEnum.S2C_SKILLS_RESP, skills);
        var made = new List<GameObject>();

        // Role level 3 against LvLock 1, so the window sends C2S_COPY_ENTER for 101.
        CopyWindow(101, made).SendMessage("EnterScene");
        Assert.Equal(101, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_COPY_ENTER).value);
        // The hero's fight blood comes from the server's reply; 900 here.
        var mgr = LoadCopy(server, 900);
        Assert.Equal((101, GameClientStatus_bw.GC_Pve1), (Game.CurSceneAttrInfo.ID, Game.Instance.CurStatus));
        var hero = mgr._mainPlayerObject;
        Assert.Equal(900, hero._beAttackMgr.Life);
        Assert.True(TestGame.RunUntil(() => mgr._enemyList.Count == 2));
        var wolf = new List<ActorObjectPojo_bw>(mgr._enemyList.Values)[0];
        var from = wolf._gameObject.transform.position;
        Assert.True(TestGame.RunUntil(() => wolf._gameObject.transform.position != from));
        // The longer bound of 600 gives the wolves time to walk over and hit.
        Assert.True(TestGame.RunUntil(() => hero._beAttackMgr.Life < 900, 600));   // they come at the hero and hit him

        var monsters = new List<ActorObjectPojo_bw>(mgr._enemyList.Values);
        var attack = GameObject.Find("NormalAttack");
        attack.SendMessage("OnPress", true);
        // Normal attacks are held until some wolf drops below its 150 blood, then released while
        // both still live.
        Assert.True(TestGame.RunUntil(() => monsters.Exists(m => m._beAttackMgr.Life < 150), 300));
        attack.SendMessage("OnPress", false);
        Assert.True(monsters.TrueForAll(m => m._beAttackMgr.Life > 0));
        GameObject.Find("SkillAttack0").SendMessage("OnPress", true);
        Assert.True(TestGame.RunUntil(() => hero._actionMgr.CartoonTreeState == "Skill"));   // Slash, placed first
        Assert.True(TestGame.RunUntil(() => monsters.TrueForAll(m => m._beAttackMgr.Life == 0), 300));   // the skill's bullets finish them
        // Drops follow the kills.
        Assert.True(TestGame.RunUntil(() => mgr._goodsList != null && mgr._goodsList.Count > 0));   // they drop gold

        // The client sends the result by itself once the last wolf is dead.
        var result = server.Read<C2SStructCopyOut>(C2S_ActionEnumEnum.C2S_COPY_OUT);
        Assert.Equal((101, 1), (result.copy_id, result.is_pass));
        var passed = new S2CStructCopyPassed { pass_copy_info = new StructPassCopyInfo { copy_id = 101, star_type = 3 }, is_reward = 1 };
        passed.copyRewards.Add(new StructReward { type = (int)Encourage_bw.Gold, arg1 = 500 });
        server.Send(S2C_ActionEnumEnum.S2C_COPY_OUT_RESP, passed);
        var summary = mgr._summaryUINew.GetComponentInChildren<BattleSummaryMgr_bw>();
        Assert.NotNull(summary);
        // The summary shows the gold reward of 500 from the server's answer.
        Assert.True(TestGame.RunUntil(() => summary.m_Money.m_LabelValue.text == "500", 300));
        Assert.True(TestGame.RunUntil(() => summary.m_ButtonOk.activeSelf, 600));   // the score counted up, the stars, then its OK
        Assert.True(int.Parse(summary.m_AddNumber.m_ValueLabel.text) > 0);
        Assert.StartsWith("star", summary.m_SpriteStart.spriteName);
        // Clicking OK leaves for the town.
        summary.m_ButtonOk.SendMessage("OnClick");
        BackToTown();
        Assert.Null(PlayerLoop.LastException);
    }

    // The game leaves the battle for the town: its Loading, then the town's level.
    static void BackToTown()
    {
        // The game goes through the Loading level with GameCity as the next scene; Loading has no
        // objects of its own here, so they are built before the town loads.
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(("GameCity", GameClientStatus_bw.GC_GameCity), (Game.NextScene, Game.Instance.CurStatus));
        LoadingLevel();
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "GameCity"));
    }

    // The server's VIP reply for a new player: level 0 (the VIP 0 row, Level 1 as the game counts it).
    static void Vip0(LoopbackServer server, Arena arena)
    {
        // Level 1 and every listed column set to 0.
        var vip = new List<object> { "ID", 1, "Level", 1, "Title_Tex", "VIP0" };
        foreach (var c in new[] { "Charge", "Buy_1", "Buy_2", "Buy_3", "Buy_4", "Buy_5", "Buy_6", "Buy_7", "Buy_10", "Function_1", "Function_2", "Function_3",
            "Function_4", "Function_5", "Function_13", "WaitCD_1", "WaitCD_2", "WaitCD_3" }) { vip.Add(c); vip.Add(0); }
        arena.Rows(ExlDataMgr.Vip, vip.ToArray());
        // VipMgr is cleared so Vip is null until the reply below arrives and fills it.
        Game.VipMgr.Clear();
        server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 0 });
        Assert.True(TestGame.RunUntil(() => Game.VipMgr.Vip != null));
    }

    // The rows of copy 101 (the cave, with the given columns) and of its fight; a role of level 3 and VIP 0.
    static void CopyRows(LoopbackServer server, Arena arena, params object[] copyColumns)
    {
        // The extra columns are appended after Cave's, so a caller can add columns to the copy
        // row.
        arena.Rows(ExlDataMgr.GameCopy, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(Cave(), copyColumns)));
        FightRows(arena.Rows);
        // Level 3 meets the copy's LvLock of 1.
        Game.ClientRoleInfo.role_level = 3;
        Vip0(server, arena);
    }

    // Copy 101 entered as the server answers (its scene file in place): its Loading, its BattleScene, begun once the hero's fight data is in.
    static BattleMgr_bw LoadCopy(LoopbackServer server, int blood)
    {
        // Order matters: the enter reply loads Loading with BattleScene next, then the battle
        // level is built. The client's first message is its fight-attribute request; the main
        // player exists but the game does not begin until the reply arrives.
        server.Send(S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP, new StructInt { value = 101 });
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal("BattleScene", Game.NextScene);
        LoadingLevel();
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "BattleScene"));
        var mgr = BattleLevel();
        Assert.Equal(C2S_ActionEnumEnum.C2S_ROLE_FIGHT_ATTR, server.Read().action);
        Assert.NotNull(mgr._mainPlayerObject);
        Assert.False(mgr._gameBegin);
        // The blood sent here becomes the hero's life.
        server.Send(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { blood = blood, common_fight = 50, sorcery_fight = 80 });
        Assert.True(TestGame.RunUntil(() => mgr._gameBegin));
        return mgr;
    }

    [Fact]
    public void AHeroFallenInACopyIsOfferedItsRevivalsAndTheServersAnswerRevivesHim()
    {
        TestGame.Start();
        using var server = new LoopbackServer();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        using var arena = new Arena();
        // Text 7012 and 8104 are the revive dialog's count line and bonus line.
        arena.Rows(ExlDataMgr.Text, new object[] { "ID", 7012, "Text", "Revive {0}" }, new object[] { "ID", 8104, "Text", "Power +#num#" });
        using var data = new DataFiles(("Data/Scenes/cave.txt", CaveScene(101)));
        CopyRows(server, arena, "Continue", 3, "Relive_Add", 100);   // three revivals, each adds 1 %
        // With only 20 blood the wolves kill the hero quickly.
        var mgr = LoadCopy(server, 20);

        PlayerRebornUI_bw dialog = null;   // the wolves kill him
        Assert.True(TestGame.RunUntil(() => (dialog = GameObject.Find("BattleSummaryUI").GetComponentInChildren<PlayerRebornUI_bw>()) != null, 600));
        // Continue 3 gives the "/3"; Relive_Add 100 shows as "+1%".
        Assert.Equal(("Revive 0/3", "Power +1%"), (dialog._rebornText.text, dialog._LabelAddPro.text));
        dialog.transform.Find("Ok").SendMessage("OnClick");
        Assert.Equal(101, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_COPY_RELIVE).value);
        server.Send(S2C_ActionEnumEnum.S2C_COPY_RELIVE, new StructInt { value = 1 });
        // A destroyed Unity object compares equal to null, so dialog == null means the dialog was
        // closed.
        Assert.True(TestGame.RunUntil(() => mgr._mainPlayerObject._beAttackMgr.Life > 0 && dialog == null));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ATimedCopyLostShowsItsSummaryAndReturnsToTheTownAlsoAfterALevelUp()
    {
        TestGame.Start();
        using var server = new LoopbackServer();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        using var arena = new Arena();
        // The two Replace calls make the copy type 1 with CopyTime 1000 and add MonsterSum 2 to
        // the first map stretch.
        using var data = new DataFiles(("Data/Scenes/cave.txt", CaveScene(101).Replace("\"CopyTpye\":2,\"CopyTime\":0", "\"CopyTpye\":1,\"CopyTime\":1000").Replace("[{\"LineNum", "[{\"MonsterSum\":2,\"LineNum")));
        arena.Rows(ExlDataMgr.Text, new object[] { "ID", 8101, "Text", "#name# has fallen" });
        // The summary note fills #name# from the role name.
        Game.ClientRoleInfo.role_name = "Hero";
        CopyRows(server, arena);
        var mgr = LoadCopy(server, 900);

        var lost = server.Read<C2SStructCopyOut>(C2S_ActionEnumEnum.C2S_COPY_OUT);   // its second is out, the wolves live
        Assert.Equal((101, 0), (lost.copy_id, lost.is_pass));
        var summary = mgr._summaryUINew.GetComponentInChildren<BattleSummaryMgr_bw>();
        Assert.Equal("Hero has fallen", summary.m_Note.text);
        server.Send(S2C_ActionEnumEnum.S2C_LEVEL_RESP, new StructInt { value = 4 });   // the copy's exp levels the role up while the screen shows
        BackToTown();   // its ten seconds later
        Assert.Null(PlayerLoop.LastException);
    }
}

// ---- The movie before a copy. The game plays movies only when resources come from bundles, so the
// ---- game starts against the stand-in update server (StartTests.UpdateStart), with the copy's scene and map there.
public class MovieTests
{
    [Fact]
    public void ACopyWithAMoviePlaysItsDialogLinesWholeThenGoesOnToTheBattle()
    {
        // The update server's resource folder gets the copy's scene file, with an empty monster
        // list, and the map prefab the GameCopy row's CopyMap names; after publishing, the game
        // starts up to LoginUI.
        using var update = new StartTests.UpdateStart();
        Directory.CreateDirectory(Path.Combine(update.ServerResources, "Data/Scenes"));
        File.WriteAllText(Path.Combine(update.ServerResources, "Data/Scenes/cave.txt"), "{\"CopyTask\":0,\"CopyStructure\":[{\"LineNum\":4,\"ColumnNum\":8,\"Monster\":[]}]}");   // a tile grid; the level has no NearMap
        Directory.CreateDirectory(Path.Combine(update.ServerResources, "Maps"));
        File.WriteAllText(Path.Combine(update.ServerResources, "Maps/cave.prefab.json"), "{\"name\":\"cave\"}");
        update.Server.Publish("1.0.1.1");
        Assert.Equal("LoginUI", update.Start());
        using var server = new LoopbackServer();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        // Quest 301 must be held as Accepted, since the MovieStart row below needs it for copy
        // 101.
        Game.QuestMgr.Clear();
        TestGame.SetRows(ExlDataMgr.Task, Quest(301));
        server.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 1, role_name = "Hero", role_level = 10, profession = 1 });
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_id == 1));
        var states = new S2CStructMissions();
        states.missions.Add(new StructMissionState { mission_id = 301, state = (int)QuestStatus_bw.Accepted });
        server.Send(S2C_ActionEnumEnum.S2C_MISSION_STATE, states);
        Assert.True(TestGame.RunUntil(() => Game.QuestMgr.HaveQuest_bw(301)));
        TestGame.SetRows(ExlDataMgr.GameCopy, new object[] { "ID", 101, "CopyID", 101, "CopyName", "Cave", "LvLock", 1, "Father", 0, "Strength_1", 1, "TownsType", 1,
            "Text", "", "Boss_Tex", "", "UseCopy", "cave", "CopyMap", "Maps/cave", "Out_1", -1, "Out_2", -1, "Out_3", -1, "Out_4", -1, "Out_5", -1 });
        // Trigger 1 with TriggerParam 101 ties the movie to entering copy 101; it starts at Movie
        // row 11.
        TestGame.SetRows(ExlDataMgr.MovieStart, new object[] { "ID", 1, "Trigger", 1, "TriggerParam", 101, "QuestID", 301, "FinishableQuest", 0, "Movie", 11 });
        // The movie rows chain 11 to 12 to 13, and -1 ends it; each shows Plot row 21, 22 or 23.
        TestGame.SetRows(ExlDataMgr.Movie, Line(11, 21, 12), Line(12, 22, 13), Line(13, 23, -1));
        TestGame.SetRows(ExlDataMgr.Plot, new object[] { "ID", 21, "Plot", "{0}(-1)The cave is dark." }, new object[] { "ID", 22, "Plot", "{0}(1)Go in." },   // the player speaks, on the left
            new object[] { "ID", 23, "Plot", "{0}(-1)!" });   // a line of one letter
        TestGame.SetRows(ExlDataMgr.Waiting, new object[] { "ID", 1, "Text", "tip", "UesTex", "bg" }, new object[] { "ID", 2, "Text", "tip2", "UesTex", "bg" });
        var levels = new List<string>();
        var shown = new List<string>();
        UILabel line = null;
        // The game calls this as each level loads; Loading and MovieScene get their objects built
        // here.
        Application.LevelBuilder = level =>
        {
            levels.Add(level);
            if (level == "Loading") LoadingScreen();
            if (level == "MovieScene") line = MovieScene();
        };

        server.Send(S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP, new StructInt { value = 101 });
        Assert.True(TestGame.RunUntil(() =>
        {
            // Only a text differing from the last one recorded is added, so each line is kept once
            // even over many frames.
            if (line != null && (shown.Count == 0 || shown[^1] != line.text)) shown.Add(line.text);
            return levels.Contains("BattleScene");
        }, 2000), "the movie stopped: " + PlayerLoop.LastException);
        Application.LevelBuilder = null;
        Game.ClientNetWork.SocketClose();

        // The movie sits between two Loading levels, and the battle comes last.
        Assert.Equal(new[] { "Loading", "MovieScene", "Loading", "BattleScene" }, levels);
        Assert.IsType<EasyMotion2D.SpriteAnimationClip>(Global.Instance.BundleManagerN.LoadBundleResource(   // the Ready animation the battle's Loading fetched
            BundleDownLoadControl.GetDownLoadAssetPath(BattlePlayReady_bw._battleReadyName), string.Empty, true, typeof(Object), false));
        Assert.Contains("The cave is dark.", shown);
        Assert.Contains("Go in.", shown);
        Assert.Contains("!", shown);
        Assert.Null(PlayerLoop.LastException);
    }

    // A movie row: a dialog (Event 2) of the given Plot row, written in 0.01 s (a letter a frame), shown for 1 s, then the next row.
    static object[] Line(int id, int plot, int next) =>
        new object[] { "ID", id, "Id", id, "Event", 2, "Event_1", plot.ToString(), "Event_2", "0.01", "Event_3", "0", "Event_4", "0", "Event_5", "", "Event_6", "1", "Next", next };

    // A main quest with no start or finish conditions.
    static object[] Quest(int id)
    {
        // TaskLock -1 and zeroes for start, end and guide.
        var row = new List<object> { "ID", id, "Name", "Into the cave", "TaskType", (int)QuestType_bw.Main, "TaskLock", -1, "TaskPlot", 0, "TaskStart", 0, "TaskEnd", 0,
            "Guide", 0, "TaskText_1", "", "TaskText_2", "" };
        // The three reward, start and finish column groups, all zero or empty.
        foreach (var n in new[] { 1, 2, 3 })
            row.AddRange(new object[] { "RewardType_" + n, 0, "Reward_" + n + "_1", "", "Reward_" + n + "_2", 0, "Start_" + n, 0, "Sta_" + n + "_1", 0, "Sta_" + n + "_2", 0,
                "Sta_" + n + "_3", 0, "Finish_" + n, 0, "Fin_" + n + "_1", 0, "Fin_" + n + "_2", 0, "Fin_" + n + "_3", 0 });
        return row.ToArray();
    }

    // The Loading level's objects: LoadingMgr_bw with its background, tip, progress bar and text.
    static void LoadingScreen()
    {
        var go = new GameObject("Loading");
        go.SetActive(false);
        var mgr = go.AddComponent<LoadingMgr_bw>();
        mgr._BGTex = go.AddComponent<UITexture>();
        mgr._BGTex.material = new Material((Shader)null);
        // Unlike LoadingLevel, the labels sit on child objects here.
        mgr._Introduce = NGUITools.AddChild(go).AddComponent<UILabel>();
        mgr._UIJingDu = go.AddComponent<UISlider>();
        mgr._LoadingText = NGUITools.AddChild(go).AddComponent<UILabel>();
        go.SetActive(true);
    }

    // The MovieScene level's objects: MovieSceneCtrl with its dialog panel (an aside line, a left speaker's head) and the screen it fades,
    // and the music selector. Returns the aside line's label.
    static UILabel MovieScene()
    {
        new GameObject("BackMusicSelect").AddComponent<MusicChoose_bw>();
        var go = new GameObject("MovieSceneCtrl");
        // Kept inactive until the dialog panel, the speaker's head and the screen are wired, then
        // activated.
        go.SetActive(false);
        var ctrl = go.AddComponent<MovieSceneCtrl>();
        ctrl.uIDialogPanel = NGUITools.AddChild(go).AddComponent<UIDialogPanel_bw>();
        ctrl.uIDialogPanel._asideDialogInfo = NGUITools.AddChild(ctrl.uIDialogPanel.gameObject).AddComponent<UIDialogInfo_bw>();
        var label = ctrl.uIDialogPanel._asideDialogInfo._contentLab = NGUITools.AddChild(ctrl.uIDialogPanel._asideDialogInfo.gameObject).AddComponent<UILabel>();
        var left = ctrl.uIDialogPanel._leftDialogInfo = NGUITools.AddChild(ctrl.uIDialogPanel.gameObject).AddComponent<UIDialogInfo_bw>();
        left._headTx2D = NGUITools.AddChild(left.gameObject).AddComponent<UITexture>();
        left._headTx2D.material = new Material((Shader)null);
        ctrl.mMovieScreenOpenOrClose = NGUITools.AddChild(go).AddComponent<MovieScreenCtrl>();
        ctrl.mMovieScreenOpenOrClose.mMidd = NGUITools.AddChild(ctrl.mMovieScreenOpenOrClose.gameObject).AddComponent<UISprite>();
        go.SetActive(true);
        return label;
    }
}
