/*
 * A seat card in the PVP room window shows one occupant's name, level, combat power, title frame,
 * profession sprite, ready and host marks, and friend marker. Clicking the card while its seat is
 * empty and open asks the server to move the client into that seat. PVPRoomWnd_bw fills cards
 * through UpdateRoleData_bw or Set and clears them with Reset_bw. Every Update re-derives the
 * close button's visibility from _BMaster, the client's host flag and _BEmpty. Cards read and
 * write the parent window's _mySeat, so a card must sit directly under the PVPRoomWnd_bw
 * transform.
 */
using UnityEngine;
using socket_struct;

public class PVPRoleCard_bw : MonoBehaviour 
{
	 //设置按下特效
	public Vector3 _Hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 _Pressed = new Vector3(1.1f, 1.1f, 1.1f);
	public float _Duration = 0.2f;
	
	bool _BSelect = false;
	/// <summary>
	/// Holds the local scale captured in Init_bw so that OnDisable can undo any press tween.
	/// </summary>
	private Vector3 _Scale = new Vector3(1.0f, 1.0f, 1.0f);
	public Transform _TweenTarget = null;
	
	private bool _InitDone = false;
	public bool _BEmpty = true;
	public PVPRoleCard_bw[] _RoleList = null;
	public UISprite _SpriteRole = null;			//角色动画
	public UISprite _Frame = null;              //称号
	public Transform _LevelPanel = null;        //等级面板
	public UILabel _LevelLabel = null;          //等级标签
	
	public Transform _NetSpeed = null;          //网速状态
	public UILabel _Name = null; 				//角色名称
	public UILabel _ZhanLi = null; 				//角色战力
	
	public UISprite _ReadyImg;					//准备图片
	
	public GameObject _RoomMaster;				//房主文字
	
	public StructPlayerInfo _PlayerAttr = null;
	
	public bool _BReady = false;
	public bool _BMaster = false;
	public int _Seat = 0;
	
	public UISprite _SpriteMaster;				//房主标识
	public UIImageButton _ButtonClose = null;   //按钮关闭
	public GameObject _goodFriend;				//好友标识
	
	/// <summary>
	/// The bonus this seat adds to the room's friendship total, which the room window sums. It is
	/// 0, FRIEND or NOTFRIEND as chosen by SetGoodBrother.
	/// </summary>
	public int _friendships;
	/// <summary>
	/// FRIEND and NOTFRIEND are loaded from game config in OnEnable. int.TryParse leaves them at 0
	/// when the text is not a number.
	/// </summary>
	public int FRIEND;
	public int NOTFRIEND;
	
	/// <summary>
	/// Backing field for Closed. A closed seat ignores clicks in OnSeatClick_bw.
	/// </summary>
	public bool _closed = false;
	
	public UISprite _closeImg;
	
	void Awake()
	{
		// Role widgets are hidden before Init_bw reads _Frame, _ReadyImg and the tween scale, so
		// an unfilled card starts blank.
		SetActive_bw(false);
		Init_bw(); 
	}

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The button is hidden first on every frame. It comes back only when the client is host
		// and this card holds a non-host player.
		_ButtonClose.gameObject.SetActiveRecursively(false);		//房主时设置关闭按钮,非房主隐藏
		if (_BMaster)
		{
			SetMaster_bw();
			_ButtonClose.gameObject.SetActiveRecursively(false);
		}
		else
		{
			if (Game.BattleVSPlayer.bRoomMaster == true)
			{
                if (_BEmpty == false)
                    _ButtonClose.gameObject.SetActiveRecursively(true);
			}
		}
	}
	
	void OnDisable()
	{
		if(_TweenTarget != null)
		{
			// Restores the pre-tween scale and removes TweenScale, so a re-enabled card does not
			// keep a pressed size.
			_TweenTarget.localScale = _Scale;
			Destroy(gameObject.GetComponent<TweenScale>());
		}
	}
	
	void OnEnable()
	{
		Reset_bw();
		int.TryParse(ExlField_GameConfig.GetDataByIndex(ConfigType._PvpsFriend), out FRIEND);
		int.TryParse(ExlField_GameConfig.GetDataByIndex(ConfigType._PvpNotFriend), out NOTFRIEND);
	}
	
	/*
	 当鼠标点击或触摸时
	 */
	void OnClick()
	{
		OnSeatClick_bw();
	}
	
	void OnSeatClick_bw()
	{
		
		// Only an empty seat that is not closed sends a seat-change request. This card does not
		// change its own contents here.
		if(_BEmpty && !this._closed)
		{
			GameSendMsg.PvpRoomSeatChange_bw(_Seat);
		}
	}
	
	void OnPress(bool isPressed)
	{
		// Pressing a card clears selection and hover on every other card in _RoleList, so
		// _RoleList must be assigned.
		PVPRoleCard_bw[] data = _RoleList;
		foreach (PVPRoleCard_bw i in data)
		{
			if (i != this)
			{
				i.Seleced_bw(false);
				i.OnHover_bw(false);
			}
		}
	}
	
	
	public void OnHover_bw(bool isOver)
	{
	}
	
	public void SetReady_bw(bool bReady)
	{
		_BReady = bReady;
		
		// On the host card the ready flag is stored, but the host label stays in place of the
		// ready image.
		if(_BMaster)
		return;
		
		if(bReady)
		{
			_ReadyImg.gameObject.SetActiveRecursively(true);
			// _RoomMaster is hidden in both branches, so on a non-host card the ready image is the
			// only state marker.
			_RoomMaster.active = false;
		}
		else
		{
			_ReadyImg.gameObject.SetActiveRecursively(false);
			_RoomMaster.active = false;
		}
	}
	
	public void SetMaster_bw()
	{
		_BMaster = true;
		_ReadyImg.gameObject.SetActiveRecursively(false);
		_RoomMaster.SetActiveRecursively(true);
		
		_ButtonClose.gameObject.SetActiveRecursively(false);
	}
	
	public void Reset_bw()
	{
		_PlayerAttr = null;
		_BReady = false;
		
		// This runs while _BMaster still holds the old value, so for a former host it returns
		// early. _RoomMaster is hidden further down in either case.
		SetReady_bw(false);
		
		_BMaster = false;
		
		SetActive_bw(false);
		
		_BEmpty = true;
		if(_RoomMaster)
        _RoomMaster.SetActiveRecursively(false);
		if(_ButtonClose)
		_ButtonClose.gameObject.SetActiveRecursively(false);
		
		_Frame.spriteName = ExlField_Title.GetPane(0); 
		// SetActive_bw(false) has already cleared _Name, so SetGoodBrother turns the friend marker
		// off.
		SetGoodBrother();
	}
	
	private void Init_bw()
	{
		_InitDone = true;
		
		if(_TweenTarget == null)
		{
			_TweenTarget = this.transform;
		}

		// The scale is captured once here and restored in OnDisable.
		_Scale = this._TweenTarget.localScale;
		_Frame.spriteName = "yinkuang-1"; 
		_ReadyImg.gameObject.SetActiveRecursively(false);
		if(_ButtonClose)
		{
			_ButtonClose.gameObject.SetActiveRecursively(true);
		}
	}
	
	public void Init_bw(socket_struct.StructPlayerInfo Attr, bool ready, bool master)
	{
		UpdateRoleData_bw(Attr, ready, master);
	}
	
	private  void SetActive_bw(bool b)
	{
		
		_SpriteRole.gameObject.SetActiveRecursively(b);
		
		_LevelPanel.gameObject.SetActiveRecursively(b);

        _ZhanLi.gameObject.SetActiveRecursively(b);
				
		// The name is cleared only when hiding. SetGoodBrother treats an empty name as no
		// occupant.
		if(!b)
		{
			_Name.text = string.Empty;
		}
	}
	
	public void UpdateRoleData_bw(StructPlayerInfo Attr, bool ready, bool master)
	{
		SetActive_bw(true);
		_BEmpty = false;
		_PlayerAttr = Attr;
		_Name.text = Attr.role_name;
        _ZhanLi.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9607) + " " + Attr.fight_capacity.ToString();
		
		// When this card shows the client's own role, the seat index is recorded on the parent
		// window, and IsMyTeam later compares against it.
		if(Attr.role_name == Game.ClientRoleInfo.role_name)
		{
			this.transform.parent.GetComponent<PVPRoomWnd_bw>()._mySeat = this._Seat;
		}
		
		_BMaster = master;
		
		_LevelLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027) + ":" + Attr.role_level.ToString();
		_Frame.spriteName = ExlField_Title.GetPane(Attr.honor);
        // The sprite name is "role" followed by the profession number, so profession 2 gives
        // "role2".
        _SpriteRole.spriteName = "role" + Attr.profession;
		if(master)
		{
			SetMaster_bw();
			_ButtonClose.gameObject.SetActiveRecursively(false);
		}
		else 
		{
			if(Game.BattleVSPlayer.bRoomMaster == true)
			{
				_ButtonClose.gameObject.SetActiveRecursively(true);
			}
		}
		
		SetReady_bw(ready);
		
		SetGoodBrother();
	}
	
	//设置选中这个对象
	public void Seleced_bw(bool choose)
	{
		_BSelect = choose;
	}
	
	
	
	private bool IsMyTeam()
	{
		int myseat = this.transform.parent.GetComponent<PVPRoomWnd_bw>()._mySeat;
		// Seats two apart are teammates. With _mySeat 1, seat 3 gives -2 and returns true, while
		// seat 1 gives 0 and returns false.
		if(myseat - _Seat == 2 || myseat - _Seat == -2)
		{
			return true;
		}
		return false;
	}
	
	public void SetGoodBrother()
	{
		string roleName = this._Name.text;
		bool isFriend = false;
		if(roleName == null || roleName==string.Empty)
		{
			isFriend = false;
		}
		else
		{
			isFriend = Game.Instance._FriendMgr.IsMyFriend(roleName);
		}
		_goodFriend.SetActive(isFriend);
		
		_friendships = 0;
		// Only teammates add to the total. Everyone else, including opponents, contributes 0.
		if(!this.IsMyTeam())
		{
			_friendships = 0;
			return;
		}
		
		// A friend on the team gives FRIEND. An empty seat or the client itself gives 0. Any other
		// teammate gives NOTFRIEND.
		if(isFriend && roleName != Game.ClientRoleInfo.role_name)
		{
			_friendships = FRIEND;
		}
		else if(this._BEmpty || roleName==Game.ClientRoleInfo.role_name)
		{
			_friendships = 0;
		}
		else
		{
			_friendships = NOTFRIEND;
		}
	}
	
	/// <summary>
	/// Copies attributes, the host and ready flags, and the role sprite from another card, and
	/// reopens this seat. The name and level labels keep their current text.
	/// </summary>
	public void Set(PVPRoleCard_bw player)
	{
		SetActive_bw(true);
		_PlayerAttr = player._PlayerAttr;
		_BMaster = player._BMaster;
		_BReady = player._BReady;
		
		this.Closed = false;
		
		if(_BMaster)
		{
			SetMaster_bw();
		}
		else
		{
			SetReady_bw(player._BReady);	
		}
		_SpriteRole.spriteName = player._SpriteRole.spriteName;
		_SpriteRole.MakePixelPerfect();
	}
	
	
	public bool Closed
	{
		get
		{
			return _closed;
		}
		set
		{
			_closed = value;
			if(this._closeImg)
			{
				this._closeImg.gameObject.SetActive(value);
			}
		}
	}
	
	private void OnKickRole_bw()
	{
		// Sends a kick only when the client is host and the target card is not the host.
		if(Game.BattleVSPlayer.bRoomMaster && !this._BMaster)
		{
			GameSendMsg.PvpPlayerKickOut_bw(this._PlayerAttr.role_id);
		}
	}
	
	private void OnMessageBoxClickOK()
	{
		GameSendMsg.PvpPlayerKickOut_bw(this._PlayerAttr.role_id);
	}
}
