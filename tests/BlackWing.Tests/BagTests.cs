/*
 * Tests the client's bag, item use, selling, equipping, money bar and bag sizes against a loopback
 * server that stands in for the game server. Each test calls EnterGame to load table rows and have
 * the server send the enter-game response. It then pushes server messages such as item create,
 * count update, slot set, destroy and money, and pumps frames with TestGame.RunUntil until the
 * client data or a screen shows the change. What the client sends is checked by reading its frames
 * from the server side with ReadSent or SentActionsUntil. Screens are built by hand as inactive
 * GameObject trees, activated once their fields are set, and destroyed at the end; event handlers
 * are added before the action they watch and removed after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using socket_struct;
using UnityEngine;
using Xunit;

public class BagTests
{
    /// <summary>
    /// Each value is both the row ID in the item table and the item_index of items the server
    /// creates, so SendNewItem(server, id, Potion, ...) gives an item that reads the Potion row.
    /// </summary>
    const int Potion = 5001, Sword = 6001, Ore = 7001, Scroll = 8001;
    /// <summary>
    /// Bag number passed to StockTakeRule_bw.GainSlotIDInBag_bw to get the slot ids of the role's
    /// equipment cells, as the equip tests do with the weapon slot.
    /// </summary>
    const int EquipBag = 8;

    /// <summary>
    /// Item and text rows, then the game connects to the game server as the role screen does (close the
    /// socket, clear the local data, connect) and the server enters the role (profession 1, a 20-slot bag).
    /// </summary>
    static LoopbackServer EnterGame(int level = 10, long gold = 500, object[] scroll = null)
    {
        TestGame.Start();
        // Potion, Ore and the default Scroll have UseRole_1 -1, which the tests show the
        // profession-1 role may use. The sword's 1 << 1 also works for that role, while 1 << 3
        // gives text 1103. The sword's Destroy and Sold of 1 keep Sale and discard off its tips.
        // The Ore row's use level 12 is above the default role level of 10, and its "\\n" is a
        // backslash and an n in the string, which the tips show as {lf}.
        TestGame.SetRows(ExlDataMgr.Item,
            new object[] { "ID", Potion, "Name", "Potion", "Text", "Heals", "Class", 50, "Group", 2, "ItemLv", 2, "Destroy", 0, "Sold", 0, "UsaRange", 0, "UseLevel_1", 5, "UseRole_1", -1, "ItemIcon", "potion", "Sale_1", 7 },
            new object[] { "ID", Sword, "Name", "Sword", "Text", "0", "Class", 20, "Group", 1, "ItemLv", 4, "Destroy", 1, "Sold", 1, "UsaRange", 0, "UseLevel_1", 5, "UseRole_1", 1 << 1, "ItemIcon", "sword", "Sale_1", 0 },
            new object[] { "ID", Ore, "Name", "Ore", "Text", "Shiny\\nore", "Class", 1, "Group", 2, "ItemLv", 3, "Destroy", 0, "Sold", 0, "UsaRange", 0, "UseLevel_1", 12, "UseRole_1", -1, "ItemIcon", "ore", "Sale_1", 2 },
            scroll ?? new object[] { "ID", Scroll, "Name", "Scroll", "Class", 50, "Group", 2, "UseLevel_1", 0, "UseRole_1", -1, "UsaRange", 0 });
        TestGame.SetRows(ExlDataMgr.GameEquip, new object[] { "ID", Sword, "Name", "Sword", "PartType", 0, "Avatars", "sword_av" });
        // One experience row keyed by the role's level, so the row exists whatever level the test
        // passes.
        TestGame.SetRows(ExlDataMgr.Experience, new object[] { "ID", level, "Id", level, "Exp", 100 });
        // The code under test reads prompts and labels from these rows by id: 1100, 1103 and 1105
        // are the refusals the use-rule theory expects, 1005 formats the tips level line, 9666 and
        // 309 are the sell and slot questions, 5208 formats large money and 9141 frames the gift
        // message.
        TestGame.SetRows(ExlDataMgr.Text,
            new object[] { "ID", 1005, "Text", "Lv {0}", "Priority", 0, "Color", 0 },
            new object[] { "ID", 1100, "Text", "level too low", "Priority", 2, "Color", 0 },
            new object[] { "ID", 1103, "Text", "wrong career", "Priority", 2, "Color", 0 },
            new object[] { "ID", 1105, "Text", "not here", "Priority", 2, "Color", 0 },
            new object[] { "ID", 9666, "Text", "Sell it?", "Priority", 0, "Color", 0 },
            new object[] { "ID", 309, "Text", "Open a slot for {0}?", "Priority", 0, "Color", 0 },
            new object[] { "ID", 5208, "Text", "{0}W", "Priority", 0, "Color", 0 },
            new object[] { "ID", 9141, "Text", "You got{0}", "Priority", 0, "Color", 0 },
            new object[] { "ID", 9142, "Text", "Gift", "Priority", 0, "Color", 0 });
        var server = new LoopbackServer();
        Game.ClientNetWork.SocketClose();
        Game.Instance.ClearLocalData_bw();
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        // The bag sizes set here are the totals the later asserts start from: "n/20" on the bag
        // label, a gem bag of 4 that grows to 6, and a main bag of 20 that grows to 21.
        server.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 9, role_name = "p", profession = 1, role_level = level, gold = gold, main_bag_size = 20, gem_bag_size = 4, lifestone_bag_size = 4 });
        // Checking role_id 9, and not just a non-null role, makes the wait end only once this
        // response has been handled.
        TestGame.RunUntil(() => Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_id == 9);
        return server;
    }

    /// <summary>
    /// Creates one item in main bag slot hole with an empty data string, then pumps frames until
    /// the item publican can find the id. If it never does, the ignored RunUntil result leaves null
    /// to return.
    /// </summary>
    static ClientItem SendNewItem(LoopbackServer server, long id, int index, int count, int hole)
    {
        var info = new StructItemInfo { item_index = index, count = count, data = string.Empty };
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { item_id = id, item_info = info, hole = hole });
        ClientItem item = null;
        TestGame.RunUntil(() => Game.ItemPublican.LocateItemData_bw(id, out item));
        return item;
    }

    /// <summary>The next frame the client sends with this action (frames of other jobs are skipped).</summary>
    static T ReadSent<T>(LoopbackServer server, int action)
    {
        // Reads at most 20 frames. Frames with other actions are dropped, so a test can ask for
        // the one it checks even when the client sent other requests first.
        for (int i = 0; i < 20; i++)
        {
            var (a, body) = server.Read();
            // The body is deserialized with protobuf-net as the type the caller names, so T must
            // match the action's message.
            if (a == action) return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(body));
        }
        throw new InvalidOperationException("no frame " + action);
    }

    /// <summary>The bag screen as its prefab holds it: the used/total label and one page of 16 cells (icon, count label).</summary>
    static PackagePageMgr_bw OpenBagScreen(out UILabel countNum, int pageIndex = 0)
    {
        var root = new GameObject("PackageUI");
        // The root stays inactive while children and components are added. Unity then delays the
        // components' Awake until SetActive(true), when the label, the cells and the page already
        // exist.
        root.SetActive(false);
        countNum = new GameObject("CountNum").AddComponent<UILabel>();
        countNum.gameObject.AddComponent<PackageCountNum_bw>();
        countNum.transform.parent = root.transform;
        var pageGO = new GameObject("Page0");
        pageGO.transform.parent = root.transform;
        // One page of cells. With 16 per page, cell c of page p shows slot p * 16 + c, so in the
        // slot-buying test page 1 cell 1 holds slot 17 and cell 4 is slot 20.
        AddCells(pageGO, PackagePageMgr_bw._MaxPageNum);
        var page = pageGO.AddComponent<PackagePageMgr_bw>();
        page._PageIndex = pageIndex;
        // The screen manager is added last, after the count label and the page it works with.
        root.AddComponent<PackageUIMgr_bw>();
        root.SetActive(true);
        return page;
    }

    static void AddCells(GameObject parent, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Names run Cell00, Cell01 and so on. Each cell gets an Icon child holding the image
            // component and a Count child holding the label that CountText reads.
            var cell = new GameObject("Cell" + i.ToString("00"));
            cell.transform.parent = parent.transform;
            new GameObject("Icon").transform.parent = cell.transform;
            new GameObject("Count").transform.parent = cell.transform;
            cell.transform.Find("Icon").gameObject.AddComponent<ItemImageInfoData_bw>();
            cell.transform.Find("Count").gameObject.AddComponent<UILabel>();
            // ItemPlus_bw is added only after both children exist under the cell.
            cell.AddComponent<ItemPlus_bw>();
        }
    }

    /// <summary>
    /// GetComponentsInChildren returns cells in hierarchy order, which here is creation order, so i
    /// is the cell number. On the role screen it is the equipment slot number.
    /// </summary>
    static ItemPlus_bw Cell(Component screen, int i) => screen.GetComponentsInChildren<ItemPlus_bw>()[i];
    static string CountText(ItemPlus_bw cell) => cell.transform.Find("Count").GetComponent<UILabel>().text;

    /// <summary>The tips button of one operation on an item, as the tips panel makes it for a &lt;Btn&gt;.</summary>
    static void ClickTipsButton(ClientItem item, Enum_Item_OperateCode code)
    {
        // Loads the same button prefab the tips panel uses, binds it to the item and the operation
        // code, clicks it once and destroys it. Whatever the click sends can then be read from the
        // server.
        var btn = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PrefabN/UI/Tips/InfoTipsBtn_bw"));
        btn.GetComponent<ToolTipsRespBtnClick_bw>().InitData_bw(btn, item, (int)code);
        btn.SendMessage("OnClick");
        UnityEngine.Object.DestroyImmediate(btn);
    }

    /// <summary>The actions the client sends up to and including the given one.</summary>
    static List<int> SentActionsUntil(LoopbackServer server, int action)
    {
        var sent = new List<int>();
        while (sent.Count < 20 && (sent.Count == 0 || sent[sent.Count - 1] != action)) sent.Add(server.Read().action);
        return sent;
    }

    static UIMessageBoxController OpenMessageBox() => (UIMessageBoxController)UnityEngine.Object.FindObjectOfType(typeof(UIMessageBoxController));

    /// <summary>
    /// Records the text id of every centre prompt shown. The caller must remove the returned
    /// handler, or it keeps recording in later tests.
    /// </summary>
    static List<int> WatchPrompts(out Game.DisplayPromptCenterDelegate handler)
    {
        var shown = new List<int>();
        handler = (id, txt, color) => shown.Add(id);
        Game.Instance.DisplayPromptCenterEvt += handler;
        return shown;
    }

    [Fact]
    public void BagScreenShowsWhatTheServerPutsInTheBag()
    {
        using var server = EnterGame();
        // The potion is in slot 2 before the screen exists, so the screen must fill its cells from
        // bag data already held when it opens.
        SendNewItem(server, 100, Potion, 3, 2);
        var page = OpenBagScreen(out var countNum);
        Assert.Equal(100, Cell(page, 2).GetItem_bw()._ItemID);
        Assert.Equal("3", CountText(Cell(page, 2)));

        var sword = SendNewItem(server, 101, Sword, 1, 4);
        Assert.Same(sword, Cell(page, 4).GetItem_bw());
        // The sword, created with a count of 1, shows an empty count label where the potion showed
        // "3".
        Assert.Equal(string.Empty, CountText(Cell(page, 4)));
        Assert.Contains("2/20", countNum.text);

        // For a count update, key is the item id and value is the new count.
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new StructKeyValue { key = 100, value = 8 });
        Assert.True(TestGame.RunUntil(() => CountText(Cell(page, 2)) == "8"));

        // For a slot set, key is the item id and value is the new slot. The item must leave slot 2
        // both on the screen and in the stock data.
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new StructKeyValue { key = 100, value = 7 });
        Assert.True(TestGame.RunUntil(() => Cell(page, 7).GetItem_bw() != null));
        Assert.Null(Cell(page, 2).GetItem_bw());
        Assert.Null(Game.StockTake.GetItemBySlotID_bw(2));

        // A destroy names only the item id. The used count falls from 2 to 1.
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP, new StructLong { value = 101 });
        Assert.True(TestGame.RunUntil(() => Cell(page, 4).GetItem_bw() == null));
        Assert.Contains("1/20", countNum.text);
        // LastException holds an exception thrown during a frame, so a failure inside a message
        // handler fails the test here.
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
    }

    [Fact]
    public void ClickingABagCellShowsTheItemTips()
    {
        using var server = EnterGame();
        var ore = SendNewItem(server, 100, Ore, 4, 0);
        var page = OpenBagScreen(out _);
        ClientItemSeed shown = null;
        // The handler is removed right after the click, so the tips event must be raised while the
        // click is handled.
        Game.ItemTipsDelegate handler = (parent, item, pos, offset) => shown = item;
        Game.Instance.ItemTipsEvt += handler;

        Cell(page, 0).SendMessage("OnClick");
        Game.Instance.ItemTipsEvt -= handler;

        Assert.Same(ore, shown);
        var doc = new System.Xml.XmlDocument();
        // The tips are XML. Its Lable elements carry the name, the level line formatted by text
        // 1005 and the item text, in that order.
        doc.LoadXml(shown.BuildItemToolTips_bw());
        var lines = doc.DocumentElement.SelectNodes("Lable").Cast<System.Xml.XmlElement>().ToList();
        Assert.Equal(new[] { "Ore", "Lv 12", "Shiny{lf}ore" }, lines.Select(l => l.GetAttribute("content")));
        Assert.Equal("0", lines[1].GetAttribute("g"));   // red: the role is under the use level
        // These tips, opened from a bag cell for the ore, carry no buttons.
        Assert.Empty(doc.DocumentElement.SelectNodes("Btns/Btn"));
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
    }

    [Fact]
    public void TheBagsTipsPanelShowsTheItemAndItsButtonsWhichUseIt()
    {
        using var server = EnterGame();
        var potion = SendNewItem(server, 100, Potion, 3, 0);
        var uiRoot = new GameObject("UI Root (2D)");   // the town's main screen, which shows the tips
        TestGame.HallUI(uiRoot);
        var page = OpenBagScreen(out _);
        // One frame lets the hall screen and the bag screen start before the click.
        PlayerLoop.RunFrame();

        Cell(page, 0).SendMessage("OnClick");
        var tips = Assert.Single(Cell(page, 0).GetComponentsInChildren<ToolTipsMgr_bw>());   // the loaded copy it clones stays hidden
        Assert.Contains("Potion", tips.GetComponentsInChildren<UILabel>().Select(l => l.text));
        var buttons = tips.GetComponentsInChildren<ToolTipsRespBtnClick_bw>();
        // Splitting on "<Btn " gives one more piece than there are buttons. Two buttons give three
        // pieces, so the panel must hold 3 - 1 = 2 buttons.
        Assert.Equal(potion.BuildItemToolTips_bw().Split("<Btn ").Length - 1, buttons.Length);
        // Each tips button is named InfoTipsBtn_bw followed by its operation code, so the Use
        // button is found by name.
        buttons.First(b => b.name == "InfoTipsBtn_bw" + (int)Enum_Item_OperateCode.Operate_Code_Use).SendMessage("OnClick");
        Assert.Equal(100, ReadSent<C2SStructUseItem>(server, C2S_ActionEnumEnum.C2S_ITEM_USE).item_id);
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
        UnityEngine.Object.DestroyImmediate(uiRoot);
    }

    [Fact]
    public void UsingAnItemFromItsTipsAsksTheServerAndTheBagCountFalls()
    {
        using var server = EnterGame();
        var potion = SendNewItem(server, 100, Potion, 3, 1);
        var page = OpenBagScreen(out _);

        ClickTipsButton(potion, Enum_Item_OperateCode.Operate_Code_Use);
        var use = ReadSent<C2SStructUseItem>(server, C2S_ActionEnumEnum.C2S_ITEM_USE);
        Assert.Equal(100, use.item_id);
        // Using an item without a target sends target_id -1.
        Assert.Equal(-1, use.target_id);

        // The count falls only when the server sends the new count, 2. The client's use request
        // does not change it.
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new StructKeyValue { key = 100, value = 2 });
        Assert.True(TestGame.RunUntil(() => CountText(Cell(page, 1)) == "2"));
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
    }

    [Theory]
    [InlineData(Enum_Item_OperateCode.Operate_Code_Use, 0)]
    [InlineData(Enum_Item_OperateCode.Operate_Code_AllOpen, 1)]
    public void OpeningOneOrAllOfAStackTellsTheServerWhich(Enum_Item_OperateCode code, int batch)
    {
        using var server = EnterGame();
        var potion = SendNewItem(server, 100, Potion, 5, 0);

        // OnUseItem_bw returns true here because the potion's row lets the role use it. Use sends
        // is_batch 0 and AllOpen sends 1 for the same stack.
        Assert.True(ItemApplication.OnUseItem_bw(potion, (int)code));
        Assert.Equal(batch, ReadSent<C2SStructUseItem>(server, C2S_ActionEnumEnum.C2S_ITEM_USE).is_batch);
    }

    [Fact]
    public void TheBagScreenListsWhatAnOpenedGiftGave()
    {
        using var server = EnterGame();
        var page = OpenBagScreen(out _);
        var gift = new S2CStructItemCount();
        // Two kinds of item in one gift. The message lists them in the order sent.
        gift.itemCounts.Add(new StructItemCount { item_id = Potion, count = 2 });
        gift.itemCounts.Add(new StructItemCount { item_id = Ore, count = 5 });

        server.Send(S2C_ActionEnumEnum.S2C_ITEM_GIFT_COUNT_RESP, gift);
        Assert.True(TestGame.RunUntil(() => OpenMessageBox() != null));
        // Text 9141's {0} is filled with ", Name*count" for each item, giving the message checked
        // here.
        Assert.Equal("You got, Potion*2, Ore*5", OpenMessageBox().Message);
        OpenMessageBox().m_OkBtn.SendMessage("OnClick");
        // The box is gone only after a frame passes following the OK click.
        PlayerLoop.RunFrame();
        Assert.Null(OpenMessageBox());
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
    }

    [Theory]
    [InlineData(50, -1, 0, 1100)]          // role level 10 is under the item's use level
    [InlineData(0, 1 << 3, 0, 1103)]       // another profession's item
    [InlineData(0, -1, 1, 1105)]           // town-only item out of town
    public void AnItemTheRoleMayNotUseIsNotSentAndSaysWhy(int useLevel, int useRole, int range, int text)
    {
        using var server = EnterGame(scroll: new object[] { "ID", Scroll, "Name", "Scroll", "Class", 50, "Group", 2, "UseLevel_1", useLevel, "UseRole_1", useRole, "UsaRange", range });
        var saved = Game.Instance.CurStatus;
        // GC_Pve1 is a status other than the town, which makes the town-only scroll fail. The
        // saved status is put back before any assert can throw.
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Pve1;
        var scroll = SendNewItem(server, 100, Scroll, 1, 0);
        // The potion is used after the scroll. Exactly one prompt, and a first use frame for item
        // 101, show that the scroll was refused and sent nothing while a usable item still goes
        // through.
        var potion = SendNewItem(server, 101, Potion, 1, 1);
        var shown = WatchPrompts(out var handler);

        bool used = ItemApplication.OnUseItem_bw(scroll, (int)Enum_Item_OperateCode.Operate_Code_Use);
        ItemApplication.OnUseItem_bw(potion, (int)Enum_Item_OperateCode.Operate_Code_Use);
        Game.Instance.DisplayPromptCenterEvt -= handler;
        Game.Instance.CurStatus = saved;

        Assert.False(used);
        Assert.Equal(new[] { text }, shown);
        Assert.Equal(101, ReadSent<C2SStructUseItem>(server, C2S_ActionEnumEnum.C2S_ITEM_USE).item_id);
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ATownOnlyItemIsUsedInTown()
    {
        // UseRole_1 1 << 1 matches the role's profession 1, and UsaRange 1 marks a town-only item.
        using var server = EnterGame(scroll: new object[] { "ID", Scroll, "Name", "Scroll", "Class", 50, "Group", 2, "UseLevel_1", 0, "UseRole_1", 1 << 1, "UsaRange", 1 });
        var saved = Game.Instance.CurStatus;
        // In GC_GameCity the town-only scroll passes the range check that failed in the theory
        // above.
        Game.Instance.CurStatus = GameClientStatus_bw.GC_GameCity;
        var scroll = SendNewItem(server, 100, Scroll, 1, 0);

        bool used = ItemApplication.OnUseItem_bw(scroll, (int)Enum_Item_OperateCode.Operate_Code_Use);
        Game.Instance.CurStatus = saved;

        Assert.True(used);
        Assert.Equal(100, ReadSent<C2SStructUseItem>(server, C2S_ActionEnumEnum.C2S_ITEM_USE).item_id);
    }

    [Fact]
    public void SellingAnItemAsksFirstThenTheServerTakesItAndPays()
    {
        using var server = EnterGame(gold: 500);
        var potion = SendNewItem(server, 100, Potion, 3, 6);
        // The bar shows the 500 gold from the enter-game response before any money message.
        var money = OpenMoneyBar(out var root);
        Assert.Equal("500", money.text);

        ClickTipsButton(potion, Enum_Item_OperateCode.Operate_Code_Sale);
        var box = (UIMessageBoxController)UnityEngine.Object.FindObjectOfType(typeof(UIMessageBoxController));
        Assert.Equal("Sell it?", box.Message);
        // Nothing is sent until OK is clicked on the text 9666 question. The request then carries
        // the item id and its slot, 6.
        box.m_OkBtn.SendMessage("OnClick");
        var sell = ReadSent<C2SStructItemSell>(server, C2S_ActionEnumEnum.C2S_ITEM_SELL);
        Assert.Equal(100, sell.item_id);
        Assert.Equal(6, sell.hole);

        server.Send(S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP, new StructLong { value = 100 });
        // The server sends the new total, not a gain. The expected "521" means a sold price of 21
        // for the stack of 3, which matches the row's Sale_1 of 7 per potion.
        server.Send(S2C_ActionEnumEnum.S2C_MONEY_RESP, new StructLong { value = 500 + potion.GetItemSoldPrice_bw() });
        Assert.True(TestGame.RunUntil(() => money.text == "521"));
        // The slot and the item lookup must both be empty after the destroy.
        Assert.Null(Game.StockTake.GetItemBySlotID_bw(6));
        Assert.False(Game.ItemPublican.LocateItemData_bw(100, out _));
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(root);
    }

    [Theory]
    [InlineData(99999, "99999")]
    [InlineData(150000, "15W")]   // from 100000 on the bar counts in ten-thousands
    public void TheMoneyBarShowsTheGoldTheServerSends(long gold, string shown)
    {
        using var server = EnterGame();
        var money = OpenMoneyBar(out var root);

        server.Send(S2C_ActionEnumEnum.S2C_MONEY_RESP, new StructLong { value = gold });
        Assert.True(TestGame.RunUntil(() => money.text == shown));
        // The money message updates the role's gold as well as the label.
        Assert.Equal(gold, Game.ClientRoleInfo.gold);
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(root);
    }

    /// <summary>The town's role bar: money, diamonds, tickets and stamina.</summary>
    static UILabel OpenMoneyBar(out GameObject root)
    {
        // Built inactive for the same reason as the bag screen: the bar's fields are set before
        // its components start.
        root = new GameObject("CityRoleInfo");
        root.SetActive(false);
        var bar = root.AddComponent<CityRoleInfo_bw>();
        // Each money widget is a Gold component over a child UILabel. The money widget's label is
        // the one returned.
        Gold Widget(string name)
        {
            var go = new GameObject(name);
            go.transform.parent = bar.transform;
            new GameObject("Label").AddComponent<UILabel>().transform.parent = go.transform;
            return go.AddComponent<Gold>();
        }
        bar._MoneyWidget = Widget("Money");
        bar._DymondWidget = Widget("Diamond");
        bar._TicketWidget = Widget("Ticket");
        // Stamina is a plain label under the bar.
        bar._StaminaLabel = new GameObject("Stamina").AddComponent<UILabel>();
        bar._StaminaLabel.transform.parent = bar.transform;
        root.SetActive(true);
        return bar._MoneyWidget.GetComponentInChildren<UILabel>();
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void OnlyItemsTheTableLetsGoOfOfferSellAndDiscard(int forbidden, bool offered)
    {
        using var server = EnterGame();
        // Replaces the Potion row after entering the game with Destroy and Sold both set to
        // forbidden. The item is created afterwards, so it reads the new row.
        TestGame.SetRows(ExlDataMgr.Item, new object[] { "ID", Potion, "Name", "Potion", "Class", 50, "Group", 2, "Destroy", forbidden, "Sold", forbidden, "UseRole_1", -1 });
        var potion = SendNewItem(server, 100, Potion, 1, 0);

        Assert.Equal(offered, ItemApplication.CheckFitItemOperateCode_bw(potion, (int)Enum_Item_OperateCode.Operate_Code_Sale));
        Assert.Equal(offered, ItemApplication.CheckFitItemOperateCode_bw(potion, (int)Enum_Item_OperateCode.Operate_Code_Desert));
        // DeleteItem_bw returns false and sends nothing when the row forbids discard. A frame is
        // read only when one is expected, because reading after a refusal would find no destroy
        // frame.
        Assert.Equal(offered, ItemApplication.DeleteItem_bw(potion));
        if (offered) Assert.Equal(100, ReadSent<StructLong>(server, C2S_ActionEnumEnum.C2S_ITEM_DESTROY).value);
    }

    [Fact]
    public void DiscardingAnItemAsksTheServerWhichTakesItFromTheBag()
    {
        using var server = EnterGame();
        var potion = SendNewItem(server, 100, Potion, 3, 5);
        var page = OpenBagScreen(out var countNum);

        // Discarding goes through OnUseItem_bw with the Desert code and sends a destroy request
        // with the item id.
        Assert.True(ItemApplication.OnUseItem_bw(potion, (int)Enum_Item_OperateCode.Operate_Code_Desert));
        Assert.Equal(100, ReadSent<StructLong>(server, C2S_ActionEnumEnum.C2S_ITEM_DESTROY).value);
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP, new StructLong { value = 100 });

        // The cell clears and the count falls to 0/20 only after the server's destroy arrives.
        Assert.True(TestGame.RunUntil(() => Cell(page, 5).GetItem_bw() == null));
        Assert.Contains("0/20", countNum.text);
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
    }

    /// <summary>The role screen: 9 equipment cells (weapon first), 9 craft cells and the role's labels.</summary>
    static RoleEquipInfo_Mgr OpenRoleScreen()
    {
        var root = new GameObject("RoleEquip");
        root.SetActive(false);
        // One cell per equipment slot, so cell number and slot number are the same.
        AddCells(root, ExlField_GameEquipSlot.MAX);
        var mgr = root.AddComponent<RoleEquipInfo_Mgr>();
        // The craft cells are not parented under the root, so a test must destroy them on their
        // own, as the equip test does.
        mgr._CraftCells = Enumerable.Range(0, ExlField_GameEquipSlot.MAX).Select(i => new GameObject("Craft" + i).AddComponent<EquipDeCraftCellMgr_bw>()).ToArray();
        UILabel Label(string name) { var l = new GameObject(name).AddComponent<UILabel>(); l.transform.parent = root.transform; return l; }
        mgr._LevelLable = Label("Level");
        mgr._RoleNameLable = Label("Name");
        // The name label gets a font before the screen is activated.
        mgr._RoleNameLable.font = new GameObject("Font").AddComponent<UIFont>();
        mgr._petLabel = Label("Pet");
        mgr._ganeLabel = Label("Guild");
        mgr._keyNum = Label("Key");
        mgr._fight = Label("Fight");
        root.SetActive(true);
        // One frame lets the role screen start before the test uses it.
        PlayerLoop.RunFrame();
        return mgr;
    }

    [Fact]
    public void EquippingAndTakingOffASwordMovesItBetweenBagAndRoleScreen()
    {
        using var server = EnterGame();
        var sword = SendNewItem(server, 100, Sword, 1, 3);
        var page = OpenBagScreen(out _);
        var role = OpenRoleScreen();
        // The slot id of the weapon cell in the equipment bag. Sending it as an item's slot puts
        // the item there.
        int weaponSlot = StockTakeRule_bw.GainSlotIDInBag_bw(EquipBag, ExlField_GameEquipSlot.WEAPON);

        ClickTipsButton(sword, Enum_Item_OperateCode.Operate_Code_Equip);
        Assert.Equal(100, ReadSent<C2SStructUseItem>(server, C2S_ActionEnumEnum.C2S_ITEM_USE).item_id);
        // Equipping shows on the role screen only after the server sets the item's slot to the
        // weapon slot. The same item object then leaves bag cell 3.
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new StructKeyValue { key = 100, value = weaponSlot });
        Assert.True(TestGame.RunUntil(() => Cell(role, ExlField_GameEquipSlot.WEAPON).GetItem_bw() == sword));
        Assert.Null(Cell(page, 3).GetItem_bw());
        // The equipped item is found by its table id, Sword.
        Assert.Same(sword, Game.StockTake.FindEquipInContainer_bw(Sword));

        ClickTipsButton(sword, Enum_Item_OperateCode.Operate_Code_UnEquip);
        var off = ReadSent<C2SStructItemMove>(server, C2S_ActionEnumEnum.C2S_ITEM_PUT_OFF_EQUIP);
        Assert.Equal(100, off.item_id);
        // Taking off without a chosen slot sends target_hole -1. The server then picks the slot,
        // here main bag slot 0.
        Assert.Equal(-1, off.target_hole);
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new StructKeyValue { key = 100, value = 0 });
        Assert.True(TestGame.RunUntil(() => Cell(page, 0).GetItem_bw() == sword));
        Assert.Null(Cell(role, ExlField_GameEquipSlot.WEAPON).GetItem_bw());
        Assert.Null(PlayerLoop.LastException);
        // Craft cells first, since destroying the role root does not reach them.
        foreach (var c in role._CraftCells) UnityEngine.Object.DestroyImmediate(c.gameObject);
        UnityEngine.Object.DestroyImmediate(role.gameObject);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
    }

    [Fact]
    public void TheEquipTipsOfferTakingOffAndTheBagTipsOfferEquipping()
    {
        using var server = EnterGame();
        var sword = SendNewItem(server, 100, Sword, 1, 0);
        // Joins the id attributes of the tips buttons in order, for example "12" for one button or
        // "12,15" for two.
        string BtnIds() => string.Join(",", System.Text.RegularExpressions.Regex.Matches(sword.BuildItemToolTips_bw(), "id=\"(\\d+)\"").Select(m => m.Groups[1].Value));

        Assert.Equal(((int)Enum_Item_OperateCode.Operate_Code_Equip).ToString(), BtnIds());   // not sold: no Sale button
        // Moves the sword to position 0 of the equipment bag. The wait uses the slot id because
        // the sword started at slot 0, where _SlotID was already 0.
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new StructKeyValue { key = 100, value = StockTakeRule_bw.GainSlotIDInBag_bw(EquipBag, 0) });
        Assert.True(TestGame.RunUntil(() => sword._SlotID != 0));
        // Once equipped, the tips offer only taking off, in place of equipping.
        Assert.Equal(((int)Enum_Item_OperateCode.Operate_Code_UnEquip).ToString(), BtnIds());
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void BuyingALockedSlotAsksTheServerWhichEnlargesTheBag()
    {
        using var server = EnterGame();
        // Slot 17 is on the second page, so the screen opens at page index 1, where it is cell 1.
        var item = SendNewItem(server, 100, Potion, 2, 17);
        var page = OpenBagScreen(out var countNum, pageIndex: 1);
        Assert.Same(item, Cell(page, 1).GetItem_bw());
        Assert.Contains("1/20", countNum.text);

        Cell(page, 4).SendMessage("OnClick");   // slot 20: past the bag's 20 slots
        var box = OpenMessageBox();
        // Text 309 is filled with the slot's price, which these tables make 0.
        Assert.Equal("Open a slot for 0?", box.Message);
        box.m_OkBtn.SendMessage("OnClick");
        // The request asks for one more slot. The bag does not grow until the server answers.
        Assert.Equal(1, ReadSent<StructInt>(server, C2S_ActionEnumEnum.C2S_ADD_MAIN_BAG_SIZE).value);

        // The server sends the new size, 21, not an increase. Capacity, the role's main_bag_size
        // and the label all follow it.
        server.Send(S2C_ActionEnumEnum.S2C_ADD_MAIN_BAG_SIZE_RESP, new StructInt { value = 21 });
        Assert.True(TestGame.RunUntil(() => Game.StockTake.GetPlayerBag_bw().GetCapacity_bw() == 21));
        Assert.Equal(21, Game.ClientRoleInfo.main_bag_size);
        Assert.Contains("1/21", countNum.text);
        // Slot 20 now lies inside the bag, so clicking it opens no question box.
        Cell(page, 4).SendMessage("OnClick");   // open now: no question
        Assert.Null(OpenMessageBox());
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(page.transform.parent.gameObject);
    }

    [Fact]
    public void ServerEnlargesTheGemBag()
    {
        using var server = EnterGame();
        bool told = false;
        Game.ChangeJewelPackageSizeDelegate handler = () => told = true;
        Game.Instance.ChangeJewelPackageSizeEvt += handler;

        // The value is the new gem bag size, set from 4 to 6. The main bag must keep its 20.
        server.Send(S2C_ActionEnumEnum.S2C_ADD_GEM_BAG_SIZE_RESP, new StructInt { value = 6 });
        // The wait ends when the size-change event fires, and the handler is removed before the
        // asserts.
        TestGame.RunUntil(() => told);
        Game.Instance.ChangeJewelPackageSizeEvt -= handler;

        Assert.Equal(6, Game.StockTake.GetPlayerJewelBag_bw().GetCapacity_bw());
        Assert.Equal(6, Game.ClientRoleInfo.gem_bag_size);
        Assert.Equal(20, Game.StockTake.GetPlayerBag_bw().GetCapacity_bw());
        Assert.Null(PlayerLoop.LastException);
    }

    [Theory]
    [InlineData(Potion, 3, true)]      // a gap before the last item
    [InlineData(Sword, 1, true)]       // out of item order
    [InlineData(Potion, 1, false)]     // already tidy
    public void TheArrangeButtonTidiesOnlyAnUntidyBag(int first, int secondSlot, bool tidies)
    {
        using var server = EnterGame();
        // The first item sits in slot 0. The second sits at secondSlot and is whichever of Potion
        // and Sword the first is not.
        SendNewItem(server, 100, first, 1, 0);
        SendNewItem(server, 101, first == Potion ? Sword : Potion, 1, secondSlot);
        var button = new GameObject("ResortBtn").AddComponent<PackageResortBtn_bw>();

        button.SendMessage("OnClick");
        // Nothing in the test reads a tidy request directly. Sending this later request ends
        // SentActionsUntil at its frame, so a click that sent nothing still finishes the read.
        GameSendMsg.MainBagExtension_bw();   // a later request marks the end of what the click sent
        var sent = SentActionsUntil(server, C2S_ActionEnumEnum.C2S_ADD_MAIN_BAG_SIZE);

        Assert.Equal(tidies, sent.Contains(C2S_ActionEnumEnum.C2S_BAG_TIDY));
        Assert.Null(PlayerLoop.LastException);
        UnityEngine.Object.DestroyImmediate(button.gameObject);
    }

    [Fact]
    public void StrengtheningDataFromTheServerShowsInTheTips()
    {
        using var server = EnterGame();
        var sword = SendNewItem(server, 100, Sword, 1, 0);
        ClientItem changed = null;
        Game.ChangeItemDataDelegate handler = item => changed = item;
        Game.Instance.ChangeItemDataEvt += handler;

        // The item's data string carries the strengthen level, here 3. The change event passes the
        // same client item object.
        server.Send(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP, new S2CStructItemData { item_id = 100, data = "sl=3#" });
        TestGame.RunUntil(() => changed != null);
        Game.Instance.ChangeItemDataEvt -= handler;

        Assert.Same(sword, changed);
        Assert.Equal(3, sword.Mutable.StrLevel);
        // The tips show the level as a yellow "Lv.3" in the label's color markup.
        Assert.Contains("content=\"[ffff00]Lv.3[-]\"", sword.BuildItemToolTips_bw());
        Assert.Null(PlayerLoop.LastException);
    }

    [Fact]
    public void ServerSetsTheStrengthenCooldownWhichRunsDownInPlay()
    {
        using var server = EnterGame();
        var saved = Game.Instance.CurStatus;
        // The status is set to the town while the cooldown runs, then restored.
        Game.Instance.CurStatus = GameClientStatus_bw.GC_GameCity;

        // The test expects this string to forbid the strengthen cooldown with a full value of 300
        // and to leave the skill level-up cooldown unforbidden.
        server.Send(S2C_ActionEnumEnum.S2C_CD_RESP, new StructString { value = "0;120,1,0,300;60,0,0" });
        Assert.True(TestGame.RunUntil(() => Game.SysCDMgr.GetWaterCup(SystemCD2.equip_str) != null));
        var strengthen = Game.SysCDMgr.GetWaterCup(SystemCD2.equip_str);
        Assert.True(strengthen.Forbid);
        Assert.Equal(300, strengthen.GetFullML());
        Assert.False(Game.SysCDMgr.GetWaterCup(SystemCD2.skill_lv_up).Forbid);
        double before = strengthen.NowML;
        // Five frames of play must lower the remaining value below the one read before them.
        PlayerLoop.Run(5);
        Game.Instance.CurStatus = saved;

        Assert.True(strengthen.NowML < before);
        Assert.Null(PlayerLoop.LastException);
    }
}
