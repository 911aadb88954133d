/*
 * One cell of the alchemy bag: it holds an item, a lock state and a Left side flag, and it drives
 * the effect animation, name label, power icon and lock sprite. Clicking a locked right-side cell
 * asks to buy more bag space. Clicking a filled cell either toggles the item lock with the server
 * or shows item tips. Dragging records this cell as the source in the bless UI, and dropping on an
 * unlocked cell fills the UI's MOVE fields and sends a move message. Left cells map to the normal
 * alchemy container and right cells to the power container.
 */
using UnityEngine;

public class AngelBlessItemCell_bw : MonoBehaviour {
	public UISpriteAnimationEX_bw _SpriteAnim;
	/// <summary>
	/// Recomputed in ToolTips_bw before it is shown.
	/// </summary>
	public int _BagCost = 2;
	
	public GameObject _unlockLevel;
	public UISprite _SpriteLock;
	
	public UILabel 	_LblName;
	public UISprite    _ShenLi;
	public AngelBlessUI_bw _BlessUI;
	
	protected ClientItem _Item = null;
	protected bool _BLock = true;
	
	[SerializeField]
	private bool _BLeft = false;
	
	public bool Left
	{
		get{ return _BLeft; }
		set{ _BLeft = value; }
	}
	
	void OnEnable()
	{
		if (_unlockLevel != null)
		{
			// Text 1005 gets the level from the index times ten, so index 3 shows 30.
			_unlockLevel.GetComponent<UILabel>().text = string.Format(ExlDataMgr.GetText(1005), _Index*10);
			_unlockLevel.GetComponent<UILabel>().BottomColor = new Color(0.69411767f, 0.5921569f, 0.37254903f);
			_unlockLevel.GetComponent<UILabel>().TopColor = new Color(0.42352942f, 0.30588236f, 0.105882354f);
			_unlockLevel.GetComponent<UILabel>().color = Color.white;
			_unlockLevel.transform.localPosition = new Vector3(0,-34f, 0);
		}
		if (_ShenLi != null)
		{
			_ShenLi.transform.localScale = new Vector3(70f,70f,1f);
		}
	}
	/// <summary>
	/// Returns false only when the cell has no item; the purchase prompt can appear first, even for
	/// an empty cell.
	/// </summary>
	protected bool ToolTips_bw()
	{
		int currCount = 0;
		if(!_BLeft && _BLock)
		{
			foreach (socket_struct.StructCount item in Singleton<Game>.Instance._DataCountList)
			{
				if(item.id == (int)Enum_Container_Style.Container_Style_GodPower )
				{
					currCount = item.count;
					break;
				}
			}
			// Cost rises by 2 per earlier purchase: a count of 0 costs 2, 4 costs 10 and 9 costs
			// 20; any other count costs 20.
			if (currCount >= 0 && currCount < 10)
            {
				_BagCost = 2 * (currCount+1);
            }
            else
            {
				_BagCost = 20;
            }
			MessageBox Box = new MessageBox();
			// The confirm callback sends the bag-addition message; the method goes on without
			// waiting for the answer.
			Box.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_318),_BagCost),gameObject,()=>
            {
                GameSendMsg.AlchemyBagAddition_bw();
            });
        }
        // A locked cell has no item after Lock_bw, so it stops here after the prompt.
        if (_Item == null )
        {
            return false;
        }


		// In lock mode a right-side cell sends unlock if its lock sprite is showing and lock
		// otherwise, then leaves the mode; left cells fall through to the tips.
		if (_BlessUI.IsCheckLockBtn_bw())
		{
			if (_BLeft == false)
			{
				if (_SpriteLock.gameObject.active)
				{
					GameSendMsg.AlchemyPowerUnLock_bw(this.Index);
					_BlessUI.UnLockBtn_bw();
					return true;
				}
				else if(!_SpriteLock.gameObject.active)
				{
					GameSendMsg.AlchemyPowerLock_bw(this.Index);
					_BlessUI.UnLockBtn_bw();
					return true;
				}
			}
		}
		Game.MonitorItemTips_bw(this.gameObject, _Item, this.gameObject.transform.position,_SpriteAnim.gameObject.transform.localScale.x/2);

		return true;
	}

	public int Group
	{
		get { return _Group;}
		set {_Group = value; }
	}
	private int _Group = -1;

	[SerializeField]
	private int _Index = -1;
	public int Index
	{
		get { return _Index; }
		set { _Index = value; }
	}

	public void Show_bw(bool bFlag)
	{
		if(_LblName != null)
		{
			_LblName.gameObject.SetActiveRecursively(bFlag);
		}
		if (_SpriteLock != null)
		{
			_SpriteLock.gameObject.SetActiveRecursively(false);
		}
	}

    void OnClick()
    {
        ToolTips_bw();
    }

	void OnDrag()
	{
		if (_Item == null)
		{
			return;
		}

		// Records this cell as the drag source that OnDrop reads back.
		_BlessUI.SetAngelBlessItemCell_bw(this);

		//设置拖曳图标属性
        UIDragCursor_bw.SelfActive_Bw();
		UIDragCursor_bw.UpdateAnim_bw(_Item.GodPowerData.GetSpecialEffectName_bw(), 0, _Item.GodPowerData.GetDisplaySpeed_bw());
		// Minimum-quality items drag with no power icon, which matches SetItem_bw hiding it.
		if (_Item.GetItemQualityValue_bw() == (int)MAX_GAMEEQUIP_QUALITY.GAMEEQUIP_QUALITY_MIN)
		{
			UIDragCursor_bw.UpdatePowerSprite_bw(null);
		}
		else
		{
			UIDragCursor_bw.UpdatePowerSprite_bw(_Item.GodPowerData.GetItemIconStr_bw());
		}
	}
	
	void OnDrop()
	{
		// Locked cells refuse drops; empty unlocked cells accept them.
		if (_BLock)
			return;

		AngelBlessItemCell_bw Src_UiEquip = _BlessUI.GetSrcItemCell();
		if (Src_UiEquip != null)
		{
			// The source side picks the from container: Left gives the normal one and right gives
			// the power one. The target side is chosen the same way just below.
			if(Src_UiEquip.Left)
			{
				_BlessUI.MOVE.ifrom = (int)Container_Type.CONTAINER_TYPE_ALCHEMY_NORMAL;
            }
            else
            {
				_BlessUI.MOVE.ifrom = (int)Container_Type.CONTAINER_TYPE_ALCHEMY_POWER;
            }

			if(Left)
            {
				_BlessUI.MOVE.ito = (int)Container_Type.CONTAINER_TYPE_ALCHEMY_NORMAL;
            }
            else
            {
				_BlessUI.MOVE.ito =(int)Container_Type.CONTAINER_TYPE_ALCHEMY_POWER;
            }

			_BlessUI.MOVE.src_id = Src_UiEquip.Index;
			_BlessUI.MOVE.des_id = this.Index;
			_BlessUI.MOVE.grp = Game.AngelMgr.GetAlchemyGroup();
			GameSendMsg.AlchemyPowerMove_bw(_BlessUI.MOVE.ifrom, _BlessUI.MOVE.ito, _BlessUI.MOVE.src_id, _BlessUI.MOVE.des_id, _BlessUI.MOVE.grp);

			// Clears the drag state after the message is sent.
			_BlessUI.ResetMouse_bw();
		}
	}
	
	/// <summary>
	/// Makes the cell a locked empty slot: the item, name, lock sprite and power icon are cleared,
	/// and the unlock-level label follows the role level.
	/// </summary>
	public void Lock_bw()
	{
		_BLock = true;
		_Item = null;
		_SpriteAnim.Lock_bw();

		if (_LblName == null)
		{
			_LblName = this.GetComponentInChildren<UILabel>();
		}
		_LblName.gameObject.SetActiveRecursively(false);        
		RefreshUnlockLabelVisible();
		
		_SpriteLock.gameObject.SetActiveRecursively(false);
		_ShenLi.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Any call unlocks the cell; null makes it an empty usable slot.
	/// </summary>
	public void SetItem_bw(ClientItem item)
	{
		_BLock = false;
		_Item = item;
		
		_SpriteLock.gameObject.SetActiveRecursively(false);
		if (_unlockLevel != null)
			_unlockLevel.SetActive(false);
		if (item == null)
		{
			_SpriteAnim.Clear_bw();
			
			_LblName.gameObject.SetActiveRecursively(false);
			_ShenLi.gameObject.SetActiveRecursively(false);
		}
		else
		{
			string sPath = item.GodPowerData.GetSpecialEffectName_bw();
			int nSeqNum = item.GodPowerData.GetItemColorSeq_bw();
			int nDisplay = item.GodPowerData.GetDisplaySpeed_bw();
			_SpriteAnim.SetAnim_bw(sPath, 0, nDisplay);
			// The name and lock sprite are shown only when the parent is active, and the lock
			// sprite only when the item's Lock equals 1.
			if (this.transform.parent.gameObject.active)
			{
				if (item.GodGold_Mutable.Lock == 1)
                {
					_SpriteLock.gameObject.SetActiveRecursively(true);
                }
                _LblName.gameObject.SetActiveRecursively(true);
			}
			_LblName.text = item.GetItemName_bw();
			_LblName.color = item.GetItemQualityValueColor_bw();
			
			string strIconStr = item.GodPowerData.GetItemIconStr_bw();
			
			// The power icon is hidden for minimum quality, for an empty icon name and for the
			// lock image name; otherwise it shows.
			if (item.GetItemQualityValue_bw() == (int)MAX_GAMEEQUIP_QUALITY.GAMEEQUIP_QUALITY_MIN)
			{                
				_ShenLi.gameObject.SetActiveRecursively(false);
			}
			else if(strIconStr != string.Empty)
			{
				_ShenLi.spriteName = strIconStr;
				if(strIconStr != _LockImg)
				{
					_ShenLi.gameObject.SetActiveRecursively(true);
				}
				else
				{
					_ShenLi.gameObject.SetActiveRecursively(false);
				}
			}
			else
			{
				_ShenLi.gameObject.SetActiveRecursively(false);
			}
		}
	}
	private string _LockImg = "suoa";
	public void SetSlot_bw(int Slot)
	{
		_Index = Slot;
	}
	
	public ClientItem GetItem_bw()
	{
		return _Item;
	}
	
	/// <summary>
	/// Same end state as SetItem_bw(null), but it also finds a missing name label and hides the
	/// unlock label.
	/// </summary>
	public void Clear_bw()
	{
		_BLock = false;
		_Item = null;
		_SpriteAnim.Clear_bw();
		
		if (_LblName == null)
		{
			_LblName = this.GetComponentInChildren<UILabel>();
		}
		_LblName.gameObject.SetActiveRecursively(false);
		
		if (_unlockLevel != null)
			_unlockLevel.SetActive(false);
		_SpriteLock.gameObject.SetActiveRecursively(false);
		_ShenLi.gameObject.SetActiveRecursively(false);
	}
	private void RefreshUnlockLabelVisible()
	{
		if (_unlockLevel != null)
		{
			int myLevel = Game.ClientRoleInfo.role_level;
			// Shows the label for role levels from 10*Index-10 to 10*Index-1; index 3 shows "30"
			// at levels 20 to 29.
			if (myLevel+10 >= 10*_Index && myLevel+10 < (_Index+1)*10)
			{
				_unlockLevel.SetActive(true);
			}
			else
			{
				_unlockLevel.SetActive(false);
			}
		}
	}
}
