/*
 * Fills a friend's profile panel from FriendMgr.m_curFriendInfo and FriendMgr.CurrentFriendEquip,
 * showing name, level, guild, pet, combat stats and an avatar dressed in the friend's gear.
 * OnRefreshAvatarInfo_bw is the entry point. It activates the panel and writes the text labels.
 * Then, when an avatar exists, it sets the avatar's profession and rebuilds the equipment slots.
 * Each equipped item goes to the _ItemList slot whose index equals its part type, and weapon, body
 * and fashion parts also go onto the avatar model. OnEnable finds and shows the avatar object by
 * its scene name, and OnDisable hides the avatar camera object.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendEquipMgr_bw : MonoBehaviour
{	
	public	EquipDeCraftCellMgr_bw[]	_CraftList;
	/// <summary>
	/// An item's part type is used as its index in this array, so the array order decides which
	/// slot widget shows which item.
	/// </summary>
	public	ItemInfoEx_bw[]				_ItemList;
	public	RoleAvatar_bw               _RoleAvatar;
		
	public	UILabel						_LevelLabel;
	public	UILabel						_NameLabel;
	public UILabel						_ganeLabel;
	public	UILabel						_petLabel;   
	public UILabel						_fight;
	public UILabel						_RoleIDNum;
	private bool _SetRoleName = false;              		
		
	public UILabel		_Hit;
	public UILabel		_Duck;
	public UILabel		_Crit;
	public UILabel		_Tenacity;		
	public UILabel		_Brokenarmour;
	public UILabel		_Ward;
	public UILabel		_Life;

		
	public UILabel		_Physics_Attack;
	public UILabel		_Physics_Defence;

	public UILabel		_trick;
	public UILabel		_mentality;		
		
	public UILabel		_Stunt_Attack;
	public UILabel		_Stunt_Defence;

	public UILabel		_hurt;
	public UILabel		_strong;
		
	public	int			_Career = 2;	
	public	string		_FriendName = string.Empty;
	

	public void OnCloseUI_bw()           //关闭界面
	{
		gameObject.SetActiveRecursively(false);
	}

	public void RefreshAvatarInfo_bw()   //刷新模型
	{
		// Without an avatar nothing happens here, so the equipment slots are left untouched as
		// well.
		if (_RoleAvatar != null && _RoleAvatar.gameObject != null)
		{
			_RoleAvatar.gameObject.SetActiveRecursively(true);
			SetAvatarCareer_bw();
			RefreshEquipList_bw();
		}
	}
	
	/// <summary>
	/// Receives a slot index as partID, which works because RefreshEquipList_bw places items at the
	/// slot equal to their part type; only weapon and body are reset, and other parts leave the
	/// avatar as it is.
	/// </summary>
	private void ClearAvatorEquip_bw(int partID)  //清除模型装备
	{
		if (_RoleAvatar != null)
		{
			if (partID == (int)ExlField_GameEquipSlot.WEAPON)
			{
				_RoleAvatar.SetWeaponEquip_bw(string.Empty);
			}
			else if (partID == (int)ExlField_GameEquipSlot.BODY)
			{
				_RoleAvatar.SetBodyEquip_bw(string.Empty);
			}			
		}
	}
	
	private void SetAvatarEquip_bw(ClientItem equip)      //设置模型装备
	{
		if (_RoleAvatar != null)
		{
			if (equip != null)
			{
				if (equip.Const != null)
				{
					int partID = equip.Const.GetPartType_bw();
					
					if (partID == (int)ExlField_GameEquipSlot.WEAPON)
					{
						_RoleAvatar.SetWeaponEquip_bw(equip.Const.GetEquipAvatar_bw());
					}
					else if (partID == (int)ExlField_GameEquipSlot.BODY)
					{
						_RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw());
					}
					else if (partID == (int)ExlField_GameEquipSlot.FASHION)
					{
						// Fashion and body both drive the body model, so whichever of the two
						// comes later in the equipment list is what the avatar wears; other part
						// types change only the slot icon.
						_RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw());
					}
				}
			}
		}
	}
  
	private void SetRoleAttr_bw()        //设置角色信息    
	{
	    // Every value below is read from FriendMgr.m_curFriendInfo, which must already hold the
	    // selected friend before OnRefreshAvatarInfo_bw runs.
	    _RoleIDNum.text = "[ff9b00]ID : " + Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.keyNum.ToString();
		//工会信息
		string tradeUnionName = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.tradeUnionName;
		int tradeUnionLevel = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.tradeUnionLevel;
		int tradeUnionProfession = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.tradeUnionProfession;
		string officalStr = Game.TradeUnionMgr.GetOfficalStr(tradeUnionProfession);
		_ganeLabel.text = string.Format("[ffff00]" + ExlDataMgr.GetText(6072) + " :[-][00ff00]" + " Lv{0:d}" + "  {1} " + "({2})" +"[-]", tradeUnionLevel, tradeUnionName, officalStr);
       
		// Without a guild name, the formatted line above is replaced by the fallback text, so
		// level and rank are not shown.
		if (string.IsNullOrEmpty(tradeUnionName))
		{
			_ganeLabel.text = string.Format("[ffff00]" + ExlDataMgr.GetText(6072) + " :[-][00ff00]" + " {0}" + "[-]", ExlDataMgr.GetText(6309));
		}
		//伙伴信息
		int stageId = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.statge;
		if (stageId > 0)
		{
		    string beastPhaseName = ExlField_Beast.GetBeastPhase(stageId);
		    // Removes the two-character sequence backslash-n as stored in the table text, which
		    // keeps the phase name on one line.
		    beastPhaseName = beastPhaseName.Replace("\\n", string.Empty);
		    string beastName = ExlField_Beast.GetBeastName(stageId);
            _petLabel.text = string.Format("[ffff00]" + ExlDataMgr.GetText(9159) + " :[-][00ff00]"+ " {0} {1}"+"[-]", beastPhaseName, beastName);			
		}
		else
		{
            _petLabel.text = string.Format("[ffff00]" + ExlDataMgr.GetText(9159) + " :[-][00ff00]"+" {0}"+"[-]", ExlDataMgr.GetText(6309));	
		}		
		//战斗力	
		socket_struct.StructFightAttribute attribute =  Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.attribute;
		// With no attribute block, the stat labels keep whatever they showed for the previous
		// friend.
		if (attribute != null)
		{
			_Life.text = attribute.blood.ToString();
			_Physics_Attack.text = string.Format("[ff9b00]"+ExlDataMgr.GetText(9031)+" [ffffff]{0}[-]",attribute.common_fight);
			_Physics_Defence.text = string.Format("[ff9b00]"+ExlDataMgr.GetText(9037)+" [ffffff]{0}[-]",attribute.common_defence);
			_trick.text = string.Format("[ff9b00]"+ExlDataMgr.GetText(5406)+" [ffffff]{0}[-]",attribute.trick);	
			_mentality.text = string.Format("[ff9b00]"+ExlDataMgr.GetText(5405)+" [ffffff]{0}[-]",attribute.mentality);	
			_Stunt_Attack.text = string.Format("[ff9b00]"+ExlDataMgr.GetText(9033)+" [ffffff]{0}[-]",attribute.trick_fight);
			_Stunt_Defence.text = string.Format("[ff9b00]"+ExlDataMgr.GetText(9039)+" [ffffff]{0}[-]",attribute.trick_defence);	
			_Hit.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9042) + " [ffffff]{0}[-]", attribute.hit);
			_Duck.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9036) + " [ffffff]{0}[-]", attribute.dodge);
			_Crit.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9034) + " [ffffff]{0}[-]", attribute.crit);
			_Tenacity.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9040) + " [ffffff]{0}[-]", attribute.toughness);
			_Brokenarmour.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9041) + " [ffffff]{0}[-]", attribute.sunder_armor);
			_Ward.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9035) + " [ffffff]{0}[-]", attribute.parry);
		    _hurt.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9369) + " [ffffff]{0}[-]", attribute.damage);
			_strong.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(5404) + " [ffffff]{0}[-]", attribute.power);
		   _Life.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9028) + " [ffffff]{0}[-]", attribute.leftBlood);
		   _fight.text = string.Format("[ffff00]" + ExlDataMgr.GetText(3283) + "[-] [00ff00]{0}[-]",attribute.fightCapacity);
		}
	}
	
	private void SetAvatarCareer_bw()                        //设置模型职业
	{
        if (_RoleAvatar != null)
		{
			_Career = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.profession;

		    _RoleAvatar.SetProfession_bw(_Career);
		}
	}
				
	private void SetRoleName_bw()                          //设置角色名字
	{
		_FriendName = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.roleName;					
		_NameLabel.text = _NameLabel.font.GetPrintText(("[ff9b00]" + _FriendName), 5.0f, false, true);				
	}
	
	public void OnRefreshAvatarInfo_bw()    //刷新角色信息
	{
		// The object is activated first so the labels and avatar are live before they are filled;
		// the avatar step runs last and also rebuilds the equipment slots.
		gameObject.SetActiveRecursively(true);		
		SetRoleName_bw();
		SetRoleAttr_bw();
		RefreshExpLevel_bw();
		RefreshAvatarInfo_bw();		
	}	
	
	private void RefreshExpLevel_bw()       //刷新角色等级
	{
		int level = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.level;		
		_LevelLabel.text = "[ff9b00]" + ExlDataMgr.GetText(9030) + " : [-][00ff00]" + string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), level);
	}
		
	private void RefreshSingleEquip_bw(int bagslot, ClientItem equip)         //刷新单个装备
	{
		ItemInfoEx_bw[] itemlist = _ItemList;
		
		// Slots outside the array are ignored; for example, with 6 slot widgets, an item whose
		// part type is 8 is neither shown nor put on the avatar.
		if (bagslot >= 0 && bagslot < itemlist.Length)
		{
			if (equip != null && equip.Const != null)
			{
				itemlist[bagslot].SetItemInfo_bw(equip);
				SetAvatarEquip_bw(equip);
			}
			else
			{
				itemlist[bagslot].SetItemInfo_bw(null);
				ClearAvatorEquip_bw(bagslot);
			}
		}
	}
	
	private void ClearItemList_bw()     //清除装备栏
	{
		foreach (ItemInfoEx_bw item in _ItemList)
		{
			item.SetItemInfo_bw(null);
		}
	}
	
	public void RefreshAllMyEquips_bw()    //刷新我的装备
	{
		// Fills the slots from player bag 8 instead of the friend's list, walking every slot ID up
		// to the bag's capacity, so empty bag slots clear their widgets too.
		ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw(8);
		
		for (int i = 0; i < bag.GetCapacity_bw(); ++i)
		{
			RefreshSingleEquip_bw(i, bag.GetItemBySlotID_bw(i));
		}
	}
	
	public void RefreshEquipList_bw()					//装备列表刷新
	{
		// Clearing first means slots with no matching friend item end up empty instead of keeping
		// the previous friend's items; items without Const are skipped.
		ClearItemList_bw();
		List<ClientItem> allitems = Singleton<Game>.Instance._FriendMgr.CurrentFriendEquip;
														
        foreach (ClientItem item in allitems)
        {        	
			if (item != null && item.Const != null)
			{
				RefreshSingleEquip_bw(item.Const.GetPartType_bw(), item);
			}						
		}		
	}
	
	private void OnEnable()
	{
		// The scene object named RoleAvatar is looked up only when no avatar was assigned in the
		// inspector; if none exists, the avatar steps elsewhere are skipped.
		if (_RoleAvatar == null)
        {
			GameObject roleAvatar = GameObject.Find("RoleAvatar");
			
			if (roleAvatar != null)
			{
				_RoleAvatar = roleAvatar.GetComponent<RoleAvatar_bw>();
			}
		}
		
		if (_RoleAvatar != null && _RoleAvatar.gameObject != null)
		{
			_RoleAvatar.gameObject.SetActiveRecursively(true);
		}	
	}
	
	private void OnDisable()
	{
		// The object is looked up by name on each disable, and OnEnable does not reactivate it.
		GameObject roleAvatarCamera2D = GameObject.Find("RoleAvatarCamera2D");
			
		if (roleAvatarCamera2D != null)
		{
			roleAvatarCamera2D.SetActive(false);
		}
	}
		
	/// <summary>
	/// Builds the list once from child components and then reorders it by GameObject name using
	/// List.Sort's culture-aware string order, so Slot10 sorts before Slot2; when two children
	/// share a name, the first match is added twice.
	/// </summary>
	private ItemInfoEx_bw[] GetItemList_bw()		//获取装备信息
	{
		if (_ItemList == null)
		{
			_ItemList = gameObject.transform.GetComponentsInChildren<ItemInfoEx_bw>();
			
			List<string> str = new List<string>();
			
			foreach (ItemPlus_bw item in _ItemList)
			{
				str.Add(item.gameObject.name);
			}
			
			str.Sort();
			
			List<ItemPlus_bw>items = new List<ItemPlus_bw>();
			
			foreach (string name in str)
			{
				foreach (ItemPlus_bw item in _ItemList)
				{
					if (item.gameObject.name == name)
					{
						items.Add(item);
						break;
					}
				}
			}
			
			_ItemList = items.ToArray();
		}
		
		return _ItemList;
	}
				
}
