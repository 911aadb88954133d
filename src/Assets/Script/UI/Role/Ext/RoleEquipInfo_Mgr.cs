/*
 * Drives the role equipment panel: labels for name, level, guild, pet, ID and fight capacity, plus
 * a RoleAvatar_bw whose weapon and body look follows equipped items. It implements
 * IEquipDataOwner_bw, so the EquipPartMgr_bw built with this owner pushes items in through
 * SetEquipData_bw and ClearEquipData_bw and reads the craft cells and item cells from it. OnEnable
 * creates the part manager if needed, enables it and subscribes to three Game events; OnDisable
 * disables it and unsubscribes. Start finds the avatar by scene name when it was not assigned and
 * then runs the full OnEnterRespons_bw refresh.
 */
using UnityEngine;
using System.Collections.Generic;
public class RoleEquipInfo_Mgr : MonoBehaviour , IEquipDataOwner_bw {

    public  EquipDeCraftCellMgr_bw[]    _CraftCells;
    
    public  UILabel                     _LevelLable;
    public  UILabel                     _RoleNameLable;
    public UILabel _petLabel;
    public UILabel _ganeLabel;
    public UILabel _keyNum;
    public UILabel _fight;
    public RoleAvatar_bw               _RoleAvatar;
    private EquipPartMgr_bw             _EquipPart;
    private ItemPlus_bw[]               _ItemList;
    private bool                        _BSetRoleName;

    /// <summary>
    /// Only the weapon and body slots reset the avatar; clearing any other slot, fashion included,
    /// leaves it as is. An empty string makes the avatar reload its career's default sprite set.
    /// </summary>
    void IEquipDataOwner_bw.ClearEquipData_bw( int slotID )
    {
        if( _RoleAvatar != null )
        {
            if( slotID == ExlField_GameEquipSlot.WEAPON )
            {
                _RoleAvatar.SetWeaponEquip_bw( string.Empty );
            }
            else if( slotID == ExlField_GameEquipSlot.BODY )
            {
                _RoleAvatar.SetBodyEquip_bw( string.Empty );
            }
        }
    }
    void IEquipDataOwner_bw.SetEquipData_bw( ClientItem equip )
    {
        if( _RoleAvatar != null && equip != null && equip.Const != null )
        {
            // Fashion items drive the body look just like body items, so whichever of the two
            // arrives last is what the avatar shows.
            int     partType = equip.Const.GetPartType_bw();
            if( partType == ExlField_GameEquipSlot.WEAPON )
            {
                _RoleAvatar.SetWeaponEquip_bw( equip.Const.GetEquipAvatar_bw() );
            }
            else if( partType == ExlField_GameEquipSlot.BODY )
            {
                _RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw());
            }
            else if( partType == ExlField_GameEquipSlot.FASHION )
            {
                _RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw());
            }
        }
    }
    EquipDeCraftCellMgr_bw[] IEquipDataOwner_bw.GetCraftDatas_bw()
    {
        return _CraftCells;
    }
    ItemPlus_bw[] IEquipDataOwner_bw.GetItemCellData_bw()
    {
        // Built once and cached: the ItemPlus_bw children (active ones, by Unity's default) are
        // reordered by gameObject name with the default string sort, so "Slot10" comes before
        // "Slot2". If two children share a name, the inner break matches the first both times, so
        // that object appears twice and the other is left out.
        if ( _ItemList == null )
        {
            _ItemList = this.transform.GetComponentsInChildren<ItemPlus_bw>();
            List<string> names = new List<string>();
            foreach ( ItemPlus_bw Equi in _ItemList )
            {
                names.Add ( Equi.gameObject.name );
            }
            names.Sort();
            List<ItemPlus_bw> tlist = new List<ItemPlus_bw>();
            foreach (string spritename in names)
            {
                foreach( ItemPlus_bw Equi in _ItemList )
                {
                    if ( Equi.gameObject.name == spritename )
                    {
                        tlist.Add ( Equi );
                        break;
                    }
                }
            }
            _ItemList = tlist.ToArray();
        }
        return _ItemList;
    }

    public void RefreshEquip_bw()
    {
        // Re-enabling the part manager is the refresh path; it needs _EquipPart already created by
        // OnEnable or Start.
        _EquipPart.Enable();
    }

    private void RefreshExpLv_bw()
    {
        socket_struct.StructRoleInfo    roleinfo = Game.ClientRoleInfo;

        if (roleinfo != null)
        {
            int rolelevel = roleinfo.role_level;
            int roleexp = (int)roleinfo.experience;
            int maxexp = (int)ExlDataMgr.Experience.GetField(rolelevel, ExlField_Experience.Exp);
            // The level is inserted into text GC_Text_1005 as its {0} item.
            _LevelLable.text = string.Format("[00ff00]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), rolelevel);
        }
    }
    
    public void RefreshAvatarData_bw()
    {
        if( _RoleAvatar != null && _RoleAvatar.gameObject != null)
        {
            // Activates the avatar, sets its profession, which starts loading the clip and default
            // sprites, and then has the part manager push every equipped item back through
            // SetEquipData_bw.
            _RoleAvatar.gameObject.SetActiveRecursively(true);
            SetAvatarCareer_bw();
            _EquipPart.RefreshAllEquip_bw(); 
        }
    }

    private void OnEnterRespons_bw()
    {
        SetRoleName_bw();
        RefreshExpLv_bw();
        SetBattleAttr_bw();
        RefreshAvatarData_bw();
    }

    private void SetRoleName_bw()
    {       
        // The name label is written once per component lifetime; later entry events do not rewrite
        // it.
        if ( _BSetRoleName == false && Game.ClientRoleInfo != null)
        {
            _RoleNameLable.text = _RoleNameLable.font.GetPrintText("[ff9b00]" + Game.ClientRoleInfo.role_name, 5, false, true);
            _BSetRoleName       = true;
        }
    }

    private void OnChangeLevel_bw( bool  levelup )
    {
        RefreshExpLv_bw();
    }

    private void SetAvatarCareer_bw()
    {
        if( Game.ClientRoleInfo != null && _RoleAvatar != null )
        {
            _RoleAvatar.SetProfession_bw( Game.ClientRoleInfo.profession );
        }
    }

    private void OnAttrChanged_bw()
    {
        SetBattleAttr_bw();
    }

    private void SetBattleAttr_bw()
    {
        socket_struct.StructFightAttribute  _struct = Game.RoleBattleData.Battle;
       
        _keyNum.text = "[ff9b00]ID : " + Game.ClientRoleInfo.key_number;
        if( _struct != null )
        {
			string  name;
			int     level;
			int     duty;
			string  dutytext;
			
			name = Game.TradeUnionMgr.name;
			level = Game.TradeUnionMgr.level;
			duty = Game.TradeUnionMgr.Duty;
			dutytext = Game.TradeUnionMgr.GetOfficalStr( duty );
			_ganeLabel.text  = string.Format( "[ffff00]"+ExlDataMgr.GetText(6072)+" :[-] [00ff00]Lv{0:d}  {1} ({2})[-]", level, name, dutytext );
			// The guild line is built first, then replaced with text 6309 when the guild name is
			// null or empty.
			if ( string.IsNullOrEmpty( name ) )
			{
				_ganeLabel.text = string.Format( "[ffff00]"+ExlDataMgr.GetText(6072)+" :[-][00ff00] {0}[-]" , ExlDataMgr.GetText(6309));
			}

            level = Game.ClientRoleInfo.beast.petLevel;
            // A pet level of 0 or less shows text 6309; otherwise the phase text has literal
            // backslash-n sequences removed so it fits on one line.
            if (level > 0)
            {
                string beasttype = ExlField_Beast.GetBeastPhase(level);
                beasttype = beasttype.Replace("\\n", string.Empty);
                string beastname = ExlField_Beast.GetBeastName(level);
                _petLabel.text = string.Format("[ffff00]" + ExlDataMgr.GetText(9159) + " :[-][00ff00] {0} {1}[-]", beasttype, beastname );
            }
            else
            {
                _petLabel.text = string.Format("[ffff00]" + ExlDataMgr.GetText(9159) + "  :[-][00ff00] {0}[-]", ExlDataMgr.GetText(6309));
            }
           
        }
        // Fight capacity is updated only when battle data exists; otherwise the label keeps its
        // old text.
        if( _struct != null )
        {
            _fight.text = string.Format( "[ffff00]"+ExlDataMgr.GetText(3283)+" :[-][00ff00] {0}[-]" , _struct.fightCapacity );
        }
    }
  

    public void SetSoundEffect_bw( AudioClip  on  , AudioClip  off )
    {
        _EquipPart.SetSoundEffect_bw( on , off );
    }
    private void OnDestroy()
    {
        // On destroy, hides the scene object named "RoleAvatarCamera2D" if one is found.
        GameObject avatar = GameObject.Find("RoleAvatarCamera2D");
        if (null != avatar)
        {
            avatar.SetActive(false);
        }
    }
    private void OnDisable()
    {
        _EquipPart.Disable();
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= OnChangeLevel_bw;
		Singleton<Game>.Instance.ProcessEnterEvt -= OnEnterRespons_bw;
        Singleton<Game>.Instance.ChangeBattleAttrEvt -= OnAttrChanged_bw;
    }

    private void OnEnable()
    {
		// OnEnable runs before Start, so the manager is created here first and Start's identical
		// check normally does nothing.
		if( _EquipPart == null )
		{	
       		_EquipPart = new EquipPartMgr_bw( this , 8 );
		}
        _EquipPart.Enable();  
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += OnChangeLevel_bw;
		Singleton<Game>.Instance.ProcessEnterEvt += OnEnterRespons_bw;
        Singleton<Game>.Instance.ChangeBattleAttrEvt += OnAttrChanged_bw;
    }

	private void Start()
    {
        // Falls back to a scene object named "RoleAvatar" when no avatar was assigned.
        if( _RoleAvatar == null )
        {
            GameObject      avatar = GameObject.Find( "RoleAvatar" );
            if( avatar != null )
            {
                _RoleAvatar = avatar.GetComponent< RoleAvatar_bw >();
            }
        }

        if (_RoleAvatar != null && _RoleAvatar.gameObject != null)
        {
            _RoleAvatar.gameObject.SetActiveRecursively(true);
        }
        OnEnterRespons_bw();
		if( _EquipPart == null )
		{	
       		_EquipPart = new EquipPartMgr_bw( this , 8 );
		}
    }
 }
