/*
 * Runs the game's social screens end to end against a LoopbackServer: chat, friends, mail, the god
 * lamp, notices, the bulletin and the system texts. Each test starts the game, connects the client
 * socket to the loopback server and builds the screen from bare GameObjects the way its prefab
 * holds it. It then presses a button or has the server send a message, and checks either the
 * message the client sent or the labels, grids and Game state that the reply updates. Table rows
 * come from TestGame.SetRows, and PlayerLoop frames and TestGame.RunUntil give Start methods and
 * server replies their turn. Much of the state lives statically on Game or on the Game singleton,
 * so each test swaps it in and restores or clears it before leaving.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
using Xunit;

/// <summary>
/// Chat, friends, mail, the god lamp and the system texts: each job from the screen's button to the
/// message sent, the server's reply and the screen or data it updates.
/// </summary>
public class SocialTests
{
    // ---------- chat ----------

    [Fact]
    public void WorldChatIsSentAndTheServersEchoIsListedInTheChatWindow()
    {
        // Each test opens with TestGame.Start; the text and VIP rows from SetTexts go in before
        // the chat screen is built, because its labels format sender names through those rows.
        TestGame.Start();
        SetTexts();
        // The server is disposed at the end of the test's scope, after the client socket has been
        // closed further down.
        using var server = ConnectGame();
        // UseRole puts in a role with id 1 named "Me" and returns the previous one, which the
        // cleanup below restores.
        var role = UseRole();
        // Opened by default: the chat window's input box, send button and message container are
        // live.
        var chat = BuildChatUI();

        // The window starts on the world channel, so the send button posts a world-channel
        // message.
        chat._publicInputBox.text = "hello all";
        chat._objChatInputUI.transform.Find("SendBtn").SendMessage("OnClick");
        // The typed text goes out unchanged in the content field of the world-talk message.
        Assert.Equal("hello all", server.Read<C2SStructTalkWorld>(C2S_ActionEnumEnum.C2S_TALK_WORLD_CHANNEL).content);
        // The input box is emptied once the message has been sent.
        Assert.Equal("", chat._publicInputBox.text);

        // The client lists what the server sends back, not what it typed, so nothing is shown
        // until this reply arrives.
        server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        { msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, send_role_id = 5, send_role_name = "Ann", message = "hello all" });
        var msgs = chat._objMsgContainer.transform;
        // Rows are added at the end of the container, so the last child is the newest. The name is
        // the text row 32 pattern "<{0}>" wrapped in an NGUI colour tag ([rrggbb] … [-]).
        Assert.True(TestGame.RunUntil(() => msgs.childCount > 0 && msgs.GetChild(msgs.childCount - 1).GetComponent<ChatMsgMgr_bw>().labelrole.text == "[96ccf9]<Ann>[-]"));
        // The message body sits in the first label under the row's info grid; Contains allows for
        // the markup around it.
        Assert.Contains("hello all", msgs.GetChild(msgs.childCount - 1).GetComponent<ChatMsgMgr_bw>()._infoGrid.GetComponentInChildren<UILabel>().text);
        // Besides the row on screen, the message is kept as a ChatCellData entry in
        // Game.ChatContents.
        Assert.Equal("hello all", ((ChatCellData)Game.ChatContents[Game.ChatContents.Count - 1]).chat.message);
        // PlayerLoop.LastException holds any exception thrown during a frame, so this checks that
        // no Update or handler failed silently.
        Assert.Null(PlayerLoop.LastException);

        // Cleanup: the socket, then the saved role, then the whole UI root that BuildChatUI
        // created.
        Game.ClientNetWork.SocketClose();
        Game.ClientRoleInfo = role;
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    [Fact]
    public void AChatTabShowsItsChannelsPageAndTheCloseButtonGoesBackToTheSmallBox()
    {
        // This test checks that the channel pages filter the shared chat history by message type.
        TestGame.Start();
        SetTexts();
        using var server = ConnectGame();
        var role = UseRole();
        var chat = BuildChatUI();
        // A world message and a guild message are both queued before any page is chosen.
        server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        { msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, send_role_name = "Ann", message = "world noise" });
        server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        { msg_type = S2CStructTalkMessage.TalkMessageEnum.TRADEUNION, send_role_name = "Gus", message = "raid at 8" });
        var msgs = chat._objMsgContainer.transform;
        // Waiting on the last ChatContents entry guarantees both replies have been handled, since
        // the guild one was sent second.
        Assert.True(TestGame.RunUntil(() => Game.ChatContents.Count > 0 && ((ChatCellData)Game.ChatContents[Game.ChatContents.Count - 1]).chat.message == "raid at 8"));

        // Page button index 2 is the guild page, whose channel value is CHAT_ChannelType.GANE.
        TestGame.Click(chat._channelPageBtnList[2].gameObject);   // the guild page
        Assert.Equal(CHAT_ChannelType.GANE, chat.currentChannel);
        var names = new List<string>();
        // The rows are read back after the switch; the page rebuilds the container from the
        // history for its own channel.
        foreach (Transform row in msgs) names.Add(row.GetComponent<ChatMsgMgr_bw>().labelrole.text);
        Assert.Contains(names, n => n.Contains("<Gus>"));
        // The world line is in the history but must not appear on the guild page.
        Assert.DoesNotContain(names, n => n.Contains("<Ann>"));

        // The window's CloseBtn hides the window and shows the small chat box again.
        TestGame.Click(chat.transform.Find("CloseBtn").gameObject);
        Assert.False(chat.gameObject.activeSelf);
        Assert.True(chat._chatSmallUI.gameObject.activeSelf);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Game.ClientRoleInfo = role;
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    [Fact]
    public void PrivateChatStartedFromAFriendsMenuGoesToHimAndShowsOnThePrivatePage()
    {
        // This test starts a private chat from a friend's pop-up menu and follows it to the chat
        // window.
        TestGame.Start();
        SetTexts();
        using var server = ConnectGame();
        var role = UseRole();
        // Two online friends with state 1, so both are listed in the friend grid.
        PushFriendList(server, Friend(11, "Ann", 1, 1), Friend(12, "Bob", 1, 1));
        var friends = BuildFriendUI();
        // Discards the god lamp info request the friend screen sends when it opens.
        server.Read();
        // The menu must be added after the screen's first frame, as the helper's summary explains.
        var menu = BuildFriendMenu(friends);
        // The chat window stays closed here; choosing chat from the friend menu is what opens it.
        var chat = BuildChatUI(open: false);
        server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        { msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, send_role_name = "Ann", message = "world noise" });
        // Waits until the world line has reached the small box (either of its two slots), so the
        // history surely holds a world message for the private page to filter out.
        Assert.True(TestGame.RunUntil(() => chat._chatSmallUI.ChatList[0].labelrole.text.Contains("<Ann>") || chat._chatSmallUI.ChatList[1].labelrole.text.Contains("<Ann>")));

        // Child 1 is the second friend; clicking his name marks him as the friend the pop-up menu
        // acts on.
        friends.GridParent_bw.transform.GetChild(1).GetComponentInChildren<FriendInfoMgr_bw>().SendMessage("OnClickFriendName_bw");
        menu.SendMessage("OnFriendChat_bw");
        // One frame lets the menu's action close the friend screen and open the chat window.
        PlayerLoop.RunFrame();
        Assert.False(friends.gameObject.activeSelf);
        Assert.True(chat.gameObject.activeSelf);
        Assert.Equal(CHAT_ChannelType.PERSON, chat.currentChannel);
        // The private chat panel takes the chosen friend's name as its target.
        Assert.Equal("Bob", chat.PrivateChat.GetChatName_bw());
        // The world line from before must not appear here.
        foreach (Transform row in chat._objMsgContainer.transform)   // the private page: no world talk
            Assert.DoesNotContain("<Ann>", row.GetComponent<ChatMsgMgr_bw>().labelrole.text);

        chat.PrivateChat._InputLabel.text = "hi Bob";
        // OnChatSpeak on the private channel reads the private panel's input, not the public input
        // box.
        chat.SendMessage("OnChatSpeak");
        var sent = server.Read<C2SStructTalkPrivate>(C2S_ActionEnumEnum.C2S_TALK_PRIVATE_CHANNEL);
        // The target goes by name, in to_role_name.
        Assert.Equal(("hi Bob", "Bob"), (sent.message, sent.to_role_name));

        // The echo of one's own private message: the sender id 1 matches the role UseRole put in.
        server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        { msg_type = S2CStructTalkMessage.TalkMessageEnum.PRIVATE, send_role_id = 1, send_role_name = "Me", receive_role_id = 12, receive_role_name = "Bob", message = "hi Bob" });
        var msgs = chat._objMsgContainer.transform;
        // As the sender is the player, the line is formatted with text row 31, "you say to {0}:",
        // filled with the receiver's name.
        Assert.True(TestGame.RunUntil(() => msgs.childCount > 0 && msgs.GetChild(msgs.childCount - 1).GetComponent<ChatMsgMgr_bw>().labelrole.text.Contains("you say to Bob:")));
        Assert.Null(PlayerLoop.LastException);

        // The chat root is destroyed first; Done then closes the socket, clears the friend list
        // and destroys the friend root.
        Object.DestroyImmediate(chat.transform.root.gameObject);
        Done(friends.gameObject, role);
    }

    [Theory]
    [InlineData(CHAT_ChannelType.PERSON)]   // to oneself
    [InlineData(CHAT_ChannelType.GANE)]     // to the guild without a guild
    public void ChatThatCannotGoIsNotSentAndAPromptSaysWhy(CHAT_ChannelType channel)
    {
        // Each case tries a message the client must refuse, then sends a valid world message to
        // show the refused one was never sent.
        TestGame.Start();
        // Text row -400015 carries the guild prompt. Like row 28 from SetTexts, its priority is 2,
        // which routes it to the prompt centre (see the priority-bits theory below).
        SetTexts(new object[] { "ID", -400015, "Text", "join a guild first", "Priority", 2, "Color", 0 });
        using var server = ConnectGame();
        var role = UseRole();
        // The guild id is global; it is saved here and put back before the end.
        long oldGuild = Game.TradeUnionMgr.Id;
        // An id of 0 is the no-guild state the guild channel refuses.
        Game.TradeUnionMgr.Id = 0;
        var chat = BuildChatUI();
        var prompts = new List<string>();
        // Collects every prompt-centre text, so the test can check exactly one was raised.
        Game.DisplayPromptCenterDelegate onPrompt = (id, s, col) => prompts.Add(s);
        Singleton<Game>.Instance.DisplayPromptCenterEvt += onPrompt;

        // "Me" is the current role's name from UseRole, so this private channel targets the player
        // himself.
        if (channel == CHAT_ChannelType.PERSON) chat.StartPrivateChannel("Me", 99);
        else chat.OnChangeChannel(channel);
        // Both inputs get the text, so the refusal comes from the channel check and not from an
        // empty input, whichever box the channel reads.
        chat._publicInputBox.text = chat.PrivateChat._InputLabel.text = "hello";
        chat.SendMessage("OnChatSpeak");
        // Switching back to the world channel and sending "next" gives a message the server must
        // receive.
        chat.OnChangeChannel(CHAT_ChannelType.WORLD);
        chat._publicInputBox.text = "next";
        chat.SendMessage("OnChatSpeak");

        // The handler is removed before any assert can throw, so a failure leaves no listener on
        // the shared Game instance.
        Singleton<Game>.Instance.DisplayPromptCenterEvt -= onPrompt;
        // The first message read for the world action is "next": nothing was queued for the
        // refused message.
        Assert.Equal("next", server.Read<C2SStructTalkWorld>(C2S_ActionEnumEnum.C2S_TALK_WORLD_CHANNEL).content);
        // Assert.Single also shows the refusal raised one prompt only, with the text row that
        // matches the case.
        Assert.Equal(channel == CHAT_ChannelType.PERSON ? "cannot talk to yourself" : "join a guild first", Assert.Single(prompts));
        // The saved guild id is put back before the socket and role are reset.
        Game.TradeUnionMgr.Id = oldGuild;
        Game.ClientNetWork.SocketClose();
        Game.ClientRoleInfo = role;
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    [Fact]
    public void AQuickSpeakLineChosenFromTheListIsSentToTheChat()
    {
        // The quick-speak list is built from the QuickSpeak table, one line per row in row order.
        TestGame.Start();
        SetTexts();
        // Two rows, so the list shows two lines and the second reads "need help".
        TestGame.SetRows(ExlDataMgr.QuickSpeak, new object[] { "ID", 1, "Text", "hi all" }, new object[] { "ID", 2, "Text", "need help" });
        using var server = ConnectGame();
        var role = UseRole();
        var chat = BuildChatUI();

        // The quick-speak button on the input bar opens the list inside _quickSpeakUI.
        chat._objChatInputUI.transform.Find("QuickSpeakBtn").SendMessage("OnClick");
        var lines = chat._quickSpeakUI.GetComponentInChildren<UIGrid>().transform;
        Assert.Equal(2, lines.childCount);
        Assert.Equal("need help", lines.GetChild(1).GetComponentInChildren<UILabel>().text);
        // Clicking a line sends its text straight away, without going through the input box.
        lines.GetChild(1).SendMessage("OnClick");
        // With the window on its default world channel, the quick line goes out as world talk.
        Assert.Equal("need help", server.Read<C2SStructTalkWorld>(C2S_ActionEnumEnum.C2S_TALK_WORLD_CHANNEL).content);
        // Choosing a line also closes the list.
        Assert.False(chat._quickSpeakUI.activeSelf);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Game.ClientRoleInfo = role;
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    [Fact]
    public void TheSmallChatBoxShowsTheLastTwoMessages()
    {
        // The small box keeps only the two newest lines: slot 0 the older, slot 1 the newest.
        TestGame.Start();
        SetTexts();
        using var server = ConnectGame();
        var role = UseRole();
        // The window stays closed; the small box gets new lines either way.
        var chat = BuildChatUI(open: false);
        var small = chat._chatSmallUI;
        // Three world messages, oldest first. Once all three are in, the first has been pushed
        // out: slot 0 holds the second and slot 1 the third.
        foreach (var (name, text) in new[] { ("Ann", "one"), ("Bob", "two"), ("Cid", "three") })
            server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
            { msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, send_role_name = name, message = text });

        // The third sender reaching slot 1 means all three replies have been handled.
        Assert.True(TestGame.RunUntil(() => small.ChatList[1].labelrole.text.Contains("Cid")));
        Assert.Contains("Bob", small.ChatList[0].labelrole.text);
        // The message body of the older line is still shown, in the first label of its info grid.
        Assert.Contains("two", small.ChatList[0]._infoGrid.GetComponentInChildren<UILabel>().text);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Game.ClientRoleInfo = role;
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    [Fact]
    public void GuildChatCarriesTheGuildIdAndTheEchoIsShown()
    {
        // The guild id set on TradeUnionMgr must travel in the guild-channel message.
        TestGame.Start();
        SetTexts();
        using var server = ConnectGame();
        long oldGuild = Game.TradeUnionMgr.Id;
        // A non-zero id counts as being in a guild, so guild talk is allowed.
        Game.TradeUnionMgr.Id = 42;
        var role = UseRole();
        var chat = BuildChatUI();

        // _ChannelBtnSelect is the channel picker under the input box.
        var select = chat._ChannelBtnSelect;   // the channel drop-down
        // The first click opens the drop-down; the frame after it lets the options show before one
        // is picked.
        select.SendMessage("OnClick");
        PlayerLoop.RunFrame();
        // The "Guild" option is looked up by child name under the picker.
        select.transform.Find("Guild").SendMessage("OnClick");
        // The picker's label shows the text of row 22 from SetTexts.
        Assert.Equal("Guild", select.currentChannelText.text);
        // The chosen option is hidden from the open list.
        Assert.False(select.transform.Find("Guild").gameObject.activeSelf);
        chat._publicInputBox.text = "raid at 8";
        chat.SendMessage("OnChatSpeak");
        var sent = server.Read<C2SStructTalkTradeUnion>(C2S_ActionEnumEnum.C2S_TALK_TRADEUNION_CHANNEL);
        // The message text and the guild id 42 go out together in the trade-union message.
        Assert.Equal(("raid at 8", 42), (sent.message, sent.trade_union_id));

        server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        { msg_type = S2CStructTalkMessage.TalkMessageEnum.TRADEUNION, send_role_id = 5, send_role_name = "Gus", message = "raid at 8" });
        var msgs = chat._objMsgContainer.transform;
        Assert.True(TestGame.RunUntil(() => msgs.childCount > 0 && msgs.GetChild(msgs.childCount - 1).GetComponent<ChatMsgMgr_bw>().labelrole.text.Contains("<Gus>")));
        Assert.Null(PlayerLoop.LastException);

        // The guild id and the role are restored before the socket closes.
        Game.TradeUnionMgr.Id = oldGuild;
        Game.ClientRoleInfo = role;
        Game.ClientNetWork.SocketClose();
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    [Fact]
    public void ClickingANameInTheChatOpensItsMenuAndAddFriendSendsTheName()
    {
        // Clicking a sender's name opens the chat pop-up menu, whose add-friend action sends that
        // name to the server.
        TestGame.Start();
        SetTexts();
        using var server = ConnectGame();
        var role = UseRole();
        var chat = BuildChatUI();
        // The select menu is not part of the loaded chat system; the test attaches it under the
        // window.
        chat._objSelectMenu = Child(chat.gameObject, "SelectMenu");
        // ChatPopMenu_bw sits on a child of the select menu, which is the object the name click
        // shows.
        var pop = With<ChatPopMenu_bw>(chat._objSelectMenu, "Menu");
        server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        { msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, send_role_id = 5, send_role_name = "Ann", message = "hi" });
        var msgs = chat._objMsgContainer.transform;
        Assert.True(TestGame.RunUntil(() => msgs.childCount > 0 && msgs.GetChild(msgs.childCount - 1).GetComponent<ChatMsgMgr_bw>().labelrole.text.Contains("<Ann>")));
        var item = msgs.GetChild(msgs.childCount - 1).GetComponent<ChatMsgMgr_bw>();

        // OnClickName takes the clicked label's GameObject; the row uses it to highlight the name
        // and open the menu.
        item.SendMessage("OnClickName", item.labelrole.gameObject);
        Assert.True(pop.gameObject.activeInHierarchy);
        // While the menu is open, the name is shown in a second colour tag, without the angle
        // brackets.
        Assert.Contains("[0090f8]Ann[-]", item.labelrole.text);
        // AddFriendEvt sends the selected name by itself in a StructString, not the role id.
        pop.AddFriendEvt();
        Assert.Equal("Ann", server.Read<StructString>(C2S_ActionEnumEnum.C2S_FRIEND_ADD_NAME).value);
        // After the action the label goes back to the normal "<name>" format in its first colour.
        Assert.Equal("[96ccf9]<Ann>[-]", item.labelrole.text);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Game.ClientRoleInfo = role;
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    [Fact]
    public void AFaceCodeInAMessageIsShownAsItsFaceSprite()
    {
        // A face code inside a message is drawn as a sprite from the face atlas, with spaces kept
        // in the label in its place.
        TestGame.Start();
        SetTexts();
        using var server = ConnectGame();
        var role = UseRole();
        var chat = BuildChatUI(open: false);
        // The atlas prefab is the face source; the test fills its sprite list, since the codes are
        // built from it.
        var faces = chat._chatSmallUI.m_FacePrefab.GetComponent<UIAtlas>();   // the face atlas ships blank: its art is the input
        // Two sprites, so the list holds index 0 and index 1.
        faces.spriteList = new List<UIAtlas.Sprite> { new UIAtlas.Sprite { name = "smile" }, new UIAtlas.Sprite { name = "wink" } };
        // The face codes are looked up against the atlas's sprite list.
        Singleton<ChatConfig_bw>.Instance.InitFaceKeyDictList(faces);
        // Two messages, so the one with the face code is the newer and lands in slot 1 of the
        // small box.
        foreach (var text in new[] { "hello", "hi/F001!" })
            server.Send(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
            { msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, send_role_name = "Ann", message = text });

        var line = chat._chatSmallUI.ChatList[1];
        UILabel shown = null;
        // The body label may be replaced while the line is built, so it is looked up again on each
        // poll until it carries the "!".
        Assert.True(TestGame.RunUntil(() => (shown = line._infoGrid.GetComponentInChildren<UILabel>()) != null && shown.text.Contains("!")));
        // StripSymbols removes NGUI markup. The test expects the code "/F001" to be replaced by
        // five spaces, which hold the place for the sprite.
        Assert.Equal("hi     !", NGUITools.StripSymbols(shown.text));
        // The test expects that code to show the sprite at index 1 of the list, as a sibling of
        // the label.
        Assert.Equal("wink", shown.transform.parent.GetComponentInChildren<UISprite>().spriteName);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Game.ClientRoleInfo = role;
        Object.DestroyImmediate(chat.transform.root.gameObject);
    }

    // ---------- friends ----------

    [Fact]
    public void FriendListPushedByTheServerIsShownWhenTheFriendScreenOpens()
    {
        // The friend list pushed before the screen opens is what the screen draws once it starts.
        TestGame.Start();
        using var server = ConnectGame();
        var role = UseRole();
        // State 1 is a friend and state 2 a pending request. The second friend is offline
        // (is_online 0).
        PushFriendList(server, Friend(11, "Ann", 1, 1), Friend(12, "Bob", 0, 1), Friend(13, "Cid", 1, 2));

        var ui = BuildFriendUI();
        // Opening the friend screen sends a god lamp info request first.
        Assert.Equal(C2S_ActionEnumEnum.C2S_GODLAMP_INFO, server.Read().action);
        // "2/20": two entries have state 1. The request does not count, and the cap of 20 comes
        // from the VIP row's Function_14 that PushFriendList puts in.
        Assert.Equal("2/20", ui._FriendNum_text.text);
        // Online friends are listed first; an offline name is prefixed with a grey colour tag.
        Assert.Equal(new[] { "Ann", "[666666]Bob" }, RowNames(ui.GridParent_bw));
        // State-2 entries go to the request grid, not the friend grid.
        Assert.Equal(new[] { "Cid" }, RowNames(ui.FriendsRequestGridParent));
        Assert.Null(PlayerLoop.LastException);

        Done(ui.gameObject, role);
    }

    [Fact]
    public void AcceptingAFriendRequestSendsTheAnswerAndTheServersReplyMovesHimIntoTheList()
    {
        // Accepting a request sends the answer at once; the new friend is added to the list only
        // when the server confirms.
        TestGame.Start();
        using var server = ConnectGame();
        var role = UseRole();
        PushFriendList(server, Friend(11, "Ann", 1, 1), Friend(13, "Cid", 1, 2));
        var ui = BuildFriendUI();
        server.Read();

        // The request row's own OK handler answers for that row's friend.
        ui.FriendsRequestGridParent.transform.GetChild(0).SendMessage("OnClickOkBtn");
        var answer = server.Read<C2SStructFriendApplyResult>(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_RESULT);
        // result 1 means accept, against 0 for the refusal in the hall-popup test.
        Assert.Equal(("Cid", 1), (answer.friend_name, answer.result));
        // The request row is removed on answering, before any reply.
        Assert.Equal(0, ui.FriendsRequestGridParent.transform.childCount);

        // The confirmation carries the friend again with state 1.
        server.Send(S2C_ActionEnumEnum.S2C_FRIEND_APPLY_SUCCESS_RESP, new S2CStructFriendApplySuccess { friend = Friend(13, "Cid", 1, 1) });
        // Two friend rows now: the one already listed and the one just added.
        Assert.True(TestGame.RunUntil(() => ui.GridParent_bw.transform.childCount == 2));
        // The counter is redrawn: 2 friends of 20.
        Assert.Equal("2/20", ui._FriendNum_text.text);
        Assert.Null(PlayerLoop.LastException);

        Done(ui.gameObject, role);
    }

    [Fact]
    public void DeletingAFriendFromHisMenuAsksFirstThenTheServersReplyTakesHimOffTheList()
    {
        // Deleting asks for confirmation, sends the friend's id and drops the row only when the
        // server confirms.
        TestGame.Start();
        using var server = ConnectGame();
        var role = UseRole();
        // Text row 9656 formats the question with the friend's name at {0}.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 9656, "Text", "Delete {0}?", "Priority", 0, "Color", 0 });
        PushFriendList(server, Friend(11, "Ann", 1, 1), Friend(12, "Bob", 1, 1));
        var ui = BuildFriendUI();
        server.Read();
        var menu = BuildFriendMenu(ui);

        // Clicking the second friend's name selects him for the menu's actions.
        ui.GridParent_bw.transform.GetChild(1).GetComponentInChildren<FriendInfoMgr_bw>().SendMessage("OnClickFriendName_bw");
        menu.SendMessage("OnDeleteFriend_bw");
        // The confirmation box is created under the screen's small-menu window.
        var box = ui._SmallMenuWnd.GetComponentInChildren<UIMessageBoxController>();
        // "Delete {0}?" filled with the selected friend's name.
        Assert.Equal("Delete Bob?", box.Message);
        box.SendMessage("OnClickOK");
        // The remove request carries the role id (12), not the name.
        Assert.Equal(12, server.Read<StructLong>(C2S_ActionEnumEnum.C2S_FRIEND_REMOVE).value);

        // The server's reply names the removed id; the client then drops that friend's row and
        // recounts.
        server.Send(S2C_ActionEnumEnum.S2C_FRIEND_REMOVE_RESP, new StructLong { value = 12 });
        // The counter falls from 2/20 to 1/20.
        Assert.True(TestGame.RunUntil(() => ui._FriendNum_text.text == "1/20"));
        Assert.Equal(new[] { "Ann" }, RowNames(ui.GridParent_bw));
        Assert.Null(PlayerLoop.LastException);

        Done(ui.gameObject, role);
    }

    [Fact]
    public void EditingTheSignatureSendsItAndTheServersReplyShowsIt()
    {
        // The signature editor is copied from a template into the signature panel; it sends the
        // new text, and the server's reply updates the label and the role.
        TestGame.Start();
        using var server = ConnectGame();
        var role = UseRole();
        PushFriendList(server, Friend(11, "Ann", 1, 1));
        var ui = BuildFriendUI();
        server.Read();
        // The panel that receives the editor copy.
        ui._SignaturePanel = Child(ui.gameObject, "SignPanel");
        var prefabs = Child(ui.gameObject, "SignPrefabs");
        // The template sits under an inactive parent, so its own scripts never run until it is
        // copied.
        prefabs.SetActive(false);
        ui._FriendSignatureUI = Child(prefabs, "Signature");
        var sign = ui._FriendSignatureUI.AddComponent<FriendSignatureUI>();
        sign.m_NoticeLabel = Label(ui._FriendSignatureUI, "Notice");
        sign.m_NumLabel = Label(ui._FriendSignatureUI, "Num");
        sign.m_ConfirmBtn = With<UIButtonText>(ui._FriendSignatureUI, "Ok");
        // The confirm button's label is a child label, as the UIButtonText needs one.
        sign.m_ConfirmBtn.lable = Label(sign.m_ConfirmBtn.gameObject, "Text");
        // The current signature, which the editor must start from.
        ui._Signature_text.text = "old words";

        ui.SendMessage("OnClickSignatureBtn");
        // The editor is found under the panel, which shows the screen put a copy there rather than
        // using the template.
        var editor = ui._SignaturePanel.GetComponentInChildren<FriendSignatureUI>();
        // The editor starts with the signature currently shown.
        Assert.Equal("old words", editor.m_NoticeLabel.text);
        editor.m_NoticeLabel.text = "new words";
        // The editor's OnClick sends whatever its notice label holds.
        editor.SendMessage("OnClick");
        Assert.Equal("new words", server.Read<StructString>(C2S_ActionEnumEnum.C2S_FRIEND_MODIFY_SIGN).value);

        server.Send(S2C_ActionEnumEnum.S2C_FRIEND_MODIFY_SIGN_RESP, new StructString { value = "new words" });
        Assert.True(TestGame.RunUntil(() => ui._Signature_text.text == "new words"));
        // The reply also updates sign_state on the role info, not just the label.
        Assert.Equal("new words", Game.ClientRoleInfo.sign_state);
        Assert.Null(PlayerLoop.LastException);

        Done(ui.gameObject, role);
    }

    [Fact]
    public void AnInviteCodeMustBeANumberIsSentAndItsRewardClosesTheInvitePanel()
    {
        // An invite code must be all digits: text is refused with a prompt, and a number is sent
        // as an int.
        TestGame.Start();
        // Row 9645 is the prompt for a non-numeric code; row 9636 is used when the reward arrives.
        TestGame.SetRows(ExlDataMgr.Text,
            new object[] { "ID", 9645, "Text", "Enter a number", "Priority", 2, "Color", 0 },
            new object[] { "ID", 9636, "Text", "Invite reward", "Priority", 0, "Color", 0 });
        using var server = ConnectGame();
        var role = UseRole();
        PushFriendList(server, Friend(11, "Ann", 1, 1));
        var ui = BuildFriendUI();
        server.Read();
        var find = ui.Findfriend;
        var prompts = new List<string>();
        Game.DisplayPromptCenterDelegate onPrompt = (id, s, col) => prompts.Add(s);
        Singleton<Game>.Instance.DisplayPromptCenterEvt += onPrompt;

        // "abc" is refused on the client with the prompt, and nothing is sent.
        find.InputLab.text = "abc";
        find.SendMessage("ClickFangDaJing");
        // "1234" parses, so it goes out as the int 1234.
        find.InputLab.text = "1234";
        find.SendMessage("ClickFangDaJing");
        Singleton<Game>.Instance.DisplayPromptCenterEvt -= onPrompt;
        // One prompt only: the refused letters, none for the valid number.
        Assert.Equal("Enter a number", Assert.Single(prompts));
        Assert.Equal(1234, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_FRIEND_BIND_INVITER).value);

        // The invite panel is opened by hand so the reply's closing it can be seen.
        find.YaoQingPanel.SetActive(true);
        // An empty reward list is enough; the reply closes the panel and counts the invite on the
        // role.
        server.Send(S2C_ActionEnumEnum.S2C_FRIEND_BIND_INVITER_RESP, new StructRewardList());
        Assert.True(TestGame.RunUntil(() => !find.YaoQingPanel.activeSelf));
        // invite_key_number goes to 1 from the fresh role UseRole put in.
        Assert.Equal(1, Game.ClientRoleInfo.invite_key_number);
        Assert.Null(PlayerLoop.LastException);

        Done(ui.gameObject, role);
    }

    [Fact]
    public void AFriendComingOnlineMovesUpTheListWithHisNewLevel()
    {
        // A friend's online state change re-sorts the list, online friends first, and updates his
        // level.
        TestGame.Start();
        using var server = ConnectGame();
        var role = UseRole();
        // The second friend is offline, so he is listed second and in grey.
        PushFriendList(server, Friend(11, "Ann", 1, 1), Friend(12, "Bob", 0, 1));
        var ui = BuildFriendUI();
        server.Read();
        Assert.Equal(new[] { "Ann", "[666666]Bob" }, RowNames(ui.GridParent_bw));

        // friend_state 1 means he came online; the level changes to 20 from the 10 Friend sets.
        server.Send(S2C_ActionEnumEnum.S2C_FRIEND_ONLINE_STATE_RESP, new S2CStructFriendOnline { friend_id = 12, friend_state = 1, friend_level = 20 });
        // Online now, he moves to row 0 and loses the grey tag; both are online, so the order puts
        // him first.
        Assert.True(TestGame.RunUntil(() => RowNames(ui.GridParent_bw)[0] == "Bob"));
        // The level label is shown as "Lv" followed by the number.
        Assert.Equal("Lv20", ui.GridParent_bw.transform.GetChild(0).GetComponentInChildren<FriendInfoMgr_bw>()._LevelLabel.text);
        Assert.Null(PlayerLoop.LastException);

        Done(ui.gameObject, role);
    }

    [Fact]
    public void FindingAFriendByNameSendsTheName()
    {
        // FindFriends works on its own, without the friend screen: the name in its name input goes
        // out as an add-by-name request.
        TestGame.Start();
        using var server = ConnectGame();
        // Only the two input fields the component reads are given.
        var find = new GameObject("FindFriends").AddComponent<FindFriends>();
        find.InputLab = new GameObject("Code").AddComponent<UIInput>();
        find.InputHaoYouLab = new GameObject("Name").AddComponent<UIInput>();

        find.InputHaoYouLab.text = "Dora";
        find.SendMessage("ClickFindFriend");
        Assert.Equal("Dora", server.Read<StructString>(C2S_ActionEnumEnum.C2S_FRIEND_ADD_NAME).value);
        // The name input is cleared after sending.
        Assert.Equal("", find.InputHaoYouLab.text);

        // Cleanup destroys the two inputs separately, as they are not children of the component's
        // object.
        Game.ClientNetWork.SocketClose();
        Object.DestroyImmediate(find.InputLab.gameObject);
        Object.DestroyImmediate(find.InputHaoYouLab.gameObject);
        Object.DestroyImmediate(find.gameObject);
    }

    [Fact]
    public void AFriendRequestFromTheServerPopsUpInTheHallAndItsPopupAnswersIt()
    {
        // A friend request pushed by the server is added to the friend list as a request, and the
        // hall's guide manager pops up a yes/no box for it.
        TestGame.Start();
        using var server = ConnectGame();
        // A fresh list, so the check below can count exactly the one request.
        Game.FriendInfoList = new S2CStructFriendList();
        // Clears the guide queue and its shown state, so the only pop-up is the one from this
        // request.
        Game.GuideMgr.ClearAll_bw();   // nothing queued before
        Game.GuideMgr.ResetGlobalMessageShow();
        // The guide manager works from an object named "MainUIPanel", which stands for the hall.
        var hall = new GameObject("MainUIPanel");   // the hall, whose guide manager pops up the queued messages
        hall.AddComponent<GuideGlobalMgr_bw>();
        var apply = new S2CStructFriendApplyList();
        apply.friends.Add(Friend(21, "Eve", 1, 2));
        server.Send(S2C_ActionEnumEnum.S2C_FRIEND_APPLY_FRIEND_RESP, apply);
        // The request joins Game.FriendInfoList as a single entry.
        Assert.True(TestGame.RunUntil(() => Game.FriendInfoList.friends.Count == 1));
        // It keeps state 2, the request state the friend screen puts in its request grid.
        Assert.Equal(2, Game.FriendInfoList.friends[0].state);

        GameObject popup = null;
        // The pop-up is created from its prefab, hence the "(Clone)" suffix.
        Assert.True(TestGame.RunUntil(() => (popup = GameObject.Find("AddFriendsYoN(Clone)")) != null));
        Assert.Equal("Eve", popup.GetComponent<AddFriendsYoN>().roleName.text);
        // Refusing sends the answer with result 0.
        popup.SendMessage("OnClickNoBtn");
        var answer = server.Read<C2SStructFriendApplyResult>(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_RESULT);
        Assert.Equal(("Eve", 0), (answer.friend_name, answer.result));
        // One frame so the pop-up is gone, because Unity destroys objects at the end of the frame.
        PlayerLoop.RunFrame();
        Assert.Null(GameObject.Find("AddFriendsYoN(Clone)"));
        Assert.Null(PlayerLoop.LastException);

        Object.DestroyImmediate(hall);
        Game.ClientNetWork.SocketClose();
        // The global friend list is reset so later tests start empty.
        Game.FriendInfoList = new S2CStructFriendList();
    }

    // ---------- mail ----------

    [Fact]
    public void TheMailListLightsTheMailIconAndReadingTheUnreadMailTellsTheServerAndPutsItOut()
    {
        // A mail list with an unread mail lights the mail icon; opening that mail tells the server
        // it is read and puts the light out once no unread mail is left.
        TestGame.Start();
        using var server = ConnectGame();
        // The shared mail list is cleared first so only this test's mails count.
        Game.InforMgr.InforListzs.Clear();
        var icon = BuildMailIcon();
        var list = new S2CMailList();
        // state 0 is unread, state 1 read.
        list.mails.Add(new StructMail { mailId = 1, state = 0, title = "Welcome", content = "Have a sword", time = "2026-12-10" });
        list.mails.Add(new StructMail { mailId = 2, state = 1, title = "Old news", content = "...", time = "2026-12-01" });
        server.Send(S2C_ActionEnumEnum.S2C_BUG_LIST, list);
        // The icon's effect lights when the list holds an unread mail.
        Assert.True(TestGame.RunUntil(() => icon.Gbeffect.activeSelf));

        var box = BuildMailBox();
        // Number2 shows how many mails there are, two here.
        Assert.Equal("2", box.Number2.text);
        var rows = box.Email_xiangqing.transform;
        Assert.Equal("Welcome", rows.GetChild(0).GetComponent<LookInfoContentLab>().EmNameLab.text);
        // The read mail shows the envelope sprite for that state; rows keep the list's order.
        Assert.Equal("xinfen_2", rows.GetChild(1).GetComponent<LookInfoContentLab>().xinfeng.spriteName);

        // LookInfo takes the clicked row; opening the unread one sends its id as read.
        box.SendMessage("LookInfo", rows.GetChild(0).gameObject);
        Assert.Equal(1, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_BUG_READ).value);
        // The reading page shows the content of the opened mail.
        Assert.Equal("Have a sword", box.LkInfo.GetComponent<LookInfoContentLab>().contentLab.text);
        // With the only unread mail now read, the icon's effect goes out.
        Assert.False(icon.Gbeffect.activeSelf);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Game.InforMgr.InforListzs.Clear();
        Object.DestroyImmediate(box.gameObject);
        Object.DestroyImmediate(icon.gameObject);
    }

    [Fact]
    public void ANewMailIsPutFirstTheBoxKeepsTenAndAListAgainAddsNoDoubles()
    {
        // The mail list holds at most ten mails, a new mail goes in front, and a repeated list
        // adds no duplicates.
        TestGame.Start();
        using var server = ConnectGame();
        Game.InforMgr.InforListzs.Clear();
        var icon = BuildMailIcon();
        var list = new S2CMailList();
        // Ten read mails, ids 1 to 10.
        for (int i = 1; i <= 10; i++) list.mails.Add(new StructMail { mailId = i, state = 1, title = "m" + i });
        server.Send(S2C_ActionEnumEnum.S2C_BUG_LIST, list);
        // The same list again: the ids already held are not added a second time.
        server.Send(S2C_ActionEnumEnum.S2C_BUG_LIST, list);
        // One new unread mail, id 11.
        server.Send(S2C_ActionEnumEnum.S2C_BUG_SINGLE, new StructMail { mailId = 11, state = 0, title = "new" });

        // Waiting on the icon means all three messages have been handled, since only the last one
        // lights it.
        Assert.True(TestGame.RunUntil(() => icon.Gbeffect.activeSelf));
        var mails = Game.InforMgr.InforListzs;
        // Still ten: the new mail is added in front and the last mail falls off the end.
        Assert.Equal(10, mails.Count);
        // Worked through: after the lists the order is 1..10; mail 11 goes in front, giving
        // 11,1..9, and id 10 is dropped.
        Assert.Equal(11, mails[0].mailId);
        // So the tenth place holds 9.
        Assert.Equal(9, mails[9].mailId);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Game.InforMgr.InforListzs.Clear();
        Object.DestroyImmediate(icon.gameObject);
    }

    // ---------- god lamp ----------

    [Theory]
    [InlineData("25;10:1,30:0,60:0", false, "got", "30")]      // first step reached and taken
    [InlineData("35;10:1,30:0,60:0", true, "got", "can")]      // second step reached, not yet taken: a wish can be made
    [InlineData("5;10:0,30:0,60:0", false, "10", "30")]        // nothing reached
    public void TheLampScreenAsksForItsStateAndShowsTheStepsReached(string exp, bool canWish, string step0, string step1)
    {
        // The lamp screen asks for its state as it opens and draws the experience bar and the step
        // labels from the reply.
        TestGame.Start();
        // Row 9023 is the label for a step reached but not taken, row 3029 for a step already
        // taken.
        TestGame.SetRows(ExlDataMgr.Text,
            new object[] { "ID", 9023, "Text", "can", "Priority", 0, "Color", 0 },
            new object[] { "ID", 3029, "Text", "got", "Priority", 0, "Color", 0 });
        using var server = ConnectGame();
        // The lamp's start sends the info request checked next.
        var lamp = BuildLamp();
        Assert.Equal(C2S_ActionEnumEnum.C2S_GODLAMP_INFO, server.Read().action);

        // The exp string holds the experience before ';', then step:flag pairs, with 1 for a step
        // taken.
        server.Send(S2C_ActionEnumEnum.S2C_GODLAMP_INFO_RESP, new S2CStructGodLampInfo { exp = exp, cdTime = 0, money = 0 });
        // The bar fills against the last step, 60. For "25;…" that gives 25 / 60 ≈ 0.417, and the
        // same float expression is compared exactly.
        float reached = int.Parse(exp.Split(';')[0]) / 60f;
        Assert.True(TestGame.RunUntil(() => lamp.m_lampExp.m_ExpSlider.sliderValue == reached));
        // Case 25: step 10 reached and taken shows "got"; step 30 not reached shows its threshold
        // "30". Case 35: 30 is reached but not taken and shows "can". Case 5: neither is reached,
        // so "10" and "30".
        Assert.Equal(step0, NGUITools.StripSymbols(lamp.m_lampExp.m_expPoint0.text));
        Assert.Equal(step1, NGUITools.StripSymbols(lamp.m_lampExp.m_expPoint1.text));
        // The wish button is enabled only in the case with a step reached and not yet taken.
        Assert.Equal(canWish, lamp.m_VowBtn.GetComponent<UIImageButton>().enable);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        // Destroying the root also removes the objects made under it.
        Object.DestroyImmediate(lamp.transform.root.gameObject);
    }

    // ---------- notices ----------

    [Fact]
    public void TheNoticeFromTheServerShowsTheNoticeButtonAndTheNoticeScreenShowsItsText()
    {
        // A notice from the server shows the notice button and sets the manager's new-notice flag;
        // opening the notice screen shows the text and clears the flag.
        TestGame.Start();
        using var server = ConnectGame();
        // The display is built inactive and gets its button before being enabled, so its first run
        // already has the button.
        var root = new GameObject("Notice");
        var display = Child(root, "Display");
        display.SetActive(false);
        var btn = Child(root, "BillBoardBtn");
        display.AddComponent<BillboardDisplay>().BillBoardBtn = btn;
        // The shared manager is cleared, so the button starts hidden.
        Singleton<Game>.Instance.BillboardMgr.Clear();
        display.SetActive(true);
        // With no notice held, the display keeps the button hidden.
        Assert.False(btn.activeSelf);

        server.Send(S2C_ActionEnumEnum.S2C_SEND_NOTICE, new StructString { value = "Maintenance at 5" });
        Assert.True(TestGame.RunUntil(() => btn.activeSelf));
        // The manager records that a notice has not been seen yet.
        Assert.True(Singleton<Game>.Instance.BillboardMgr.ShowNewBillBoard);

        // The main screen has to be a "UI Root (2D)" with its tab control for the notice screen to
        // open under it.
        var uiRoot = Child(root, "UI Root (2D)");   // the main screen, whose notice button opens the notice screen
        uiRoot.AddComponent<UICommonCtrl>();
        uiRoot.AddComponent<UIMainMgr_bw>().OnShowBillBoardUI();
        // The notice screen opens as a child of that root and shows the stored text.
        Assert.Equal("Maintenance at 5", uiRoot.GetComponentInChildren<BillboardUI>()._text.text);
        // Viewing the notice clears the new-notice flag.
        Assert.False(Singleton<Game>.Instance.BillboardMgr.ShowNewBillBoard);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Singleton<Game>.Instance.BillboardMgr.Clear();
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void ABroadcastNoticeGoesToTheMarqueeWhenNoGameMasterWindowListens()
    {
        // A broadcast notice is passed to the display-centre event and kept in Game.GMChatInfo.
        TestGame.Start();
        using var server = ConnectGame();
        var shown = new List<(int, string)>();
        // Collects every id and text the display-centre event raises.
        Game.AfficheDisplayCenterDelegate onShow = (id, s, col) => shown.Add((id, s));
        Singleton<Game>.Instance.AfficheDisplayCenterEvt += onShow;

        server.Send(S2C_ActionEnumEnum.S2C_NOTICE_RESP, new StructString { value = "Double exp tonight" });
        // The wait's result is kept and asserted only after the handler is removed.
        bool got = TestGame.RunUntil(() => shown.Count > 0);

        // The handler is removed before any assert can throw, so a failure leaves no listener on
        // the shared Game instance.
        Singleton<Game>.Instance.AfficheDisplayCenterEvt -= onShow;
        Assert.True(got);
        // The notice comes through with id 0 and its text unchanged.
        Assert.Equal((0, "Double exp tonight"), shown[0]);
        // The same text stays in Game.GMChatInfo after it is shown.
        Assert.Equal("Double exp tonight", Game.GMChatInfo);
        Game.ClientNetWork.SocketClose();
    }

    // ---------- bulletin: compensation gifts ----------

    [Fact]
    public void TheBulletinListsTheCompensationGiftsAndTakingOneSendsItsIdAndRemovesIt()
    {
        // The bulletin asks for the compensation list as it opens, lists one row per gift, and
        // removes a gift once the server confirms it was taken.
        TestGame.Start();
        using var server = ConnectGame();
        var ui = BuildBulletin();
        // Opening sends two requests in no fixed order, so both actions are read and the
        // compensation request must be one of them.
        var asked = new List<int> { server.Read().action, server.Read().action };
        Assert.Contains(C2S_ActionEnumEnum.C2S_GET_COMPENSATE_LIST, asked);

        var list = new S2CStructCompensateList();
        // One gift with id 7, whose name goes on the row.
        list.compensates.Add(new StructCompensate { compensate_id = 7, compensate_name = "Server down", reward_tip = "Sorry" });
        server.Send(S2C_ActionEnumEnum.S2C_GET_COMPENSATE_LIST_RESP, list);
        // The row appears once the reply has been handled.
        Assert.True(TestGame.RunUntil(() => ui.GBGifts.transform.childCount == 1));
        var row = ui.GBGifts.transform.GetChild(0);
        Assert.Equal("Server down", row.GetComponent<GB_GiftPrefabUI>().Text_1.text);

        // The row's CSendMsg asks for the reward by the gift's id.
        row.SendMessage("CSendMsg");
        Assert.Equal(7, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_GET_COMPENSATE_REWARD).value);
        // The reply names the gift taken; the client removes its row and its entry.
        server.Send(S2C_ActionEnumEnum.S2C_GET_COMPENSATE_REWARD_RESP, new S2CStructCopmensateRewards { compensate_id = 7 });
        Assert.True(TestGame.RunUntil(() => ui.GBGifts.transform.childCount == 0));
        // The global compensation list is empty afterwards too.
        Assert.Empty(Singleton<Game>.Instance.CompenSatelist);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Object.DestroyImmediate(ui.transform.root.gameObject);
    }

    [Fact]
    public void TheBulletinListsARunningActivityWhoseRewardIsTakenAndTheDailyAwardsTheServerSends()
    {
        // A running activity with a reward ready is listed on the bulletin; its reward is taken
        // through the server, and the daily awards sent on opening are listed beside it.
        TestGame.Start();
        // Row 9440 formats reward messages; row 3404 labels a taken reward; row 3004 names the
        // reward type 2 used below.
        SetTexts(new object[] { "ID", 9440, "Text", "You got{0} {1}", "Priority", 0, "Color", 0 },
            new object[] { "ID", 3404, "Text", "Taken", "Priority", 0, "Color", 0 }, new object[] { "ID", 3004, "Text", "Gold", "Priority", 0, "Color", 0 });
        // The Meed row with Id 1 describes the sign-in daily award, which DailyAwards reports
        // under key 1.
        TestGame.SetRows(ExlDataMgr.Meed, new object[] { "ID", 1, "Id", 1, "Text_1", "Sign in", "Text_3", "Gold for today" });
        using var server = ConnectGame();
        // Its long begin and end times span any current time, so the activity counts as running.
        var feast = new StructActivityInfo { activityId = 5, activityName = "Feast", title = "Winter feast", beginTime = "2026-12-01 10:00:00",
            endTime = "2026-12-31 10:00:00", longBeginTime = 1, longEndTime = long.MaxValue / 2 };
        // One reward step: reward type 2 with arg1 300, which the tip formats as the "Gold" text
        // and x300.
        feast.activityRewards.Add(new StructActivityRewardInfo { rewardId = 1, desc = "Log in 3 days", rewards = { new StructReward { type = 2, arg1 = 300 } } });
        var state = new StructActivityRewards { activityId = 5 };
        // rewardState 1 is a reward ready to take, so its button starts enabled; state 2 in the
        // reply below is taken.
        state.rewards.Add(new StructActivityReward { rewardId = 1, rewardState = 1 });
        var running = new S2CActivitys();
        running.activitys.Add(feast);
        running.activityRewards.Add(state);
        server.Send(S2C_ActionEnumEnum.S2C_SYN_SYS_ACTIVITY_RESP, running);
        // The bulletin reads the activity from GbullMgr, so the test waits until the reply is
        // stored there.
        Assert.True(TestGame.RunUntil(() => Game.GbullMgr.GBActivityListsz.Count == 1));
        // The finally clears the global activity lists even when an assert fails, as later tests
        // read them.
        try
        {
            var ui = BuildBulletin();
            // The activity's name goes on its entry in the list.
            Assert.Equal("Feast", ui.GBActivity_xiangqing.GetComponentInChildren<GB_GameBulletin>().Label.text);
            // The activity's title goes in the header.
            Assert.Equal("Winter feast", ui.Activity_name.text);
            var reward = ui.GBActivity_List.GetComponentInChildren<GB_GameBulletin>();
            Assert.Equal("Log in 3 days", reward.Label.text);
            Assert.True(reward.Comm_Bt.enable);
            // One frame before the tip is clicked lets the reward row finish building its
            // children.
            PlayerLoop.RunFrame();
            reward.GetComponentInChildren<GBTipAward>().SendMessage("OnClick");
            // The tip text is the type name followed by the amount in an NGUI colour tag.
            Assert.Equal("Gold[ffd205]x300[-]", ui.transform.Find("AwardTips").GetComponentInChildren<UILabel>().text);

            // Opening also asks for the daily awards with -1, which asks for their state without
            // taking any.
            Assert.Equal(-1, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_GET_DAILY_REWARD).value);
            // DailyAwards(-1, 0): nothing taken, sign-in award ready to take.
            server.Send(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, DailyAwards(-1, 0));
            // One daily award row, for the single Meed row.
            Assert.True(TestGame.RunUntil(() => ui.GBAward_xiangqing.transform.childCount == 1));
            var signIn = ui.GBAward_xiangqing.transform.GetChild(0).GetComponent<GB_GiftPrefabUI>();
            // The row's text ends with the Meed row's "Sign in".
            Assert.EndsWith("Sign in", signIn.Text_1.text);
            Assert.True(signIn.ReceiveBt.enable);

            // Discards the remaining request sent on opening.
            server.Read();
            // The reward's button asks for that activity and reward by id.
            reward.Comm_Bt.SendMessage("OnClick");
            var asked = server.Read<C2SGetActivityReward>(C2S_ActionEnumEnum.C2S_GET_SYS_ACTIVITY_REWARD);
            Assert.Equal((5, 1), (asked.activityId, asked.rewardId));
            // The reply's state 2 marks the reward taken.
            server.Send(S2C_ActionEnumEnum.S2C_GET_SYS_ACTIVITY_REWARD_RESP, new S2CGetActivityReward { activityId = 5, rewardId = 1, state = 2 });
            // The button is disabled and relabelled with row 3404.
            Assert.True(TestGame.RunUntil(() => !reward.Comm_Bt.enable));
            Assert.Equal("Taken", reward.ImgBtnLab.text);
            Assert.Null(PlayerLoop.LastException);
            // The socket and screen are cleaned up inside the try, while the activity lists are
            // cleared in the finally.
            Game.ClientNetWork.SocketClose();
            Object.DestroyImmediate(ui.transform.root.gameObject);
        }
        finally { Game.GbullMgr.GBActivityListsz.Clear(); Game.GbullMgr.GBActAwardListsz.Clear(); }
    }

    [Fact]
    public void AnActivationCodeTypedOnTheBulletinIsSentAndItsRewardsAreShown()
    {
        // An activation code typed on the bulletin is sent as text, and the rewards it brings are
        // shown in a message box.
        TestGame.Start();
        // Row 9426 formats the activation result and row 3004 names the reward type 2.
        SetTexts(new object[] { "ID", 9426, "Text", "Code taken{0}: {1}", "Priority", 0, "Color", 0 },
            new object[] { "ID", 3004, "Text", "Gold", "Priority", 0, "Color", 0 });
        using var server = ConnectGame();
        var ui = BuildBulletin();
        // The two requests the bulletin sends on opening are discarded.
        server.Read();
        server.Read();

        // The affiche tab holds the code entry and the activate button.
        ui.transform.Find("Tabs/GBAfficheBtn").SendMessage("OnClick");
        ui.GB_Entry.GetComponent<UIInput>().text = "WINTER26";
        // Activate sends the code as typed.
        ui.transform.Find("Affiche/Activate").SendMessage("OnClick");
        Assert.Equal("WINTER26", server.Read<StructString>(C2S_ActionEnumEnum.C2S_SERIAL_NO).value);
        var answer = new S2CUseSerial();
        // One reward of type 2, amount 500.
        answer.rewards.Add(new StructReward { type = 2, arg1 = 500 });
        server.Send(S2C_ActionEnumEnum.S2C_SERIAL_NO_RESP, answer);
        // The result box is created under the bulletin's _CityHall object.
        Assert.True(TestGame.RunUntil(() => ui._CityHall.GetComponentInChildren<UIMessageBoxController>() != null));
        // The box's message names the reward type by its text row.
        Assert.Contains("Gold", ui._CityHall.GetComponentInChildren<UIMessageBoxController>().Message);
        // The entry label is reset to a single space.
        Assert.Equal(" ", ui.Label_Entry.text);
        Assert.Null(PlayerLoop.LastException);

        Game.ClientNetWork.SocketClose();
        Object.DestroyImmediate(ui.transform.root.gameObject);
    }

    [Fact]
    public void TheBulletinsFirstChargeTabShowsTheFirstChargeRewardsAndItsButtonGoesToCharge()
    {
        // The bulletin's first-charge tab lists the first-charge reward items and a button that,
        // before any charge, goes to the pay choice and, after one, offers to take the reward.
        TestGame.Start();
        // Row 9716 is the first-charge text; row 3612 labels the button once a charge has been
        // made.
        SetTexts(new object[] { "ID", 9716, "Text", "First charge", "Priority", 0, "Color", 0 }, new object[] { "ID", 3612, "Text", "Take", "Priority", 0, "Color", 0 });
        var rows = new List<object[]>();
        // The FirstChargeReward row for online type 10, with its level, Makeup flag and button
        // text; the reward columns are added in the loop.
        var charge = new List<object> { "ID", 10, "OnlineType", 10, "Lv", "0", "Makeup", "1", "Button", "Charge now" };
        // Five rewards: reward i is item 300+i (all in item Class 50, Group 9) with count i, and
        // RewardType_i 3 for an item.
        for (int i = 1; i <= 5; i++)
        {
            rows.Add(new object[] { "ID", 300 + i, "Name", "Gift " + i, "Class", 50, "Group", 9, "UseRole_1", -1 });
            charge.AddRange(new object[] { "RewardType_" + i, "3", "Reward_" + i + "_1", (300 + i).ToString(), "Reward_" + i + "_2", i.ToString() });
        }
        TestGame.SetRows(ExlDataMgr.Item, rows.ToArray());
        TestGame.SetRows(ExlDataMgr.FirstChargeReward, charge.ToArray());
        using var server = ConnectGame();
        // The online activity notice sets the current online activity type, which picks the
        // FirstChargeReward row with OnlineType 10.
        server.Send(S2C_ActionEnumEnum.S2C_ONLINE_ACTIVITY_NOTICE, new StructInt { value = 10 });
        Assert.True(TestGame.RunUntil(() => Game.OnlineCurActType == 10));
        // The finally resets the global online activity state even when an assert fails.
        try
        {
            var ui = BuildBulletin();
            ui.transform.Find("Tabs/GBFirstChagrgeRewardBtn").SendMessage("OnClick");
            // One frame lets the first-charge page start and fill its item slots.
            PlayerLoop.RunFrame();

            var first = ui.GBFirstRewardParent.GetComponentInChildren<FirstChargeMgr>();
            Assert.True(first.gameObject.activeInHierarchy);
            // Slot i holds item 301+i with count i+1: slot 0 is item 301 with count 1, up to slot
            // 4 with item 305 and count 5.
            for (int i = 0; i < 5; i++)
            {
                var item = first.ItemInfoList[i].GetComponent<ItemPlus_bw>();
                Assert.Equal(301 + i, item.GetItem_bw().GetItemID_bw());
                Assert.Equal((i + 1).ToString(), item.GetComponentInChildren<UILabel>().text);
            }
            // Before any charge the button shows the row's Button text.
            Assert.Equal("Charge now", first.GetBtn.lable.text);

            first.GetBtn.SendMessage("OnClick");   // not charged yet: the charge goes to the pay choice (platform 0)
            Assert.NotNull(first.PayControl.GetComponentInChildren<JapanMsgMgr>());

            ui.gameObject.SetActive(false);   // another window over it, then back: the charge made then is shown
            ui.gameObject.SetActive(true);
            // The first-charge reward notice with value 1 marks a charge made, so the button turns
            // to take the reward.
            server.Send(S2C_ActionEnumEnum.S2C_GET_USER_FIRST_CHARGE_REWARD, new StructInt { value = 1 });
            // Its label becomes row 3612's text.
            Assert.True(TestGame.RunUntil(() => first.GetBtn.lable.text == "Take"));
            Assert.Null(PlayerLoop.LastException);
            Game.ClientNetWork.SocketClose();
            Object.DestroyImmediate(ui.transform.root.gameObject);
        }
        finally { Game.OnlineCurActType = -1; Game.OnlineCurActReward = 0; }
    }

    [Fact]
    public void TheTownsAwardButtonOpensTheDailyLoginRewardWhichIsShownAndTaken()
    {
        // The town's award button opens the daily login reward screen while today's reward is not
        // taken; taking the sign-in award sends its key and shows what was won.
        TestGame.Start();
        // Row 6008 formats the reward message, row 3004 names gold and row 3404 marks a taken
        // award.
        SetTexts(new object[] { "ID", 6008, "Text", "Level {0} reward: {1}", "Priority", 0, "Color", 0 },
            new object[] { "ID", 3004, "Text", "Gold", "Priority", 0, "Color", 0 },
            new object[] { "ID", 3404, "Text", "Taken", "Priority", 0, "Color", 0 });
        // Meed row Id 1 is the sign-in award that key 1 in DailyAwards refers to.
        TestGame.SetRows(ExlDataMgr.Meed, new object[] { "ID", 1, "Id", 1, "Text_1", "Sign in", "Text_3", "Gold for today" });
        using var server = ConnectGame();
        // The VIP level has to be in before the award screen reads it.
        PushVip(server);
        var role = UseRole();
        Game.GbNewActivity.LoginRewardState = 0;   // as the server's login reward state says: today's reward not taken
        // The award button opens its panel under a "UI Root (2D)" that has the tab control.
        var uiRoot = new GameObject("UI Root (2D)");
        uiRoot.AddComponent<UICommonCtrl>();
        var award = Child(uiRoot, "Award_New");
        // Built inactive, with the effect's fields set before it is enabled, so its first run
        // already sees them.
        award.SetActive(false);
        award.AddComponent<OpenNewPanel_bw>();
        var effect = award.AddComponent<GBEffect>();
        effect.Gbeffect = Child(award, "Effect");
        effect.DailyAwardSprite = Child(award, "Sprite").AddComponent<UISprite>();
        award.SetActive(true);
        // One frame for the button's and effect's start methods.
        PlayerLoop.RunFrame();

        award.SendMessage("OnClick");
        // One frame so the opened panel can start.
        PlayerLoop.RunFrame();
        var ui = uiRoot.GetComponentInChildren<GameBulletinUI>();
        // With today's reward not taken, the button loads the daily login reward panel instead of
        // the regular bulletin.
        Assert.Equal("DailyLoginReward(Clone)", ui.name);
        server.Read();   // the award button asks for the compensations and the daily awards' state, the screen for its daily awards
        server.Read();
        // Among the requests, the daily award query with -1 asks for the state only.
        Assert.Equal(-1, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_GET_DAILY_REWARD).value);
        server.Read();
        // DailyAwards(-1, 0): nothing taken, sign-in ready.
        server.Send(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, DailyAwards(-1, 0));
        Assert.True(TestGame.RunUntil(() => ui.GBAward_xiangqing.transform.childCount == 1));
        var signIn = ui.GBAward_xiangqing.GetComponentInChildren<GB_GiftPrefabUI>();
        Assert.EndsWith("Sign in", signIn.Text_1.text);

        // The row's receive button asks for the award by its key, 1.
        signIn.ReceiveBt.SendMessage("OnClick");
        Assert.Equal(1, server.Read<StructInt>(C2S_ActionEnumEnum.C2S_GET_DAILY_REWARD).value);
        // DailyAwards(1, 1): award 1 just taken, and the sign-in award's state now taken.
        var taken = DailyAwards(1, 1);
        // One reward of type 2 and 5000, which the result message reports.
        taken.rewards.Add(new StructReward { type = 2, arg1 = 5000 });
        server.Send(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, taken);
        // The result box is created under _CityHall.
        Assert.True(TestGame.RunUntil(() => ui._CityHall.GetComponentInChildren<UIMessageBoxController>() != null));
        Assert.Contains("5000", ui._CityHall.GetComponentInChildren<UIMessageBoxController>().Message);
        // The row's button label turns to the taken text.
        Assert.Equal("Taken", ui.GBAward_xiangqing.GetComponentInChildren<GB_GiftPrefabUI>().ReceiveBtnLab.text);
        Assert.Null(PlayerLoop.LastException);

        // Done destroys the root of the object passed in, which here is the UI root itself.
        Done(uiRoot, role);
    }

    /// <summary>The server's daily award reply: the award just taken (-1 none, 0 a refresh) and the sign-in award's state (0 to take, 1 taken).</summary>
    static S2CStructDrawDailyReward DailyAwards(int taken, int signIn)
    {
        // The outer reward_type is the award just taken; the daily_reward part holds each award's
        // state.
        var reply = new S2CStructDrawDailyReward { reward_type = taken, daily_reward = new S2CStructDailyReward() };
        // Key 1 matches the Meed row's Id 1, so the screen has one award row to draw.
        reply.daily_reward.reward_type.Add(new StructKeyValue { key = 1, value = signIn });
        return reply;
    }

    // ---------- system texts ----------

    [Theory]
    [InlineData(1, 0, false)]   // priority bit 0 (chat) but no channel: nowhere
    [InlineData(1, 1, true)]    // priority bit 0 and a channel: to the chat
    [InlineData(2, 0, false)]   // priority bit 1: to the prompt centre
    public void ComplexTextGoesToTheChatOrThePromptCentreByItsPriorityBits(int priority, int channel, bool toChat)
    {
        // Game.ShowComplexTxt_bw formats a text row with its arguments, then routes it by the
        // row's priority bits: bit 0 to the chat (only with a non-zero channel), bit 1 to the
        // prompt centre.
        TestGame.Start();
        // Row 900 with {0}, filled with 7 below; only the priority changes between cases.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", 900, "Text", "got {0} gold", "Priority", priority, "Color", 3 });
        var chat = new List<string>();
        var prompts = new List<string>();
        // Both routes are collected, so each case can show where the text went and where it did
        // not.
        Game.ChatContentDelegate onChat = (c, s, col) => chat.Add(s);
        Game.DisplayPromptCenterDelegate onPrompt = (id, s, col) => prompts.Add(s);
        Singleton<Game>.Instance.ChatInfoEvt += onChat;
        Singleton<Game>.Instance.DisplayPromptCenterEvt += onPrompt;

        // The formatted text is returned in every case, whatever the routing.
        Assert.Equal("got 7 gold", Game.ShowComplexTxt_bw(channel, (GCGameText_bw)900, 7));

        // The handlers are removed before the asserts so the shared Game instance keeps no
        // listeners.
        Singleton<Game>.Instance.ChatInfoEvt -= onChat;
        Singleton<Game>.Instance.DisplayPromptCenterEvt -= onPrompt;
        // Case (1, 0): bit 0 is set but the channel is 0, so nothing goes to the chat; case (1, 1)
        // does.
        Assert.Equal(toChat, chat.Contains("got 7 gold"));
        // The prompt-centre check is bit 1: 1 & 2 = 0, so no prompt; 2 & 2 = 2, so a prompt.
        Assert.Equal((priority & 2) != 0, prompts.Contains("got 7 gold"));
    }

    [Fact]
    public void AServerErrorCodeIsShownWithItsTextFromTheTextsTable()
    {
        // A server error code is turned into text through the Text table row with the same id,
        // with the error's arguments filling its placeholders.
        TestGame.Start();
        // The row id is the error code itself, -10020.
        TestGame.SetRows(ExlDataMgr.Text, new object[] { "ID", -10020, "Text", "No player named {0}", "Priority", 0, "Color", 2 });
        using var server = ConnectGame();
        var prompts = new List<string>();
        Game.DisplayPromptCenterDelegate onPrompt = (id, s, col) => prompts.Add(s);
        Singleton<Game>.Instance.DisplayPromptCenterEvt += onPrompt;

        var error = new S2CStructErrorCode { code = -10020 };
        // The single argument fills {0}.
        error.arguments.Add("Dora");
        server.Send(S2C_ActionEnumEnum.S2C_ERR_CODE, error);
        // The wait's result is asserted only after the handler is removed.
        bool shown = TestGame.RunUntil(() => prompts.Count > 0);

        Singleton<Game>.Instance.DisplayPromptCenterEvt -= onPrompt;
        Assert.True(shown);
        // One prompt, formatted with the argument.
        Assert.Equal("No player named Dora", Assert.Single(prompts));
        Game.ClientNetWork.SocketClose();
    }

    // ---------- helpers ----------

    static LoopbackServer ConnectGame()
    {
        // A fresh loopback server per test; its port is passed to the client.
        var server = new LoopbackServer();
        // The client connects to the local loopback server; no callback is passed.
        Game.ClientNetWork.SocketConnect("127.0.0.1", server.Port, null);
        return server;
    }

    /// <summary>
    /// Builds a friend entry: online 0 or 1, state 1 for a friend or 2 for a request; level 10,
    /// got_energy -1 and canSend 1 are the same for every entry.
    /// </summary>
    static StructFriend Friend(long id, string name, int online, int state) =>
        new StructFriend { roleId = id, role_name = name, is_online = online, state = state, level = 10, got_energy = -1, canSend = 1 };

    /// <summary>The friend list as the server pushes it after entering the game; VIP level 0 allows 20 friends.</summary>
    static void PushFriendList(LoopbackServer server, params StructFriend[] friends)
    {
        // The VIP level goes in first, since the friend cap shown in the count comes from the VIP
        // row.
        PushVip(server);
        // The flag is cleared so the wait below shows that this list, not an earlier one, was
        // handled.
        Game._HasGodFriendList = false;
        var list = new S2CStructFriendList();
        list.friends.AddRange(friends);
        server.Send(S2C_ActionEnumEnum.S2C_FRIEND_LIST_RESP, list);
        Assert.True(TestGame.RunUntil(() => Game._HasGodFriendList));
    }

    /// <summary>The role's VIP level 0 as entering the game tells it (its row allows 20 friends).</summary>
    static void PushVip(LoopbackServer server)
    {
        // VIP row 1 with Function_14 20, which the friend screen shows as its cap.
        var vip = new List<object> { "ID", 1, "Level", 1, "Title_Tex", "VIP0", "Function_14", 20, "Color_1", "0" };
        // The other listed columns all get 0.
        foreach (var c in new[] { "Charge", "Buy_1", "Buy_2", "Buy_3", "Buy_4", "Buy_5", "Buy_6", "Buy_7", "Buy_10", "Function_1", "Function_2", "Function_3",
            "Function_4", "Function_5", "Function_13", "WaitCD_1", "WaitCD_2", "WaitCD_3" }) { vip.Add(c); vip.Add(0); }
        TestGame.SetRows(ExlDataMgr.Vip, vip.ToArray());
        // The VIP manager is cleared, so the wait below sees the Vip set by this reply.
        Game.VipMgr.Clear();
        server.Send(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vipLevel = 0 });   // as entering the game tells it
        Assert.True(TestGame.RunUntil(() => Game.VipMgr.Vip != null));
    }

    static StructRoleInfo UseRole()
    {
        // The caller keeps the previous role and restores it when done.
        var old = Game.ClientRoleInfo;
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 1, role_name = "Me" };
        return old;
    }

    static void Done(GameObject screen, StructRoleInfo oldRole)
    {
        // Resets all the friend tests touch: the socket, the global friend list and its flag, the
        // role, and the screen's whole root.
        Game.ClientNetWork.SocketClose();
        Game.FriendInfoList = new S2CStructFriendList();
        Game._HasGodFriendList = false;
        Game.ClientRoleInfo = oldRole;
        // It destroys the root, so both the screen and its prefab templates go.
        Object.DestroyImmediate(screen.transform.root.gameObject);
    }

    static string[] RowNames(GameObject grid)
    {
        var names = new List<string>();
        foreach (Transform row in grid.transform)
        {
            var info = row.GetComponentInChildren<FriendInfoMgr_bw>();
            // Friend rows carry FriendInfoMgr_bw on a child; request rows carry
            // FriendRequestInfo_bw on the row itself.
            names.Add(info != null ? info._NameLabel.text : row.GetComponent<FriendRequestInfo_bw>()._NameLabel.text);
        }
        return names.ToArray();
    }

    /// <summary>
    /// Adds a named child and puts the component on it.
    /// </summary>
    static T With<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

    /// <summary>The friend screen as its prefab holds it: the list, the requests, the invite page.</summary>
    static FriendUIMgr_bw BuildFriendUI()
    {
        // The screen and its prefab templates are siblings under one root, so Done removes both.
        var root = new GameObject("FriendRoot");
        var go = Child(root, "FriendUI");
        // The screen stays inactive while its fields are set, so its Start runs with everything in
        // place.
        go.SetActive(false);
        var ui = go.AddComponent<FriendUIMgr_bw>();
        ui._Friend_H = Child(go, "TabH"); ui._Friend_H.AddComponent<BoxCollider>();
        ui._Friend_Y = Child(go, "TabY"); ui._Friend_Y.AddComponent<BoxCollider>();
        // One list page, and three invite pages whose third holds the find-friends component.
        ui._FriendIndex = new[] { Child(go, "ListPage") };
        ui._FriendInvitation = new[] { Child(go, "Invite0"), Child(go, "Invite1"), Child(go, "Invite2") };
        ui.Findfriend = ui._FriendInvitation[2].AddComponent<FindFriends>();
        ui.Findfriend.YaoQingPanel = Child(go, "YaoQing");
        ui.Findfriend.InputLab = With<UIInput>(go, "Code");
        ui.Findfriend.InputHaoYouLab = With<UIInput>(go, "FindName");
        ui.Findfriend.lab_text = Label(go, "Hint");
        ui._SmallMenuWnd = Child(go, "SmallMenu");
        ui._InputBox = Child(go, "InputBox");
        ui._FriendNum_text = Label(go, "Num");
        ui._Signature_text = Label(go, "Sign");
        // The friend, reward and request grids are UIGrid objects the screen fills with prefab
        // copies.
        ui.GridParent_bw = With<UIGrid>(go, "Grid").gameObject;
        ui.FriendsRewardGridParent = With<UIGrid>(go, "Rewards").gameObject;
        ui.FriendsRequestGridParent = With<UIGrid>(go, "Requests").gameObject;

        var prefabs = Child(root, "Prefabs");
        // The templates sit under an inactive parent, so their scripts never run; only the copies
        // become active.
        prefabs.SetActive(false);
        ui._InfoPrefab = Child(prefabs, "FriendItem");
        // The friend template puts FriendInfoMgr_bw on an "Info" child, which RowNames expects.
        var info = Child(ui._InfoPrefab, "Info");
        info.AddComponent<UIDragObject>();
        var mgr = info.AddComponent<FriendInfoMgr_bw>();
        mgr._Black = With<UISprite>(info, "Black");
        mgr._HeadIcon = With<UISprite>(info, "Head");
        mgr._ChooseSprite = With<UISprite>(info, "Choose");
        mgr._LampBtn = With<UIImageButton>(info, "Lamp");
        mgr._LampBtnBack = With<UISprite>(info, "LampBack");
        mgr._NameLabel = Label(info, "Name");
        mgr._LevelLabel = Label(info, "Level");
        mgr._CareerLabel = Label(info, "Career");
        mgr._SignatureLab = Label(info, "SignTitle");
        mgr._SignatureInfoLab = Label(info, "SignInfo");
        mgr._TiLiLabel = Label(info, "TiLi");

        // The request template carries FriendRequestInfo_bw on itself, not on a child.
        ui.FriendRequestPrefab = Child(prefabs, "RequestItem");
        ui.FriendRequestPrefab.AddComponent<UIDragObject>();
        var req = ui.FriendRequestPrefab.AddComponent<FriendRequestInfo_bw>();
        req._Black = With<UISprite>(ui.FriendRequestPrefab, "Black");
        req._HeadIcon = With<UISprite>(ui.FriendRequestPrefab, "Head");
        req._NameLabel = Label(ui.FriendRequestPrefab, "Name");
        req._LevelLabel = Label(ui.FriendRequestPrefab, "Level");
        req._CareerLabel = Label(ui.FriendRequestPrefab, "Career");
        req._IDLab = Label(ui.FriendRequestPrefab, "IdTitle");
        req._IDInfoLab = Label(ui.FriendRequestPrefab, "Id");

        // Enabling runs the screen's Awake and, on the next frame, its Start, which draws the
        // pushed list and sends the lamp request.
        go.SetActive(true);
        PlayerLoop.RunFrame();
        return ui;
    }

    /// <summary>
    /// The friend's pop-up menu (delete, chat, ...) under the screen's small-menu window. Put in after the
    /// screen started: its Start (OnClickFriend_H) destroys whatever that window holds.
    /// </summary>
    static SmallMenuMgr_bw BuildFriendMenu(FriendUIMgr_bw ui)
    {
        // The menu is a child of the small-menu window, so it must be added only after the
        // screen's Start.
        var menu = With<SmallMenuMgr_bw>(ui._SmallMenuWnd, "Menu");
        // Each stamina button is a child with a BoxCollider and its own text label.
        menu.tiliLab = Label(With<BoxCollider>(menu.gameObject, "TiliBtn").gameObject, "Text");
        menu.getTiliLab = Label(With<BoxCollider>(menu.gameObject, "GetTiliBtn").gameObject, "Text");
        // One frame runs the menu's Start.
        PlayerLoop.RunFrame();
        return menu;
    }

    static InfoEffect BuildMailIcon()
    {
        var go = new GameObject("Email");
        // Inactive while its effect is set, then enabled and run for one frame.
        go.SetActive(false);
        var icon = go.AddComponent<InfoEffect>();
        icon.Gbeffect = Child(go, "Effect");
        go.SetActive(true);
        PlayerLoop.RunFrame();
        return icon;
    }

    static LookInfoContentLab MailLab(GameObject go)
    {
        var lab = go.AddComponent<LookInfoContentLab>();
        lab.xinfeng = With<UIFilledSprite>(go, "Envelope");
        lab.AnameLab = Label(go, "Title");
        lab.contentLab = Label(go, "Content");
        lab.EmNameLab = Label(go, "Name");
        lab.EmTime1Lab = Label(go, "Time1");
        lab.EmTime2Lab = Label(go, "Time2");
        return lab;
    }

    /// <summary>The mail and GM screen: the mail rows, the reading page.</summary>
    static appGMDialog BuildMailBox()
    {
        var go = new GameObject("MailBox");
        // Built inactive, then enabled, so the box starts with all its pages and the row template
        // in place.
        go.SetActive(false);
        var box = go.AddComponent<appGMDialog>();
        box._NumCount = Label(go, "NumCount");
        box.Number2 = Label(go, "Number");
        box.Email = Child(go, "EmailPage");
        box.GM = Child(go, "GMPage");
        box.LkInfo = Child(go, "ReadPage");
        MailLab(box.LkInfo);
        box.Email_xiangqing = Child(box.Email, "Rows");
        // The row template sits under an inactive parent, so only its copies in the rows object
        // are live.
        var prefabs = Child(go, "Prefabs");
        prefabs.SetActive(false);
        box.Emailzs = Child(prefabs, "MailRow");
        MailLab(box.Emailzs);
        box.Emailzs.AddComponent<UIDragObject>();
        // Each mail row is clickable through UIButtonMessage, which is how a row gets sent to
        // LookInfo.
        box.Emailzs.AddComponent<UIButtonMessage>();
        go.SetActive(true);
        PlayerLoop.RunFrame();
        return box;
    }

    static UILampMain BuildLamp()
    {
        var root = new GameObject("LampRoot");
        var go = Child(root, "Lamp");
        // Inactive during setup, so the info request is sent only once all fields are set.
        go.SetActive(false);
        var lamp = go.AddComponent<UILampMain>();
        lamp.m_VowBtn = Child(go, "Vow");
        lamp.m_VowBtn.AddComponent<UIImageButton>();
        Label(lamp.m_VowBtn, "Text");
        lamp.m_callFriend = Child(go, "CallFriend");
        Label(lamp.m_callFriend, "Text");
        lamp.m_infoTxt = Label(go, "Info");
        lamp.m_cdTxt = Label(go, "CD");
        lamp.m_timeData = Label(go, "Time");
        lamp.m_Effect = Child(go, "Effect");
        With<UISpriteAnimation>(lamp.m_Effect, "Anim");
        // The experience part is built inactive too, and enabled before the lamp.
        var exp = Child(go, "Exp");
        exp.SetActive(false);
        lamp.m_lampExp = exp.AddComponent<UILampExp>();
        lamp.m_lampExp.m_ExpSlider = With<UISlider>(exp, "Slider");
        lamp.m_lampExp.m_expPoint0 = Label(exp, "P0");
        lamp.m_lampExp.m_expPoint1 = Label(exp, "P1");
        lamp.m_lampExp.m_expPoint2 = Label(exp, "P2");
        exp.SetActive(true);
        go.SetActive(true);
        // One frame runs the lamp's Start, which sends the info request the lamp test reads.
        PlayerLoop.RunFrame();
        return lamp;
    }

    /// <summary>The bulletin screen (gifts page) opened by its button on the main screen, under the UI root with its tab control.</summary>
    static GameBulletinUI BuildBulletin()
    {
        // The bulletin is loaded through the main screen's panel opener under a "UI Root (2D)"
        // with the tab control.
        var uiRoot = new GameObject("UI Root (2D)");
        uiRoot.AddComponent<UICommonCtrl>();
        var button = Child(uiRoot, "GBBtn").AddComponent<OpenNewPanel_bw>();
        // The prefab path of the regular bulletin, as opposed to the daily login reward panel the
        // award button opens.
        button._PanelPath = "PrefabN/UI/GameBulletin/GameBulletin";   // as the bulletin's effect sets it once the day's login reward is taken
        button.SendMessage("OnClick");
        // One frame lets the loaded panel start and send its opening requests.
        PlayerLoop.RunFrame();
        return uiRoot.GetComponentInChildren<GameBulletinUI>();
    }

    /// <summary>The chat texts the screens format names with (row ID = GCGameText_bw); VIP 0 has no name colour.</summary>
    static void SetTexts(params object[][] more)
    {
        // Row 28 is the refusal for talking to oneself (priority 2, the prompt centre); rows 30
        // and 31 format private lines received and sent; row 32 wraps a name as "<name>"; row 22
        // is the guild channel's name.
        var rows = new List<object[]>
        {
            new object[] { "ID", 28, "Text", "cannot talk to yourself", "Priority", 2, "Color", 0 },
            new object[] { "ID", 30, "Text", "{0} says to you:", "Priority", 0, "Color", 0 },
            new object[] { "ID", 31, "Text", "you say to {0}:", "Priority", 0, "Color", 0 },
            new object[] { "ID", 32, "Text", "<{0}>", "Priority", 0, "Color", 0 },
            new object[] { "ID", 22, "Text", "Guild", "Priority", 0, "Color", 0 },
        };
        // Rows a test adds go in with the chat rows, since each SetRows call replaces the table.
        rows.AddRange(more);
        TestGame.SetRows(ExlDataMgr.Text, rows.ToArray());
        // VIP row with Color_1 "0", so names are drawn without a VIP colour.
        TestGame.SetRows(ExlDataMgr.Vip, new object[] { "ID", 1, "Level", 0, "Function_14", 20, "Color_1", "0" });
    }

    static UILabel Label(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // Parented by transform only; the label keeps its default local position.
        go.transform.parent = parent.transform;
        var label = go.AddComponent<UILabel>();
        // Each label gets its own font component on the same object, so it always has a font.
        label.font = go.AddComponent<UIFont>();
        return label;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The chat as the main screen holds it: under the UI root (with its tab control), the loader that brings in the
    /// chat system (the small chat box and the chat window, closed); its button opens the window.
    /// </summary>
    static ChatUI_bw BuildChatUI(bool open = true)
    {
        // The chat lives under a "UI Root (2D)" with the tab control, like the main screen.
        var uiRoot = new GameObject("UI Root (2D)");
        uiRoot.AddComponent<UICommonCtrl>();
        // ComLoadChatSystem loads the small chat box and the chat window when it starts.
        Child(uiRoot, "Chat").AddComponent<ComLoadChatSystem>();
        // One frame lets the loader run.
        PlayerLoop.RunFrame();
        // The window is loaded inactive, so the search has to include inactive objects.
        var ui = uiRoot.GetComponentsInChildren<ChatUI_bw>(true)[0];
        // The small box's show control opens the window; tests that pass open: false watch the
        // small box only.
        if (open) TestGame.Click(ui._chatSmallUI.GetComponentInChildren<ChatShowControl>().gameObject);
        // One more frame lets the opened window start before the test uses its fields.
        PlayerLoop.RunFrame();
        return ui;
    }
}
