/*
 * Shows an NGUI chat panel built from the shared Game.ChatContents history. The page buttons are
 * wired so a click calls OnPageChange on this object. OnPageChange clears the message container,
 * gathers the newest entries for that page and switches the input channel to match. It then lays
 * the entries out top-down by adding up _PageHeight and scrolls so the last one is visible. While
 * the panel is enabled, live chat events append single items the same way. OnChatSpeak sends the
 * typed text on the current channel. ChooseBtnMessage is a channel-choice button that sets the
 * channel and swaps the private and public input boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ChatUI_bw : MonoBehaviour
{
	/// <summary>
	/// Caps how many history entries are gathered when a page is rebuilt. Live messages appended by
	/// OnRevChatMsg are not counted against it until the next rebuild.
	/// </summary>
	public static readonly int _MaxItemCount = 30;

	/// <summary>
	/// Counts the items created since the last page rebuild. OnPageChange resets it to zero.
	/// </summary>
	private int _nCurNodeCount;

	public ChatPageButton[] _channelPageBtnList;

	public UILabel _publicInputBox;

	public GameObject _objMsgContainer;

	public GameObject _objChatMsgItemPrefab;

	public PrivateChatInputNameMgr_bw PrivateChat;

	public UIPanel _pMsgPage;

	private UIFont Font_24;

	public GameObject _objSelectMenu;

	public GameObject _objChatInputUI;

	public ChatSmallUI_bw _chatSmallUI;

	public UILabel[] pageName;

	public GameObject m_btnKeyBoard;

	/// <summary>
	/// Running height of the laid-out items. The next item is placed at minus this value, and
	/// FinishMotion compares it with the clip height to choose the scroll offset.
	/// </summary>
	private float _PageHeight;

	/// <summary>
	/// Page index. Page 3 shows private messages, page 2 shows trade-union messages and any other
	/// value shows all types. Page 0 also makes AppendChatMessage skip its channel filter.
	/// </summary>
	private int _currentChatPage = 1;

	public ChatSelectChannel_bw _ChannelBtnSelect;

	public GameObject _quickSpeakUI;

	/// <summary>
	/// Resources path of the prefab that OnShowQuickSpeak creates once for each quick phrase.
	/// </summary>
	public string _quickSpeakMsgStr = "PrefabN/UI/chat_new/QuickSpeekmsg";

	public int canMoveCount = 10;

	/// <summary>
	/// Recipient set by StartPrivateChannel. OnChatSpeak overwrites it from the private name label
	/// before sending.
	/// </summary>
	private string _recvRoleName = string.Empty;

	public float movePerCount = 67f;

	private long _recvRoleID = -1L;

	/// <summary>
	/// Height returned by the last item's RefreshChatInfo, which is added to _PageHeight after that
	/// item is placed.
	/// </summary>
	private float _lastItemHeight = 67f;

	public CHAT_ChannelType _eCurChannel = CHAT_ChannelType.WORLD;

	public CHAT_ChannelType currentChannel
	{
		get
		{
			return _eCurChannel;
		}
		set
		{
			_eCurChannel = value;
		}
	}

	private void Start()
	{
		Font_24 = _publicInputBox.font;
		InitChatPageButton();
		SetChannelData(_eCurChannel);
		_lastItemHeight = 67f;
		_PageHeight = 0f;
		OnPageChange(_currentChatPage);
		if ((bool)_chatSmallUI)
		{
			_chatSmallUI.gameObject.SetActiveRecursively(false);
		}
		if (pageName != null)
		{
			// Any exception here, such as fewer than four labels, is swallowed, and the labels
			// after the failing one keep their old text.
			try
			{
				pageName[0].text = ExlDataMgr.GetText(25);
				pageName[1].text = ExlDataMgr.GetText(21);
				pageName[2].text = ExlDataMgr.GetText(22);
				pageName[3].text = ExlDataMgr.GetText(23);
			}
			catch (Exception)
			{
			}
		}
		// Clip type 0 (the shorter view) is used while the input bar is showing and type 1 while
		// it is hidden.
		EnableChatInputUI(true);
		if (_objChatInputUI.active)
		{
			SetMsgPageMaskSize(0);
		}
		else
		{
			SetMsgPageMaskSize(1);
		}
	}

	private void OnEnable()
	{
		Font_24 = _publicInputBox.font;
		InitChatPageButton();
		SetChannelData(_eCurChannel);
		_lastItemHeight = 67f;
		// These subscriptions are paired with the unsubscriptions in OnDisable. Without that
		// pairing, each re-enable would add another handler and the events would still reach this
		// object while it is disabled.
		Singleton<Game>.Instance.ChatInfoEvt += OnRevChatMsg;
		Singleton<Game>.Instance.ChatPrivateContentEvt += OnPersonalChat;
		PrivateChat.gameObject.SetActiveRecursively(false);
		_PageHeight = 0f;
		// The page rebuild also sets the channel for that page, so it overrides the WORLD channel
		// set just above.
		OnPageChange(_currentChatPage);
		if ((bool)_chatSmallUI)
		{
			_chatSmallUI.gameObject.SetActiveRecursively(false);
		}
		// Hides the input bar and clears the text; EnableChatInputUI below shows the bar again, so
		// these two calls must stay in this order.
		ResetBottomControl();
		if (_objSelectMenu != null)
		{
			_objSelectMenu.SetActiveRecursively(false);
		}
		EnableChatInputUI(true);
		if (_objChatInputUI.active)
		{
			SetMsgPageMaskSize(0);
		}
		else
		{
			SetMsgPageMaskSize(1);
		}
		// Expects a parent transform; the parent's ChatManager, if there is one, repositions the
		// main UI now that this panel is open.
		ChatManager component = base.transform.parent.GetComponent<ChatManager>();
		if ((bool)component)
		{
			component.RefreshMainUIPos();
		}
	}

	/// <summary>
	/// Hides the input bar and the private box, switches to the taller clip (type 1) and empties
	/// the public text.
	/// </summary>
	public void ResetBottomControl()
	{
		if ((bool)_objChatInputUI)
		{
			_objChatInputUI.SetActiveRecursively(false);
		}
		if ((bool)PrivateChat.gameObject)
		{
			PrivateChat.gameObject.SetActiveRecursively(false);
		}
		SetMsgPageMaskSize(1);
		_publicInputBox.text = string.Empty;
	}

	/// <summary>
	/// Each page button sends OnPageChange to this object with its pageType as the argument;
	/// OnPageChange unboxes that argument as an int page index.
	/// </summary>
	private void InitChatPageButton()
	{
		ChatPageButton[] channelPageBtnList = _channelPageBtnList;
		foreach (ChatPageButton chatPageButton in channelPageBtnList)
		{
			chatPageButton.Button.userData = chatPageButton.pageType;
			chatPageButton.Button.userDataRecv_Order = new GameObject[1];
			chatPageButton.Button.userDataRecv_Order[0] = base.gameObject;
			chatPageButton.Button.userDataSendMessage = "OnPageChange";
		}
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.ChatPrivateContentEvt -= OnPersonalChat;
		Singleton<Game>.Instance.ChatInfoEvt -= OnRevChatMsg;
		// Resets the channel so the next enable starts from WORLD before the page rebuild picks
		// the channel for that page.
		_eCurChannel = CHAT_ChannelType.WORLD;
	}

	/// <summary>
	/// For PERSON the public box is hidden and the private box is shown only if the input bar is
	/// active; any other channel does the reverse. The caption uses text id 20 plus the channel
	/// value, so a channel value of 2 reads text 22.
	/// </summary>
	private void SetChannelData(CHAT_ChannelType channel)
	{
		_eCurChannel = channel;
		if (channel != CHAT_ChannelType.PERSON)
		{
			if (_objChatInputUI.active)
			{
				PrivateChat.gameObject.SetActiveRecursively(false);
			}
			_publicInputBox.gameObject.SetActiveRecursively(true);
		}
		else
		{
			_publicInputBox.gameObject.SetActiveRecursively(false);
			if (_objChatInputUI.active)
			{
				PrivateChat.gameObject.SetActiveRecursively(true);
			}
		}
		_ChannelBtnSelect.SetCurrentText(ExlDataMgr.GetText(20 + (int)_eCurChannel));
	}

	/// <summary>
	/// Simulates a click so the button's own message path runs OnPageChange.
	/// </summary>
	private void ClickPage(int page)
	{
		_channelPageBtnList[page].Button.SendMessage("OnClick");
	}

	public void OnChangeChannel(CHAT_ChannelType channel)
	{
		ClearPublicInputBox();
		SetChannelData(channel);
		_ChannelBtnSelect.CloseChannelBtn();
	}

	private void OnChoosePrivatePage()
	{
		OnChangeChannel(CHAT_ChannelType.PERSON);
	}

	private void OnChooseWorldPage()
	{
		OnChangeChannel(CHAT_ChannelType.WORLD);
	}

	private void OnChooseGonePage()
	{
		OnChangeChannel(CHAT_ChannelType.GANE);
	}

	/// <summary>
	/// Walks the history from newest to oldest and keeps entries of the given type until 30 are
	/// found. The result is therefore ordered newest first, and an empty history gives an empty
	/// list.
	/// </summary>
	private ArrayList FilterChatMsg(socket_struct.S2CStructTalkMessage.TalkMessageEnum type)
	{
		ArrayList arrayList = new ArrayList();
		ArrayList chatContents = Game.ChatContents;
		for (int num = chatContents.Count - 1; num >= 0 && arrayList.Count < _MaxItemCount; num--)
		{
			ChatCellData chatCellData = (ChatCellData)chatContents[num];
			if (chatCellData.chat.msg_type == type)
			{
				arrayList.Add(chatCellData);
			}
		}
		return arrayList;
	}

	private void OnPageChange(object data)
	{
		_PageHeight = 0f;
		// Destroys the old items immediately, so that restarting _PageHeight at zero lines up with
		// an empty container.
		NGUITools.RemoveChildImmediate(_objMsgContainer.transform);
		_nCurNodeCount = 0;
		_currentChatPage = (int)data;
		ArrayList arrayList = new ArrayList();
		ArrayList chatContents = Game.ChatContents;
		if (_objSelectMenu != null)
		{
			_objSelectMenu.SetActiveRecursively(false);
		}
		if ((bool)_quickSpeakUI)
		{
			_quickSpeakUI.SetActive(false);
		}
		switch (_currentChatPage)
		{
		case 3:
			arrayList = FilterChatMsg(socket_struct.S2CStructTalkMessage.TalkMessageEnum.PRIVATE);
			OnChoosePrivatePage();
			break;
		case 2:
			arrayList = FilterChatMsg(socket_struct.S2CStructTalkMessage.TalkMessageEnum.TRADEUNION);
			OnChooseGonePage();
			break;
		default:
			OnChooseWorldPage();
			// This branch takes the 30 newest entries of any type, newest first.
			for (int num = chatContents.Count - 1; num >= 0 && arrayList.Count < _MaxItemCount; num--)
			{
				ChatCellData chatCellData = (ChatCellData)chatContents[num];
				arrayList.Add(chatCellData);
			}
			break;
		}
		// AppendChatMessage filters the list again. On any page but 0, an entry is drawn only if
		// its type value equals the channel value just set, or if the channel value is 0.
		// FinishMotion(true) then snaps to the bottom without animation.
		AppendChatMessage(arrayList);
		FinishMotion(true);
	}

	/// <summary>
	/// Instantiates an item prefab under the container and resets its scale to 1 after parenting.
	/// Heights of 67 and 67 place items at y 0 and y -67, leaving _PageHeight at 134. If the second
	/// item reports an icon in its first line, 10 is added first, so it sits at -77 and the total
	/// becomes 144.
	/// </summary>
	private void AppendChatMessage(string name, string info, int channel, string roleName, long roleID, string vipColor = "")
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(_objChatMsgItemPrefab);
		gameObject.transform.parent = _objMsgContainer.transform;
		Vector3 localScale = gameObject.transform.localScale;
		localScale.Set(1f, 1f, 1f);
		gameObject.transform.localScale = localScale;
		ChatMsgMgr_bw componentInChildren = gameObject.GetComponentInChildren<ChatMsgMgr_bw>();
		componentInChildren._main = this;
		_lastItemHeight = componentInChildren.RefreshChatInfo(name, info, channel, roleName, roleID, vipColor);
		if (componentInChildren.m_iconInfirstline)
		{
			_PageHeight += 10f;
		}
		gameObject.transform.localPosition = new Vector3(0f, 0f - _PageHeight, 0f);
		_PageHeight += _lastItemHeight;
		_nCurNodeCount++;
	}

	/// <summary>
	/// If the content is at least the clip height minus 10, the container is lifted by content
	/// minus clip so the bottom shows; otherwise it rests at 0. With a clip of 323, content of 500
	/// gives 177 and content of 300 gives 0. The quick path sets the position directly; the other
	/// path springs there at strength 13, ignoring time scale.
	/// </summary>
	private void FinishMotion(bool bQuick)
	{
		Vector3 localPosition = _objMsgContainer.transform.localPosition;
		float num = _PageHeight - _pMsgPage.clipRange.w;
		localPosition.y = ((!(_PageHeight >= _pMsgPage.clipRange.w - 10f)) ? 0f : num);
		if (!bQuick)
		{
			SpringPosition springPosition = SpringPosition.Begin(_objMsgContainer, localPosition, 13f);
			springPosition.ignoreTimeScale = true;
			springPosition.worldSpace = false;
		}
		else
		{
			_objMsgContainer.transform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// Does nothing for the local player's own id. Otherwise it shows the input bar in PERSON mode
	/// with the name filled in and the shorter clip applied.
	/// </summary>
	public void StartPrivateChannel(string rolename, long roleID)
	{
		if (roleID == Game.ClientRoleInfo.role_id)
		{
			return;
		}
		_recvRoleName = rolename;
		_recvRoleID = roleID;
		if (!_objChatInputUI.gameObject.active)
		{
			_objChatInputUI.SetActiveRecursively(true);
		}
		_objChatInputUI.SetActiveRecursively(true);
		_eCurChannel = CHAT_ChannelType.PERSON;
		_ChannelBtnSelect.SetPersonText();
		PrivateChat.gameObject.SetActiveRecursively(true);
		PrivateChat.SetChatName_bw(rolename);
		_publicInputBox.gameObject.SetActiveRecursively(false);
		if (_objSelectMenu != null)
		{
			_objSelectMenu.SetActiveRecursively(false);
		}
		SetMsgPageMaskSize(0);
	}

	private void OnPersonalChat(socket_struct.S2CStructTalkPrivatePlayer msg)
	{
		StartPrivateChannel(msg.role_name, msg.role_id);
	}

	/// <summary>
	/// Hides the full panel and shows the small one; ComLoadChatSystem calls this right after
	/// loading.
	/// </summary>
	public void OnCloseUI()
	{
		base.gameObject.SetActiveRecursively(false);
		_chatSmallUI.gameObject.SetActiveRecursively(true);
	}

	private void ClearPublicInputBox()
	{
		_publicInputBox.text = string.Empty;
	}

	/// <summary>
	/// The private box is shown only when the channel is PERSON and show is true. The public text
	/// is cleared in every case.
	/// </summary>
	private void EnableChatInputUI(bool show)
	{
		_objChatInputUI.SetActiveRecursively(show);
		if (_eCurChannel == CHAT_ChannelType.PERSON)
		{
			if (show)
			{
				PrivateChat.gameObject.SetActiveRecursively(true);
			}
			else
			{
				PrivateChat.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			PrivateChat.gameObject.SetActiveRecursively(false);
		}
		ClearPublicInputBox();
	}

	private void OnHideChatInput()
	{
		// Toggles the input bar, then picks the clip to match its new state.
		EnableChatInputUI(!_objChatInputUI.active);
		if (_objChatInputUI.active)
		{
			SetMsgPageMaskSize(0);
		}
		else
		{
			SetMsgPageMaskSize(1);
		}
	}

	public void OnResetPageMask()
	{
		SetMsgPageMaskSize(2);
	}

	/// <summary>
	/// Iterates the list from its end, so newest-first lists are laid out oldest at the top. For a
	/// private entry, the item names and links the other party: the sender when the sender is
	/// someone else, otherwise the receiver. Entry types other than system, private, world and
	/// trade union produce no item.
	/// </summary>
	private void AppendChatMessage(ArrayList list)
	{
		for (int num = list.Count - 1; num >= 0; num--)
		{
			ChatCellData chatCellData = (ChatCellData)list[num];
			socket_struct.S2CStructTalkMessage chat = chatCellData.chat;
			if (_currentChatPage == 0 || chat.msg_type == (socket_struct.S2CStructTalkMessage.TalkMessageEnum)_eCurChannel || (int)_eCurChannel == 0)
			{
				switch (chat.msg_type)
				{
				case socket_struct.S2CStructTalkMessage.TalkMessageEnum.SYSTEM:
					AppendChatMessage(string.Empty, chat.message, 0, string.Empty, -1L);
					break;
				case socket_struct.S2CStructTalkMessage.TalkMessageEnum.PRIVATE:
				{
					if (chat.send_role_id != Game.ClientRoleInfo.role_id)
					{
						string name = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_30), chat.send_role_name);
						AppendChatMessage(name, chat.message, 3, chat.send_role_name, chat.send_role_id);
					}
					else
					{
						string name2 = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_31), chat.receive_role_name);
						AppendChatMessage(name2, chat.message, 3, chat.receive_role_name, chat.receive_role_id);
					}
					break;
				}
				case socket_struct.S2CStructTalkMessage.TalkMessageEnum.WORLD:
				case socket_struct.S2CStructTalkMessage.TalkMessageEnum.TRADEUNION:
				{
					string name3 = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_32), chat.send_role_name);
					string vipColor = string.Empty;
					// VIP rows are looked up at vip level plus one. A colour value of "0" means no
					// colour; any other value is wrapped in square brackets, the form NGUI labels
					// read as a colour tag.
					ExlRow_bw rowByIndex = ExlDataMgr.Vip.GetRowByIndex(chat.send_role_vip + 1);
					if (rowByIndex != null)
					{
						vipColor = rowByIndex.GetRowField(ExlField_Vip.Color_1).ToString();
					}
					if (vipColor != "0")
					{
						vipColor = "[" + vipColor + "]";
					}
					else
					{
						vipColor = string.Empty;
					}
					AppendChatMessage(name3, chat.message, (int)chat.msg_type, chat.send_role_name, chat.send_role_id, vipColor);
					break;
				}
				}
			}
		}
	}

	/// <summary>
	/// Type 0 sets clip height 323 centred at -147, type 1 sets 395 at -182, and type 2 sets 149 at
	/// -59. Any other value keeps the current clip. The spring re-scroll then realigns the content
	/// to the new height.
	/// </summary>
	public void SetMsgPageMaskSize(int type)
	{
		if (type == 0)
		{
			Vector4 clipRange = _pMsgPage.clipRange;
			clipRange.w = 323f;
			clipRange.y = -147f;
			_pMsgPage.clipRange = clipRange;
		}
		else
		{
			if (type == 1)
			{
				Vector4 clipRange2 = _pMsgPage.clipRange;
				clipRange2.w = 395f;
				clipRange2.y = -182f;
				_pMsgPage.clipRange = clipRange2;
			}
			if (type == 2)
			{
				Vector4 clipRange3 = _pMsgPage.clipRange;
				clipRange3.w = 149f;
				clipRange3.y = -59f;
				_pMsgPage.clipRange = clipRange3;
			}
		}
		FinishMotion(false);
	}

	/// <summary>
	/// In PERSON mode, sending to one's own name or to an empty name returns early, which skips the
	/// clearing at the end and leaves the typed text in place. Trade-union speech is sent only when
	/// the trade-union id is positive; otherwise a prompt is shown.
	/// </summary>
	private void OnChatSpeak()
	{
		switch (_eCurChannel)
		{
		case CHAT_ChannelType.PERSON:
		{
			string chatMassage_bw = PrivateChat.GetChatMassage_bw();
			_recvRoleName = PrivateChat.GetChatName_bw();
			if (_recvRoleName == Game.ClientRoleInfo.role_name)
			{
				Game.ShowSystemText(GCGameText_bw.GC_Text_28, new object[0]);
				return;
			}
			else if (_recvRoleName.Length <= 0)
			{
				new MessageBox().Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3241), base.gameObject);
				return;
			}
			else if (chatMassage_bw.Length > 0)
			{
				GameSendMsg.TransmitPrivateSpeak_bw(chatMassage_bw, _recvRoleName);
				// Moves to page 3 through its button so the sent private message appears in the
				// list. This expects at least four page buttons.
				if (_currentChatPage != 3)
				{
					int index = 3;
					_channelPageBtnList[index].Button.SendMessage("OnClick");
				}
			}
			break;
		}
		case CHAT_ChannelType.WORLD:
			if (_publicInputBox.text.Length > 0)
			{
				GameSendMsg.TransmitWorldSpeak_bw(_publicInputBox.text);
			}
			break;
		case CHAT_ChannelType.GANE:
			if (_publicInputBox.text.Length > 0 && Game.TradeUnionMgr.Id > 0)
			{
				GameSendMsg.TransmitTradeUnionSpeak_bw(_publicInputBox.text);
			}
			else if (Game.TradeUnionMgr.Id <= 0)
			{
				Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(-400015), 4);
			}
			break;
		}
		// Reached on every path that does not return early, including when the text is empty and
		// nothing is sent.
		_publicInputBox.text = string.Empty;
		PrivateChat.ClearMessage_bw();
	}

	/// <summary>
	/// Ignored when there is no menu or when the id is the local player's. The menu takes the
	/// clicked item's y plus the container's scroll offset, at z -60. For example, an item at -134
	/// in a container lifted by 177 puts the menu at 43.
	/// </summary>
	public void ShowSmallMenu(GameObject obj, GameObject nameObj, string name, long id)
	{
		if (!(_objSelectMenu != null) || id == Game.ClientRoleInfo.role_id)
		{
			return;
		}
		// Deactivating first makes the activation below rerun the menu's enable logic even if the
		// menu was already open.
		if (_objSelectMenu.activeSelf)
		{
			_objSelectMenu.SetActiveRecursively(false);
		}
		_objSelectMenu.SetActiveRecursively(true);
		ChatPopMenu_bw componentInChildren = _objSelectMenu.GetComponentInChildren<ChatPopMenu_bw>();
		UILabel component = nameObj.GetComponent<UILabel>();
		if (componentInChildren != null)
		{
			componentInChildren._objMainUI = base.gameObject;
			componentInChildren._playerName = component;
			componentInChildren.SetPlayer(name, id);
		}
		Vector3 localPosition = obj.transform.localPosition;
		localPosition.z = -60f;
		localPosition.y -= 0f - _objMsgContainer.transform.localPosition.y;
		_objSelectMenu.transform.localPosition = localPosition;
	}

	public void ShowOtherRoleEquip(long id)
	{
		if (id != Game.ClientRoleInfo.role_id)
		{
			GameSendMsg.GetOtherRoleEquipInfo(id);
		}
	}

	/// <summary>
	/// The event arguments are ignored; the handler takes the last history entry, on the assumption
	/// that the new message is already stored. It runs through the same page and channel filter and
	/// then springs to the bottom. An empty history adds nothing.
	/// </summary>
	private void OnRevChatMsg(int channal, string str, int color)
	{
		ArrayList chatContents = Game.ChatContents;
		if (chatContents.Count == 0)
		{
			return;
		}
		ChatCellData value = (ChatCellData)chatContents[chatContents.Count - 1];
		ArrayList arrayList = new ArrayList();
		arrayList.Add(value);
		AppendChatMessage(arrayList);
		FinishMotion(false);
	}

	/// <summary>
	/// Copies the phrase into whichever input box is active and sends it immediately through the
	/// current channel.
	/// </summary>
	public void OnQuickSpeak(GameObject obj)
	{
		UILabel componentInChildren = obj.GetComponentInChildren<UILabel>();
		if ((bool)componentInChildren)
		{
			if (_publicInputBox.gameObject.activeSelf)
			{
				_publicInputBox.text = componentInChildren.text;
			}
			if (PrivateChat.gameObject.activeSelf)
			{
				PrivateChat._InputLabel.text = componentInChildren.text;
			}
		}
		if ((bool)_quickSpeakUI)
		{
			_quickSpeakUI.SetActive(false);
		}
		OnChatSpeak();
	}

	/// <summary>
	/// A second call closes the panel. Opening it rebuilds the grid with one prefab per phrase,
	/// with drag aimed at the grid, button messages aimed at this object and the label set to the
	/// phrase, then repositions the grid.
	/// </summary>
	public void OnShowQuickSpeak()
	{
		if (_quickSpeakUI.activeSelf)
		{
			_quickSpeakUI.SetActive(false);
			return;
		}
		if ((bool)_quickSpeakUI)
		{
			_quickSpeakUI.SetActive(true);
		}
		UIGrid componentInChildren = _quickSpeakUI.GetComponentInChildren<UIGrid>();
		List<string> quickSpeekStrings = ExlField_QuickSpeak.GetQuickSpeekStrings();
		if (!(componentInChildren != null))
		{
			return;
		}
		NGUITools.RemoveChildImmediate(componentInChildren.transform);
		for (int i = 0; i < quickSpeekStrings.Count; i++)
		{
			GameObject original = (GameObject)Resources.Load(_quickSpeakMsgStr, typeof(GameObject));
			GameObject gameObject = NGUITools.AddChild(componentInChildren.gameObject, original);
			UIDragObject component = gameObject.GetComponent<UIDragObject>();
			if (component != null)
			{
				component.target = componentInChildren.transform;
			}
			UIButtonMessage component2 = gameObject.GetComponent<UIButtonMessage>();
			if (component2 != null)
			{
				component2.target = base.gameObject;
			}
			UILabel componentInChildren2 = gameObject.GetComponentInChildren<UILabel>();
			if (componentInChildren2 != null)
			{
				componentInChildren2.text = quickSpeekStrings[i];
			}
		}
		componentInChildren.Reposition();
	}
}
public class ChooseBtnMessage : MonoBehaviour
{
	public ChatSelectChannel_bw m_father;

	public UILabel m_label;

	public CHAT_ChannelType channel;

	public ChatUI_bw m_main;

	private void Start()
	{
		// The label is found at Start; SetMainTxt and OnClick read its text.
		m_label = base.transform.GetComponentInChildren<UILabel>();
	}

	private void Update()
	{
	}

	public void SetMainTxt()
	{
		m_father.SetCurrentText(m_label.text);
	}

	/// <summary>
	/// Unlike OnChangeChannel, this does not clear the input and does not check whether the input
	/// bar is active before showing the private box.
	/// </summary>
	public void OnClick()
	{
		if ((bool)m_father)
		{
			m_father.SetCurrentText(m_label.text);
			m_father.CloseChannelBtn();
		}
		if ((bool)m_main)
		{
			m_main.currentChannel = channel;
			if (channel == CHAT_ChannelType.PERSON)
			{
				m_main.PrivateChat.gameObject.SetActiveRecursively(true);
				m_main._publicInputBox.gameObject.SetActiveRecursively(false);
			}
			else
			{
				m_main.PrivateChat.gameObject.SetActiveRecursively(false);
				m_main._publicInputBox.gameObject.SetActiveRecursively(true);
			}
		}
	}
}
