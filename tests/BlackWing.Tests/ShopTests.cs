/*
 * These tests drive the client's shop-related screens from end to end against a local loopback
 * server. Each test builds a Shop, which starts the test game, connects the client socket to a
 * LoopbackServer and plays an enter-game reply. The test then feeds server replies with
 * Server.Send and reads the client's outgoing requests with Server.Read. Screens are built through
 * Screen and Fill, and the static helpers load table rows before a screen reads them. Tests wait
 * with TestGame.RunUntil or PlayerLoop.Run, then call NoNewException, and Dispose undoes the
 * redirected stderr, the objects and the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// Mall, VIP, first charge and pay, garden, magic eggs, golden apple tree, skills, role attributes, settings.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// Gem and Cloak are the item IDs the Shop constructor writes into the Item table, and Slash
    /// and Fury are the skill IDs SkillRows writes. Assertions on prices, names and skill lookups
    /// depend on these pairs matching.
    /// </summary>
    const int Gem = 3001, Cloak = 3002, Slash = 101, Fury = 501;

    // ---------- settings ----------

    [Fact]
    public void MusicOffInTheSettingsMutesTheBackgroundMusicAndOnUnmutesIt()
    {
        // With enter: false the Shop only starts the game and captures the exception baseline and
        // stderr. It loads no rows and opens no connection, so Server stays null and Dispose skips
        // the socket close.
        using var shop = new Shop(enter: false);
        // Starting from 0 makes the first click the one that turns music off, which the assertion
        // of 1 after that click relies on.
        PlayerPrefs.SetInt("closeMusic", 0);
        var music = shop.Screen<BackSoundMgr_bw>("BackGroundMusic");
        shop.Screen<MusicChoose_bw>("MusicGameObject");
        var settings = shop.Screen<appSliderMgr>("Settings");
        // Fill only creates the checkbox's child object, so its receiver and handler name are set
        // here. A click on the checkbox then reaches OnCheckMusic on the settings object.
        settings.m_musicCheck.eventReceiver = settings.gameObject;
        settings.m_musicCheck.functionName = "OnCheckMusic";
        // Two frames let the three screens run their start-up before the first click.
        PlayerLoop.Run(2);

        settings.m_musicCheck.SendMessage("OnClick");
        Assert.True(music.GetComponent<AudioSource>().mute);
        Assert.Equal(1, PlayerPrefs.GetInt("closeMusic", 0));

        // A second click on the same checkbox turns the setting back, so the background music's
        // AudioSource is no longer muted.
        settings.m_musicCheck.SendMessage("OnClick");
        Assert.False(music.GetComponent<AudioSource>().mute);
        shop.NoNewException();
    }

    // ---------- role info and attributes ----------

    [Fact]
    public void MoneyDiamondAndTicketRepliesUpdateTheRoleInfoBar()
    {
        // The default Shop enters with 500 gold and 100 crystal, which is why the money label
        // reads "500" before any reply arrives.
        using var shop = new Shop();
        var bar = shop.Screen<CityRoleInfo_bw>("CityRoleInfo");
        Assert.Equal("500", bar._MoneyWidget._Label.text);

        shop.Server.Send(S2C_ActionEnumEnum.S2C_MONEY_RESP, new StructLong { value = 900 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_CRYSTAL_RESP, new StructLong { value = 77 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_TICKET_RESP, new StructLong { value = 12 });
        // The wait is only on the ticket label, the last reply sent. The money and diamond checks
        // after it rely on the three replies being handled in the order they were sent.
        Assert.True(TestGame.RunUntil(() => bar._TicketWidget._Label.text == "12"));

        Assert.Equal("900", bar._MoneyWidget._Label.text);
        Assert.Equal("77", bar._DymondWidget._Label.text);
        // Besides the label, the stored role info must also carry the new gold.
        Assert.Equal(900, Game.ClientRoleInfo.gold);
        shop.NoNewException();
    }

    /// <summary>
    /// The role enters with 100 crystal. A reply of 150 is above that and must raise the add event,
    /// while 40 is below it and must raise the spend event.
    /// </summary>
    [Theory]
    [InlineData(150, true)]
    [InlineData(40, false)]
    public void ADiamondReplyTellsWhetherDiamondsWereAddedOrSpent(long crystal, bool added)
    {
        using var shop = new Shop();
        // Null means neither event has fired yet. The RunUntil below waits until one handler
        // writes true or false.
        bool? gotAdd = null;
        Game.AddDiamondDelegate onAdd = () => gotAdd = true;
        Game.SubDiamondDelegate onSub = () => gotAdd = false;
        // These events live on the shared Game.Instance. The finally block removes the handlers so
        // they cannot fire during later tests.
        Game.Instance.AddDiamondEvt += onAdd;
        Game.Instance.SubDiamondEvt += onSub;
        try
        {
            shop.Server.Send(S2C_ActionEnumEnum.S2C_CRYSTAL_RESP, new StructLong { value = crystal });
            Assert.True(TestGame.RunUntil(() => gotAdd != null));
            Assert.Equal(added, gotAdd);
            Assert.Equal(crystal, Game.ClientRoleInfo.crystal);
        }
        finally
        {
            Game.Instance.AddDiamondEvt -= onAdd;
            Game.Instance.SubDiamondEvt -= onSub;
        }
    }

    /// <summary>
    /// The role enters at level 10. A reply of 11 is a rise and must report true. A reply of 10
    /// still raises the event, but with false, because the wait needs got to become non-null in
    /// both cases.
    /// </summary>
    [Theory]
    [InlineData(11, true)]
    [InlineData(10, false)]
    public void ALevelReplyReportsALevelUpOnlyWhenTheLevelRises(int level, bool levelUp)
    {
        using var shop = new Shop(level: 10);
        bool? got = null;
        Game.ChangeRoleLevelExpDelegate onLevel = up => got = up;
        Game.Instance.ChangeRoleLevelExpEvt += onLevel;
        try
        {
            shop.Server.Send(S2C_ActionEnumEnum.S2C_LEVEL_RESP, new StructInt { value = level });
            Assert.True(TestGame.RunUntil(() => got != null));
            Assert.Equal(levelUp, got);
            Assert.Equal(level, Game.ClientRoleInfo.role_level);
        }
        finally { Game.Instance.ChangeRoleLevelExpEvt -= onLevel; }
    }

    // ---------- VIP ----------

    [Fact]
    public void TheVipReplyGivesTheVipLevelItsDataAndARechargeTotal()
    {
        using var shop = new Shop();
        // VIP rows use ID = level + 1 and Buy_3 = level * 10. vipLevel 2 therefore maps to the row
        // with ID 3, built with Buy_3 = 20, which is the Pvp value expected below.
        VipRows(4);
        shop.Server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 2, totalAccount = 500 });
        Assert.True(TestGame.RunUntil(() => Game.VipMgr.CurCost == 500));
        Assert.Equal(2, Game.VipMgr.Vip.Level);
        Assert.Equal(20, Game.VipMgr.Vip.Pvp);

        // A second reply replaces the first. The manager then reports level 3 and the new recharge
        // total 900 instead of the earlier values.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 3, totalAccount = 900 });
        Assert.True(TestGame.RunUntil(() => Game.VipMgr.CurCost == 900));
        Assert.Equal(3, Game.VipMgr.Vip.Level);
        shop.NoNewException();
    }

    [Fact]
    public void ClaimingAVipGiftSendsItsLevelAndTheServersAnswerReachesTheVipScreen()
    {
        using var shop = new Shop();
        var grade = shop.Screen<VIP_Upgrade>("VipGrade2");
        // The claim request is expected to carry 2, the level written into this screen's label.
        grade.VIP_leve.text = "2";
        // The claim button is added onto the FistBt child object that Fill created for the screen.
        var claim = grade.FistBt.AddComponent<VIP_Bt>();
        int? claimed = null;
        Game.GainVIPAwardDelegate onClaim = lv => claimed = lv;
        Game.Instance.GainVIPAwardEvt += onClaim;
        try
        {
            claim.SendMessage("OnClick");
            // Read takes the client's next outgoing message, expects it to have the given action
            // and decodes its body as the given struct.
            Assert.Equal(2, shop.Server.Read<StructInt>(C2S_ActionEnumEnum.C2S_COMMON_REWARD_VIP).value);
            shop.Server.Send(S2C_ActionEnumEnum.S2C_COMMON_REWARD_VIP_RESP, new StructInt { value = 2 });
            Assert.True(TestGame.RunUntil(() => claimed == 2));
        }
        finally { Game.Instance.GainVIPAwardEvt -= onClaim; }
        shop.NoNewException();
    }

    // ---------- mall ----------

    [Fact]
    public void TheMallShowsItsGoodsAndABuyCountsDownTheBoughtGood()
    {
        using var shop = new Shop();
        VipRows(2);
        // Setting VIP level 1 and sending an empty friend mall list fills
        // Game.MallFriendMgr.dataArray. The wait below requires that before the mall screen is
        // built.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_FRIEND_MALL_LIST_RESP, new StructItemCountStrList());
        var list = new S2CStructMallList();
        // The two goods have mall IDs 7 and 8, with 3 and 5 left. The screen is expected to list
        // them in this order.
        list.mallList.Add(new StructMall { id = 7, item_id = Gem, mall_type = 1, count = 3, start_time = -1 });
        list.mallList.Add(new StructMall { id = 8, item_id = Cloak, mall_type = 1, count = 5, start_time = -1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_MALL_LIST_RESP, list);
        Assert.True(TestGame.RunUntil(() => Game.Instance.Malllist != null && Game.Instance.Malllist.Count == 2 && Game.MallFriendMgr.dataArray != null));
        // Each listed text ID gets the text "T" followed by its ID, the rows the mall screen looks
        // up.
        Texts(9730, 9731, 9132, 9133, 9138, 9712, 9734);
        var mall = MallScreen(shop);
        PlayerLoop.Run(2);

        var gem = mall.malltexshuzu[0];
        var cloak = mall.malltexshuzu[1];
        Assert.Equal(new[] { 7, 8 }, new[] { gem.mallid, cloak.mallid });
        // "30" is Gem's price from the Item row the Shop loads. "100" is the crystal the role
        // entered with.
        Assert.Equal("30", gem.mallMoney.text);
        Assert.Equal("3", gem.shengyu_number.text);
        Assert.Equal("100", mall.coin.text);

        // The click opens a confirm box under the button's MessageParend, which MallScreen sets to
        // the cell's Tip object. Pressing its OK sends the buy request.
        gem.comm_Bt2.SendMessage("OnClick");
        ClickOk(gem.comm_Bt2.GetComponent<MallGouMai>().MessageParend);
        Assert.Equal(7, shop.Server.Read<StructInt>(C2S_ActionEnumEnum.C2S_BUY_MALL).value);
        // The crystal reply comes before the result. The wait on the coin label showing 70 is
        // followed by checks that Gem counts down from 3 to 2 while Cloak stays at 5.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_CRYSTAL_RESP, new StructLong { value = 70 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP, new S2CStructMallResult { mall_id = 7, mall_count = 2 });
        Assert.True(TestGame.RunUntil(() => mall.coin.text == "70"));
        Assert.Equal("2", gem.shengyu_number.text);
        Assert.Equal("5", cloak.shengyu_number.text);
        shop.NoNewException();
    }

    [Theory]
    [InlineData(10, false)]
    [InlineData(30, true)]
    public void BuyingWithGoldIsSentOnlyWhenTheRoleHasTheGold(long gold, bool sent)
    {
        using var shop = new Shop(gold: gold);
        // The price is 30 against the role's gold. With 10 gold the buy must not be sent, and with
        // exactly 30 it must be, so equal gold is enough.
        var buy = BuyButton(shop, mallId: 8, price: 30, moneyType: 0);
        buy.SendMessage("OnClick");
        ClickOk(buy.MessageParend);
        GameSendMsg.SendBuyGoods(99);   // a marker: the next frame the server reads

        // With 30 gold the first buy request read carries the button's mall ID 8. With 10 gold
        // nothing was sent by the click, so the first request read is the marker's 99.
        var first = shop.Server.Read<StructInt>(C2S_ActionEnumEnum.C2S_BUY_MALL).value;
        Assert.Equal(sent ? 8 : 99, first);
        shop.NoNewException();
    }

    [Fact]
    public void ThePromotionScreenListsTheServersItemsAtTheirSalePriceAndABuyCountsDownTheItem()
    {
        using var shop = new Shop();
        // Text 3627 formats the activity's begin and end as the date range, 3622 the count left,
        // and 3621 the remaining days and hours.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 3627, "Text", "{0}.{1}-{2}.{3}" }, new object[] { "ID", 3622, "Text", "{0} left" },
            new object[] { "ID", 3621, "Text", "{0}d {1}h" }, new object[] { "ID", 9138, "Text", "Buy for {0}?" }, new object[] { "ID", 9132, "Text", "Bought" });
        long now = Game.GainServerTimeInMills_bw();
        // The activity ends 50 hours after the server time read here. The cloak's label expects
        // "2d 1h", which is what the remaining time gives once any time has passed since this
        // read: 49 whole hours are 2 days and 1 hour.
        var activity = new StructMallActivity { activityId = 1, beginTime = "2026-12-10 00:00", endTime = "2026-12-20 00:00", longBeginTime = now, longEndTime = now + 50 * 3600 * 1000L };
        // sale is out of 10000, so 8000 makes Gem's new price 30 * 8000 / 10000 = 24. Cloak at
        // 10000 keeps its price of 40 and shows "----" as its new price. A saleCount of -1 makes
        // Cloak show the remaining time instead of a count.
        activity.items.Add(new StructMallActivityItem { itemId = Gem, sale = 8000, saleCount = 5, roleBuyTimes = -1, saleHour = -1 });
        activity.items.Add(new StructMallActivityItem { itemId = Cloak, sale = 10000, saleCount = -1, roleBuyTimes = -1, saleHour = -1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_LOAD_MALL_ACTIVITY, activity);
        Assert.True(TestGame.RunUntil(() => Game.MallActivityMgr.hasPromotionActy));

        var uiRoot = shop.Own(new GameObject("UI Root (2D)"));   // the hall's promotion button opens the shipped screen
        // The hall object sits under the UI root with a UICommonCtrl. The confirm box from the buy
        // is then looked for under the hall, as ClickOk(hall) does below.
        var hall = new GameObject("GameHallUI(Clone)");
        hall.transform.parent = uiRoot.transform;
        hall.AddComponent<UICommonCtrl>();
        TestGame.HallUI(uiRoot).OnShowPromotionItemList();
        var screen = uiRoot.GetComponentInChildren<PromotionUI>();
        var (gem, cloak) = (screen.itemInfoList[0].GetComponent<PromotionItemInfo>(), screen.itemInfoList[1].GetComponent<PromotionItemInfo>());
        // The month and day of the begin and end strings fill the date template as "12.10-12.20".
        Assert.Equal("12.10-12.20", screen.activityLastLabel.text);
        Assert.Equal(("30", "24", "5 left"), (gem.oldPrice.text, gem.newPrice.text, gem.sellInfoLbl.text));
        Assert.Equal(("40", "----", "2d 1h"), (cloak.oldPrice.text, cloak.newPrice.text, cloak.sellInfoLbl.text));
        // Only two items were sent, so the third slot stays hidden.
        Assert.False(screen.itemInfoList[2].activeSelf);

        gem.buyBtn.SendMessage("OnClick");
        ClickOk(hall);
        // The promotion buy request carries the item ID, not the slot position.
        Assert.Equal(Gem, shop.Server.Read<StructInt>(C2S_ActionEnumEnum.C2S_BUY_MALL_ACTIVITY_ITEM).value);
        shop.Server.Send(S2C_ActionEnumEnum.S2C_BUY_MALL_ACTIVITY_ITEM, new StructInt { value = Gem });
        // The server's confirmation of the Gem buy counts its sale from 5 down to 4.
        Assert.True(TestGame.RunUntil(() => gem.sellInfoLbl.text == "4 left"));
        shop.NoNewException();
    }

    [Fact]
    public void TheFriendMallListsItsGoodsBuysOneAndLocksItWhenItsLimitIsReached()
    {
        using var shop = new Shop();
        VipRows(2);
        shop.Server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 1 });
        Texts(9712, 9734);
        var mallObj = new GameObject("Mall");
        // The MallUI object stays inactive, so the mall screen never starts. It only serves as the
        // friend page's mallUI reference.
        mallObj.SetActive(false);
        var mall = shop.Fill(mallObj.AddComponent<MallUI>());
        shop.Own(mallObj);
        var friends = shop.Screen<MallFriendMall>("FriendMallPanel");
        friends.mallUI = mall;
        friends.grid = shop.Own(new GameObject("Grid"));
        friends.cellPrefab = FriendCellPrefab(shop);
        // timeLabel is a GameObject that Fill created without a widget, so the label component is
        // added by hand.
        friends.timeLabel.AddComponent<UILabel>();
        // One frame lets the friend page start before the list reply arrives.
        PlayerLoop.Run(1);

        // count 1 with got_count 0 leaves one purchase open, so the buy button starts enabled.
        var item = new StructItemCountStr { item_id = Cloak.ToString(), num = 1, cost_type = 3, total_price = 40, count = 1, got_count = 0 };
        shop.Server.Send(S2C_ActionEnumEnum.S2C_FRIEND_MALL_LIST_RESP, new StructItemCountStrList { items = { item } });
        Assert.True(TestGame.RunUntil(() => friends.mallFriends != null && friends.mallFriends.Length == 1));
        var cell = friends.mallFriends[0];
        Assert.Equal(Cloak, cell.itemID);
        Assert.Equal("Cloak", cell.nameLabel.GetComponent<UILabel>().text);
        Assert.True(cell.buyButton.GetComponent<UIImageButton>().enable);

        cell.SendMessage("buyButtonClicked");
        Assert.Equal(Cloak.ToString(), shop.Server.Read<StructItemCountStr>(C2S_ActionEnumEnum.C2S_BUY_FRIEND_MALL).item_id);
        // The same struct is sent back with got_count equal to count. That reaches the limit, so
        // the cell's button must become disabled and the manager's stored item must show 1.
        item.got_count = 1;
        shop.Server.Send(S2C_ActionEnumEnum.S2C_FRIEND_MALL_RESP, item);
        Assert.True(TestGame.RunUntil(() => !cell.buyButton.GetComponent<UIImageButton>().enable));
        Assert.Equal(1, Game.MallFriendMgr.dataArray.items[0].got_count);
        shop.NoNewException();
    }

    // ---------- first charge and pay ----------

    [Fact]
    public void TheFirstChargeButtonShowsTheChargeOfferThenTheRewardToCollect()
    {
        using var shop = new Shop();
        var button = shop.Screen<FirstChargeBtn>("FirstChargeBtn");
        try
        {
            // A notice of 10 switches the button to the charge offer sprite and shows the offer
            // object. A reward reply of 1 then switches it to the collect sprite.
            shop.Server.Send(S2C_ActionEnumEnum.S2C_ONLINE_ACTIVITY_NOTICE, new StructInt { value = 10 });
            Assert.True(TestGame.RunUntil(() => button.LabelTex.spriteName == "shouchong_1"));
            Assert.True(button.FirstChargeObj.activeSelf);

            shop.Server.Send(S2C_ActionEnumEnum.S2C_GET_USER_FIRST_CHARGE_REWARD, new StructInt { value = 1 });
            Assert.True(TestGame.RunUntil(() => button.LabelTex.spriteName == "lingqu_1"));
        }
        finally { Game.OnlineCurActType = -1; Game.OnlineCurActReward = 0; }
        shop.NoNewException();
    }

    [Fact]
    public void PayingAnAmountGetsAnOrderButTheDiamondsStayUnpaid()
    {
        using var shop = new Shop();
        var pay = PayScreen(shop);
        bool diamondsChanged = false;
        Game.ChangeDiamondDelegate onDiamond = () => diamondsChanged = true;
        Game.Instance.ChangeDiamondEvt += onDiamond;
        // SetPlatform(5) reloads the client config as a build for platform 5 would ship it. The
        // finally block switches back to platform 0.
        SetPlatform(5);
        try
        {
            pay.SendMessage("OnPayBtnClick");
            Assert.True(pay.PayPanel.activeSelf);
            pay.PayMoney.text = "30";
            // Confirming 30 sends an order-ID request and stores 30 as the pending amount. The
            // order reply then clears it back to -1.
            pay.SendMessage("OnConfirmPay");
            shop.Server.Read<StructString>(C2S_ActionEnumEnum.C2S_CHARGE_ORDER_ID);
            Assert.Equal(30, Game._payMoney);

            shop.Server.Send(S2C_ActionEnumEnum.S2C_ORDER_ID_RESP, new StructString { value = "order-1" });
            Assert.True(TestGame.RunUntil(() => Game._payMoney == -1));
            // Extra frames after the order reply show that the crystal stays at 100 and no diamond
            // event fires before the server reports new crystal.
            PlayerLoop.Run(5);
            Assert.Equal(100, Game.ClientRoleInfo.crystal);
            Assert.False(diamondsChanged);
        }
        finally
        {
            SetPlatform(0);
            Game._payMoney = -1;
            Game.Instance.ChangeDiamondEvt -= onDiamond;
        }
        shop.NoNewException();
    }

    [Fact]
    public void AChannelPaySuccessAddsNoDiamondsUntilTheServerConfirms()
    {
        using var shop = new Shop();
        var pay = PayScreen(shop);
        // The pay panel is opened by hand, as if the player were in the middle of paying.
        pay.PayPanel.SetActive(true);

        // The channel callback's JSON reports success, which closes the panel. The crystal must
        // still be 100 three frames later, and it changes only when the server's crystal reply of
        // 160 arrives.
        pay.SendMessage("Payresultcallback", "{\"payresult\":\"PAY_SUCCESS\"}");
        Assert.False(pay.PayPanel.activeSelf);
        PlayerLoop.Run(3);
        Assert.Equal(100, Game.ClientRoleInfo.crystal);

        shop.Server.Send(S2C_ActionEnumEnum.S2C_CRYSTAL_RESP, new StructLong { value = 160 });
        Assert.True(TestGame.RunUntil(() => Game.ClientRoleInfo.crystal == 160));
        shop.NoNewException();
    }

    // ---------- garden ----------

    [Fact]
    public void TheGardenAsksForItsLandsShowsThemAndBuysASeed()
    {
        using var shop = new Shop();
        VipRows(2);
        shop.Server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 1 });
        Texts(9115, 9116, 9113, 9129, 9132);
        var garden = GardenScreen(shop);
        // Building the screen runs one frame, in which the garden asks for its lands. That request
        // is the first message read.
        Assert.Equal(C2S_ActionEnumEnum.C2S_GARDEN_SHOW, shop.Server.Read().action);

        var lands = new StructGarden { flower_seeds = 2, grass_seeds = 1, spirit_seeds = 0, flower = new StructSeed { quality = 1 }, grass = new StructSeed { quality = 1 } };
        lands.lands.Add(new StructLand { state = 1, type = 1 });
        lands.lands.Add(new StructLand { state = 2, type = 2, seed = new StructSeed { type = 2 } });
        lands.lands.Add(new StructLand { state = 1, type = 0 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_GARDEN_SHOW_RESP, lands);
        Assert.True(TestGame.RunUntil(() => garden.FlowerSeed == 2));
        // The label is text 9115 followed by "x [fff600]" and the flower seed count, so the count
        // goes from 2 to 3 after the seed buy.
        Assert.Equal("T9115x [fff600]2", garden.TaiYangLabel.text);
        // Each land's Type comes from its state and type. State 1 with type 1 gives 1. State 2
        // with a type-2 seed gives 7 and the "shu-1" sprite. State 1 with type 0 gives -2.
        Assert.Equal(1, garden.grand_tudi[0].Type);
        Assert.Equal(7, garden.grand_tudi[1].Type);
        Assert.Equal("shu-1", garden.grand_tudi[1].SpriteZhongzi.spriteName);
        Assert.Equal(-2, garden.grand_tudi[2].Type);

        garden.gameObject.SetActive(false);   // another window over it, then back
        garden.gameObject.SetActive(true);
        garden.SendMessage("BuySeeds");
        ClickOk(garden.gameObject);
        Assert.Equal(C2S_ActionEnumEnum.C2S_GARDEN_BUY_SEED, shop.Server.Read().action);
        // The seed buy reply has an empty body, yet the flower seed count must still rise from 2
        // to 3.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_GARDEN_BUY_SEED_RESP, Array.Empty<byte>());
        Assert.True(TestGame.RunUntil(() => garden.FlowerSeed == 3));
        Assert.Equal("T9115x [fff600]3", garden.TaiYangLabel.text);
        shop.NoNewException();
    }

    [Fact]
    public void HarvestingAPlantedLandOffersTheYieldsSendsTheChoiceAndTheReplyStartsTheLandsCooldown()
    {
        using var shop = new Shop();
        Texts(9115, 9116, 9113, 9740, 3005, 9180);
        // The single Garden row has Level 10, the role's level, and Type 2, the planted seed's
        // type. From it the harvest offer shows the three yields 120, 156 and 240.
        TestGame.SetRows(ExlDataMgr.Garden, new object[] { "ID", 1, "Level", 10, "Type", 2, "Lv_1", 100 });
        var garden = GardenScreen(shop);
        shop.Server.Read();   // the garden asks for its lands
        var lands = new StructGarden { flower = new StructSeed(), grass = new StructSeed() };
        lands.lands.Add(new StructLand { state = 1, type = 1 });
        lands.lands.Add(new StructLand { state = 2, type = 2, seed = new StructSeed { type = 2 } });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_GARDEN_SHOW_RESP, lands);
        var land = garden.grand_tudi[1];
        // Land 1 is planted with a type-2 seed, so it shows Type 7 once the lands reply is
        // handled.
        Assert.True(TestGame.RunUntil(() => land.Type == 7));

        // Clicking the land opens the harvest offer under PrefabZhongzhiParent1. Choosing the
        // first yield sends land 1 with choice 1.
        garden.SendMessage("DianJiTuDi", land.gameObject);
        var offer = garden.PrefabZhongzhiParent1.GetComponentInChildren<GardenSeedReceive>();
        Assert.Equal("T9740", offer.Name.text);
        Assert.Equal(new[] { "120", "156", "240" }, new[] { offer.Addone.text, offer.Addtwo.text, offer.Addthree.text });
        offer.SendMessage("ClickOneBtn");
        var harvest = shop.Server.Read<C2SStructGardenHarvest>(C2S_ActionEnumEnum.C2S_GARDEN_HARVEST);
        Assert.Equal((1, 1), (harvest.landId, harvest.type));

        // The harvest reply for land 1 empties it to Type -1 and hides its seed sprite. It then
        // starts the cooldown, whose label shows text 9180.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_GARDEN_HARVEST_RESP, new S2CGardenHarvest { seed_type = 2, reward = 120, land_id = 1 });
        Assert.True(TestGame.RunUntil(() => land.Type == -1));
        Assert.False(land.SpriteZhongzi.gameObject.activeSelf);
        Assert.True(TestGame.RunUntil(() => land.CD_Label.text == "T9180"));
        shop.NoNewException();
    }

    // ---------- magic eggs ----------

    [Fact]
    public void TheMagicEggScreenShowsTheActivityEggAndEntersTheCrystalEggs()
    {
        using var shop = new Shop();
        var eggs = shop.Screen<MagiceggUI>("MagiceggUI");
        // The four objects for _GetBtn are created here because Fill does not fill array fields.
        eggs._GetBtn = new[] { shop.Own(new GameObject("b0")), shop.Own(new GameObject("b1")), shop.Own(new GameObject("b2")), shop.Own(new GameObject("b3")) };
        PlayerLoop.Run(1);
        Assert.Equal(C2S_ActionEnumEnum.C2S_SHOW_EGG, shop.Server.Read().action);
        var show = new StructStringMap();
        // The entry with key "4" carries the name the screen shows for the activity egg.
        show.entry.Add(new StructStringKeyValue { key = "4", value = "Moon egg" });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_SHOW_EGG_RESP, show);
        Assert.True(TestGame.RunUntil(() => eggs._activityEggName.text == "Moon egg"));

        // The crystal button sends egg type 3 and records 3 as the egg type being opened.
        eggs.SendMessage("ClickCrystalBtn");
        Assert.Equal(3, shop.Server.Read<StructInt>(C2S_ActionEnumEnum.C2S_ENTER_EGG).value);
        Assert.Equal(3, Game.Instance.EggMgr.OpenEggType);
        // The enter reply moves the game on to the "GoldEgg" scene and stores the prices. Asking
        // for the price of type 2 then gives the gold_cost of 20.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_ENTER_EGG_RESP, new S2CStructEnterEgg { egg_type = 3, gold_cost = 20 });
        Assert.True(TestGame.RunUntil(() => Game.NextScene == "GoldEgg"));
        Assert.Equal(20, Game.Instance.EggMgr.GetPriceByType(2));
        shop.NoNewException();
    }

    [Fact]
    public void SmashingAnEggSendsItsIndexTheRewardShowsOnTheEggWhichIsMarkedSmashedAndASecondClickSendsNothing()
    {
        using var shop = new Shop();
        var enter = new S2CStructEnterEgg { egg_type = 3, gold_cost = 20, sliver_cost = 10, bigRewards = new StructInts() };
        shop.Server.Send(S2C_ActionEnumEnum.S2C_ENTER_EGG_RESP, enter);
        Assert.True(TestGame.RunUntil(() => Game.Instance.EggMgr._eggInfo != null && Game.Instance.EggMgr._eggInfo.gold_cost == 20));
        // The egg type is set and InitCurrent is called before the screen is built, so the screen
        // starts from the entered egg data.
        Game.Instance.EggMgr.OpenEggType = 3;
        Game.Instance.EggMgr.InitCurrent();
        Texts(9511, 9512, 9513, 9379, 9108);
        var main = EggScreen(shop);
        Assert.Equal("20", main._goldPrice.text);
        // Array slot 1 holds the egg whose _index is 2, so its knock request must carry egg ID 2.
        var egg = main._EggArray[1];

        egg.SendMessage("OnClick");
        var knock = shop.Server.Read<C2SKnockEgg>(C2S_ActionEnumEnum.C2S_KNOCK_EGG);
        Assert.Equal(new long[] { 2 }, knock.egg_ids);
        Assert.Equal(3, knock.type);
        Assert.True(main._bInWaitDataFromServer);

        var resp = new S2CStructKnockEggResp { nextTimes = 1 };
        // The reward for index 2 marks that egg as smashed. The smashed list reports it as 1, and
        // the effect moves to (0, 50, 0).
        resp.itemCounts.Add(new StructEggItemCount { index = 2, item_id = Gem, count = 1, times = 1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_KNOCK_EGG_RESP, resp);
        Assert.True(TestGame.RunUntil(() => main._animation.activeSelf));
        Assert.Equal(new[] { 1 }, Game.Instance.EggMgr.GetCurrentSmashedList());
        Assert.Equal(new Vector3(0, 50, 0), main.m_Effect.transform.localPosition);
        Assert.True(TestGame.RunUntil(() => egg._bSmashed));
        var reward = Assert.Single(main.GetComponentsInChildren<ItemInfoEx_bw>());   // the smashed egg's reward, shown where the egg is
        Assert.Equal(Gem, reward.GetItemInfo_bw().GetItemID_bw());

        // A second click on the smashed egg must send nothing. The ping sent right after it is the
        // next message read, which shows no knock request came in between.
        egg.SendMessage("OnClick");
        Game.ClientNetWork.SendNetEmptyMessage(C2S_ActionEnumEnum.C2S_PING_ALIVE);
        Assert.Equal(C2S_ActionEnumEnum.C2S_PING_ALIVE, shop.Server.Read().action);
        shop.NoNewException();
    }

    // ---------- golden apple tree ----------

    [Fact]
    public void ShakingTheAppleTreeForGoldSendsTheCountAndTheReplyUpdatesTheShakesLeft()
    {
        // Level 10 matches the Apple row with ID 10, which gives 400 money per shake.
        using var shop = new Shop(level: 10);
        VipRows(2);
        shop.Server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 0 });
        // The tree screen is built only after the VIP reply has been handled.
        TestGame.RunUntil(() => Game.VipMgr.Vip != null);
        Texts(3100, 3101, 3102, 3103, 3104, 3105, 3106, 3111, 2004, 2005);
        TestGame.SetRows(ExlDataMgr.Apple, new object[] { "ID", 10, "Id", 10, "GetMoney", 400, "GetFeats", 30 });
        var tree = AppleTreeScreen(shop);
        Assert.True(tree.m_VIPTishi.gameObject.activeSelf);   // no shakes known yet

        // With 10 shakes at most and 1 used, 9 remain. That is the count the wait below expects,
        // alongside 400 money and a diamond-to-money value of 4.
        var reply = new S2CStructGoldenApple { max_count = 10, money_use_count = 1, money = 400 };
        reply.critInfo.Add(new StructApple { gain_value = 400, crit_value = 1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_GOLD_APPLE_MONEY_RESP, reply);
        Assert.True(TestGame.RunUntil(() => tree.m_D2MNum.text == "9"));
        Assert.Equal(400, tree.m_Money.Money);
        Assert.Equal(4, tree.m_DymondToMoney.Money);

        tree.SendMessage("OnClickD2M");
        // The gold shake request carries a count of 1.
        Assert.Equal(1, shop.Server.Read<StructInt>(C2S_ActionEnumEnum.C2S_GOLD_APPLY_MONEY).value);
        // Forty frames after the click let whatever it started run before the exception check.
        PlayerLoop.Run(40);
        shop.NoNewException();
    }

    // ---------- skills ----------

    [Fact]
    public void LevellingUpASkillSendsItsIdAndTheReplyShowsTheNewLevel()
    {
        // The game is started before SkillRows so the rows are loaded into it. The Shop
        // constructor then calls Start again.
        TestGame.Start();
        SkillRows();
        using var shop = new Shop(level: 10);
        Texts(1005, 1108, 1501, 303, 301, 312);
        var skills = new S2CStructSkills();
        skills.skills.Add(new StructSkill { skill_id = Slash, level = 1, location = -1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_SKILLS_RESP, skills);
        // The cooldown reply has to be handled before the skill-up cooldown exists, and the wait
        // below waits for it. The string differs from the one in the next test only in its last
        // group.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_CD_RESP, new StructString { value = "0;0,0,0;0,0,0" });
        Assert.True(TestGame.RunUntil(() => Game.SysCDMgr.GetWaterCup(SystemCD2.skill_lv_up) != null));
        // Slash's Skill_P of 1 places it at UI position 1, so this lookup finds Slash at level 1.
        var data = Game.RoleSkillList.GetSkillDataByPosition(1);
        Assert.Equal(1, data._skillLevel);

        var info = shop.Screen<SkillUpInfoMgr_bw>("SkillUpInfo");
        info.mUpgradeBtn.gameObject.AddComponent<UIImageButton>();
        info.mUpdownBtn.gameObject.AddComponent<UIImageButton>();
        // The screen is given the same data object that the list holds. The level-up reply must
        // then change that object's _skillLevel to 2.
        info.mPlayerSkillData = data;
        info.SendMessage("SkillUpHandler_bw");
        Assert.Equal(Slash, shop.Server.Read<StructInt>(C2S_ActionEnumEnum.C2S_SKILL_LEVEL_UP).value);

        shop.Server.Send(S2C_ActionEnumEnum.S2C_SKILL_LEVEL_UP_RESP, new StructSkill { skill_id = Slash, level = 2, location = -1 });
        Assert.True(TestGame.RunUntil(() => info.mSkillLevel.text == "T1005"));
        Assert.Equal(2, data._skillLevel);
        shop.NoNewException();
    }

    [Fact]
    public void WhileTheSkillCooldownIsForbiddenLevellingUpOffersToClearItInstead()
    {
        TestGame.Start();
        SkillRows();
        using var shop = new Shop(level: 10);
        Texts(310, 1005, 1108, 1501, 303, 301, 312);
        var skills = new S2CStructSkills();
        skills.skills.Add(new StructSkill { skill_id = Slash, level = 1, location = -1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_SKILLS_RESP, skills);
        // This cooldown string differs from the previous test only in its last group. With it,
        // levelling up opens a confirm box, and pressing OK sends a clear request for the skill-up
        // cooldown group.
        shop.Server.Send(S2C_ActionEnumEnum.S2C_CD_RESP, new StructString { value = "0;0,0,0;120,1,0" });
        Assert.True(TestGame.RunUntil(() => Game.SysCDMgr.GetWaterCup(SystemCD2.skill_lv_up) != null));

        var info = shop.Screen<SkillUpInfoMgr_bw>("SkillUpInfo");
        info.mPlayerSkillData = Game.RoleSkillList.GetSkillDataByPosition(1);
        info.SendMessage("SkillUpHandler_bw");
        ClickOk(info.gameObject);
        var clear = shop.Server.Read<C2SStructUnfreezeCD>(C2S_ActionEnumEnum.C2S_CLEAR_CD);
        Assert.Equal(SystemCDGroup.skill_lv_up, clear.type);
        shop.NoNewException();
    }

    [Fact]
    public void TheSkillListReplyKeepsEachUltimateSkillOnceWithItsLevel()
    {
        TestGame.Start();
        SkillRows();
        using var shop = new Shop(level: 10);
        var skills = new S2CStructSkills();
        skills.skills.Add(new StructSkill { skill_id = Fury, level = 3, location = -1 });
        shop.Server.Send(S2C_ActionEnumEnum.S2C_SKILLS_RESP, skills);
        // Fury is an ultimate skill, so it is looked up in the ultimate list rather than by UI
        // position.
        Assert.True(TestGame.RunUntil(() => Game.RoleSkillList.GetSkillUitimateDataById(Fury)?._skillLevel == 3));

        // After the reply the ultimate list must hold exactly one entry, Fury at level 3.
        var fury = Assert.Single(Game.RoleSkillList.SkillUitimateList);
        Assert.Equal(Fury, fury.GetSkillId());
        shop.NoNewException();
    }

    // ---------- helpers ----------

    /// <summary>A connected, entered game (role 21: profession 1, 100 diamonds) and the screens a test builds.</summary>
    sealed class Shop : IDisposable
    {
        /// <summary>
        /// Server is null when the Shop is built with enter: false.
        /// </summary>
        public readonly LoopbackServer Server;
        /// <summary>
        /// Every GameObject registered through Own is destroyed in Dispose.
        /// </summary>
        readonly List<GameObject> _made = new List<GameObject>();
        /// <summary>
        /// _before holds the PlayerLoop exception as it was at construction. NoNewException
        /// compares against it, so only exceptions raised during this test fail it.
        /// </summary>
        readonly Exception _before;
        readonly System.IO.TextWriter _stderr = Console.Error;
        /// <summary>
        /// stderr is redirected into _log for the whole test, so handler exceptions logged there
        /// can be searched.
        /// </summary>
        readonly System.IO.StringWriter _log = new System.IO.StringWriter();

        public Shop(bool enter = true, int level = 10, long gold = 500)
        {
            TestGame.Start();
            // The baseline and the stderr redirect come before the early return, so NoNewException
            // works for enter: false too.
            _before = PlayerLoop.LastException;
            Console.SetError(_log);
            if (!enter) return;
            TestGame.SetRows(ExlDataMgr.Item,
                new object[] { "ID", Gem, "Name", "Gem", "Class", 1, "ItemLv", 1, "Spend", 1, "Buy_1", 30, "Buy_3", 30, "UseRole_1", -1, "P_1", 0 },
                new object[] { "ID", Cloak, "Name", "Cloak", "Class", 1, "ItemLv", 1, "Spend", 1, "Buy_1", 40, "Buy_3", 40, "UseRole_1", -1 });
            Server = new LoopbackServer();
            // Any connection and local data left from an earlier test are cleared before
            // connecting to this test's server.
            Game.ClientNetWork.SocketClose();
            Game.Instance.ClearLocalData_bw();
            Game.ClientNetWork.SocketConnect("127.0.0.1", Server.Port, null);
            // The enter reply defines the role every test starts with: ID 21, profession 1, the
            // given level and gold, 100 crystal, and the bag sizes.
            Server.Send(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new StructRoleInfo { role_id = 21, role_name = "shopper", profession = 1, role_level = level, gold = gold, crystal = 100, main_bag_size = 20, gem_bag_size = 4, lifestone_bag_size = 4 });
            // The result of this wait is not asserted. Tests instead fail later, on the state they
            // check.
            TestGame.RunUntil(() => Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_id == 21);
        }

        /// <summary>
        /// Registers the object for destruction in Dispose and returns it, so it can wrap a new
        /// GameObject inline.
        /// </summary>
        public GameObject Own(GameObject go) { _made.Add(go); return go; }

        /// <summary>A screen as its prefab would give it: its widget fields filled with child widgets, then activated.</summary>
        public T Screen<T>(string name) where T : MonoBehaviour
        {
            // The object is inactive while the component is added and filled. The component's
            // Awake therefore runs only at SetActive(true), when its widget fields are already
            // set.
            var go = Own(new GameObject(name));
            go.SetActive(false);
            var screen = Fill(go.AddComponent<T>());
            go.SetActive(true);
            return screen;
        }

        /// <summary>
        /// Fill only handles public instance fields typed GameObject, Transform or one of the
        /// Widgets types. Each one gets a new child object named after the field. Widget components
        /// are themselves filled one level less deep, and the default depth of 2 fills a widget's
        /// own fields once. Fields of other types, such as arrays and references to other screens,
        /// are left for tests to set.
        /// </summary>
        public T Fill<T>(T component, int depth = 2) where T : Component
        {
            foreach (var f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Unity's equality treats a destroyed object as null, so only fields holding a
                // live object, such as a prefab loaded before Fill, are kept as they are.
                if (f.GetValue(component) is UnityEngine.Object existing && existing != null) continue;
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(component, Child(component, f.Name));
                else if (f.FieldType == typeof(Transform))
                    f.SetValue(component, Child(component, f.Name).transform);
                else if (Widgets.Contains(f.FieldType))
                {
                    var w = Child(component, f.Name).AddComponent(f.FieldType);
                    if (depth > 1) Fill(w, depth - 1);
                    f.SetValue(component, w);
                }
            }
            return component;
        }

        static GameObject Child(Component parent, string name)
        {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        /// <summary>
        /// These are the component types Fill creates children for. A field of any other component
        /// type stays null.
        /// </summary>
        static readonly Type[] Widgets = { typeof(UILabel), typeof(UISprite), typeof(UISlicedSprite), typeof(UITexture), typeof(UIImageButton),
            typeof(UICheckbox), typeof(UISlider), typeof(Gold), typeof(UIButtonText) };

        /// <summary>No callback threw (PlayerLoop.LastException) and no message handler threw (they are logged to stderr).</summary>
        public void NoNewException()
        {
            // Same, not Equal: any new exception object recorded by the player loop fails the
            // check, even one equal in content.
            Assert.Same(_before, PlayerLoop.LastException);
            // Exceptions that message handlers log to stderr reach _log, and each such log
            // contains "Exception:".
            Assert.DoesNotContain("Exception:", _log.ToString());
        }

        public void Dispose()
        {
            // stderr is restored first, and the captured log is then written to it, so a test's
            // output is still visible after the redirect.
            Console.SetError(_stderr);
            _stderr.Write(_log.ToString());
            // Objects are destroyed before the socket closes.
            foreach (var go in _made) UnityEngine.Object.DestroyImmediate(go);
            // Without a server nothing was connected, so there is nothing more to close.
            if (Server == null) return;
            Game.ClientNetWork.SocketClose();
            Server.Dispose();
        }
    }

    /// <summary>
    /// Every text gets "T" followed by its ID, which is why assertions expect values such as
    /// "T9740" and "T1005".
    /// </summary>
    static void Texts(params int[] ids) =>
        TestGame.SetRows(ExlDataMgr.Text, ids.Select(id => new object[] { "ID", id, "Text", "T" + id }).ToArray());

    /// <summary>VIP levels 0..count-1 (row ID = level + 1), each buying 10 more PvP fights.</summary>
    static void VipRows(int count)
    {
        // These columns are written as 0 in every VIP row, so only Buy_3 and Buy_6 differ from
        // zero.
        string[] zero = { "Charge", "Buy_1", "Buy_2", "Buy_4", "Buy_5", "Buy_7", "Buy_10", "Function_1", "Function_2", "Function_3",
            "Function_4", "Function_5", "Function_13", "WaitCD_1", "WaitCD_2", "WaitCD_3" };
        var rows = new List<object[]>();
        for (int lv = 0; lv < count; lv++)
        {
            // Level lv gets ID and Level lv + 1, Buy_3 = lv * 10 and Buy_6 = 5. For example, lv 3
            // gives ID 4 and Buy_3 30.
            var row = new List<object> { "ID", lv + 1, "Level", lv + 1, "Title_Tex", "VIP" + lv, "Buy_3", lv * 10, "Buy_6", 5 };
            foreach (var c in zero) { row.Add(c); row.Add(0); }
            rows.Add(row.ToArray());
        }
        TestGame.SetRows(ExlDataMgr.Vip, rows.ToArray());
    }

    /// <summary>Slash: a list skill of profession 1 at UI place 1, unlocked at level 1, up to level 10; Fury: its ultimate skill.</summary>
    static void SkillRows()
    {
        // UseProfession is a bit mask, and 1 << 1 sets the bit for profession 1, the role's
        // profession. Slash's Skill_P of 1 is the UI position the skill tests look up.
        TestGame.SetRows(ExlDataMgr.Skills, new object[] { "ID", Slash, "Id", Slash, "Name", "Slash", "Text", "", "Cost_item", 0, "Cost_Honor", 1,
            "Cost_Money", 1, "UnLock", 1, "UseProfession", 1 << 1, "Interval", 1, "IsCatch", 0, "Levelup", 10, "Skill_P", 1,
            "Skill_Type", (int)SkillType.SkillTypeList, "Sk_Uitimate", 0, "CoolDown", 0, "Relationship", "0", "Icon", "slash", "Things", 0 },
            new object[] { "ID", Fury, "Id", Fury, "Name", "Fury", "Text", "", "Cost_item", 0, "Cost_Honor", 1,
            "Cost_Money", 1, "UnLock", 1, "UseProfession", 1 << 1, "Interval", 1, "IsCatch", 0, "Levelup", 10, "Skill_P", 0,
            "Skill_Type", (int)SkillType.SkillTypeUitimate, "Sk_Uitimate", 1, "CoolDown", 0, "Relationship", "0", "Icon", "fury", "Things", 0 });
        var strong = new List<object[]>();
        // Strong rows cover levels 1 to 80 with SkillMoney_1 = level * 10 and Exploit_1 = level,
        // so level 2 costs 20 money and 2 exploit.
        for (int lv = 1; lv <= 80; lv++) strong.Add(new object[] { "ID", lv, "Level", lv, "EquipMoney", 0, "SkillMoney_1", lv * 10, "Exploit_1", lv });
        TestGame.SetRows(ExlDataMgr.Strong, strong.ToArray());
    }

    static MallGouMai BuyButton(Shop shop, int mallId, int price, int moneyType)
    {
        var tex = shop.Screen<MallTex>("Commodity");
        // The goods cell is disabled so its per-frame callbacks do not run in the frame below. Its
        // price, mall ID, money type and item are set by hand instead.
        tex.enabled = false;
        tex.mallMoney.text = price.ToString();
        tex.mallid = mallId;
        tex.moneyType = moneyType;
        tex.mallItemid = Gem;
        var buy = shop.Screen<MallGouMai>("comm_Bt2");
        buy.malltex = tex;
        // These texts are loaded after the screens are built but before the frame runs and before
        // the click that needs them.
        Texts(9136, 9138);
        PlayerLoop.Run(1);
        return buy;
    }

    /// <summary>
    /// Presses OK on the first confirm box found under the parent. A test that opens no box will
    /// throw here.
    /// </summary>
    static void ClickOk(GameObject parent) =>
        parent.GetComponentInChildren<UIMessageBoxController>().m_OkBtn.SendMessage("OnClick");

    static GameObject FriendCellPrefab(Shop shop)
    {
        var prefab = shop.Own(new GameObject("FriendCell"));
        var cell = shop.Fill(prefab.AddComponent<MallFriendCell>());
        prefab.AddComponent<UIDragObject>();
        cell.nameLabel.AddComponent<UILabel>();
        cell.moneyLabel.AddComponent<UILabel>();
        cell.buyButton.AddComponent<UIImageButton>();
        cell.icon.AddComponent<ItemPlus_bw>();
        // The icon's Count label and Image data are children of the icon object.
        new GameObject("Count").AddComponent<UILabel>().transform.parent = cell.icon.transform;
        new GameObject("Image").AddComponent<ItemImageInfoData_bw>().transform.parent = cell.icon.transform;
        return prefab;
    }

    /// <summary>The mall as its prefab gives it: tab buttons, the goods cell prefab (a MallTex whose buy button is comm_Bt2), the friend mall page.</summary>
    static MallUI MallScreen(Shop shop)
    {
        var cellPrefab = shop.Own(new GameObject("CommodityPrefab"));
        var tex = shop.Fill(cellPrefab.AddComponent<MallTex>());
        cellPrefab.AddComponent<UIDragObject>();
        var itemIcon = new GameObject("Item");
        itemIcon.transform.parent = cellPrefab.transform;
        itemIcon.AddComponent<ItemPlus_bw>();
        new GameObject("Image").AddComponent<ItemImageInfoData_bw>().transform.parent = itemIcon.transform;
        // The buy button carries both a UIButtonMessage calling "commod" and the MallGouMai that
        // opens the confirm box.
        var toMall = tex.comm_Bt2.gameObject.AddComponent<UIButtonMessage>();
        toMall.functionName = "commod";
        var buy = tex.comm_Bt2.gameObject.AddComponent<MallGouMai>();
        buy.malltex = tex;
        // The confirm box is parented to the cell's Tip object, which is where the mall test looks
        // for it.
        buy.MessageParend = tex.Tip;

        var go = shop.Own(new GameObject("MallUI"));
        // The mall stays inactive until the tab button, cell prefab and friend page are wired, so
        // its start-up sees them all.
        go.SetActive(false);
        var mall = shop.Fill(go.AddComponent<MallUI>());
        mall.TradeUnion_Bt.AddComponent<UIRadioButton>();
        mall.TradeUnion_Bt.AddComponent<BoxCollider>();
        mall.CommodityPrefab = cellPrefab;
        var friends = shop.Fill(mall.Commodity_friends.AddComponent<MallFriendMall>());
        friends.mallUI = mall;
        friends.timeLabel.AddComponent<UILabel>();
        go.SetActive(true);
        return mall;
    }

    /// <summary>The egg screen with two eggs; the reward list's cell is the shipped eggEncourageItem prefab.</summary>
    static EggUIManager EggScreen(Shop shop)
    {
        var go = shop.Own(new GameObject("EggUI"));
        go.SetActive(false);
        var main = go.AddComponent<EggUIManager>();
        // The prefab is loaded before Fill, so Fill keeps it instead of replacing it with an empty
        // child.
        main._eggEncourageItem = (GameObject)Resources.Load("PrefabN/UI/GoldEgg/eggEncourageItem");
        shop.Fill(main);
        // Five cost buttons are created by hand, since Fill does not fill arrays.
        main._ButtonUI = Enumerable.Range(0, 5).Select(i => shop.Own(new GameObject("EggCostBtn" + i))).ToArray();
        main._EncourageGrid.AddComponent<UIGrid>();
        main._animation.AddComponent<UISpriteAnimation>();
        main._animation.SetActive(false);
        main._EggArray = new EggButton[2];
        for (int i = 0; i < 2; i++)
        {
            var egg = new GameObject("Egg" + (i + 1));
            egg.transform.parent = go.transform;
            main._EggArray[i] = shop.Fill(egg.AddComponent<EggButton>());
            // Eggs are numbered from 1, so slot i holds the egg with index i + 1.
            main._EggArray[i]._index = i + 1;
            main._EggArray[i]._main = main;
        }
        go.SetActive(true);
        // One frame lets the egg screen start before the test reads its price label.
        PlayerLoop.Run(1);
        return main;
    }

    static PayControl PayScreen(Shop shop)
    {
        var ui = shop.Own(new GameObject("PayMoneyUI"));
        ui.SetActive(false);
        var payUi = ui.AddComponent<PayMoneyUIII>();
        // The phone card input is the only field of the pay money UI that gets set.
        payUi._PhoneCardInput = shop.Own(new GameObject("PhoneCard"));
        var go = shop.Own(new GameObject("Pay"));
        go.SetActive(false);
        var pay = shop.Fill(go.AddComponent<PayControl>());
        // The pay money UI is attached before activation, so PayControl's start-up finds it.
        pay.PayMoneyUI = payUi;
        go.SetActive(true);
        return pay;
    }

    static GardenUI GardenScreen(Shop shop)
    {
        var go = shop.Own(new GameObject("GardenUI"));
        go.SetActive(false);
        var garden = shop.Fill(go.AddComponent<GardenUI>());
        shop.Fill(garden.garden_SeedReceive.AddComponent<GardenSeedReceive>());
        // Nine lands with Tudi_id 0 to 8. Lands missing from the server's reply keep their initial
        // state.
        garden.grand_tudi = new Gardentudi[9];
        for (int i = 0; i < 9; i++)
        {
            var land = new GameObject("tudi" + i);
            land.transform.parent = go.transform;
            land.AddComponent<BoxCollider>();
            garden.grand_tudi[i] = shop.Fill(land.AddComponent<Gardentudi>());
            garden.grand_tudi[i].Tudi_id = i;
            // Each land's slider is given a GardenSlider that points back at the garden screen.
            garden.grand_tudi[i].uiSli.gameObject.AddComponent<GardenSlider>().GardenZhu = garden;
        }
        go.SetActive(true);
        // This frame starts the screen, which sends the lands request the tests read first.
        PlayerLoop.Run(1);
        return garden;
    }

    static GoldenAppleTree AppleTreeScreen(Shop shop)
    {
        var go = shop.Own(new GameObject("GoldenAppleTree"));
        go.SetActive(false);
        var tree = shop.Fill(go.AddComponent<GoldenAppleTree>());
        // The effect object needs an animated child, which Fill does not create.
        new GameObject("anim").AddComponent<UISpriteAnimation>().transform.parent = tree.m_Effect.transform;
        go.SetActive(true);
        return tree;
    }

    // The game's settings as a build for the given platform ships them (ClientConfig/GamePlayer.txt), read as the start reads them.
    static void SetPlatform(int platform)
    {
        // The shipped config file is read from the resources root and edited as text. Replacing
        // "Platform=0" only has an effect if that exact text is present, and platform 0 restores
        // the shipped value.
        string shipped = System.IO.File.ReadAllText(System.IO.Path.Combine(Resources.RootPath, "ClientConfig", "GamePlayer.txt"));
        // DataFiles serves the edited text for the config path while Init runs.
        using (new DataFiles(("ClientConfig/GamePlayer.txt", shipped.Replace("Platform=0", "Platform=" + platform))))
            Singleton<GameClientConfig_bw>.Instance.Init();
    }
}
