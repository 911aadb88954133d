/*
 * Runs a friends panel with two tabs: a friend list (the `_FriendIndex` objects) and an invitation
 * page (the `_FriendInvitation` objects), switched through colliders on the two title objects.
 * OnEnable subscribes to the `Game` singleton's friend events and OnDisable removes the same
 * handlers. Start asks the server for the friend list, fills in the player's own labels, then
 * builds the invitation reward and request grids before settling on the friend tab. When the list
 * arrives, the count label is refreshed and one row is built for each entry with state 1. Each row
 * gets a reference back to this manager, and the selected friend's id and name are kept for the
 * submenu and private chat.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class FriendUIMgr_bw : MonoBehaviour {

    /// <summary>
    /// Scratch references to the object created most recently; each loop pass overwrites them.
    /// </summary>
    private GameObject FriendsCreatReward;
    private GameObject FriendsCreatRequest;
    private GameObject Info;
    public GameObject _PanelTip;
    // 邀请好友创角
    //好友请求
    public GameObject FriendRequestPrefab;
    public GameObject FriendsRequestGridParent;
    public FindFriends Findfriend;
    //好友奖励
    public GameObject FriendRewardPrefab;
    public GameObject FriendsRewardGridParent;
    /// <summary>
    /// Entry k holds the reward component for invite table row k+1; CreatFriendsReward fills it and
    /// ClickFriendsRewards reads it.
    /// </summary>
    public FriendReward[] _FriendsRewardList = null;

    public GameObject[] _FriendIndex;						//好友列表
    public GameObject[] _FriendInvitation;					//邀请好友
    public GameObject _Friend_H;							//—好友标题
    public GameObject _Friend_Y;							//—邀请好友标题
    public UILabel _Signature_text;							//个性签名label
    public UILabel _FriendShip_text;						//友情点label
    public UILabel _FriendId_text;							//好友id
    public UILabel _FriendNum_text;							//好友个数
    public GameObject _SignaturePanel;
    public GameObject _FriendSignatureUI;
    public UILabel _Level;		
    public UILabel _Name;
    public UILabel _Career;

    public string _domainName;
    public UILabel _LampTitle;//锦囊标题
    public UILabel _NameTitle;
    public UILabel _CareerTitle;
    public UILabel _LevelTitle;

    public UISprite _HeadImage;

    public GameObject GridParent_bw;	//好友列表物体
    public GameObject _InfoPrefab;		//好友条物体
    public GameObject _SmallMenuWnd;	//二级菜单
    public GameObject _InputBox;		//玩家输入框
    public GameObject _LampUI;			//锦囊UI界面

	public float _MoveOffset = 54;		//菜单滑动偏移量
	public float _ItemHeight = 40;		//好友列表条高度
    public float _SmallWndHeight = 240;	//二级菜单高度
    public GameObject _facebook;
    public GameObject _faceBookBtn;

    public string _CurRoleName = string.Empty;

    /// <summary>
    /// X coordinate the submenu tweens to in SetChooseFrame_bw.
    /// </summary>
    private float _Offset_X = 5;

    private bool _CurOnline;
    /// <summary>
    /// Stays -1 until SetCurFriendData_bw stores a selected friend; it is then sent to the submenu
    /// and used for private chat.
    /// </summary>
    private long _CurRoleID = (long)(-1);
    /* 排序 */
    private List<StructFriend> _FriendList = null;
    /// <summary>
    /// Row components in display order, so position k holds the row whose _Index is k, which
    /// OnSelected_bw relies on.
    /// </summary>
    private List<FriendInfoMgr_bw> _FriendInfoList = null;
    private int _CurNodeNum;
    private Transform _CurItem;

    /// <summary>
    /// Colliders on the two tab titles; the open tab's collider is disabled so it cannot be clicked
    /// again. They are read in Start, so the tab methods need Start to have run.
    /// </summary>
    private BoxCollider boxH;
    private BoxCollider boxY;
    private int viplevel;
    private int friendAllNum;

    #region [构建奖励列表]
    //领取奖励
    private void ReceiveFriendReward()
    {

    }
    #endregion
    //关闭Facebook界面
    private void OnCloseFacebook()
    {
        if (_facebook)
        {
            _facebook.SetActive(false);
        }
    }

    private void OnShowFaceBook()
    { 
        if (_facebook)
        {
            _facebook.SetActive(true);
        }
        
    }

    //邀请Faceboook 好友
    private void OnInviteFacebook()
    { 
        Singleton<FacebookPlugin>.Instance.InviteFriend();
    }

    // 点击发布文章
    private void OnPublishArticle()
    { 
        Singleton<FacebookPlugin>.Instance.PublishToFB();
    }

    // 点击赠送礼物
    private void OnSendToFBFriend()
    {
        Singleton<FacebookPlugin>.Instance.PresentToFriend();
    }

    #region [领取好友邀请奖励]
    /// <summary>
    /// Opens the friend tab, hides the invitation objects, requests lamp data and clears any
    /// children left under the submenu.
    /// </summary>
    private void OnClickFriend_H()
    {
        boxH.enabled = false;
        boxY.enabled = true;
        for (int i = 0; i < _FriendInvitation.Length; ++i)
        {
            _FriendInvitation[i].SetActive(false);
        }
        for (int j = 0; j < _FriendIndex.Length; ++j)
        {
            _FriendIndex[j].SetActive(true);
        }
        GameSendMsg.SendLampGetAllData();
        //判断二级菜单的是否初始化摧毁
        NGUITools.RemoveChildImmediate(_SmallMenuWnd.transform);
    }
    #endregion
    #region [构建好友邀请奖励]
    /// <summary>
    /// Opens the invitation tab. A nonzero invite_key_number sets InviteRewards and hides
    /// YaoQingPanel; zero clears the flag and shows the panel. The inputs are then emptied and the
    /// prompt text is shown again.
    /// </summary>
    public void OnClickFriend_Y()
    {
        boxH.enabled = true;
        boxY.enabled = false;
        for (int i = 0; i < _FriendIndex.Length; ++i)
        {
            _FriendIndex[i].SetActive(false);
        }
        for (int j = 0; j < _FriendInvitation.Length; ++j)
        {
            _FriendInvitation[j].SetActive(true);
        }

        if (Game.ClientRoleInfo.invite_key_number != 0)
        {
            Singleton<Game>.Instance._FriendMgr.InviteRewards = true;
            Findfriend.YaoQingPanel.SetActive(false);
        }
        else
        { 
            Singleton<Game>.Instance._FriendMgr.InviteRewards = false; 
            Findfriend.YaoQingPanel.SetActive(true);	
        }
        Findfriend.InputLab.text = string.Empty;
        Findfriend.lab_text.gameObject.SetActive(true);
        Findfriend.lab_text.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9613);
        Findfriend.InputHaoYouLab.text = string.Empty;
    }
    #endregion
    #region [创建领取奖励]
    /// <summary>
    /// Both grids are cleared and moved back to (0, 35, 0), which undoes any drag offset, before
    /// being rebuilt.
    /// </summary>
    private void CreatReward ()
    { 
        NGUITools.RemoveChildImmediate(FriendsRewardGridParent.transform);
        NGUITools.RemoveChildImmediate(FriendsRequestGridParent.transform);

        FriendsRewardGridParent.transform.localPosition = new Vector3(0, 35, 0);
        FriendsRequestGridParent.transform.localPosition = new Vector3(0, 35, 0);

        CreatFriendsReward();
        CreatFriendsRequest();
    }
    #region [创建好友奖励界面的奖励列表]
    /// <summary>
    /// The loop starts at table row 1 and stores row i in slot i-1. With 5 rows, rows 1 to 4 fill
    /// slots 0 to 3 of a five-slot array.
    /// </summary>
    void CreatFriendsReward ()
    {
        var rows = ExlDataMgr.FriendInvite.GetRowCount();

        _FriendsRewardList = new FriendReward[rows];

        for (int i = 1; i<rows; i++)
        {
            FriendsCreatReward = NGUITools.AddChild(FriendsRewardGridParent, FriendRewardPrefab);
            // The index is padded to two digits, so row 3 is named FriendsReward03.
            FriendsCreatReward.name = "FriendsReward" + FormatNumberString(i,2);

            FriendReward component = FriendsCreatReward.GetComponent<FriendReward>();
            _FriendsRewardList[i - 1] = component;

            var Row = ExlDataMgr.FriendInvite.GetRowByIndex(i);
            component.CreatFriendReward(Row, i);

            // Pointing the drag target at the grid makes dragging any entry scroll the whole grid.
            UIDragObject UI = FriendsCreatReward.GetComponent<UIDragObject>();
            UI.target = FriendsRewardGridParent.transform;
        }
        var Grid = FriendsRewardGridParent.GetComponent<UIGrid>();
        Grid.Reposition();
    }
    #endregion

    #region %%% 创建好友奖励列表
    /// <summary>
    /// Builds rows only for entries with state 2, from _FriendList as it stands; while it is null
    /// the grid stays empty. Names use the index in the full list, so the numbers can skip.
    /// </summary>
    private void CreatFriendsRequest()
    {
        var rows = ExlDataMgr.FriendInvite.GetRowCount();

        for (int i = 0; _FriendList != null && i < _FriendList.Count; i++)
        {
            var friend = _FriendList[i];
            if(friend.state == 2)
            {
                FriendsCreatRequest = NGUITools.AddChild(FriendsRequestGridParent, FriendRequestPrefab);
                FriendsCreatRequest.name = "FriendRequest" + FormatNumberString(i,2);

                FriendRequestInfo_bw component = FriendsCreatRequest.GetComponent<FriendRequestInfo_bw>();

                component.SetFriendInfo_bw(friend.roleId, friend.role_name, friend.profession, friend.can_bless,
                    friend.level, friend.is_online, friend.fight_capacity, friend.key_number);

                UIDragObject UI = FriendsCreatRequest.GetComponent<UIDragObject>();
                UI.target = FriendsRequestGridParent.transform;
            }

        }
        var Grid = FriendsRequestGridParent.GetComponent<UIGrid>();
        Grid.Reposition();
    }
    #endregion
    #endregion
    #region [个性签名]
    private void OnClickSignatureBtn()
    {
        // Each click adds a new signature editor under _SignaturePanel and prefills it when a
        // signature is shown.
        GameObject Pactive = NGUITools.AddChild(_SignaturePanel, _FriendSignatureUI);
        FriendSignatureUI SignaUI = Pactive.GetComponent<FriendSignatureUI>();
        if (_Signature_text.text != null && _Signature_text.text != string.Empty)
        { 
            SignaUI.m_NoticeLabel.text = _Signature_text.text;
        }
    }
    #endregion
	/* 显示玩家详细信息 */
    public void ShowFriendEquip_bw(long id)
    {
        // The player's own id is skipped, so no equipment request is sent for self.
        if (id != Game.ClientRoleInfo.role_id)
        {
            GameSendMsg.GetOtherRoleEquipInfo(id);
        }
    }

	/* 关闭玩家详细信息 */
    void OnCloseEquip_bw ()
    {
    }

	/* 设置当前玩家信息 */
    public void SetCurFriendData_bw (string name, long id, bool isOnline)
    {
        _CurRoleName = name;
        _CurRoleID = id;
        _CurOnline = isOnline;
    }

	/* 设置选择状态 */
    public void OnSelected_bw (int index)
    {
		// Hides the choose sprite on every row except the one at index; that row's sprite is left
		// as it is.
		for (int i = 0; i < _FriendInfoList.Count; ++i)
		{
			if (index != i)
			{
                _FriendInfoList[i]._ChooseSprite.gameObject.SetActiveRecursively(false);
			}
		}
    }

	/* 设置选择菜单位置并显示 */
    public void SetChooseFrame_bw (int itemY, int itemParentY)
    {
        //把二级菜单显示出来
        if (!_SmallMenuWnd.active)
        {
            _SmallMenuWnd.SetActiveRecursively(true);
        }

        //把好友id传给二级菜单
        _SmallMenuWnd.transform.GetChild(0).SendMessage("SetPlayerId_bw", _CurRoleID, SendMessageOptions.DontRequireReceiver);
        _SmallMenuWnd.transform.GetChild(0).SendMessage("OnSetMainUIPanel_bw", base.gameObject, SendMessageOptions.DontRequireReceiver);

        #region [判断二级菜单的位置]
            if (itemY == 0 || itemY == -80)
		        itemY = -105;
        // Moves the submenu over 0.15 s to local (_Offset_X, -117) with ease-out.
        TweenPosition tp = TweenPosition.Begin(_SmallMenuWnd.gameObject , 0.15f, new Vector3(_Offset_X, -117));
        tp.method = UITweener.Method.EaseOut;
        #endregion
    }

	/* 初始化显示好友列表 */
	private void InitFriendList_bw ()
	{
        // Rows are built only while the friend-list tab is showing; otherwise nothing changes.
        if (!_FriendIndex[0].active)
        {
            return ;
        }
        // Rebuilds only when the list already held entries; the list is fetched again and sorted
        // just below.
        if (_FriendList != null && _FriendList.Count != 0)
		{
            _CurNodeNum = 0;
            _FriendInfoList = new List<FriendInfoMgr_bw>();

            NGUITools.RemoveChildImmediate(GridParent_bw.transform);

            #region[构造好友列表 遍历列表]
            _FriendList = Singleton<Game>.Instance._FriendMgr.GetSortFriendList();
            for (int i = 0; i < _FriendList.Count; ++i)
			{
				var friend = _FriendList[i];
				if(friend.state == 1)
				{
					// Setting transform.parent keeps the world scale, so the local scale is reset
					// to 1 afterwards.
					Info = (GameObject)GameObject.Instantiate(_InfoPrefab);
					Info.transform.parent = GridParent_bw.transform;
                    Vector3 tempScale = Info.transform.localScale;
					tempScale.Set(1f, 1f, 1f);
					Info.transform.localScale = tempScale;
					
					Info.GetComponentInChildren<UIDragObject>().target = GridParent_bw.transform;
					
					// Each row gets a DisplaySmallWnd_bw that is pointed at the shared submenu.
					Info.AddComponent<DisplaySmallWnd_bw>()._SmallWnd = _SmallMenuWnd;

                    FriendInfoMgr_bw NInfo = Info.GetComponentInChildren<FriendInfoMgr_bw>();
					NInfo._FriendUIMgr = this;
                    NInfo.SetFriendInfo_bw(friend.roleId, friend.role_name, friend.profession, friend.can_bless,
                         friend.level, friend.is_online, friend.fight_capacity, friend.sign_state, friend.canSend, friend.got_energy);

					// _CurNodeNum counts only state-1 entries, so this index equals the row's
					// position in _FriendInfoList.
					NInfo._Index = _CurNodeNum;
					_FriendInfoList.Add(NInfo);

                    // Four-digit padding keeps the order by name equal to list order once the grid
                    // sorts: item0002 comes before item0010.
                    Info.name = "item" + FormatNumberString(_CurNodeNum, 4);
					if (_CurNodeNum == 0)
					{
						_CurItem = Info.transform;
					}
					++_CurNodeNum;
				}
			}
			#endregion
		}
		else
		{
            // With an empty or null list, the grid parent is handed to RemoveChild instead of
            // being rebuilt.
            NGUITools.RemoveChild(GridParent_bw.transform);
        }
		
        GridParent_bw.GetComponent<UIGrid>().sorted = true;
        GridParent_bw.GetComponent<UIGrid>().Reposition();
	}

    /// <summary>
    /// Left-pads with zeros up to count characters. For example (7, 2) gives "07", and (123, 2)
    /// gives "123" because a negative pad count adds nothing.
    /// </summary>
    private string FormatNumberString(int num, int count)
    {
        var sNum = num.ToString();
        var sub = count - sNum.Length;
        var pad = string.Empty;
        for (int i = 0; i < sub; i++)
        {
            pad += '0';
        } 
        return pad + sNum;
    }

    private void FriendListSort_bw ()
    { 
        // The sorted list returned here is not kept.
        Singleton<Game>.Instance._FriendMgr.GetSortFriendList();
    }

    #region  Callbacks
	/// <summary>
	/// Handles the list event. The friend cap comes from the VIP table row at level+1; if that row
	/// is missing, friendAllNum keeps its earlier value, which starts at 0. Twelve state-1 entries
	/// with a cap of 50 show "12/50", and then the friend rows are rebuilt.
	/// </summary>
	void InitFriendListData_bw ()
    {
        viplevel = Game.VipMgr.Vip.Level;
        ExlRow_bw currViplevel = ExlDataMgr.Vip.GetRowByIndex(viplevel + 1);
        if (currViplevel != null)
        {
            friendAllNum = (int)currViplevel.GetRowField(ExlField_Vip.Function_14);
        }
        _FriendList = Singleton<Game>.Instance._FriendMgr.GetSortFriendList();
	    if (_FriendList == null)
        {
            _FriendNum_text.text = "0";
            return;
        }
        int friendCount = 0;
	    foreach (var item in _FriendList)
        {
            if(item.state == 1)
            {
                ++friendCount;
            }
        }
        _FriendNum_text.text = friendCount.ToString() + "/" + friendAllNum;
        UIGrid Grid = FriendsRequestGridParent.GetComponent<UIGrid>();
        Grid.Reposition();
        InitFriendList_bw();
	}
    private void OnFriendEquip_bw ()
    {
    }

    public void OnFriendPrivateChat_bw()
    {
        Game.MonitorChatPrivateContent_bw(new S2CStructTalkPrivatePlayer { role_id = _CurRoleID, role_name = _CurRoleName });
        // Opens a private chat with the stored friend, then hides this whole panel.
        gameObject.SetActiveRecursively(false);
    }

    public void OnShowLamp_Bw()
    {
        // Turning an open lamp UI off before turning it on makes its OnEnable handlers run again.
        if (_LampUI.activeSelf)
        {
            _LampUI.SetActiveRecursively(false);
        }
        _LampUI.SetActiveRecursively(true);
    }

    public void OnFriendDel_bw ()
    {
		InitFriendListData_bw();
    }

    public void OnFriendAdd_bw()
    {
        InitFriendListData_bw();
    }
    private void FriendSignTextLab_bw(string SignLab)
    {
        _Signature_text.text = SignLab;
        // Also stores the signature on the role info, which Start reads the next time the panel
        // opens.
        Game.ClientRoleInfo.sign_state = SignLab;
    }
    private void FriendShipLab_bw(int friendShip)
    {
        _FriendShip_text.text = friendShip.ToString();
    }
    // 回调邀请奖励
    void FriendInviteReward_bw (List<StructReward> fInviteReward)
    {
        // The third invitation object must carry a FindFriends component.
        FindFriends findfriend = _FriendInvitation[2].GetComponent<FindFriends>();
        findfriend.ClickFangDaJingSucc(fInviteReward, this.gameObject);
    }
    // 回调领取友情奖励记录
    void ClickFriendsRewards(S2CStructGotFundReward fdReward)
    {
        // Matches the reward level j to slot j-1; a level outside 1 to Length matches nothing.
        for (int j = 1; j <= _FriendsRewardList.Length; j++)
        {
            if (fdReward.level == j)
            {
                _FriendsRewardList[j - 1].LingQuRewards(j, fdReward.rewards, this.gameObject);
            }
        }
    }
    #endregion

    void SetTextTipInfo_bw (string textTip)
    {
        // Shows a green tip from the TextTip prefab, raised 20 units inside _PanelTip.
        TextTip.Add("PrefabN/UI/TextTip", _PanelTip, textTip, Color.green, new Vector3(0f, 20f, 0f));
    }

    void SendEnergySucc(long role_id)
    {
        var text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9643);
        SetTextTipInfo_bw(text);
    }
    void GotEnergySucc(long role_id)
    {
        var text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9644);
        SetTextTipInfo_bw(text);
    }
    void SendEnergyNoticeSucc(long role_id)
    { 
    }

    void OnDisable()
    {
        // Removal works with new delegate objects because delegates compare equal when their
        // target and method match.
        Singleton<Game>.Instance.SetFriendListEvt -= new Game.SetFriendListDelegate(this.InitFriendListData_bw);
        Singleton<Game>.Instance.AddFriendEvt -= new Game.AddFriendDelegate(OnFriendAdd_bw);
        Singleton<Game>.Instance.MonitorRemoveFriend_bw -= new Game.RemoveFriendDelegate(OnFriendDel_bw);
        Singleton<Game>.Instance.SignLabSucc -= new Game.FriendSignLab_bw(FriendSignTextLab_bw);
        Singleton<Game>.Instance.FriendShipLab -= new Game.FriendShipLab_bw(FriendShipLab_bw);
        Singleton<Game>.Instance.FriendInviteReward -= new Game.FdInviteReward_bw(FriendInviteReward_bw);
        Singleton<Game>.Instance.ClickFriendsReward -= new Game.FdClickFriendsReward_bw(ClickFriendsRewards);

        Singleton<Game>.Instance.SendEnergy -= new Game.FriendsSendEnergyResp_bw(SendEnergySucc);
        Singleton<Game>.Instance.GotEnergy -= new Game.FriendsGotEnergyResp_bw(GotEnergySucc);
        Singleton<Game>.Instance.SendEnergyNotice -= new Game.FriendSendEnergyNoticeResp_bw(SendEnergyNoticeSucc);
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.SetFriendListEvt += new Game.SetFriendListDelegate(this.InitFriendListData_bw);
        Singleton<Game>.Instance.AddFriendEvt += new Game.AddFriendDelegate(OnFriendAdd_bw);
        Singleton<Game>.Instance.MonitorRemoveFriend_bw += new Game.RemoveFriendDelegate(OnFriendDel_bw);
        Singleton<Game>.Instance.SignLabSucc += new Game.FriendSignLab_bw(FriendSignTextLab_bw);
        Singleton<Game>.Instance.FriendShipLab += new Game.FriendShipLab_bw(FriendShipLab_bw);
        Singleton<Game>.Instance.FriendInviteReward += new Game.FdInviteReward_bw(FriendInviteReward_bw);
        Singleton<Game>.Instance.ClickFriendsReward += new Game.FdClickFriendsReward_bw(ClickFriendsRewards);

        Singleton<Game>.Instance.SendEnergy += new Game.FriendsSendEnergyResp_bw(SendEnergySucc);
        Singleton<Game>.Instance.GotEnergy += new Game.FriendsGotEnergyResp_bw(GotEnergySucc);
        Singleton<Game>.Instance.SendEnergyNotice += new Game.FriendSendEnergyNoticeResp_bw(SendEnergyNoticeSucc);

        // Each enable starts with an empty row list.
        _FriendInfoList = new List<FriendInfoMgr_bw>();
    }

    /// <summary>
    /// The invitation tab is opened first and its grids built, then OnClickFriend_H returns to the
    /// friend tab, requests lamp data and clears the submenu.
    /// </summary>
    void FriendsInit()
    {
        // 初始化好友邀请
        OnClickFriend_Y();
        // 初始化好友奖励列表
        CreatReward();

        OnClickFriend_H();

    }


    #region MonoBehaviour
    void Start()
    {
        boxH = _Friend_H.GetComponent<BoxCollider>();
        boxY = _Friend_Y.GetComponent<BoxCollider>();
        // The friend tab is the starting tab, so its title collider is disabled.
        boxH.enabled = false;
        for (int i = 0; i < _FriendInvitation.Length; i++)
        {
            _FriendInvitation[i].SetActive(false);
        }
        _SmallMenuWnd.SetActiveRecursively(false);
        _InputBox.SetActiveRecursively(false);

        // The reply arrives through SetFriendListEvt, which calls InitFriendListData_bw.
        GameSendMsg.FrientListInfo_bw();
        if (_faceBookBtn)
        {
            _faceBookBtn.SetActive(false);
            // The Facebook button is shown only for the Android or iOS Facebook launch points.
            var platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            if (platform == (int)LaunchPoint.Android_Facebook ||
                platform == (int)LaunchPoint.IOS_FaceBook)
            {
                _faceBookBtn.SetActive(true);
            }
        }
        // Any exception while filling labels skips the rest of this block, but FriendsInit still
        // runs.
        try
        {
            if (Game.ClientRoleInfo.sign_state != string.Empty)
            { 
                _Signature_text.text = Game.ClientRoleInfo.sign_state;
            }
            else
            {
                _Signature_text.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9624);
            }
            _FriendShip_text.text = Game.ClientRoleInfo.friendship.ToString();
            _FriendId_text.text = Game.ClientRoleInfo.key_number.ToString();
            _Level.text = "LV:" + Game.ClientRoleInfo.role_level.ToString();
            _Name.text = Game.ClientRoleInfo.role_name;
            // The career text id is 1006 plus the profession; profession 2 reads text 1008.
            _Career.text = ExlDataMgr.GetText((int)1006 + Game.ClientRoleInfo.profession);
            if (_HeadImage)
            { 
                // The head sprite name follows the profession, for example "role2".
                _HeadImage.spriteName = "role" + Game.ClientRoleInfo.profession; 
            }
            _NameTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4026);
            _LevelTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
            _CareerTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_50);
            _LampTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9021);

            Game.FriendsRewardManager.CreatFriendsRewardList();
        }
        catch (System.Exception)
        {
        }
        FriendsInit();
    }

    #endregion
}
