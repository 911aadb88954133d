/*
 * Drives the guild screens, the union war city and the rankings through real network frames. Each
 * test lets a screen or manager send its request, reads that frame's action and body off the local
 * server, sends the server's reply, and runs frames until the UI or the Game managers show it. The
 * constructor saves the role, the war land and the scene ID held in shared Game state, and Dispose
 * puts them back. TradeUnionMgr is cleared at both ends, so tests may overwrite these freely.
 * Every scene object hangs under one root that Dispose destroys. Each test ends by asserting
 * PlayerLoop.LastException is null, so an exception thrown inside a frame fails the test even when
 * the visible checks pass.
 */
using System;
using System.Linq;
using System.Reflection;
using socket_struct;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The guild (TradeUnion_bw and its League* screens), the union war city (TeamBattle*) and the rankings:
/// a loopback server stands in for the game server.
/// </summary>
public class GuildTests : IDisposable
{
    /// <summary>
    /// Role IDs for the player and one other member. Self equals the role_id given to
    /// ClientRoleInfo below, so a server message naming Self is about the player's own guild: a
    /// quit for Self clears the guild, while a quit for Other only removes a row.
    /// </summary>
    const long Self = 501, Other = 502;
    /// <summary>
    /// One server per test instance, so no test reads another test's frames. Its Port is what the
    /// constructor connects the client to.
    /// </summary>
    readonly LoopbackServer _server = new LoopbackServer();
    /// <summary>
    /// Shared Game state read before the constructor overwrites it and written back in Dispose;
    /// without this, one test's role, war land or scene ID would leak into the next.
    /// </summary>
    readonly StructRoleInfo _oldRole;
    readonly StructNewLand _oldLand;
    readonly int _oldSceneId;
    /// <summary>
    /// Parent of every object Build, Child and Prefab create (unless given another parent), so one
    /// DestroyImmediate in Dispose removes the whole scene a test made.
    /// </summary>
    readonly GameObject _root;

    public GuildTests()
    {
        // Runs before any Game value is read or saved below.
        TestGame.Start();
        _root = new GameObject("GuildTestsRoot");
        // Captured before the assignment below replaces the role, so Dispose can restore the real
        // one.
        _oldRole = Game.ClientRoleInfo;
        _oldLand = Singleton<Game>.Instance._TeamBattleLand;
        _oldSceneId = Game.CurSceneAttrInfo.ID;
        // Only role_id and role_name are set; every check that treats a member as "me" depends on
        // role_id being Self.
        Game.ClientRoleInfo = new StructRoleInfo { role_id = Self, role_name = "me" };
        // Starts each test with no guild, so the guild screen's loader takes the no-guild path
        // unless a test joins one.
        Game.TradeUnionMgr.Clear();
        // A single level-1 row: 20 members, one Vicechairman slot, two Official slots and Mall 1.
        // The one Vicechairman slot is why GetSpecailDutyMemberLeftNum for the vice leader gives 1
        // after creating a guild, and 0 once bob is given duty 2.
        TestGame.SetRows(ExlDataMgr.TradeUnionBase,
            new object[] { "ID", 1, "lv", 1, "experience", 100, "membersnum", 20, "Vicechairman", 1, "Official", 2, "Mall", 1, "Mall_Refresh", 10, "Skill_Lv", 0 });
        // Two duty rows, each with a right per duty column. OperateScreen replaces them with four
        // rows before the management screen opens.
        TestGame.SetRows(ExlDataMgr.TradeUnionDuty,
            new object[] { "ID", 1, "Chairman", 1, "Vicechairman", 1, "Official", 1, "Member", 0 },
            new object[] { "ID", 4, "Chairman", 1, "Vicechairman", 1, "Official", 0, "Member", 0 });
        // Each listed text ID maps to the format "t{0}", so a label built from one of them still
        // contains the value put into it; the Contains checks on names and numbers rely on this.
        TestGame.SetRows(ExlDataMgr.Text, new[] { 3234, 4048, 3250, 3251, 3252, 3253, 9712, 9734 }.Select(id => new object[] { "ID", id, "Text", "t{0}" }).ToArray());
        // Connects to the local server, so every request the screens send can be read with
        // _server.Read.
        Game.ClientNetWork.SocketConnect("127.0.0.1", _server.Port, null);
    }

    public void Dispose()
    {
        // The client socket closes before the server it is connected to is disposed.
        Game.ClientNetWork.SocketClose();
        _server.Dispose();
        // Destroys every object the test built, including screens the loaders made under them.
        Object.DestroyImmediate(_root);
        Game.TradeUnionMgr.Clear();
        Game.ClientRoleInfo = _oldRole;
        Singleton<Game>.Instance._TeamBattleLand = _oldLand;
        Game.CurSceneAttrInfo.ID = _oldSceneId;
        // Clears the city manager's static Instance, so a city built by one test is not found by
        // the next.
        TeamBattleCityMgr.Instance = null;
    }

    // ---- the scene the screens would have: the script's object, a child for each widget it names ----

    /// <summary>An inactive object under the test root with T, each unset GameObject/widget field given its own child.</summary>
    T Build<T>(string name = null, GameObject parent = null) where T : MonoBehaviour
    {
        // The name defaults to the script's type name, which is also the name the object can be
        // found by.
        var go = new GameObject(name ?? typeof(T).Name);
        // The object is inactive before the script is added. Unity then holds back Awake and
        // OnEnable until a caller activates it, so the script first sees its fields already filled
        // in below.
        go.SetActive(false);
        go.transform.parent = (parent ?? _root).transform;
        var c = go.AddComponent<T>();
        // Only public instance fields are filled; private and static fields are left alone.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field that already holds a value keeps it, so only empty references get a child.
            if (f.GetValue(c) != null) continue;
            // A GameObject field gets an empty child named after the field, so transform.Find and
            // Click paths can reach it by the field's name.
            if (f.FieldType == typeof(GameObject))
                f.SetValue(c, Child(go, f.Name));
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType != typeof(Transform))
                f.SetValue(c, Child(go, f.Name).AddComponent(f.FieldType));
        }
        // Returned still inactive; the caller activates it once it has added anything else the
        // script needs.
        return c;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // Made active; whether it shows or runs depends on the parent's state.
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>A list row "prefab" as the asset would be: the row script and a drag handle, kept out of the scene.</summary>
    T RowPrefab<T>() where T : MonoBehaviour
    {
        var row = Prefab<T>();
        row.gameObject.AddComponent<UIDragObject>();
        return row;
    }

    /// <summary>A dialog "prefab": active itself, kept under an inactive holder.</summary>
    T Prefab<T>() where T : MonoBehaviour
    {
        // Each call makes a new holder and sets it inactive. The prefab under it can then be
        // activeSelf yet inactive in the hierarchy: its scripts never wake, while copies made from
        // it start active.
        var holder = Child(_root, "Prefabs");
        holder.SetActive(false);
        // Build fills the prefab's widget fields the same way as for screens, so copies carry the
        // same children.
        var prefab = Build<T>(typeof(T).Name + "Prefab", holder);
        prefab.gameObject.SetActive(true);
        return prefab;
    }

    /// <summary>
    /// Returns the same object, so a caller can chain GetComponent after adding the grid (as
    /// BattleCity does).
    /// </summary>
    static GameObject Grid(GameObject go)
    {
        go.AddComponent<UIGrid>();
        return go;
    }

    /// <summary>
    /// Set by JoinGuild and sent by InfoUI when no union is passed, so InfoUI() without an argument
    /// needs JoinGuild first.
    /// </summary>
    StructTradeUnion _union;   // the guild the player is in, as the server tells it

    /// <summary>
    /// The player gets the given duty and bob gets duty 0; both are online. currentCount 2 matches
    /// the two members, which is the "2" the growth test finds in the member label, and notice
    /// "old" is what the notice dialog opens with.
    /// </summary>
    void JoinGuild(int duty)
    {
        var union = new StructTradeUnion { id = 9, name = "Wings", notice = "old", roleId = Self, roleName = "me", level = 1, currentCount = 2, createTime = "" };
        union.tradeUnionMember.Add(new StructTradeUnionMember { roleId = Self, name = "me", officialType = duty, isOnline = 1 });
        union.tradeUnionMember.Add(new StructTradeUnionMember { roleId = Other, name = "bob", officialType = 0, isOnline = 1 });
        // The assignment inside the call keeps the same object in _union that the manager was
        // given.
        Game.TradeUnionMgr.DoInitTradeUnion(_union = union);
    }

    /// <summary>The guild screen of a member: its loader asks for the guild's info and opens the guild's screen when the server sends it.</summary>
    LeagueInfoUI InfoUI(StructTradeUnion union = null)
    {
        // Which request the loader sends depends on TradeUnionMgr.Id: with a guild it asks for
        // C2S_TRADEUNION_INFO, as here; without one it asks for C2S_TRADEUNION_INIT, as in
        // GuildList.
        var load = Build<LeagueLoadPrefab>();
        load.gameObject.SetActive(true);
        // One frame lets the loader wake and send its request, so the Read below finds it.
        PlayerLoop.RunFrame();
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INFO, _server.Read().action);
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP, union ?? _union);
        LeagueInfoUI ui = null;
        // The lambda both tests and captures the screen, which the loader creates under itself
        // only after the reply has been handled.
        Assert.True(TestGame.RunUntil(() => (ui = load.GetComponentInChildren<LeagueInfoUI>()) != null));
        return ui;
    }

    /// <summary>
    /// Labels come back in child order, which is the order the list shows, so tests can assert
    /// sorting.
    /// </summary>
    static string[] Names(GameObject list) =>
        list.GetComponentsInChildren<LeagueMemberItemInfo>().Select(i => i.m_NameLabel.text).ToArray();

    /// <summary>The guild screen opened without a guild: its list asks for the guilds, the server answers with these.</summary>
    LeagueList GuildList(params StructTradeUnion[] unions)
    {
        // With no guild set, this loader opens the guild list instead of the guild screen.
        var load = Build<LeagueLoadPrefab>();
        load.gameObject.SetActive(true);
        PlayerLoop.RunFrame();
        // The list exists right after the first frame, before the server has answered.
        var list = load.GetComponentInChildren<LeagueList>();
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INIT, _server.Read().action);
        var reply = new S2CStructTradeUnionList();
        reply.tradeUnions.AddRange(unions);
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_INIT_RESP, reply);
        // A page shows at most 20 rows, so for 25 guilds the wait is for 20 rows. With no guilds,
        // the wait is for 0 rows and ends at once.
        Assert.True(TestGame.RunUntil(() => Rows(list).Length == Math.Min(unions.Length, 20)));
        return list;
    }

    static LeagueItemInfo[] Rows(LeagueList list) => list.m_ListGrid.GetComponentsInChildren<LeagueItemInfo>();

    /// <summary>
    /// Level 3 is what the first list test reads back from the row's level label. The string fields
    /// are set to empty rather than left null.
    /// </summary>
    static StructTradeUnion Union(long id, string name, int applied = 0) =>
        new StructTradeUnion { id = id, name = name, roleName = "", notice = "", createTime = "", level = 3, isApplied = applied };

    // ---- jobs ----

    [Fact]
    public void GuildListAsksTheServerAndShowsTheGuilds()
    {
        // Only Beta is marked as applied to, so only its row should be selected.
        var list = GuildList(Union(1, "Alpha"), Union(2, "Beta", applied: 1));
        var rows = Rows(list);
        Assert.Equal(new[] { "Alpha", "Beta" }, rows.Select(r => r.m_LeagueName.text));
        Assert.Equal("3", rows[0].m_LeagueLevel.text);
        Assert.True(rows[1].Select);
        // Two guilds fit on one page, giving "1/1".
        Assert.Equal("1/1", list.m_PageLbl.text);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheGuildListPagesTwentyAtATime()
    {
        // 25 guilds make two pages of 20 and 5.
        var list = GuildList(Enumerable.Range(1, 25).Select(i => Union(i, "U" + i)).ToArray());
        Func<string[]> ranks = () => Rows(list).Select(r => r.m_LeagueRank.text).ToArray();
        Assert.Equal("1/2", list.m_PageLbl.text);

        // Ranks are positions in the whole list, not in the page, so page two shows 21 to 25.
        Click(list, "NextPage");
        Assert.Equal(new[] { "21", "22", "23", "24", "25" }, ranks());
        Assert.Equal("2/2", list.m_PageLbl.text);
        // On the last page the next button is disabled; the previous button is disabled the same
        // way on the first page.
        Assert.False(list.m_NextPageBtn.enable);

        Click(list, "PrePage");
        Assert.Equal(Enumerable.Range(1, 20).Select(i => i.ToString()), ranks());
        Assert.Equal("1/2", list.m_PageLbl.text);
        Assert.False(list.m_PrePageBtn.enable);
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(0, 1)]   // not applied yet: applies
    [InlineData(1, 0)]   // applied: takes the application back
    public void ClickingAGuildAppliesOrWithdrawsAndMarksTheRow(int applied, int flag)
    {
        // The row's current state decides the flag sent: isApplied 0 sends flag 1 (apply),
        // isApplied 1 sends flag 0 (withdraw).
        var row = Rows(GuildList(Union(7, "Gamma", applied)))[0];

        Click(row, "ApplyBtn");
        var apply = _server.Read<C2SStructApplyTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_APPLY);
        Assert.Equal(7, apply.tradeId);
        Assert.Equal(flag, apply.flag);
        // The row changes only on this confirmation from the server, which is why the check below
        // waits for frames.
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_SUCCESS_RESP, new S2CStructTradeUnionApplySuccess { tradeId = 7, flag = flag });

        Assert.True(TestGame.RunUntil(() => row.Select == (flag > 0)));
        Assert.Equal(flag > 0, row.m_Choose.activeSelf);
        // The confirmation also updates the manager's stored copy of the guild, not just the row.
        Assert.Equal(flag, Game.TradeUnionMgr.tradeUnionList[0].isApplied);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AGuildMemberCannotApplyToAnotherGuild()
    {
        var list = GuildList(Union(7, "Gamma"));
        // The guild ID is set after the list is shown, so the click below happens as a member of
        // guild 9.
        Game.TradeUnionMgr.Id = 9;
        Click(Rows(list)[0], "ApplyBtn");
        // If the click had sent an apply frame, it would be read first and the INIT check below
        // would fail.
        GameSendMsg.SendRequireTradeUnionList();   // the next frame the server gets is this one
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INIT, _server.Read().action);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void CreatingAGuildMakesThePlayerItsLeader()
    {
        // With no guilds and no guild of its own, the list still offers its create button.
        var list = GuildList();
        Click(list, "CreateBtn");
        var ui = list.GetComponentInChildren<LeagueCreateUI>();
        // The name is typed into the UIInput on the name field's object, where the create dialog
        // reads it.
        ui.m_NameInput.GetComponent<UIInput>().text = "Wings";
        Click(ui, "CreateBtn");

        Assert.Equal("Wings", _server.Read<StructString>(C2S_ActionEnumEnum.C2S_TRADEUNION_CREATE).value);
        var union = new StructTradeUnion { id = 9, name = "Wings", notice = "", roleId = Self, roleName = "me", level = 1, currentCount = 1, createTime = "" };
        // officialType 3 is read as duty_unionLeader, as the Duty check below shows, and
        // contribution becomes SelfContribution.
        union.tradeUnionMember.Add(new StructTradeUnionMember { roleId = Self, name = "me", officialType = 3, contribution = 5 });
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_CREATE_RESP, new S2CStructCreateTradeUnionResp { tradeUnion = union });

        Assert.True(TestGame.RunUntil(() => Game.TradeUnionMgr.Id == 9));
        Assert.Equal("Wings", Game.TradeUnionMgr.name);
        Assert.Equal(TradeUnionDuty.duty_unionLeader, Game.TradeUnionMgr.Duty);
        Assert.Equal(5, Game.TradeUnionMgr.SelfContribution);
        // The level-1 row allows one Vicechairman and no one holds that duty yet, so one slot is
        // left.
        Assert.Equal(1, Game.TradeUnionMgr.GetSpecailDutyMemberLeftNum(TradeUnionDuty.duty_unionViceLeader));
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData("")]
    [InlineData("bad name!")]
    public void ABadGuildNameIsNotSent(string name)
    {
        var list = GuildList();
        Click(list, "CreateBtn");
        var ui = list.GetComponentInChildren<LeagueCreateUI>();
        ui.m_NameInput.GetComponent<UIInput>().text = name;
        Click(ui, "CreateBtn");
        // Any create frame sent by the click would come before this request and fail the INIT
        // check.
        GameSendMsg.SendRequireTradeUnionList();   // the next frame the server gets is this one

        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INIT, _server.Read().action);
        Assert.Null(PlayerLoop.LastException);
    }

    LeagueAffirmUI AffirmUIWithApplicants()
    {
        // OperateScreen has already read the applications' list request, so only the reply is sent
        // here; callers must join a guild first, because InfoUI sends _union.
        var ui = OperateScreen(InfoUI()).GetComponentInChildren<LeagueAffirmUI>();
        var reply = new S2CStructTradeUnionApplyList();
        reply.applies.Add(new StructTradeUnionApply { roleId = 601, roleName = "ann", level = 10 });
        reply.applies.Add(new StructTradeUnionApply { roleId = 602, roleName = "ben", level = 12 });
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_LIST, reply);
        // The wait is for both applicant rows to be built from the reply.
        Assert.True(TestGame.RunUntil(() => Applicants(ui).Length == 2));
        return ui;
    }

    static string[] Applicants(LeagueAffirmUI ui) =>
        ui.m_ApplicationList.GetComponentsInChildren<TradeUnionApplicationItemInfo>().Select(i => i.m_NameLabel.text).ToArray();

    [Fact]
    public void AcceptingAnApplicantMakesThemAMember()
    {
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var ui = AffirmUIWithApplicants();
        // The second row is ben (602), so the accept must name 602, not the first applicant.
        var row = ui.m_ApplicationList.GetComponentsInChildren<TradeUnionApplicationItemInfo>()[1];
        row.SendMessage("OnClick");
        Assert.True(row.m_SelectedMark.activeSelf);
        Click(ui, "AgreeBtn");

        var op = _server.Read<C2SStructOperateTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE);
        // Accepting is optType 1 with content "1". Refusing, in the next test, uses the same
        // optType with content "0".
        Assert.Equal((1, 602L, "1"), (op.optType, op.roleId, op.content));
        var reply = new S2CStructTradeUnionExamineResp();
        reply.member.Add(new StructTradeUnionMember { roleId = 602, name = "ben", isOnline = 1 });
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_EXAMINE_APPLY_SUCCESS_RESP, reply);

        // Once accepted, ben leaves the applications, so only ann remains.
        Assert.True(TestGame.RunUntil(() => Applicants(ui).Length == 1));
        Assert.Equal(new[] { "ann" }, Applicants(ui));
        // The two members from JoinGuild plus ben make 3.
        Assert.Equal(3, Game.TradeUnionMgr.memNum);
        Assert.NotNull(Game.TradeUnionMgr.GetTradeUnionMemById(602));
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(false, new[] { "ben" })]   // refuse the selected (first) applicant
    [InlineData(true, new string[0])]      // refuse all, after the confirm box
    public void RefusingRemovesTheApplicants(bool all, string[] left)
    {
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var ui = AffirmUIWithApplicants();
        // RefuseBtn with no row clicked refuses the first applicant (601). RefuseAllBtn asks for
        // confirmation first.
        Click(ui, all ? "RefuseAllBtn" : "RefuseBtn");
        if (all)
            ui.GetComponentInChildren<UIMessageBoxController>().m_OkBtn.SendMessage("OnClick");

        var op = _server.Read<C2SStructOperateTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE);
        // Refusing all sends roleId 0 instead of an applicant's ID.
        Assert.Equal((1, all ? 0L : 601L, "0"), (op.optType, op.roleId, op.content));
        // The server echoes the roleId; 0 clears every row, 601 only ann's.
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_REFUSE_RESP, new S2CStructTradeUnionDelApplyResp { roleId = op.roleId });

        Assert.True(TestGame.RunUntil(() => Applicants(ui).Length == left.Length));
        Assert.Equal(left, Applicants(ui));
        // Refused applicants never join, so the count stays at the two members.
        Assert.Equal(2, Game.TradeUnionMgr.memNum);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void GuildInfoFromTheServerShowsTheGuildAndItsMembers()
    {
        // No JoinGuild here: the union comes only from the server's info reply.
        Game.TradeUnionMgr.Id = 9;          // a member: the guild screen asks for the guild's info
        var union = new StructTradeUnion { id = 9, name = "Wings", notice = "hello", roleId = Other, roleName = "bob", level = 1, currentCount = 2, createTime = "" };
        // The player is duty 1 (read as duty_unionOffical below) with a left_contribution of 4.
        // bob is duty 3, the leader.
        union.tradeUnionMember.Add(new StructTradeUnionMember { roleId = Self, name = "me", officialType = 1, isOnline = 1, left_contribution = 4 });
        union.tradeUnionMember.Add(new StructTradeUnionMember { roleId = Other, name = "bob", officialType = 3, isOnline = 1 });
        var ui = InfoUI(union);
        // bob, the leader, is listed before the player although he was added second.
        Assert.Equal(new[] { "bob", "me" }, Names(ui.m_LeagueMemList));   // by duty
        Assert.Equal(TradeUnionDuty.duty_unionOffical, Game.TradeUnionMgr.Duty);
        Assert.Equal("hello", ui.m_LeagueNotice.text);
        Assert.Contains("Wings", ui.m_LeagueName.text);
        Assert.Contains("4", ui.m_SelfLeftDevote.text);
        // This duty can open management but not edit the notice;
        // ChangingTheNoticeSendsItAndShowsTheNewOne does that as leader.
        Assert.True(ui.m_LeagueOpBtn.gameObject.activeSelf);   // an officer may manage
        Assert.False(ui.m_NoticeBtn.gameObject.activeSelf);    // but not write the notice
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheGuildsGrowthFromTheServerShowsOnTheGuildScreen()
    {
        JoinGuild(TradeUnionDuty.duty_unionMember);
        // Level 1 now has Mall 0 and level 2 Mall 1, with experience 300 and membersnum 30, so the
        // store button and the limits shown follow the level.
        TestGame.SetRows(ExlDataMgr.TradeUnionBase,
            new object[] { "ID", 1, "lv", 1, "experience", 100, "membersnum", 20, "Vicechairman", 1, "Official", 2, "Mall", 0, "Mall_Refresh", 10, "Skill_Lv", 0 },
            new object[] { "ID", 2, "lv", 2, "experience", 300, "membersnum", 30, "Vicechairman", 1, "Official", 2, "Mall", 1, "Mall_Refresh", 10, "Skill_Lv", 0 });
        var ui = InfoUI();
        // At level 1 the Mall column is 0, so no store button.
        Assert.False(ui.m_StoreButton.activeSelf);

        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_EXP_RESP, new StructLong { value = 120 });
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_LEVEL_RESP, new StructLong { value = 2 });
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_CONTRIBUTION_RESP, new StructLong { value = 777 });
        // The wait is for the last of the three frames sent; the checks after it expect the
        // experience and level frames to have been handled too.
        Assert.True(TestGame.RunUntil(() => ui.m_LeagueValue.text.Contains("777")));
        // After level 2 the experience is shown against level 2's experience of 300, inside the
        // label's color markup.
        Assert.Contains("120[-] / [b48215]300", ui.m_LeagueExp.text);
        // The member count 2 is shown against level 2's cap of 30.
        Assert.Contains("2[-] / [b48215]30", ui.m_LeagueMem.text);
        Assert.True(ui.m_StoreButton.activeSelf);   // the store opens at level 2
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ChangingTheNoticeSendsItAndShowsTheNewOne()
    {
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var ui = InfoUI();
        // OperateBtn opens the operate panel, and the notice button is found inside it by its
        // path.
        Click(ui, "OperateBtn");
        Click(ui, "OperatePanel/NoticeBtn");
        var dlg = ui.GetComponentInChildren<LeagueModifyNotice>();
        // The dialog opens with the guild's current notice.
        Assert.Equal("old", dlg.m_Input.text);
        dlg.m_Input.text = "war at nine";
        Click(dlg, "OkBtn");

        var op = _server.Read<C2SStructOperateTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE);
        // Changing the notice is optType 4, and the text goes in the notice field.
        Assert.Equal((4, "war at nine"), (op.optType, op.notice));
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_UPDATE_NOTICE_SUCCESS_RESP, new S2CStructTradeUnionUpdateNotice { notice = "war at nine", roleName = "me" });

        // Neither the label nor the manager change until the server's update arrives.
        Assert.True(TestGame.RunUntil(() => ui.m_LeagueNotice.text == "war at nine"));
        Assert.Equal("war at nine", Game.TradeUnionMgr.notice);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AppointingADutyChangesTheMembersDuty()
    {
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var ui = InfoUI();
        var dlg = NGUITools.AddChild(ui.gameObject, Resources.Load<GameObject>("PrefabN/UI/League/LeagueModifyDuty")).GetComponent<LeagueModifyDuty>();   // as the members' screen opens it
        // bob's current duty, 0, is given; the dialog shows his name after one frame.
        dlg.InitData(Other, "bob", 0);
        PlayerLoop.RunFrame();
        Assert.Equal("bob", dlg.m_NameLabel.text);
        // Duty2 picks duty 2, which the request carries as content "2".
        Click(dlg, "Duty2");
        Click(dlg, "OkBtn");

        var op = _server.Read<C2SStructOperateTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE);
        // Appointing is optType 5 and carries both the member's ID and name.
        Assert.Equal((5, Other, "bob", "2"), (op.optType, op.roleId, op.roleName, op.content));
        // The reply pairs the member's ID (key) with the new duty (value).
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_CHANGE_DUTY_RESP, new StructKeyValue { key = Other, value = 2 });

        Assert.True(TestGame.RunUntil(() => Game.TradeUnionMgr.GetTradeUnionMemById(Other).officialType == 2));
        // Duty 2 counts against the single Vicechairman slot, leaving none.
        Assert.Equal(0, Game.TradeUnionMgr.GetSpecailDutyMemberLeftNum(TradeUnionDuty.duty_unionViceLeader));
        // Appointing someone else leaves the player's own duty as it was.
        Assert.Equal(TradeUnionDuty.duty_unionLeader, Game.TradeUnionMgr.Duty);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void LeavingTheGuildAfterConfirmingClearsIt()
    {
        JoinGuild(TradeUnionDuty.duty_unionMember);
        var ui = InfoUI();
        Click(ui, "OperateBtn");
        Click(ui, "OperatePanel/ExitBtn");
        // Leaving asks first; the quit request goes out only after the box's OK.
        ui.GetComponentInChildren<UIMessageBoxController>().m_OkBtn.SendMessage("OnClick");

        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_QUIT, _server.Read().action);
        // The quit names Self, so the client drops its whole guild rather than one member.
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_QUIT_SUCCESS_RESP, new S2CStructQuitTradeUnion { roleId = Self });

        Assert.True(TestGame.RunUntil(() => Game.TradeUnionMgr.Id == 0));
        // The member list on the screen is emptied as well.
        Assert.Empty(Names(ui.m_LeagueMemList));
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(true)]    // another member kicked: gone from the list
    [InlineData(false)]   // another member quit
    public void AMemberLeavingIsTakenOffTheList(bool kicked)
    {
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var ui = InfoUI();
        // A kick names both the kicker and the kicked member; only kickedRoleId decides which row
        // goes.
        if (kicked)
            _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP, new S2CStructTradeUnionKickRole { roleId = Self, kickedRoleId = Other });
        else
            _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_QUIT_SUCCESS_RESP, new S2CStructQuitTradeUnion { roleId = Other });

        Assert.True(TestGame.RunUntil(() => Names(ui.m_LeagueMemList).Length == 1));
        Assert.Equal(new[] { "me" }, Names(ui.m_LeagueMemList));
        // Only the other member is removed, so the count drops to 1 and the player stays in guild
        // 9.
        Assert.Equal(1, Game.TradeUnionMgr.memNum);
        Assert.Equal(9, Game.TradeUnionMgr.Id);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AnInvitationAcceptedInTheBoxIsSentBack()
    {
        // The invite box is looked for under an object with this name, so it is made before the
        // invitation arrives.
        var mainPanel = Child(_root, "MainUIPanel");
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_RESP, new S2CStructInviteTradeUnion { roleName = "bob", tradeId = 9, tradeName = "Wings" });
        Assert.True(TestGame.RunUntil(() => mainPanel.GetComponentInChildren<UIMessageBoxController>() != null));
        // The inviter's name is kept in the manager and sent back with the answer.
        Assert.Equal("bob", Game.TradeUnionMgr.inviteRoleName);

        mainPanel.GetComponentInChildren<UIMessageBoxController>().SendMessage("OnClickOK");
        var accept = _server.Read<C2SStructAcceptJoinTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_INVITE_ACCEPT);
        // Accepting sends the guild ID, the inviter's name and flag 1.
        Assert.Equal((9L, "bob", 1), (accept.tradeId, accept.roleName, accept.flag));
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>The VIP level the server sends on entering the game (the shop shows it).</summary>
    void EnterGameVip()
    {
        // One VIP row at level 1 with each named column set to 0.
        var row = new System.Collections.Generic.List<object> { "ID", 1, "Level", 1, "Title_Tex", "VIP0" };
        foreach (var c in new[] { "Charge", "Buy_1", "Buy_2", "Buy_3", "Buy_4", "Buy_5", "Buy_6", "Buy_7", "Buy_10", "Function_1", "Function_2",
                     "Function_3", "Function_4", "Function_5", "Function_13", "WaitCD_1", "WaitCD_2", "WaitCD_3" })
        { row.Add(c); row.Add(0); }
        TestGame.SetRows(ExlDataMgr.Vip, row.ToArray());
        // Entering the game sends the VIP level; the wait ends once VipMgr holds a VIP.
        _server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 0 });
        Assert.True(TestGame.RunUntil(() => Game.VipMgr.Vip != null));
    }

    [Fact]
    public void TheGuildStoreListsItsGoodsAndMarksABoughtOne()
    {
        JoinGuild(TradeUnionDuty.duty_unionMember);
        EnterGameVip();
        var info = InfoUI();
        // The store button is visible only because the level-1 row has Mall 1.
        Click(info, "StoreBtn");
        var store = info.GetComponentInChildren<MallTradeUnion>();

        var goods = new StructItemCountList();
        goods.itemList.Add(new StructItemCount { item_id = 3001, count = 2 });
        goods.itemList.Add(new StructItemCount { item_id = 3002, count = 1 });
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_MALL_LIST, goods);
        // The store asks for nothing here; the goods list is sent and the wait is for one cell per
        // item.
        Assert.True(TestGame.RunUntil(() => store.grid.GetComponentsInChildren<TradeUnionStoreItemInfo>().Length == 2));

        var cell = store.grid.GetComponentsInChildren<TradeUnionStoreItemInfo>()[1];
        Click(cell, "BuyBtn");
        var buy = _server.Read<StructItemCount>(C2S_ActionEnumEnum.C2S_TRADEUNION_BUY_MALL);
        // Buying sends the item ID and the count from the cell.
        Assert.Equal((3002, 1), (buy.item_id, buy.count));
        // State 1 marks the item as bought; the screen changes only when this arrives.
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_MALL_ITEM_STATE_RESP, new StructItemCount { item_id = 3002, count = 1, state = 1 });

        Assert.True(TestGame.RunUntil(() => cell.m_SoldOutMark.activeSelf));
        Assert.False(cell.m_BuyBtn.enable);
        // The manager's list is updated too: the first item stays 0, the bought one becomes 1.
        Assert.Equal(new[] { 0, 1 }, Game.TradeUnionMgr.mallItemList.Select(i => i.state));
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- the guild screen's buttons and its management screen (shipped prefabs, clicked) ----

    /// <summary>A click as NGUI sends it to the button at this path under the screen (its collider must take it).</summary>
    static void Click(Component screen, string path) => TestGame.Click(screen.transform.Find(path).gameObject);

    /// <summary>The management screen, opened from the guild screen's buttons; the duty table gives invite, kick and duty rights as the game's rows do.</summary>
    GameObject OperateScreen(LeagueInfoUI info)
    {
        // Four duty rows; only rows 1 and 2 give the Official column a 1, so officers' rights
        // differ between rows.
        TestGame.SetRows(ExlDataMgr.TradeUnionDuty,
            new object[] { "ID", 1, "Chairman", 1, "Vicechairman", 1, "Official", 1, "Member", 0 },
            new object[] { "ID", 2, "Chairman", 1, "Vicechairman", 1, "Official", 1, "Member", 0 },
            new object[] { "ID", 3, "Chairman", 1, "Vicechairman", 1, "Official", 0, "Member", 0 },
            new object[] { "ID", 4, "Chairman", 1, "Vicechairman", 1, "Official", 0, "Member", 0 });
        Click(info, "OperateBtn");
        // The management button sits inside the operate panel, so the panel is opened first.
        Click(info, "OperatePanel/LeagueOpBtn");
        // Opening the management screen closes the operate panel.
        Assert.False(info.m_OperatePanel.activeSelf);
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_APPLY_LIST, _server.Read().action);   // the applications ask for their list
        // The parent of the member part is the whole management screen, holding the applications,
        // log and activities that tests find under it.
        return info.GetComponentInChildren<LeagueMemUI>().transform.parent.gameObject;
    }

    [Fact]
    public void TheGuildScreenShowsItsCaptionsAndItsButtonOpensAndClosesTheOperatePanel()
    {
        // Caption texts are mapped to "t" plus their ID, so each button's label can be matched to
        // its ID.
        TestGame.SetRows(ExlDataMgr.Text, new[] { 3201, 3203, 3205, 3208, 3210, 3253 }.Select(id => new object[] { "ID", id, "Text", "t" + id }).ToArray());
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var ui = InfoUI();
        // An extra frame, so the captions are set before they are read.
        PlayerLoop.RunFrame();
        Assert.Equal(new[] { "t3201", "t3203", "t3205", "t3208", "t3210" },
            new[] { ui._DevoteBtn, ui._StoreBtn, ui._OperateBtn, ui.m_LeagueOpBtn, ui.m_ExitBtn }.Select(b => b.lable.text));
        Assert.False(ui.m_OperatePanel.activeSelf);
        // The same button toggles the panel open and shut.
        Click(ui, "OperateBtn");
        Assert.True(ui.m_OperatePanel.activeSelf);
        Click(ui, "OperateBtn");
        Assert.False(ui.m_OperatePanel.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void OtherGuildsOpensTheGuildListOverTheGuildScreen()
    {
        JoinGuild(TradeUnionDuty.duty_unionMember);
        var ui = InfoUI();
        Click(ui, "OperateBtn");
        // With duty_unionMember the management button is hidden in the operate panel.
        Assert.False(ui.m_LeagueOpBtn.gameObject.activeSelf);   // a plain member gets no management screen
        Click(ui, "OperatePanel/LeagueListBtn");
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INIT, _server.Read().action);
        var list = ui.GetComponentInChildren<LeagueList>();
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_INIT_RESP, new S2CStructTradeUnionList { tradeUnions = { Union(1, "Alpha") } });
        Assert.True(TestGame.RunUntil(() => Rows(list).Length == 1));
        // The player already has a guild, so the list offers no create button.
        Assert.False(list.m_CreateBtn.activeSelf);   // a member creates no guild

        Click(list, "CloseBtn");   // back to the guild screen
        // Unity removes a destroyed object only at the end of a frame, so one frame runs before
        // checking the list is gone.
        PlayerLoop.RunFrame();
        Assert.Null(ui.GetComponentInChildren<LeagueList>());
        // Closing the list leaves the guild screen active.
        Assert.True(ui.gameObject.activeInHierarchy);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ClosingTheGuildListWithoutAGuildGoesBackToTheTown()
    {
        var list = GuildList(Union(1, "Alpha"));
        Click(list, "CloseBtn");
        // Without a guild there is no screen to go back to, so closing loads the Loading level.
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(("GameCity", GameClientStatus_bw.GC_GameCity), (Game.NextScene, Game.Instance.CurStatus));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheManagementScreenListsTheMembersAndInvitesTheTypedName()
    {
        JoinGuild(TradeUnionDuty.duty_unionOffical);
        var mem = OperateScreen(InfoUI()).GetComponentInChildren<LeagueMemUI>();
        // With the player as officer (duty 1) and bob at 0, the player is listed first.
        Assert.Equal(new[] { "me", "bob" }, Names(mem.m_LeagueMemList));

        Click(mem, "InviteBtn");
        var dlg = mem.GetComponentInChildren<LeagueInviteUI>();
        dlg.m_InviteMem.GetComponent<UIInput>().text = "carl";
        // The name typed into the invite field goes out as roleName with optType 3.
        Click(dlg, "ConfirmBtn");

        var op = _server.Read<C2SStructOperateTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE);
        Assert.Equal((3, "carl"), (op.optType, op.roleName));
        // Unity's == on a destroyed object is true against null, so this waits until the dialog is
        // destroyed.
        Assert.True(TestGame.RunUntil(() => dlg == null));
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void AChosenMemberIsMarkedAndKickedAfterConfirming()
    {
        // Text 3233 is a format with one argument, so the confirm box can be checked for the
        // chosen member's name.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 3233, "Text", "kick {0}?" }, new object[] { "ID", 3253, "Text", "on" });
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var mem = OperateScreen(InfoUI()).GetComponentInChildren<LeagueMemUI>();
        var rows = mem.m_LeagueMemList.GetComponentsInChildren<LeagueMemberItemInfo>();
        rows[1].SendMessage("OnClick");
        // Only the clicked row, bob's, shows the selection mark.
        Assert.Equal(new[] { false, true }, rows.Select(r => r.m_SelectedMark.activeSelf));

        Click(mem, "KickBtn");
        var box = mem.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("kick bob?", box.m_LabelMessage.text);
        box.m_OkBtn.SendMessage("OnClick");
        var op = _server.Read<C2SStructOperateTradeUnion>(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE);
        // Kicking is optType 2 and names the chosen member.
        Assert.Equal((2, Other), (op.optType, op.roleId));
        _server.Send(S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP, new S2CStructTradeUnionKickRole { roleId = Self, kickedRoleId = Other });
        // The member list drops bob only after the server confirms the kick.
        Assert.True(TestGame.RunUntil(() => Names(mem.m_LeagueMemList).Length == 1));
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(TradeUnionDuty.duty_unionLeader, true)]   // the leader dismisses the guild after confirming
    [InlineData(TradeUnionDuty.duty_unionOffical, false)] // an officer's dismiss button takes no click; he may quit
    public void OnlyTheLeaderDismissesTheGuild(int duty, bool dismisses)
    {
        JoinGuild(duty);
        var mem = OperateScreen(InfoUI()).GetComponentInChildren<LeagueMemUI>();
        // Permission is given by enabling or disabling each button's collider, so a disabled
        // button takes no click.
        Assert.Equal(dismisses, mem.m_DismissBtn.GetComponent<Collider>().enabled);
        Assert.Equal(!dismisses, mem.m_QuitBtn.GetComponent<Collider>().enabled);
        Assert.False(mem.m_DutyModifyBtn.GetComponent<Collider>().enabled);   // duty change and transfer: switched off by the screen itself
        Assert.False(mem.m_TransferBtn.GetComponent<UIImageButton>().enable);
        if (dismisses)
        {
            Click(mem, "DismissBtn");
            mem.GetComponentInChildren<UIMessageBoxController>().m_OkBtn.SendMessage("OnClick");
            // Dismissing sends the guild's ID, 9.
            Assert.Equal(9, _server.Read<StructLong>(C2S_ActionEnumEnum.C2S_TRADEUNION_DISMISS).value);
        }
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheManagementScreenListsTheLogAndTheActivitiesAndClosesFromItsButton()
    {
        JoinGuild(TradeUnionDuty.duty_unionLeader);
        var info = InfoUI();
        var screen = OperateScreen(info);
        // One frame, so the log and activity lists are filled before being counted.
        PlayerLoop.RunFrame();
        Assert.Equal(16, screen.GetComponentInChildren<LeagueLogUI>().m_LeagueLogList.GetComponentsInChildren<LeagueLogItem>().Count(i => i.m_LogInfo.text != ""));
        Assert.Equal(16, screen.GetComponentInChildren<LeagueActivityList>().m_ActivityList.GetComponentsInChildren<LeagueActivityItemInfo>().Length);
        // The screen's own close button removes the whole management screen, member part included.
        Click(screen.transform, "CloseBtn");
        Assert.True(TestGame.RunUntil(() => info.GetComponentInChildren<LeagueMemUI>() == null));
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- team battle / union war ----

    TeamBattleMainUI BattleMainUI(StructNewLand land)
    {
        var ui = Build<TeamBattleMainUI>();
        // Build fills only the main UI's own fields, so the content part's label is added here by
        // hand.
        ui.TeamBattleContent.m_Content = Child(ui.TeamBattleContent.gameObject, "Content").AddComponent<UILabel>();
        // The content part starts hidden; clicking the content button shows it.
        ui.TeamBattleContent.gameObject.SetActive(false);
        ui.gameObject.SetActive(true);
        // Union 9 is shown on the left and 8 on the right: the player counts of each side go to
        // UnionLeft and UnionRight.
        ui.Init(land, 9, 8);
        return ui;
    }

    [Theory]
    [InlineData(5, true)]    // a record of this land is added and shown
    [InlineData(6, false)]   // another land's record is not
    public void ABattleRecordFromTheServerShowsInTheBattleReport(int recordLand, bool shown)
    {
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 20053, "Text", "alive" });
        // State 4 is a land during the battle, with one record already held.
        var land = new StructNewLand { landId = 5, state = 4 };
        land.records.Add("first");
        var ui = BattleMainUI(land);
        // The content panel shows the land's records joined by newlines, starting with "first".
        ui.SendMessage("OnTeamBattleContentBtnClick");
        Assert.Equal("first", ui.TeamBattleContent.m_Content.text);

        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_RECORD, new S2CUnionWarRecord { landID = recordLand, record = "Wings won" });
        // The record is appended to the same land object that was passed to Init. A record for
        // land 6 is never added, so RunUntil gives up after 60 and returns false.
        Assert.Equal(shown, TestGame.RunUntil(() => land.records.Count == 2, 60));
        Assert.Equal(shown ? "first\nWings won" : "first", ui.TeamBattleContent.m_Content.text);
        Assert.Null(PlayerLoop.LastException);
    }

    /// <summary>The union war city (level TeamBattleCity) as the server's enter reply leaves it: land 5, unions 9 (ours) and 8.</summary>
    TeamBattleCityMgr BattleCity(StructNewLand land)
    {
        // Our guild is 9, the left side.
        Game.TradeUnionMgr.Id = 9;
        var unions = new System.Collections.Generic.List<StructTradeUnion>
        {
            new StructTradeUnion { id = 9, name = "Wings" }, new StructTradeUnion { id = 8, name = "Claws" },
        };
        // The guild names shown in the war's result (such as "Wings") come from this list.
        Game.TradeUnionMgr.tradeUnionList = unions;
        // The city reads the land from Game when it starts, so it is set before activation.
        Singleton<Game>.Instance._TeamBattleLand = land;
        var city = Build<TeamBattleCityMgr>();
        var camera2D = Child(_root, "Camera2D");   // the level's 2D camera (the map comes from its shipped prefab)
        (city._camera, city._camera2D) = (camera2D.AddComponent<Camera>(), camera2D.AddComponent<EasyMotion2D.Camera2D>());
        city._fazhenEffectLeft.gameObject.AddComponent<EasyMotion2D.SpriteRenderer>();
        city._fazhenEffectRight.gameObject.AddComponent<EasyMotion2D.SpriteRenderer>();
        city._mouseClickEffect.gameObject.AddComponent<EasyMotion2D.SpriteRenderer>();
        // The main UI Build made is removed at once and replaced with one whose content label is
        // set, so the city finds only one.
        Object.DestroyImmediate(city.MainUI.gameObject);
        city.MainUI = BattleMainUI(land);
        // The members' panel lists into this grid, one copy of the label prefab per member.
        city.MemMgrUI.m_Grid = Grid(Child(city.MemMgrUI.gameObject, "Grid")).GetComponent<UIGrid>();
        city.MemMgrUI.m_ItemPrefab = Prefab<UILabel>().gameObject;
        city.MemMgrUI.gameObject.SetActive(false);
        city.gameObject.SetActive(true);
        // One frame starts the city, which sends C2S_TBCITY_INIT with the land ID; the tests read
        // that frame after the city is returned.
        PlayerLoop.RunFrame();
        return city;
    }

    /// <summary>
    /// The role name "p" plus the ID is what member rows show, for example "p501  x3" for three
    /// lives.
    /// </summary>
    static StructUnionWarPlayer WarPlayer(long roleId, long unionId, int lifes) =>
        new StructUnionWarPlayer { roleId = roleId, unionId = unionId, lifes = lifes, attr = new StructPlayerInfo { role_id = roleId, role_name = "p" + roleId } };

    [Fact]
    public void EnteringTheWarCityListsBothSidesAndFollowsTheBattle()
    {
        TestGame.SetRows(ExlDataMgr.Text, new[] { 20049, 20050, 20051, 20053 }.Select(id => new object[] { "ID", id, "Text", "T" + id }).ToArray());
        var land = new StructNewLand { landId = 5, state = 3, leftSecond = 60 };   // before the battle
        land.unionWars.Add(9);
        land.unionWars.Add(8);
        var city = BattleCity(land);
        // Entering the city asks for land 5's players.
        Assert.Equal(5, _server.Read<StructInt>(C2S_ActionEnumEnum.C2S_TBCITY_INIT).value);

        var players = new S2CUnionWarPlayers();
        players.unionWarPlayers.Add(WarPlayer(Self, 9, 3));
        players.unionWarPlayers.Add(WarPlayer(701, 9, 2));
        players.unionWarPlayers.Add(WarPlayer(801, 8, 3));
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_PLAYERS, players);
        // Each side's label counts its players before the text: two for union 9, one for union 8.
        Assert.True(TestGame.RunUntil(() => city.MainUI.UnionRight.text.Contains("1T20051")));
        Assert.Contains("2T20051", city.MainUI.UnionLeft.text);
        Assert.Contains("3", city.MainUI.LastLiveL.text);

        city.SendMessage("ViewMemMgrUI");
        // The members' panel lists only our side (501 and 701, not 801) with their lives; the
        // labels are sorted before comparing, since grid order is not checked.
        Assert.Equal(new[] { "p501  x3", "p701  x2" }, city.MemMgrUI.m_Grid.GetComponentsInChildren<UILabel>().Select(l => l.text).OrderBy(t => t));

        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_PLAYER_OUTER, new S2COuterUnionWar { roleId = 801 });
        // The player put out leaves his side's count, so union 8 shows 0.
        Assert.True(TestGame.RunUntil(() => city.MainUI.UnionRight.text.Contains("0T20051")));

        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_TEAMBATTLE_BEGIN, new StructLong { value = 30 });
        Assert.True(TestGame.RunUntil(() => city.MainUI.MainTitle.text.Contains("T20049")));
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_TEAMBATTLE_OVER, new S2CUnionWarResult { winUnion = 9 });
        // The result names the winning guild through tradeUnionList: winUnion 9 is "Wings".
        Assert.True(TestGame.RunUntil(() => city.MainUI.MainTitle.text.Contains("T20050:Wings")));
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(5, true)]    // entered after the battle: a member without lives shows as out
    [InlineData(4, false)]   // entered during the battle: not yet
    public void TheWarCityTakesTheLandsStateFromTheEnterReply(int landState, bool outShown)
    {
        // State 5 is a land entered after the battle, state 4 one entered during it.
        var land = new StructNewLand { landId = 5, state = landState };
        land.unionWars.Add(9);
        land.unionWars.Add(8);
        var city = BattleCity(land);
        var players = new S2CUnionWarPlayers();
        players.unionWarPlayers.Add(WarPlayer(Self, 9, 3));
        // 701 has no lives left; whether the panel shows him as out depends only on the land's
        // state.
        players.unionWarPlayers.Add(WarPlayer(701, 9, 0));
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_PLAYERS, players);
        // Waits for the two left-side players to be counted before opening the panel.
        Assert.True(TestGame.RunUntil(() => city.MainUI.UnionLeft.text.Contains("2")));

        city.SendMessage("ViewMemMgrUI");
        var member = city.MemMgrUI.m_Grid.GetComponentsInChildren<UILabel>().Single(l => l.text.StartsWith("p701"));
        Assert.Equal(outShown, member.color == city.MemMgrUI.m_DeadColor);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void BeingPutOutDuringTheBattleLeavesTheWarCityRunning()
    {
        TestGame.SetRows(ExlDataMgr.Text, new[] { 20049, 20051 }.Select(id => new object[] { "ID", id, "Text", "T" + id }).ToArray());
        // A role row and a move speed row for the actors the city places for each player.
        TestGame.SetRows(ExlDataMgr.Role, new object[] { "ID", 1, "Name", "Swordsman", "Cartoon_Tree", "CartoonTree/Actor_bw", "B_Move", 1, "B_Actor", 1 });
        TestGame.SetRows(ExlDataMgr.MoveSpeed, new object[] { "ID", 1, "Move_Speed", 300 });
        var land = new StructNewLand { landId = 5, state = 3, leftSecond = 60 };
        land.unionWars.Add(9);
        land.unionWars.Add(8);
        var city = BattleCity(land);
        var players = new S2CUnionWarPlayers();
        // Each player gets x = 1000 + id % 100 and y = 100: 501, 701 and 801 all give x = 1001.
        foreach (var (id, union) in new[] { (Self, 9L), (701L, 9L), (801L, 8L) })
        {
            var player = WarPlayer(id, union, 3);
            (player.attr.townLocation, player.attr.beast) = (new StructDimension3 { x = 1000 + id % 100, y = 100 }, new StructPetInformation());
            players.unionWarPlayers.Add(player);
        }
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_PLAYERS, players);
        // Actors for both sides must exist before the battle begins.
        Assert.True(TestGame.RunUntil(() => city.GetActorObject_bw(Self) != null && city.GetActorObject_bw(801) != null));
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_TEAMBATTLE_BEGIN, new StructLong { value = 30 });
        Assert.True(TestGame.RunUntil(() => city.MainUI.MainTitle.text.Contains("T20049")));

        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_PLAYER_OUTER, new S2COuterUnionWar { roleId = Self });
        // The player put out leaves the left side with one.
        Assert.True(TestGame.RunUntil(() => city.MainUI.UnionLeft.text.Contains("1T20051")));
        // Five more frames, so anything the city does after the player is out runs and any
        // exception is caught.
        PlayerLoop.Run(5);
        // Passing no rows resets the role and move speed tables for later tests.
        foreach (var table in new[] { ExlDataMgr.Role, ExlDataMgr.MoveSpeed }) TestGame.SetRows(table);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void WinningAWarDuelTakesThePlayerBackIntoTheCity()
    {
        // Only the land's ID is set, and that is what the re-enter request sends back.
        Singleton<Game>.Instance._TeamBattleLand = new StructNewLand { landId = 5 };
        // A duel result of 1 makes the client ask to enter land 5's city again.
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_TEAMPVP_RESUTL, new StructInt { value = 1 });
        Assert.Equal(5, _server.Read<StructInt>(C2S_ActionEnumEnum.C2S_TBCITY_PK_BACK_ENTER).value);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- rankings ----

    static S2CRankingList Ranking(int tab, string date, string name)
    {
        // One ranking with one column, named "level"; the tab and date come from the arguments.
        var list = new S2CRankingList { tab = tab, rankingDate = date };
        var ranking = new StructRanking { rankingName = name };
        ranking.columns.Add("level");
        list.list.Add(ranking);
        return list;
    }

    [Fact]
    public void AskingForARankingTabStoresTheServersLists()
    {
        Game.ChartsInfoMgr.Clear();
        int gotTab = -1;
        // The handler records which tab the manager reports, so the test can wait for the lists to
        // be stored.
        ChartsMgr_bw.OnChartsInfoList onList = tab => gotTab = tab;
        Game.ChartsInfoMgr.GetChartsInfoList += onList;
        try
        {
            GameSendMsg.RequestChartsList(2);
            // The requested tab goes out as a StructInt.
            Assert.Equal(2, _server.Read<StructInt>(C2S_ActionEnumEnum.C2S_RANKING).value);
            _server.Send(S2C_ActionEnumEnum.S2C_RANKING, Ranking(2, "d1", "power"));

            Assert.True(TestGame.RunUntil(() => gotTab == 2));
            // Tab button names are stored per tab, and each ranking's column names are stored by
            // the ranking's name.
            Assert.Equal(new[] { "power" }, Game.ChartsInfoMgr.TabBtnNameList[2]);
            Assert.Equal(new[] { "level" }, Game.ChartsInfoMgr.ColumnNameList["power"]);
            Assert.Null(PlayerLoop.LastException);
        }
        finally { Game.ChartsInfoMgr.GetChartsInfoList -= onList; Game.ChartsInfoMgr.Clear(); }
    }

    [Theory]
    [InlineData("d1", 2)]   // same day: the other tab's list is kept
    [InlineData("d2", 1)]   // a new day: the old lists are dropped
    public void ARankingOfANewDayDropsTheOldLists(string date, int tabs)
    {
        Game.ChartsInfoMgr.Clear();
        // A first ranking for tab 1 dated d1.
        Game.ChartsInfoMgr.UpdateChartsInfoList(Ranking(1, "d1", "level"));
        Game.ChartsInfoMgr.UpdateChartsInfoList(Ranking(2, date, "power"));
        // A second tab with the same date adds to the stored tabs (2); a new date replaces them
        // (1).
        Assert.Equal(tabs, Game.ChartsInfoMgr.TabBtnNameList.Count);
        // The date kept is the latest ranking's.
        Assert.Equal(date, Game.ChartsInfoMgr.DateInfo);
        Game.ChartsInfoMgr.Clear();
    }

    [Theory]
    [InlineData(Other, true)]    // another player's equipment is asked for
    [InlineData(Self, false)]    // not one's own
    public void TheRankingMenuAsksForAPlayersEquipment(long playerId, bool sent)
    {
        var menu = Build<ChartsSmallMenu>();
        menu.gameObject.SetActive(true);
        // Self would ask for the player's own equipment, which the menu does not send.
        menu.SetPlayer("bob", playerId);
        menu.ShowEquip();
        // If the menu sent nothing, this request is the first frame the server reads.
        GameSendMsg.RequestChartsList(1);   // the next frame the server gets after the menu's

        var (action, body) = _server.Read();
        Assert.Equal(sent ? C2S_ActionEnumEnum.C2S_RANKING_SHOW_PLAYER : C2S_ActionEnumEnum.C2S_RANKING, action);
        // The body is a protobuf StructLong holding the chosen player's ID.
        if (sent) Assert.Equal(Other, ProtoBuf.Serializer.Deserialize<StructLong>(new System.IO.MemoryStream(body)).value);
        // The menu hides itself whether or not it sent anything.
        Assert.False(menu.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheRankingMenuAddsAFriendAndChallenges()
    {
        var menu = Build<ChartsSmallMenu>();
        menu.gameObject.SetActive(true);
        menu.SetPlayer("bob", Other);
        menu.AddFriendEvt();
        // Adding a friend sends the player's name; challenging sends the role ID.
        Assert.Equal("bob", _server.Read<StructString>(C2S_ActionEnumEnum.C2S_FRIEND_ADD_NAME).value);
        menu.OnChallenge();
        Assert.Equal(Other, _server.Read<StructLong>(C2S_ActionEnumEnum.C2S_CHALLENGE_RANK).value);
        Assert.Null(PlayerLoop.LastException);
    }

    // ---- the rankings screen and the union war's lands ----

    static StructRankingInfo RankRow(long roleId, string name, string value)
    {
        var row = new StructRankingInfo { roleId = roleId, roleName = name };
        // One data value per row, matching the single column of the rankings built below.
        row.datas.Add(value);
        return row;
    }

    [Fact]
    public void TheRankingScreenAsksForItsTabListsTheRowsAndARowsMenuWorksFromIt()
    {
        Game.ChartsInfoMgr.Clear();
        var prefabs = Child(_root, "RankPrefabs");
        // The row prefabs sit under an inactive holder, so the title and item scripts never wake
        // themselves.
        prefabs.SetActive(false);
        var title = Child(prefabs, "Title").AddComponent<UILabel>();
        var item = Child(prefabs, "Item").AddComponent<ChartsItem_bw>();
        item._InfoLbl = Child(item.gameObject, "Info").AddComponent<UILabel>();
        var screen = Child(_root, "Charts");
        // The screen stays inactive until every field is set; activating it sends the request for
        // tab 1.
        screen.SetActive(false);
        var ui = screen.AddComponent<ChartsUI_bw>();
        ui._Grid = Child(screen, "Grid").AddComponent<UIGrid>();
        ui._TitlePrefab = title.gameObject;
        ui._ItemPrefab = item.gameObject;
        ui._SmallMenu = Child(screen, "Menu").AddComponent<ChartsSmallMenu>();
        ui._SmallMenu.gameObject.SetActive(false);

        screen.SetActive(true);
        Assert.Equal(1, _server.Read<StructInt>(C2S_ActionEnumEnum.C2S_RANKING).value);
        var reply = new S2CRankingList { tab = 1, rankingDate = "d1" };
        var ranking = new StructRanking { rankingName = "Level" };
        ranking.columns.Add("level");
        ranking.rankingDatas.Add(RankRow(Other, "bob", "30"));
        ranking.rankingDatas.Add(RankRow(Self, "me", "20"));
        reply.list.Add(ranking);
        _server.Send(S2C_ActionEnumEnum.S2C_RANKING, reply);
        Assert.True(TestGame.RunUntil(() => ui._Grid.GetComponentsInChildren<ChartsItem_bw>().Length == 2));
        // The grid holds the title row and one row per ranking entry: ranks are numbered from 1 in
        // the server's order, and fields are joined by two spaces.
        Assert.Equal(new[] { "Level  level", "1  bob  30", "2  me  20" }, ui._Grid.GetComponentsInChildren<UILabel>().Select(l => l.text));

        // Clicking a row opens the small menu for that row's player, here bob.
        ui._Grid.GetComponentInChildren<ChartsItem_bw>().SendMessage("OnClick");
        Assert.True(ui._SmallMenu.gameObject.activeSelf);
        ui._SmallMenu.SendMessage("ShowEquip");
        Assert.Equal(Other, _server.Read<StructLong>(C2S_ActionEnumEnum.C2S_RANKING_SHOW_PLAYER).value);
        // ShowEquip sends bob's ID and hides the menu again.
        Assert.False(ui._SmallMenu.gameObject.activeSelf);
        Game.ChartsInfoMgr.Clear();
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheLandsScreenShowsTheHoldersAndEnteringALandLoadsTheWarCity()
    {
        Game.TradeUnionMgr.tradeUnionList = new System.Collections.Generic.List<StructTradeUnion> { new StructTradeUnion { id = 9, name = "Wings" } };
        // Land names come from this table by land ID.
        TestGame.SetRows(ExlDataMgr.TradeUnionLand, new object[] { "ID", 5, "Name", "North gate" }, new object[] { "ID", 6, "Name", "South gate" });
        var prefabs = Child(_root, "LandPrefabs");
        prefabs.SetActive(false);
        var item = Child(prefabs, "Land").AddComponent<TeamBattleLandItem_bw>();
        item._LandLbl = Child(item.gameObject, "Name").AddComponent<UILabel>();
        item._OccupierLbl = Child(item.gameObject, "Occupier").AddComponent<UILabel>();
        var screen = Child(_root, "TeamBattleUI");
        // The screen is built inactive and activated only after its grid and prefab are set;
        // activating it sends C2S_TBUI_INIT.
        screen.SetActive(false);
        var ui = screen.AddComponent<TeamBattleUI_bw>();
        ui._Grid = Child(screen, "Grid").AddComponent<UIGrid>();
        ui._LandPrefab = item.gameObject;

        screen.SetActive(true);
        Assert.Equal(C2S_ActionEnumEnum.C2S_TBUI_INIT, _server.Read().action);
        var lands = new S2CNewLands();
        lands.newLands.Add(new StructNewLand { landId = 5, occupierUnion = 9 });
        lands.newLands.Add(new StructNewLand { landId = 6 });
        _server.Send(S2C_ActionEnumEnum.S2C_TBUI_INIT, lands);
        Assert.True(TestGame.RunUntil(() => ui._Grid.GetComponentsInChildren<TeamBattleLandItem_bw>().Length == 2));
        var rows = ui._Grid.GetComponentsInChildren<TeamBattleLandItem_bw>();
        // Land 5's occupier 9 is shown as "Wings" from tradeUnionList; land 6 has no occupier, so
        // its label is empty.
        Assert.Equal(new[] { "North gate Wings", "South gate " }, rows.Select(r => r._LandLbl.text + " " + r._OccupierLbl.text));

        rows[0].SendMessage("OnClick");
        Assert.Equal(5, _server.Read<StructInt>(C2S_ActionEnumEnum.C2S_TBCITY_ENTER).value);
        // The enter reply is stored as Game's war land before the war city's level is loaded.
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_ENTER_RESP, new StructNewLand { landId = 5, state = 3 });
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading"));
        Assert.Equal(("TeamBattleCity", 5), (Game.NextScene, Singleton<Game>.Instance._TeamBattleLand.landId));
        // Resets the lands table for later tests.
        TestGame.SetRows(ExlDataMgr.TradeUnionLand);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void TheActivityHallsUnionWarEntryLeadsToALandsWarCityWithBothSidesOnItsMapAndTheCameraFollowing()
    {
        // Unity destroys scene objects when a level loads, so the root is kept alive across the
        // loads this test goes through.
        Object.DontDestroyOnLoad(_root);   // the objects each level holds are made under the test's root
        // The single activity row opens "OpenTeamBattleUI" as a scene, so clicking it loads a
        // level instead of opening a panel.
        TestGame.SetRows(ExlDataMgr.Activities, new object[] { "ID", 1, "Name", "Union war", "IconTex", "", "LvLock", 0, "Time", "", "BadgeType", 0, "IsScene", 1, "SysName", "OpenTeamBattleUI" });
        TestGame.SetRows(ExlDataMgr.TradeUnionLand, new object[] { "ID", 5, "Name", "North gate" });
        TestGame.SetRows(ExlDataMgr.Role, new object[] { "ID", 1, "Name", "Swordsman", "Cartoon_Tree", "CartoonTree/Actor_bw", "B_Move", 1, "B_Actor", 1 });
        TestGame.SetRows(ExlDataMgr.MoveSpeed, new object[] { "ID", 1, "Move_Speed", 300 });
        var uiRoot = Child(new GameObject("Town"), "UI Root (2D)");   // the town's hall and its activity hall
        // The main panel gets a UICommonCtrl, and the activity hall is opened from the town's
        // hall.
        Child(uiRoot, "MainUIPanel").AddComponent<UICommonCtrl>();
        TestGame.HallUI(uiRoot).SendMessage("OnShowActivitiesUI");
        PlayerLoop.RunFrame();
        uiRoot.GetComponentInChildren<ActivitiesUIInfoMgr_bw>().SendMessage("OnClick");
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading" && Game.NextScene == "TeamBattleUI"));

        // The lands screen is built by hand under the name of the level that was loaded.
        var lands = Build<TeamBattleUI_bw>("TeamBattleUI");   // the lands screen's level
        lands._LandPrefab = Prefab<TeamBattleLandItem_bw>().gameObject;
        lands.gameObject.SetActive(true);
        Assert.Equal(C2S_ActionEnumEnum.C2S_TBUI_INIT, _server.Read().action);
        var reply = new S2CNewLands();
        reply.newLands.Add(new StructNewLand { landId = 5 });
        _server.Send(S2C_ActionEnumEnum.S2C_TBUI_INIT, reply);
        TeamBattleLandItem_bw land = null;
        Assert.True(TestGame.RunUntil(() => (land = lands.GetComponentInChildren<TeamBattleLandItem_bw>()) != null));
        land.SendMessage("OnClick");
        Assert.Equal(5, _server.Read<StructInt>(C2S_ActionEnumEnum.C2S_TBCITY_ENTER).value);
        var entered = new StructNewLand { landId = 5, state = 3, leftSecond = 60 };
        entered.unionWars.Add(9);
        entered.unionWars.Add(8);
        // The enter location arrives before the enter reply. The player's actor later stands at
        // this x of 300, not at the 1001 that townLocation gives.
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_ENTER_LOCATION, new StructDimension3 { x = 300, y = 100 });
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_ENTER_RESP, entered);
        Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "Loading" && Game.NextScene == "TeamBattleCity"));
        // The lands screen is removed before the city is built.
        Object.DestroyImmediate(lands.gameObject);

        // The city gets the land stored from the enter reply: land 5 before its battle, unions 9
        // and 8.
        var city = BattleCity(Singleton<Game>.Instance._TeamBattleLand);
        // The map is loaded from its shipped prefab when the city starts.
        Assert.NotNull(GameObject.Find("GameMap/NearMap"));
        var players = new S2CUnionWarPlayers();
        foreach (var (id, union) in new[] { (Self, 9L), (701L, 9L), (801L, 8L) })
        {
            var player = WarPlayer(id, union, 3);
            (player.attr.townLocation, player.attr.beast) = (new StructDimension3 { x = 1000 + id % 100, y = 100 }, new StructPetInformation());
            players.unionWarPlayers.Add(player);
        }
        _server.Send(S2C_ActionEnumEnum.S2C_TBCITY_PLAYERS, players);
        // Actors for both sides must exist before the player's own is used.
        Assert.True(TestGame.RunUntil(() => city.GetActorObject_bw(701) != null && city.GetActorObject_bw(801) != null));
        var me = city.GetActorObject_bw(Self);
        Assert.Equal(300, me._gameObject.transform.position.x);
        // The camera's x is noted before the walk to show it moves along.
        float cameraX = city._camera.transform.position.x;
        (city._camera.orthographic, city._camera.orthographicSize) = (true, Screen.height / 2f);   // one world unit a screen pixel

        // Screen.width - 10 is near the right edge at y 100.
        Input.mousePosition = new Vector3(Screen.width - 10, 100, 0);   // a click to the right, before the battle up to our side's line: I walk there, the camera comes along
        // The button is held for exactly one frame and then released, and the pointer is reset so
        // no later frame reads another click.
        Input.MouseDown[0] = true;
        PlayerLoop.RunFrame();
        Input.MouseDown[0] = false;
        Input.mousePosition = Vector3.zero;
        // The walk stops at x 800, short of the clicked point.
        Assert.True(TestGame.RunUntil(() => me._gameObject.transform.position.x == 800));
        PlayerLoop.RunFrame();
        // The camera ends at the player's x of 800 and had started left of it.
        Assert.Equal((800, true), (city._camera.transform.position.x, cameraX < 800));
        // Resets every table this test filled.
        foreach (var table in new[] { ExlDataMgr.Activities, ExlDataMgr.TradeUnionLand, ExlDataMgr.Role, ExlDataMgr.MoveSpeed }) TestGame.SetRows(table);
        Assert.Null(PlayerLoop.LastException);
    }
}
