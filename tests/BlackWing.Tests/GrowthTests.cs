/*
 * Drives the game's equipment-growth features end to end through a loopback server. The
 * constructor seeds the game's data tables, hooks the prompt event and connects the client socket
 * to the server. Each test then builds or opens a screen, presses a button or applies an item
 * operation, and decodes with protobuf the frame the client sent. Where the test goes on, it
 * pushes a server reply and waits until the screen or item state shows it. Three lists are shared:
 * every item Give creates, every root object Root creates and every prompt-centre text id. Dispose
 * empties and deletes those items, destroys the roots and restores the role info and the current
 * rune weapon.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// Growing equipment, each job from the screen's button to the message sent, the server's reply and the screen:
/// gems (fill, open a hole, put off, combine, the gem bag), crafting and strengthening weapons, runes (embed,
/// refine, activate, unload) and god powers (alchemy furnaces, angel bless: equip, drag, merge).
/// </summary>
public class GrowthTests : IDisposable
{
    /// <summary>
    /// Ids used both as table row keys and as item_index values, so one id ties an item row to its
    /// equip, stone, make or power row. For example, Rune is also the Devil row key and the
    /// glyphsId that Hole puts in every rune hole.
    /// </summary>
    const int Gun = 91001, Gun2 = 91002, Gem = 95001, Gem2 = 95002, Blueprint = 93001, Iron = 93002, Recipe = 93003, Rune = 96001, Power = 97001, Power2 = 97002;
    /// <summary>
    /// Role info in place before the test; the constructor replaces Game.ClientRoleInfo with a
    /// level 30 role and Dispose puts this one back.
    /// </summary>
    readonly StructRoleInfo _role;
    /// <summary>
    /// Baseline for AssertNoNewException, which compares by reference, so only an exception raised
    /// after this point fails a test.
    /// </summary>
    readonly Exception _lastException;   // null unless another test left one
    /// <summary>
    /// In-process server the client socket connects to; tests read the client's frames with Read
    /// and push replies with Send.
    /// </summary>
    readonly LoopbackServer _server;
    /// <summary>
    /// Roots made by Root; Dispose destroys each immediately, and Unity destroys their children
    /// with them.
    /// </summary>
    readonly List<GameObject> _objects = new List<GameObject>();
    /// <summary>
    /// Ids of all items made by Give, so Dispose can take each out of its bag slot and delete it.
    /// </summary>
    readonly List<long> _items = new List<long>();

    public GrowthTests()
    {
        // Started before the role and last exception are read, so the saved values are the started
        // game's.
        TestGame.Start();
        _role = Game.ClientRoleInfo;
        _lastException = PlayerLoop.LastException;
        // The ItemIcon names here (gun, ruby, rune, ...) are what Icon(cell) is compared with
        // later, and the Name values are what labels and message boxes are checked for.
        TestGame.SetRows(ExlDataMgr.Item,
            new object[] { "ID", Gun, "Name", "Gun", "Class", 20, "ItemIcon", "gun", "Group", 1 },
            new object[] { "ID", Gem, "Name", "Ruby", "Class", 507, "ItemIcon", "ruby", "Group", 99 },
            new object[] { "ID", Gem2, "Name", "Ruby2", "Class", 507, "ItemIcon", "ruby2", "Group", 99 },
            new object[] { "ID", Gun2, "Name", "Gun2", "Class", 20, "ItemIcon", "gun2", "Group", 1 },
            new object[] { "ID", Blueprint, "Name", "Plan", "Class", 40, "ItemIcon", "plan", "Group", 1 },
            new object[] { "ID", Recipe, "Name", "Recipe", "Class", 41, "ItemIcon", "recipe", "Group", 1 },
            new object[] { "ID", Iron, "Name", "Iron", "Class", 1, "ItemIcon", "iron", "Group", 99 },
            new object[] { "ID", Rune, "Name", "Rune", "Class", 508, "ItemIcon", "rune", "ItemLv", 4, "Group", 1 },
            new object[] { "ID", Power, "Name", "Might", "Class", 300, "ItemIcon", "might", "ItemLv", 3, "Group", 1 },
            new object[] { "ID", Power2, "Name", "Grace", "Class", 300, "ItemIcon", "grace", "ItemLv", 3, "Group", 1 });
        // One Devil row keyed by the rune's id.
        TestGame.SetRows(ExlDataMgr.Devil, new object[] { "ID", Rune, "Name", 1 });
        // God power rows; "Might" is the name the role cell's label shows after the equip reply.
        TestGame.SetRows(ExlDataMgr.GoldPower,
            new object[] { "ID", Power, "Name", "Might", "UpGrade", 100, "PlaySpeed", 5, "GoldIcon", "might", "SpecialEffects", "fx", "Color", 1, "Buff_1", -1, "Buff_2", -1, "Buff_3", -1 },
            new object[] { "ID", Power2, "Name", "Grace", "UpGrade", 100, "PlaySpeed", 5, "GoldIcon", "grace", "SpecialEffects", "fx", "Color", 1, "Buff_1", -1, "Buff_2", -1, "Buff_3", -1 });
        // Two furnaces; Furnace1's name and lit1 icon and Furnace2's dark2 icon are what the
        // alchemy buttons are checked to show.
        TestGame.SetRows(ExlDataMgr.Gold,
            new object[] { "ID", 1, "Name", "Furnace1", "LightIcon", "lit1", "DarkIcon", "dark1", "CostMoney", 100 },
            new object[] { "ID", 2, "Name", "Furnace2", "LightIcon", "lit2", "DarkIcon", "dark2", "CostMoney", 200 });
        TestGame.SetRows(ExlDataMgr.GameEquip, new object[] { "ID", Gun, "PartType", 1 }, new object[] { "ID", Gun2, "PartType", 1 });
        // The blueprint turns Gun into Gun2 for 2 Iron; every other material column is zero. Tests
        // give 2 Iron to see "2/2" and 1 Iron for the refused craft.
        TestGame.SetRows(ExlDataMgr.EquipMake, new object[] { "ID", Blueprint, "EquipBefore", Gun, "EquipAfter", Gun2,
            "Item_1", Iron, "Num_1", 2, "Item_2", 0, "Num_2", 0, "Item_3", 0, "Num_3", 0, "Item_4", 0, "Num_4", 0, "Item_5", 0, "Num_5", 0, "Item_6", 0, "Num_6", 0 });
        // Runs only after the EquipMake row exists, so it is built with the blueprint in the
        // table.
        ExlDataMgr.EquipDeCraftFinder.Init();
        // The recipe composes Gun2 from 1 Iron; its "Melt it" text is read back from the material
        // row's _attr label.
        TestGame.SetRows(ExlDataMgr.ItemMake, new object[] { "ID", Recipe, "ComposeItem", Gun2, "Item_1", Iron, "Num_1", 1, "Text_1", "Melt it",
            "Item_2", 0, "Item_3", 0, "Item_4", 0, "Item_5", 0, "Item_6", 0 });
        Game.StockTake.SetPlayerBagSize_bw(20);
        // Gem2 is level 2 with FatherId Gem: the compose test expects three Gem to propose Gem2,
        // while three Gem2 have nothing above them.
        TestGame.SetRows(ExlDataMgr.Stone,
            new object[] { "ID", Gem, "StoneLv", 1, "FatherId", 0, "Buff_1", -1, "Buff_2", -1, "Buff_3", -1 },
            new object[] { "ID", Gem2, "StoneLv", 2, "FatherId", Gem, "Buff_1", -1, "Buff_2", -1, "Buff_3", -1 });
        // Format rows are checked after formatting. For example, "Lv.{0}" with level 5 gives the
        // "Lv.5" inside "[ffff00]Lv.5[-]", and "Stones {0}" with 4 gives "Stones 4". Rows made by
        // Prompt matter only as the ids OnPrompt collects.
        TestGame.SetRows(ExlDataMgr.Text,
            new object[] { "ID", (int)GCGameText_bw.GC_Text_1005, "Text", "Lv.{0}" },
            new object[] { "ID", (int)GCGameText_bw.GC_Text_8002, "Text", "Open for {0}?" },
            Prompt(GCGameText_bw.GC_Text_1104), Prompt(GCGameText_bw.GC_Text_8004),
            Prompt(GCGameText_bw.GC_Text_8021), Prompt(GCGameText_bw.GC_Text_8022),
            Prompt(GCGameText_bw.GC_Text_8018), Prompt(GCGameText_bw.GC_Text_8020), Prompt(GCGameText_bw.GC_Text_305),
            new object[] { "ID", (int)GCGameText_bw.GC_Text_8008, "Text", "Stones {0}" },
            new object[] { "ID", (int)GCGameText_bw.GC_Text_8011, "Text", "Free {0}" },
            new object[] { "ID", (int)GCGameText_bw.GC_Text_8013, "Text", "Inactive" },
            new object[] { "ID", (int)GCGameText_bw.GC_Text_8014, "Text", "Suit" },
            new object[] { "ID", (int)GCGameText_bw.GC_Text_8015, "Text", "Activate for {0}?" },
            new object[] { "ID", 5422, "Text", " into " }, new object[] { "ID", 5423, "Text", "+{0}" },
            new object[] { "ID", 5424, "Text", "{0}" }, new object[] { "ID", 5318, "Text", "Lv{0}" },
            new object[] { "ID", 4200, "Text", "You made" }, new object[] { "ID", 9206, "Text", "Make" });
        // glyphs_stone 4 is the number the rune screen's stone label shows. Level 30 is the role
        // level the level-cap test's +59 limit rests on.
        Game.ClientRoleInfo = new StructRoleInfo { role_level = 30, glyphs_open_size = 6, glyphs_stone = 4 };
        // Subscribed before any test action, so every prompt raised during the test lands in
        // _prompts.
        Game.Instance.DisplayPromptCenterEvt += OnPrompt;
        _server = new LoopbackServer();
        // The client connects to the loopback port; from here on every frame the client sends can
        // be read from _server.
        Game.ClientNetWork.SocketConnect("127.0.0.1", _server.Port, null);
    }

    public void Dispose()
    {
        // Teardown runs in reverse of setup: the prompt hook comes off first, and the socket is
        // closed before the server it talks to is disposed.
        Game.Instance.DisplayPromptCenterEvt -= OnPrompt;
        Game.ClientRoleInfo = _role;
        // A rune weapon chosen by one test must not carry into the next; the refused-embed case
        // with no weapon chosen depends on this.
        Game.RuneMgr.CurEqipID = -1;
        Game.ClientNetWork.SocketClose();
        _server.Dispose();
        foreach (long id in _items)
        {
            ClientItem item;
            // Items already gone from the item store are skipped, such as the god power the drag
            // test has the server destroy.
            if (!Game.ItemPublican.LocateItemData_bw(id, out item)) continue;
            // An item still in a bag slot has that slot set to null before the item itself is
            // deleted.
            if (item._SlotID != ClientContainerObj_bw.INVAILD_SLOT) Game.StockTake.AddNewItem_bw(item._SlotID, null);
            Game.ItemPublican.DelItem_bw(id);
        }
        foreach (var go in _objects) UnityEngine.Object.DestroyImmediate(go);
    }

    // ---- helpers ----

    readonly List<int> _prompts = new List<int>();
    /// <summary>
    /// Only the text id is kept; tests use Assert.Single on the list to show that exactly one
    /// prompt appeared.
    /// </summary>
    void OnPrompt(int id, string text, int color) => _prompts.Add(id);

    /// <summary>A text row the game shows in the prompt centre.</summary>
    static object[] Prompt(GCGameText_bw id) => new object[] { "ID", (int)id, "Text", id.ToString(), "Priority", 2, "Color", 0 };

    /// <summary>No callback of the player loop threw during the test.</summary>
    void AssertNoNewException() => Assert.Same(_lastException, PlayerLoop.LastException);

    /// <summary>The next frame the server gets but the bag tidy that an item put in the gem or rune bag asks for.</summary>
    (int action, byte[] body) Next()
    {
        // Frames come back in the order the client sent them over the one socket.
        var frame = _server.Read();
        // Recursing skips any run of bag-tidy frames, so callers see the first frame of any other
        // action.
        return frame.action == C2S_ActionEnumEnum.C2S_BAG_TIDY ? Next() : frame;
    }

    /// <summary>
    /// Fails the test if the next frame is another action; otherwise decodes the body as T with
    /// protobuf-net.
    /// </summary>
    T Next<T>(int action)
    {
        var (got, body) = Next();
        Assert.Equal(action, got);
        return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(body));
    }

    /// <summary>Nothing more was sent: the next frame the server gets is a ping sent now.</summary>
    void AssertNothingSent()
    {
        // A ping sent now is queued after anything already sent. If it is the next frame read,
        // nothing but bag-tidy frames came before it.
        Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PING_ALIVE);
        Assert.Equal(C2S_ActionEnumEnum.C2S_PING_ALIVE, Next().action);
    }

    /// <summary>The server gives the player an item (S2C_ITEM_CREATE_RESP) into bag slot (bag, slot).</summary>
    ClientItem Give(long id, int index, int count, string data, int bag, int slot)
    {
        // Recorded before the create is sent, so Dispose still cleans the item up if the assertion
        // below fails.
        _items.Add(id);
        // hole packs (bag, slot) into one slot id; a null data string goes out as "".
        _server.Send(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem
        {
            item_id = id, hole = StockTakeRule_bw.GainSlotIDInBag_bw(bag, slot),
            item_info = new StructItemInfo { item_index = index, count = count, data = data ?? "" },
        });
        ClientItem item = null;
        // item is set by the out parameter of the last lookup, the one that found the item.
        Assert.True(TestGame.RunUntil(() => Game.ItemPublican.LocateItemData_bw(id, out item)));
        return item;
    }

    /// <summary>Six gem slots "slot,opened,gemIndex;..."; opened and gems by slot.</summary>
    static string Slots(params (int opened, int gem)[] s)
    {
        // Strength level 0, then the stone list. For example, Slots((1, Gem), (1, 0)) gives
        // "sl=0#stn=0,1,95001;1,1,0;2,0,0;3,0,0;4,0,0;5,0,0;#".
        string str = "sl=0#stn=";
        // Always six entries: slots past the given tuples are closed and empty, and tuples past
        // six are ignored.
        for (int i = 0; i < 6; i++)
            str += string.Format("{0},{1},{2};", i, i < s.Length ? s[i].opened : 0, i < s.Length ? s[i].gem : 0);
        return str + "#";
    }

    GameObject Root(string name)
    {
        // Registered in _objects so Dispose destroys it; Child objects go with their root.
        var go = new GameObject(name);
        _objects.Add(go);
        return go;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        // Parented before the component is added, so the component starts life inside the
        // hierarchy.
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>An item cell as the prefab has it: the cell and its icon child.</summary>
    static T Cell<T>(GameObject parent, string name) where T : ItemInfoData_bw
    {
        var cell = Child<T>(parent, name);
        // The icon child lets Icon find the cell's image with GetComponentInChildren.
        Child<ItemImageInfoData_bw>(cell.gameObject, "Icon");
        return cell;
    }

    /// <summary>The icon a cell shows now.</summary>
    static string Icon(ItemInfoData_bw cell)
    {
        var image = cell.GetComponentInChildren<ItemImageInfoData_bw>();
        // Reads the private _TexName field by reflection; if the field were renamed, GetField
        // would return null and this line would throw.
        return (string)typeof(ItemImageInfoData_bw).GetField("_TexName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(image);
    }

    /// <summary>The strengthen screen (the shipped StrongUIPanel_bw) as the main panel opens it; its strengthen tab lists the worn equipment.</summary>
    GameObject StrongScreen()
    {
        var main = Root("MainUIPanel");
        // The root is named as the main panel and given the UICommonCtrl that opens panels from a
        // prefab path.
        main.AddComponent<UICommonCtrl>().OpenNewPanelPrefab_bw("PrefabN/UI/StrongUI/StrongUIPanel_bw");
        // One frame runs before the lookup below, which expects the prefab copy to be a direct
        // child of the main panel.
        PlayerLoop.RunFrame();
        // Unity names instantiated copies with "(Clone)"; if no such child exists, Find returns
        // null and .gameObject throws.
        return main.transform.Find("StrongUIPanel_bw(Clone)").gameObject;
    }

    /// <summary>The gem page of the strengthen screen (StrongPanel with LoadGemStoneUI_bw and its GemsTopPanel_bw).</summary>
    GemsTopPanel_bw GemScreen() => StrongScreen().GetComponentInChildren<GemsTopPanel_bw>();

    // ---- gems ----

    [Fact]
    public void GemFillSendsTheFirstOpenEmptySlotAndTheReplyShowsTheGemInIt()
    {
        // Slot 0 is open with a gem in it and slot 1 is open and empty; the gun sits in bag 8,
        // slot 1.
        var gun = Give(7001, Gun, 1, Slots((1, Gem), (1, 0)), 8, 1);
        var ruby = Give(7002, Gem, 1, null, 0, 0);
        var top = GemScreen();
        // Puts the gun into the gem page's weapon cell, which the fill below needs to target it.
        ItemApplication.OnUseItem_bw(gun, (int)Enum_Item_OperateCode.Operate_Code_EquipLayIn);
        Assert.Equal("gun", Icon(top._WeaponItemInfo));

        ItemApplication.OnUseItem_bw(ruby, (int)Enum_Item_OperateCode.Operate_Code_JewelLayIn);
        var fill = Next<C2SStructGemFill>(C2S_ActionEnumEnum.C2S_GEM_FILL);
        // Hole 1 is sent because slot 0, though open, already holds a gem.
        Assert.Equal((7001L, 7002L, 1), (fill.equip_id, fill.gem_id, fill.gem_hole));

        // The reply's gem_id carries the gem's item index (Gem), not the item id 7002.
        _server.Send(S2C_ActionEnumEnum.S2C_GEM_FILL_RESP, new S2CStructGemFill { equip_id = 7001, gem_id = Gem, gem_hole = 1 });
        Assert.True(TestGame.RunUntil(() => top._GemItemList[1].GetItemProtoInfo_bw() != null));
        Assert.Equal(Gem, gun.Mutable.Slots[1]._ItemID);
        Assert.Equal("ruby", Icon(top._GemItemList[1]));
        // Slot 2 was never opened by Slots, and it shows the same icon as the closed hole in the
        // open-hole test.
        Assert.Equal("suoa", Icon(top._GemItemList[2]));
        AssertNoNewException();
    }

    [Fact]
    public void GemFillWithNoOpenEmptySlotSendsNothing()
    {
        // The only open slot already holds a gem, so there is nowhere to fill.
        var gun = Give(7011, Gun, 1, Slots((1, Gem)), 8, 1);
        var ruby = Give(7012, Gem, 1, null, 0, 0);
        var top = GemScreen();
        // The gun is handed to the gem manager directly rather than through the screen's lay-in.
        Game.JewelMgr.GemSlit(gun);
        top.OnGemLayIn_bw(ruby);
        AssertNothingSent();
        // One prompt, and no frame sent.
        Assert.Equal((int)GCGameText_bw.GC_Text_8004, Assert.Single(_prompts));
    }

    [Fact]
    public void OpenHoleAsksFirstThenSendsAndTheReplyOpensTheSlot()
    {
        // Only slot 0 is open, so slot 3 starts closed.
        var gun = Give(7021, Gun, 1, Slots((1, 0)), 8, 1);
        var top = GemScreen();
        ItemApplication.OnUseItem_bw(gun, (int)Enum_Item_OperateCode.Operate_Code_EquipLayIn);
        Assert.Equal("suoa", Icon(top._GemItemList[3]));

        top._GemItemList[3].SendMessage("OnClick");
        // The click puts a confirm box under the clicked cell; pressing its OK is what leads to
        // the open-hole frame.
        var box = top._GemItemList[3].GetComponentInChildren<UIMessageBoxController>();
        box.SendMessage("OnClickOK");
        var open = Next<C2SStructGemOpenHole>(C2S_ActionEnumEnum.C2S_GEM_OPEN_HOLE);
        Assert.Equal((7021L, 3), (open.item_id, open.gem_hole));

        _server.Send(S2C_ActionEnumEnum.S2C_GEM_OPEN_HOLE_RESP, new S2CStructGemOpenHole { item_id = 7021, gem_hole = 3 });
        // The reply turns slot 3 into an open hole both on screen and in the gem manager.
        Assert.True(TestGame.RunUntil(() => Icon(top._GemItemList[3]) == "open_hole"));
        Assert.True(Game.JewelMgr.GemCommon(7021, 3));
        AssertNoNewException();
    }

    [Fact]
    public void PutOffGemSendsTheClickedSlotAndTheReplyEmptiesIt()
    {
        // Only slot 2 holds a gem; slots 0 and 1 are open and empty.
        var gun = Give(7031, Gun, 1, Slots((1, 0), (1, 0), (1, Gem)), 8, 1);
        var top = GemScreen();
        ItemApplication.OnUseItem_bw(gun, (int)Enum_Item_OperateCode.Operate_Code_EquipLayIn);
        Assert.Equal("ruby", Icon(top._GemItemList[2]));

        top._GemItemList[2].SendMessage("OnClick");   // shows the gem's tips; their put-off button:
        // The operation is applied to the gun, and the hole sent is the slot clicked above, so the
        // click has to come first.
        ItemApplication.OnUseItem_bw(gun, (int)Enum_Item_OperateCode.Operate_Code_JewelUnload);
        var off = Next<C2SStructGemPutOff>(C2S_ActionEnumEnum.C2S_GEM_TAKE_DOWN);
        Assert.Equal((7031L, 2), (off.equip_id, off.gem_hole));

        _server.Send(S2C_ActionEnumEnum.S2C_GEM_TAKE_DOWN_RESP, new S2CStructGemPutOff { equip_id = 7031, gem_hole = 2 });
        Assert.True(TestGame.RunUntil(() => Icon(top._GemItemList[2]) == "open_hole"));
        // After the reply the gem manager reports 0 for hole 2.
        Assert.Equal(0, Game.JewelMgr.GemPropFit(7031, 2));
        AssertNoNewException();
    }

    /// <summary>The gem compose page of the strengthen screen: three material cells and the result cell.</summary>
    ComposePageMgr_bw ComposeScreen() => StrongScreen().GetComponentInChildren<ComposePageMgr_bw>();

    [Fact]
    public void GemCombineSendsTheChosenGemAndTheReplyEndsTheCompose()
    {
        // Three rubies in one stack, enough for one compose.
        var ruby = Give(7041, Gem, 3, null, 0, 0);
        bool merged = false;
        Game.MergeJewelDelegate onMerge = () => merged = true;
        // Taken off in finally, so a failing assertion leaves no handler on the shared game
        // instance.
        Game.Instance.MergeJewelEvt += onMerge;
        var page = ComposeScreen();
        try
        {
            // The ruby fills the third material cell, and the proposed result is Gem2, the stone
            // whose FatherId is Gem.
            page.GemCompose_bw(ruby);
            Assert.Equal("ruby", Icon(page._GemItemPlus3));
            Assert.Equal(Gem2, Game.JewelMgr.ComposeItem.GetItemID_bw());
            Assert.Equal("ruby2", Icon(page._ComposeGemItem));

            page.transform.Find("ComposeBtn").SendMessage("OnClick");
            var combine = Next<C2SStructGemCombine>(C2S_ActionEnumEnum.C2S_GEM_COMBINE);
            // The chosen gem's item id goes out with type 0.
            Assert.Equal((7041L, 0), (combine.itemId, combine.type));
            // The compose slots are cleared as the frame is sent, before any reply.
            Assert.Null(Game.JewelMgr.ComposeItem1);

            // The combine reply carries an empty body; the merge event firing is all the test
            // waits for.
            _server.Send(S2C_ActionEnumEnum.S2C_GEM_COMBINE_RESP, new byte[0]);
            Assert.True(TestGame.RunUntil(() => merged));
        }
        finally { Game.Instance.MergeJewelEvt -= onMerge; }
    }

    [Theory]
    [InlineData(Gem2, GCGameText_bw.GC_Text_8021)]     // three of the top gem: nothing composes from it
    [InlineData(Gem, GCGameText_bw.GC_Text_8022)]      // not three of one gem
    public void GemCombineThatCannotBeDoneSendsNothing(int first, GCGameText_bw why)
    {
        var page = ComposeScreen();
        // The first two compose slots hold the same item.
        Game.JewelMgr.ComposeItem1 = Game.JewelMgr.ComposeItem2 = Give(7051, first, 1, null, 0, 0);
        // With Gem2, all three slots are the one Gem2; with Gem, the third is a Gem2 in bag 0,
        // slot 1, so the three are not one gem.
        Game.JewelMgr.ComposeItem3 = first == Gem2 ? Game.JewelMgr.ComposeItem1 : Give(7052, Gem2, 1, null, 0, 1);
        page.transform.Find("ComposeBtn").SendMessage("OnClick");
        AssertNothingSent();
        Assert.Equal((int)why, Assert.Single(_prompts));
        // A refused compose keeps its slots filled.
        Assert.NotNull(Game.JewelMgr.ComposeItem1);
        // Reset by hand, since Dispose does not touch the compose slots.
        Game.JewelMgr.ComposeItem1 = Game.JewelMgr.ComposeItem2 = Game.JewelMgr.ComposeItem3 = null;
    }

    [Fact]
    public void GemBagShowsTheGemsTheServerPutsInItAndTheirNewCounts()
    {
        Game.StockTake.SetPlayerJewelBagSize_bw(16);   // as entering the game sets it
        var root = Root("GemBag");
        // Kept inactive until the cells exist, because Unity runs a component's Awake and OnEnable
        // only once its object is active.
        root.SetActive(false);
        var page = root.AddComponent<GemBagPageMgr_bw>();
        // One cell per page entry, named Gem00, Gem01, ... by the "d2" format, each with a Count
        // label child.
        for (int i = 0; i < page._PageSize; i++) Child<UILabel>(Cell<GemItemPlus_bw>(root, "Gem" + i.ToString("d2")).gameObject, "Count");
        root.SetActive(true);

        // Five rubies go to bag 2, slot 2, and show up in the page's third cell with no further
        // call.
        var ruby = Give(7061, Gem, 5, null, 2, 2);
        Assert.Same(ruby, page._GemItemList[2].GetItem_bw());
        Assert.Equal("5", page._GemItemList[2].GetComponentInChildren<UILabel>().text);

        // The update is keyed by item id; the value is the new count.
        _server.Send(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new StructKeyValue { key = 7061, value = 2 });
        Assert.True(TestGame.RunUntil(() => page._GemItemList[2].GetComponentInChildren<UILabel>().text == "2"));
        AssertNoNewException();
    }

    [Fact]
    public void GemInlayPageListsTheGemsOfTheGemBag()
    {
        Game.StockTake.SetPlayerJewelBagSize_bw(16);   // as entering the game sets it
        // The ruby is given before the page is built, in bag 2, slot 3.
        var ruby = Give(7071, Gem, 2, null, 2, 3);
        var root = Root("Inlay");
        root.SetActive(false);
        var page = root.AddComponent<GemsInlay_bw>();
        page._Parent = Child<UIGrid>(root, "Gems").gameObject;
        // Four cells under the grid.
        for (int i = 0; i < 4; i++) Cell<GemItemPlus_bw>(page._Parent, "Gem" + i);
        root.SetActive(true);
        // One frame runs so the page's activation work completes before the cells are read.
        PlayerLoop.Run(1);
        var cells = page._Parent.GetComponentsInChildren<GemItemPlus_bw>();
        // The ruby fills the first cell although it sits in slot 3, so the page lists gems in
        // order, not by slot.
        Assert.Same(ruby, cells[0].GetItem_bw());
        Assert.Equal("ruby", Icon(cells[0]));

        root.SetActive(false);   // shown again after another gem came
        var ruby2 = Give(7072, Gem, 1, null, 2, 5);
        root.SetActive(true);
        // After reactivation the second gem fills the next cell.
        Assert.Same(ruby2, cells[1].GetItem_bw());
        AssertNoNewException();
    }

    // ---- crafting ----

    /// <summary>The craft screen (the shipped EquipMake_bw prefab) as the main panel opens it.</summary>
    CraftEquipMgr_bw CraftScreen(GameObject main = null)
    {
        // Callers may pass their own root so they can later find message boxes under it.
        main = main ?? Root("MainUIPanel");
        main.AddComponent<UICommonCtrl>().OpenNewPanelPrefab_bw("PrefabN/UI/StrongUI/EquipMake_bw");
        // No frame is run here, unlike StrongScreen.
        return main.GetComponentInChildren<CraftEquipMgr_bw>();
    }

    [Fact]
    public void APlansOpenShowsTheCraftScreenAndTheDecraftCellOpensTheStrengthenScreenOnItsEquipment()
    {
        // The same all-zero CD string the other strengthen tests send before strengthening.
        _server.Send(S2C_ActionEnumEnum.S2C_CD_RESP, new StructString { value = "0,0,0;0,0,0;0,0,0" });
        // Worn gun at level 3; gun2 in slot 2 is at level 5, the level the strengthen part shows
        // later.
        Give(7131, Gun, 1, "sl=3#", 8, 1);
        var gun2 = Give(7134, Gun2, 1, "sl=5#", 8, 2);
        var plan = Give(7132, Blueprint, 1, null, 0, 0);
        Give(7133, Iron, 2, null, 0, 1);
        var main = Root("MainUIPanel");
        main.AddComponent<UICommonCtrl>();

        // Open on the blueprint returns true and opens the craft screen under the only
        // UICommonCtrl.
        Assert.True(ItemApplication.OnUseItem_bw(plan, (int)Enum_Item_OperateCode.Operate_Code_Open));
        var screen = main.GetComponentInChildren<CraftEquipMgr_bw>();
        Assert.Equal("gun2", Icon(screen._ItemInfo));
        // The second material row reads 2 Iron owned of 2 needed.
        Assert.Equal("[00ff00]2/2", screen._Grid.GetComponentsInChildren<CraftMaterialMgr_bw>()[1]._DescLabel2.text);

        var cell = Root("Craft1").AddComponent<EquipDeCraftCellMgr_bw>();
        cell.SetData_bw(plan, 8, gun2);   // as the role screen fills its craft cells
        cell.SendMessage("OnClick");
        // After one frame the craft screen is gone and the strengthen part shows gun2's level 5.
        PlayerLoop.RunFrame();
        Assert.Null(main.GetComponentInChildren<CraftEquipMgr_bw>());
        var strong = main.GetComponentInChildren<MinbackMgr_bw>();
        Assert.Equal("[ffff00]Lv.5[-]", strong._LvLabel.text);
        strong.transform.Find("StrongBtn").SendMessage("OnClick");
        // Strengthening targets gun2, the equipment the craft cell was filled with.
        Assert.Equal(7134L, Next<StructLong>(C2S_ActionEnumEnum.C2S_EQUP_STRENGTH).value);
        AssertNoNewException();
    }

    [Fact]
    public void CraftFromBlueprintShowsTheResultAndMaterialsAndUsesTheBlueprintOnTheWornWeapon()
    {
        var gun = Give(7101, Gun, 1, "sl=3#", 8, 1);
        var plan = Give(7102, Blueprint, 1, null, 0, 0);
        Give(7103, Iron, 2, null, 0, 1);
        var screen = CraftScreen();
        // Title and button both show the "Make" text row.
        Assert.Equal(("Make", "Make"), (screen._TitleLabel.text, screen._BtnText.text));
        Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, plan));   // as using the blueprint opens it
        Assert.Equal("gun2", Icon(screen._ItemInfo));
        var mats = screen._Grid.GetComponentsInChildren<CraftMaterialMgr_bw>();
        // Two rows; the iron count is on the second.
        Assert.Equal(2, mats.Length);
        Assert.Equal("[00ff00]2/2", mats[1]._DescLabel2.text);

        screen._CraftBtn.SendMessage("OnClick");
        var use = Next<C2SStructUseItem>(C2S_ActionEnumEnum.C2S_ITEM_USE);
        // The blueprint is used on the worn gun, 7101 in bag 8, slot 1.
        Assert.Equal((7102L, 7101L), (use.item_id, use.target_id));
        // The screen hides as soon as the frame is sent.
        Assert.False(screen.gameObject.activeSelf);
        AssertNoNewException();
    }

    [Fact]
    public void CraftFromRecipeShowsItsMaterialsUsesItAndTheServersRewardsShowInABox()
    {
        var recipe = Give(7121, Recipe, 1, null, 0, 0);
        // Three Iron against the recipe's one.
        Give(7122, Iron, 3, null, 0, 1);
        var main = Root("MainUIPanel");
        var screen = CraftScreen(main);
        Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, recipe));
        Assert.Equal("gun2", Icon(screen._ItemInfo));
        var mat = Assert.Single(screen._Grid.GetComponentsInChildren<CraftMaterialMgr_bw>());
        // The recipe's only material row shows the row's Text_1.
        Assert.Equal("Melt it", mat._attr.text);

        screen.SendMessage("OnClickCraft_bw");
        var use = Next<C2SStructUseItem>(C2S_ActionEnumEnum.C2S_ITEM_USE);
        // A recipe is used with target 0.
        Assert.Equal((7121L, 0L), (use.item_id, use.target_id));

        var made = new S2CStructItemMake();
        // One reward of type Item: one Gun2.
        made.rewards.Add(new StructReward { type = (int)Encourage_bw.Item, arg1 = Gun2, arg2 = 1 });
        _server.Send(S2C_ActionEnumEnum.S2C_ITEM_MAKE_RESP, made);
        UIMessageBoxController box = null;
        // The reward box appears under the main panel passed to CraftScreen.
        Assert.True(TestGame.RunUntil(() => (box = main.GetComponentInChildren<UIMessageBoxController>()) != null));
        Assert.Contains("Gun2", box.Message);
        AssertNoNewException();
    }

    [Fact]
    public void CraftWithTooFewMaterialsSendsNothing()
    {
        Give(7111, Gun, 1, "sl=3#", 8, 1);
        var plan = Give(7112, Blueprint, 1, null, 0, 0);
        // One Iron where the blueprint needs two.
        Give(7113, Iron, 1, null, 0, 1);
        var screen = CraftScreen();
        Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, plan));
        screen.SendMessage("OnClickCraft_bw");
        AssertNothingSent();
        Assert.Equal((int)GCGameText_bw.GC_Text_1104, Assert.Single(_prompts));
        // The refused craft leaves the screen open, unlike a sent craft.
        Assert.True(screen.gameObject.activeSelf);
    }

    /// <summary>The weapon craft page of the strengthen screen: StrongMgr_bw lists the worn equipment, CreateWeapon_bw shows the chosen one's
    /// blueprint, StrongCreateBtn_bw is the craft button, MinbackMgr_bw the strengthen part.</summary>
    (CreateWeapon_bw page, StrongCreateBtn_bw craft, MinbackMgr_bw strong) WeaponCraftScreen()
    {
        // All three parts come from the one strengthen screen instance.
        var screen = StrongScreen();
        return (screen.GetComponentInChildren<CreateWeapon_bw>(), screen.GetComponentInChildren<StrongCreateBtn_bw>(), screen.GetComponentInChildren<MinbackMgr_bw>());
    }

    [Fact]
    public void WeaponCraftShowsTheBlueprintOfTheWornWeaponUsesItAndTheNewWeaponReplacesTheOldInTheList()
    {
        Give(7301, Gun, 1, "sl=3#", 8, 1);
        Give(7302, Blueprint, 1, null, 0, 0);
        Give(7303, Iron, 2, null, 0, 1);
        var (page, craft, _) = WeaponCraftScreen();
        // The page picks up the worn gun, 7301, with no click.
        Assert.Equal(7301, page.CurWeapon.GetItem_bw()._ItemID);
        // _ItemID is the item's id, so the chosen craft item is blueprint 7302.
        Assert.Equal(7302, page.CurCraftItem._ItemID);
        Assert.Equal("Gun2", page._WeaponName.text);
        // Two Iron owned of two needed.
        Assert.Equal("2/2", page._Label1.text);
        Assert.False(page._STran2.gameObject.activeSelf);

        craft.SendMessage("OnClick");
        var use = Next<C2SStructUseItem>(C2S_ActionEnumEnum.C2S_ITEM_USE);
        // Blueprint 7302 used on gun 7301.
        Assert.Equal((7302L, 7301L), (use.item_id, use.target_id));

        Give(7304, Gun2, 1, "sl=3#", 8, 1);   // the crafted weapon takes the old one's place
        // The new Gun2 in bag 8, slot 1 becomes the page's current weapon.
        Assert.Equal(7304, page.CurWeapon.GetItem_bw()._ItemID);
        Assert.False(page._StuffPanel.gameObject.activeSelf);
        Assert.Equal(1, craft._StuffDownTransform.childCount);
        AssertNoNewException();
    }

    [Fact]
    public void StrengthenSendsTheChosenWeaponAndTheReplyShowsItsNewLevel()
    {
        _server.Send(S2C_ActionEnumEnum.S2C_CD_RESP, new StructString { value = "0,0,0;0,0,0;0,0,0" });
        Give(7311, Gun, 1, "sl=3#", 8, 1);
        var (page, _, strong) = WeaponCraftScreen();
        // Level 3 from the gun's "sl=3#".
        Assert.Equal("[ffff00]Lv.3[-]", strong._LvLabel.text);

        strong.transform.Find("StrongBtn").SendMessage("OnClick");
        // Strengthen sends the chosen weapon's id.
        Assert.Equal(7311L, Next<StructLong>(C2S_ActionEnumEnum.C2S_EQUP_STRENGTH).value);

        // New data "sl=4#" for the same item; the label follows it to level 4.
        _server.Send(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP, new S2CStructItemData { item_id = 7311, data = "sl=4#" });
        Assert.True(TestGame.RunUntil(() => strong._LvLabel.text == "[ffff00]Lv.4[-]"));
        Assert.Equal(1, strong._StuffTransform.childCount);
        AssertNoNewException();
    }

    [Fact]
    public void StrengthenAtTheLevelCapSendsNothing()
    {
        _server.Send(S2C_ActionEnumEnum.S2C_CD_RESP, new StructString { value = "0,0,0;0,0,0;0,0,0" });
        Give(7321, Gun, 1, "sl=59#", 8, 1);   // role level 30: at most +59
        var (_, _, strong) = WeaponCraftScreen();
        strong.transform.Find("StrongBtn").SendMessage("OnClick");
        AssertNothingSent();
        // Refused with one GC_Text_305 prompt.
        Assert.Equal((int)GCGameText_bw.GC_Text_305, Assert.Single(_prompts));
    }

    // ---- runes ----

    static StructGlyphsHole Hole(int hole, params (int infoId, int effect, int value, int locked)[] infos)
    {
        var h = new StructGlyphsHole { hole = hole, glyphsId = Rune };
        foreach (var i in infos)
            h.glyphs_infos.Add(new StructGlyphsInfo { infoId = i.infoId, effect = i.effect, value = i.value, is_locked = i.locked });
        return h;
    }

    /// <summary>The rune screen: six rune cells on the weapon, and the refine (XiLian) panel.</summary>
    RunePanelUI_bw RuneScreen()
    {
        var root = Root("RunePanel");
        // Kept inactive until every field is wired, so the components' Awake and OnEnable see them
        // set.
        root.SetActive(false);
        var ui = root.AddComponent<RunePanelUI_bw>();
        ui._RuneStone = Child<UILabel>(root, "Stones");
        ui._SelectImgList = new[] { Child<UISprite>(root, "Sel0").gameObject, Child<UISprite>(root, "Sel1").gameObject };
        ui._Tex = Child<UITexture>(root, "Tex");
        // One selection marker shared by all six cells.
        var selected = Child<UISprite>(root, "Selected").gameObject;
        ui.ItemInfoList = new RuneLayInItemInfo_bw[6];
        for (int i = 0; i < 6; i++)
        {
            ui.ItemInfoList[i] = Cell<RuneLayInItemInfo_bw>(root, "Rune" + i);
            // Each cell's _SlotId matches its index in ItemInfoList; the rune hole numbers in the
            // tests pick these cells.
            ui.ItemInfoList[i]._SlotId = i;
            ui.ItemInfoList[i]._SelectedTex = selected;
        }
        var xl = Child<XiLianPanelUI_bw>(root, "XiLian");
        ui._XiLianPanel = xl;
        // Three attribute rows, each with an active button, a lock checkbox and a description
        // label.
        xl._AttrInfoList = new XiLianAttrInfo_bw[3];
        for (int i = 0; i < 3; i++)
        {
            var a = xl._AttrInfoList[i] = Child<XiLianAttrInfo_bw>(xl.gameObject, "Attr" + i);
            a._BtnActive = Child<UISprite>(a.gameObject, "Active").gameObject;
            a._BtnLock = Child<UICheckbox>(a.gameObject, "Lock");
            a._DescLabel = Child<UILabel>(a.gameObject, "Desc");
            a._SlotIndex = i;
        }
        xl._RemindLabel = Child<UILabel>(xl.gameObject, "Remind");
        xl._RuneLayInItem = Cell<RuneLayInItemInfo_bw>(xl.gameObject, "Rune");
        xl._UploadBtn = Child<UIImageButton>(xl.gameObject, "Upload");
        xl._NameLabel = Child<UILabel>(xl.gameObject, "Name");
        xl._EffectList = new GameObject[3];
        for (int i = 0; i < 3; i++) xl._EffectList[i] = Child<UILabel>(xl.gameObject, "Effect" + i).gameObject;
        // Activated once every field is set.
        root.SetActive(true);
        return ui;
    }

    /// <summary>Picks the weapon on the rune screen's weapon list (its cell's button message).</summary>
    void ChooseRuneWeapon(ClientItem weapon)
    {
        // Each call makes a fresh weapon list under its own root.
        var list = Root("RuneWeapons").AddComponent<CreateRuneWeapon_bw>();
        var cell = Child<Weapon>(list.gameObject, "Weapon");
        cell.SetItem_bw(weapon);
        // Sends the list the same message its weapon cell's button sends, with the cell's object;
        // the tests then see Game.RuneMgr.CurEqipID set to the weapon.
        list.SendMessage("SetCurWeapon_bw", cell.gameObject);
    }

    [Fact]
    public void RuneEmbedSendsTheRuneForTheChosenWeaponAndTheReplyShowsItOnTheWeapon()
    {
        var gun = Give(7201, Gun, 1, "sl=0#", 8, 1);
        // The rune sits in bag 3, slot 0.
        var rune = Give(7202, Rune, 1, null, 3, 0);
        var screen = RuneScreen();
        ChooseRuneWeapon(gun);
        Assert.Equal(7201, Game.RuneMgr.CurEqipID);
        // The role's glyphs_stone 4 through "Stones {0}".
        Assert.Equal("Stones 4", screen._RuneStone.text);

        ItemApplication.OnUseItem_bw(rune, (int)Enum_Item_OperateCode.Operate_Code_RuneLayIn);
        var fill = Next<C2SStructGlyphsFill>(C2S_ActionEnumEnum.C2S_GLYPHS_EMBED);
        // Hole -1: the client leaves the hole for the server to choose.
        Assert.Equal((7201L, 7202L, -1), (fill.equip_id, fill.glyphs_id, fill.glyphs_hole));

        // The server puts the rune in hole 2.
        _server.Send(S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP, new S2CStructGlyphsHole { equip_id = 7201, glyphs_hole = Hole(2) });
        Assert.True(TestGame.RunUntil(() => screen.ItemInfoList[2].GetItem_bw() != null));
        Assert.Equal("rune", Icon(screen.ItemInfoList[2]));
        // The reply adds one entry, for hole 2, to the gun's rune slots.
        Assert.Equal(2, Assert.Single(gun._RuneSlotList).hole);
        // Embedding leaves the refine panel hidden.
        Assert.False(screen._XiLianPanel.gameObject.activeSelf);
        AssertNoNewException();
    }

    [Theory]
    [InlineData(false, 0, GCGameText_bw.GC_Text_8018)]   // no weapon chosen
    [InlineData(true, 6, GCGameText_bw.GC_Text_8020)]    // every rune hole of the weapon is full
    public void RuneEmbedThatCannotBeDoneSendsNothing(bool chosen, int runes, GCGameText_bw why)
    {
        var gun = Give(7211, Gun, 1, "sl=0#", 8, 1);
        // Rune holes are added straight to the item, with no server reply; six fill every hole.
        for (int i = 0; i < runes; i++) gun._RuneSlotList.Add(Hole(i));
        var rune = Give(7212, Rune, 1, null, 3, 0);
        // Chosen straight on the manager rather than through the weapon list.
        if (chosen) Game.RuneMgr.CurEqipID = gun._ItemID;
        ItemApplication.OnUseItem_bw(rune, (int)Enum_Item_OperateCode.Operate_Code_RuneLayIn);
        AssertNothingSent();
        Assert.Equal((int)why, Assert.Single(_prompts));
    }

    [Fact]
    public void RuneRefineShowsTheRuneAndItsAttributesAndTheReplyShowsTheNewOnes()
    {
        var gun = Give(7221, Gun, 1, "sl=0#", 8, 1);
        // Hole 1: row 0 locked with effect 5, value 10; row 1 all zeros.
        gun._RuneSlotList.Add(Hole(1, (0, 5, 10, 1), (1, 0, 0, 0)));
        var screen = RuneScreen();
        ChooseRuneWeapon(gun);
        var xl = screen._XiLianPanel;
        // Clicking the weapon's rune cell, with the cell's own object as argument, opens the
        // refine panel on it.
        screen.ItemInfoList[1].SendMessage("OnClick", screen.ItemInfoList[1].gameObject);   // the rune on the weapon
        Assert.True(xl.gameObject.activeSelf);
        Assert.Equal("Rune", xl._NameLabel.text);
        Assert.Equal("rune", Icon(xl._RuneLayInItem));
        Assert.Equal("Suit", xl._EffectList[0].GetComponent<UILabel>().text);
        // Row 0 shows its value 10.
        Assert.Equal(" +10", xl._AttrInfoList[0]._DescLabel.text);
        // Row 1, with effect 0, shows the Inactive text.
        Assert.Equal("Inactive", xl._AttrInfoList[1]._DescLabel.text);

        // A refresh button added on the panel, as the panel would hold it.
        var fresh = Child<XiLianFreshBtn_bw>(xl.gameObject, "Fresh");
        fresh.SendMessage("OnClick");
        var refresh = Next<C2SStructGlyphsRefressAttr>(C2S_ActionEnumEnum.C2S_GLYPHS_REFRESH_ATTR);
        // The weapon, the hole and the equip refine type.
        Assert.Equal((7221L, 1, (int)Enum_XiLian_Type.Enum_XiLian_Equip), (refresh.item_id, refresh.glyphs_hole, refresh.type));

        // The reply changes row 0's value from 10 to 33, and the label follows.
        _server.Send(S2C_ActionEnumEnum.S2C_GLYPHS_REFRESH_ATTR, new S2CStructGlyphsHole { equip_id = 7221, glyphs_hole = Hole(1, (0, 5, 33, 1), (1, 0, 0, 0)) });
        Assert.True(TestGame.RunUntil(() => xl._AttrInfoList[0]._DescLabel.text == " +33"));
        AssertNoNewException();
    }

    [Fact]
    public void RuneAttributeActivateAsksFirstThenSendsAndTheReplyShowsTheNewAttribute()
    {
        var gun = Give(7241, Gun, 1, "sl=0#", 8, 1);
        // Hole 3, with row 1 not yet active.
        gun._RuneSlotList.Add(Hole(3, (0, 5, 10, 1), (1, 0, 0, 0)));
        var screen = RuneScreen();
        ChooseRuneWeapon(gun);
        screen.ItemInfoList[3].SendMessage("OnClick", screen.ItemInfoList[3].gameObject);
        var attr = screen._XiLianPanel._AttrInfoList[1];
        var activate = attr._BtnActive.AddComponent<XiLianActiveBtn_bw>();
        // Acts on attribute row 1 of the open panel.
        activate._Xlid = 1;
        activate._XLAttr = attr;

        activate.SendMessage("OnClick");
        var box = activate.GetComponentInChildren<UIMessageBoxController>();
        // The confirm box formats "Activate for {0}?".
        Assert.Equal("Activate for 20?", box.Message);
        box.SendMessage("OnClickOK");
        var open = Next<C2SStructGlyphsLockAttr>(C2S_ActionEnumEnum.C2S_GLYPHS_ACTIVE_ATTR);
        // The weapon and hole 3.
        Assert.Equal((7241L, 3), (open.item_id, open.glyphs_hole));

        // The reply gives row 1 effect 6, value 7.
        _server.Send(S2C_ActionEnumEnum.S2C_GLYPHS_ACTIVE_ATTR, new S2CStructGlyphsHole { equip_id = 7241, glyphs_hole = Hole(3, (0, 5, 10, 1), (1, 6, 7, 1)) });
        Assert.True(TestGame.RunUntil(() => attr._DescLabel.text == " +7"));
        AssertNoNewException();
    }

    [Fact]
    public void RuneUnloadSendsTheRefinedRunesHoleAndTheReplyEmptiesItOnTheWeapon()
    {
        var gun = Give(7231, Gun, 1, "sl=0#", 8, 1);
        // Hole 4 holds a rune with no attribute rows.
        gun._RuneSlotList.Add(Hole(4));
        var screen = RuneScreen();
        ChooseRuneWeapon(gun);
        Assert.Equal("rune", Icon(screen.ItemInfoList[4]));
        // Opens the refine panel on hole 4.
        screen.ItemInfoList[4].SendMessage("OnClick", screen.ItemInfoList[4].gameObject);
        var unload = Child<LayInBtn_bw>(screen._XiLianPanel.gameObject, "Unload");
        // The unload button is told both the rune screen and the refine panel.
        unload._RuneUI = screen.gameObject;
        unload._XiLianUI = screen._XiLianPanel.gameObject;

        unload.SendMessage("OnClick");
        var off = Next<C2SStructGlyphsPutOff>(C2S_ActionEnumEnum.C2S_GLYPHS_UNLOAD);
        Assert.Equal((7231L, 4), (off.equip_id, off.glyphs_hole));
        // The refine panel hides right after sending, before any reply.
        Assert.False(screen._XiLianPanel.gameObject.activeSelf);

        _server.Send(S2C_ActionEnumEnum.S2C_GLYPHS_UNLOAD, new S2CStructGlyphsPutOff { equip_id = 7231, glyphs_hole = 4 });
        Assert.True(TestGame.RunUntil(() => screen.ItemInfoList[4].GetItem_bw() == null));
        // The reply removes the hole from the gun's rune slots and empties cell 4.
        Assert.Empty(gun._RuneSlotList);
        AssertNoNewException();
    }

    // ---- angel bless (god powers) ----

    /// <summary>The alchemy scene's AlchemyMainUI: at its start it loads the alchemy screen and the god power panel (the shipped prefabs).</summary>
    AngelMainUI_bw AlchemyScreen()
    {
        var vip = new List<object> { "ID", 1, "Level", 1, "Title_Tex", "VIP0" };   // the VIP level the server sends on entering
        // Every other VIP column is zero.
        foreach (var c in new[] { "Charge", "Buy_1", "Buy_2", "Buy_3", "Buy_4", "Buy_5", "Buy_6", "Buy_7", "Buy_10", "Function_1", "Function_2", "Function_3",
            "Function_4", "Function_5", "Function_13", "WaitCD_1", "WaitCD_2", "WaitCD_3" }) { vip.Add(c); vip.Add(0); }
        TestGame.SetRows(ExlDataMgr.Vip, vip.ToArray());
        // The manager is cleared first, so the wait below ends only once the reply sets a new Vip.
        Game.VipMgr.Clear();
        _server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 0 });
        Assert.True(TestGame.RunUntil(() => Game.VipMgr.Vip != null));
        var root = Root("AlchemyMainUI");
        // The alchemy root the alchemy screen is built from.
        root.AddComponent<AlchemyMainUI_bw>();
        // One frame lets it load the alchemy screen and the god power panel.
        PlayerLoop.RunFrame();
        return root.GetComponentInChildren<AngelMainUI_bw>();
    }

    /// <summary>The god power panel as the alchemy screen's button opens it: the role's god power cells and the bag page's.</summary>
    (AngelBlessUI_bw ui, AngelBlessItemCell_bw[] bag) AngelScreen()
    {
        var furnaces = new S2CStructlifeStoneFurnaces();   // the furnaces as the server has them
        // Two furnaces, both sent as 0.
        furnaces.furnaces.AddRange(new[] { 0, 0 });
        // Sent before the screen is built.
        _server.Send(S2C_ActionEnumEnum.S2C_LIFESTONE_RESP, furnaces);
        var main = AlchemyScreen();
        // The bless button opens the god power panel.
        main._AngelMainBlessBtn.SendMessage("OnClick");
        var ui = main._AngelMainBlessBtn._BlessPanel.GetComponent<AngelBlessUI_bw>();
        // The bag page's cells, in hierarchy order.
        return (ui, ui.GetComponentInChildren<AngelBlessBagControl_bw>().GetComponentsInChildren<AngelBlessItemCell_bw>());
    }

    /// <summary>The server's god powers on the role (group 0): open size and (stone, pos) pairs.</summary>
    static S2CStructLifeStoneEquip RolePowers(int openSize, params (int stone, int pos)[] stones)
    {
        // Group 0 with the given open size; each stone is level 2 with experience 20 at its pos.
        var group = new StructLifeStoneEquip { open_size = openSize, group_type = 0 };
        foreach (var (stone, pos) in stones)
            group.lifeStoneAttr.Add(new StructLifeStoneAttr { stoneId = stone, experience = 20, level = 2, group = 0, pos = pos });
        // The reply holds this single group.
        var equips = new S2CStructLifeStoneEquip();
        equips.lifestone_equips.Add(group);
        return equips;
    }

    [Fact]
    public void GodPowerEquipSendsTheBagSlotAndTheReplyShowsItOnTheRole()
    {
        // The god power in bag 4, slot 0, at level 2.
        var might = Give(7401, Power, 1, "exp=10#lvl=2#", 4, 0);
        var (screen, bag) = AngelScreen();
        Assert.Same(might, bag[0].GetItem_bw());
        Assert.Null(screen._RoleItemCells[1].GetItem_bw());

        ItemApplication.OnUseItem_bw(might, (int)Enum_Item_OperateCode.Operate_Code_PowerEquip);
        var on = Next<C2SStructLifeStoneEquip>(C2S_ActionEnumEnum.C2S_LIFESTONE_PUT_ON);
        // Group 0 and the bag slot id of (4, 0).
        Assert.Equal((0, StockTakeRule_bw.GainSlotIDInBag_bw(4, 0)), (on.group_type, on.hole));

        // The reply opens three role cells and puts Might at pos 1.
        _server.Send(S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP, RolePowers(3, (Power, 1)));
        Assert.True(TestGame.RunUntil(() => screen._RoleItemCells[1].GetItem_bw() != null));
        Assert.Equal("Might", screen._RoleItemCells[1]._LblName.text);
        // The total power label reads "2".
        Assert.Equal("2", screen._ToalPower.text);
        // Two more frames run so later per-frame work is checked for exceptions too.
        PlayerLoop.Run(2);
        AssertNoNewException();
    }

    [Fact]
    public void ALockedGodPowerCellShowsTheLevelThatUnlocksItWhenItIsTheNextToOpen()
    {
        Game.Instance.ClearLocalData_bw();   // a role entering the game: two god power cells open, the third at level 20
        // Level 15 is below the 20 that opens the third cell.
        Game.ClientRoleInfo = new StructRoleInfo { role_level = 15 };
        // Two role cells open, with no god powers in them.
        _server.Send(S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP, RolePowers(2));
        var (screen, _) = AngelScreen();
        // Cell index 2 is the first locked cell, the next to open.
        var unlock = screen._RoleItemCells[2]._unlockLevel;
        Assert.True(unlock.activeSelf);
        Assert.Equal("Lv.20", unlock.GetComponent<UILabel>().text);
        // Open cells hide their unlock label.
        Assert.False(screen._RoleItemCells[1]._unlockLevel.activeSelf);
        AssertNoNewException();
    }

    [Fact]
    public void GodPowerDraggedFromTheBagOntoAnOpenRoleCellMovesThereWhenTheServerSaysSo()
    {
        // Three role cells open, sent before the power and the screen.
        _server.Send(S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP, RolePowers(3));
        Give(7411, Power, 1, "exp=10#lvl=2#", 4, 0);
        var (screen, bag) = AngelScreen();
        // Dragging the first bag cell and dropping on role cell 2 makes one move frame.
        bag[0].SendMessage("OnDrag");
        screen._RoleItemCells[2].SendMessage("OnDrop");
        var move = Next<StructLifeStoneMove>(C2S_ActionEnumEnum.C2S_LIFESTONE_MOVE);
        // From the normal alchemy container to the power container.
        Assert.Equal(((int)Container_Type.CONTAINER_TYPE_ALCHEMY_NORMAL, (int)Container_Type.CONTAINER_TYPE_ALCHEMY_POWER),
            (move.pre, move.suf));
        // The source is the bag slot id, the destination the role cell index 2, group 0.
        Assert.Equal((StockTakeRule_bw.GainSlotIDInBag_bw(4, 0), 2, 0), (move.src_item_id, move.dest_item_id, move.group_type));

        // The server destroys the bag item, then lists the power at pos 2 on the role.
        _server.Send(S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP, new StructLong { value = 7411 });
        _server.Send(S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP, RolePowers(3, (Power, 2)));
        Assert.True(TestGame.RunUntil(() => screen._RoleItemCells[2].GetItem_bw() != null));
        // The bag cell empties once the item is destroyed.
        Assert.Null(bag[0].GetItem_bw());
        PlayerLoop.Run(2);
        AssertNoNewException();
    }

    [Fact]
    public void GodPowerMergeAsksWithWhatTheServerProposesAndConfirmsIt()
    {
        var (screen, _) = AngelScreen();
        screen.OnClickAngleBless_bw();
        var ask = Next<C2SStructMerge>(C2S_ActionEnumEnum.C2S_LIFESTONE_MIX);
        // A merge click first asks the server with -1 for both ids.
        Assert.Equal((-1, -1), (ask.src_id, ask.dest_id));

        // The server proposes Grace into Might, with its experience and level and the move to
        // confirm.
        _server.Send(S2C_ActionEnumEnum.S2C_LIFESTONE_MIX_RESP, new S2CStructLifeStoneMerge
        {
            big_stone = Power, small_stone = Power2, exp = 30, level = 3,
            move_arg = new StructLifeStoneMove { pre = 1, suf = 2, src_item_id = 4, dest_item_id = 5, group_type = 0 },
        });
        UIMessageBoxController box = null;
        Assert.True(TestGame.RunUntil(() => (box = screen.GetComponentInChildren<UIMessageBoxController>()) != null));
        // The confirm box names the small stone.
        Assert.Contains("Grace", box.Message);
        box.SendMessage("OnClickOK");
        var merge = Next<C2SStructMerge>(C2S_ActionEnumEnum.C2S_LIFESTONE_MIX);
        // Confirming sends the proposed move back, field for field.
        Assert.Equal((1, 2, 4, 5, 0), (merge.pre, merge.suf, merge.src_id, merge.dest_id, merge.group_type));
    }

    [Fact]
    public void AlchemyKeepsTheFurnacesAndRefinedPowersTheServerSendsAndRefinesAtAnOpenFurnace()
    {
        List<int> shown = null;
        // A null sequence still counts as shown, so the wait below ends once the event fires at
        // all.
        Game.UpdateGodPowerDelegate onUpdate = (seq, op) => shown = seq ?? new List<int>();
        Game.Instance.UpdateGodPowerEvt += onUpdate;
        try
        {
            var furnaces = new S2CStructlifeStoneFurnaces();
            // Furnace 0 is sent as 1 and furnace 1 as 0, with one refined power, Might, waiting.
            furnaces.furnaces.AddRange(new[] { 1, 0 });
            furnaces.temp_stones.Add(Power);
            _server.Send(S2C_ActionEnumEnum.S2C_LIFESTONE_RESP, furnaces);   // the furnaces as the server has them
            Assert.True(TestGame.RunUntil(() => shown != null));
            // The waiting power is furnace 0's alchemy item; furnace 1 has none.
            Assert.Equal(Power, Game.AngelMgr.GetAlchemyItem_bw(0).GetItemID_bw());
            Assert.Null(Game.AngelMgr.GetAlchemyItem_bw(1));

            var main = AlchemyScreen();   // the alchemy screen opens on the furnaces
            var buttons = main._Btns;
            Assert.Equal("Furnace1", buttons[0]._LblName.text);
            // The first furnace shows its light icon and the second its dark one.
            Assert.Equal("lit1", buttons[0]._Sprite.spriteName);
            Assert.Equal("dark2", buttons[1]._Sprite.spriteName);
            // The god power panel stays hidden until its button is clicked.
            Assert.False(main._AngelMainBlessBtn._BlessPanel.activeSelf);

            buttons[1].SendMessage("OnClick");   // a closed furnace does nothing
            buttons[0].SendMessage("OnClick");
            // Furnace 0 is refined; since this is the next frame after the click on furnace 1,
            // that click sent nothing.
            Assert.Equal(0, Next<StructInt>(C2S_ActionEnumEnum.C2S_LIFESTONE_REFINE).value);
            AssertNoNewException();
        }
        finally { Game.Instance.UpdateGodPowerEvt -= onUpdate; }
    }

    // ---- the rune bag: a changed item updates only its own cell ----

    [Fact]
    public void AChangedWeaponLeavesTheRuneBagCellsAndAChangedRuneShowsInItsOwnCell()
    {
        var page = Root("RuneBag");
        page.SetActive(false);
        // Two rune cells made before the page component.
        var cells = new[] { Cell<RuneItemInfo_bw>(page, "Rune0"), Cell<RuneItemInfo_bw>(page, "Rune1") };
        // The page component is added while the root is inactive, so its activation work waits
        // until SetActive(true).
        page.AddComponent<RuneBagPageMgr_bw>()._PageSize = 2;
        page.SetActive(true);
        // Two runes in bag 3, slots 0 and 1, then a weapon in bag 8.
        Give(7241, Rune, 1, null, 3, 0);
        Give(7242, Rune, 1, null, 3, 1);
        Give(7243, Gun, 1, "sl=3#", 8, 1);

        // The weapon's data changes first, then the second rune's.
        _server.Send(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP, new S2CStructItemData { item_id = 7243, data = "sl=4#" });
        _server.Send(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP, new S2CStructItemData { item_id = 7242, data = "lv=2#" });
        // Waits until the rune's new data is in the item store.
        Assert.True(TestGame.RunUntil(() => Game.ItemPublican.LocateItemData_bw(7242, out var r) && r._DataStr == "lv=2#"));
        // Both cells still hold their own runes, in slot order.
        Assert.Equal((7241L, 7242L), (cells[0].GetItem_bw()._ItemID, cells[1].GetItem_bw()._ItemID));
        // The first cell keeps its rune icon after the other updates.
        Assert.Equal("rune", Icon(cells[0]));
        AssertNoNewException();
    }
}
