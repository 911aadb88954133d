/*
 * Shows the weapon crafting panel. Selecting a weapon looks up its EquipMake row and shows three
 * things: the matching craft item from the inventory, a preview of the EquipAfter weapon carrying
 * the current strengthen level, and up to six materials with owned/needed counts. Init builds the
 * weapon list once through StrongMgr_bw, then selects the current or first weapon. The chosen row
 * and item ID are kept in fields so ChangeItemDataEvt can redraw the preview, and
 * UpdateWeaponList_bw swaps a changed item into the list and reselects it.
 */
using System;
using System.Collections;
using UnityEngine;

public class CreateWeapon_bw : MonoBehaviour
{
	/// <summary>
	/// Item ID of the selected weapon; used to filter ChangeItemDataEvt.
	/// </summary>
	private int curItemId;

	/// <summary>
	/// EquipMake row of the selected weapon, reused when the preview is redrawn; null when the
	/// lookup failed.
	/// </summary>
	private ExlRow_bw line;

	private ClientItem _CurItem;

	private GameObject _CurWeaponObj;

	private Weapon _CurWeapon;

	private StrongMgr_bw _StoneMgr;

	public UITexture _Texture;

	public UITexture _Texture1;

	public UITexture _Texture2;

	public UITexture _Texture3;

	public UITexture _Texture4;

	public UITexture _Texture5;

	public UITexture _Texture6;

	public UILabel _Label1;

	public UILabel _Label2;

	public UILabel _Label3;

	public UILabel _Label4;

	public UILabel _Label5;

	public UILabel _Label6;

	public Transform _StuffPanel;

	public Transform _STran1;

	public Transform _STran2;

	public Transform _STran3;

	public Transform _STran4;

	public Transform _STran5;

	public Transform _STran6;

	public UITexture _WeaponTex;

	public int _WeaponDepth;

	public Transform _WeaponTrans;

	private Weapon _Weapon;

	private StuffAttr_bw _AttrStuff;

	public UILabel _WeaponLvLabel;

	public UILabel _WeaponStr;

	public UILabel _WeaponName;

	public UISlicedSprite _WeaponSprite;

	public MinbackMgr_bw _MinbackMgr;

	private bool _Init;

	/// <summary>
	/// Reads this object's active flag but sets the parent's, recursively.
	/// </summary>
	public bool Visible
	{
		get
		{
			return base.gameObject.active;
		}
		set
		{
			if (base.transform.parent != null)
			{
				base.transform.parent.gameObject.SetActiveRecursively(value);
			}
		}
	}

	/// <summary>
	/// Rebuilds the data string with the strengthen level: the first 3 characters, then StrLevel
	/// clamped at 0, then everything from the first '#'. Example: "ABCxy#tail" at level 5 gives
	/// "ABC5#tail". The string must be at least 3 characters long and contain '#', or Substring
	/// throws.
	/// </summary>
	public string GetNextWeaponInfo_bw(ClientItem item)
	{
		string text = string.Empty;
		if (item != null)
		{
			text = item._DataStr;
			int strLevel = item._EquipVariable.StrLevel;
			if (strLevel < 0)
			{
				strLevel = 0;
			}
			string prefix = text.Substring(0, 3);
			int hashIndex = text.IndexOf('#');
			string suffix = text.Substring(hashIndex);
			text = prefix + strLevel.ToString() + suffix;
		}
		return text;
	}

	/// <summary>
	/// Resolves the column names to indexes, reads the material ID from the row and fills one slot.
	/// A missing item column leaves the slot untouched, and an unknown item hides it.
	/// </summary>
	public void RefreshMaterial_bw(string name, string CountName, UITexture texture, ExlRow_bw line, UILabel label, Transform stuffTran)
	{
		int itemField = -1;
		if (ExlDataMgr.EquipMake.GetFieldByName(name, out itemField))
		{
			int itemId = (int)line.GetRowField(itemField);
			StuffAttr_bw stuffAttr = stuffTran.GetComponent<StuffAttr_bw>();
			stuffAttr.InitItem_bw(itemId);
			ExlRow_bw rowByIndex = ExlDataMgr.Item.GetRowByIndex(itemId);
			if (rowByIndex == null)
			{
				stuffTran.gameObject.SetActiveRecursively(false);
				return;
			}
			if (rowByIndex.GetRowField(ExlField_Item.ItemIcon) != null)
			{
				string iconName = rowByIndex.GetRowField(ExlField_Item.ItemIcon).ToString();
				texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(iconName, texture, false);
				int countField = 0;
				if (ExlDataMgr.EquipMake.GetFieldByName(CountName, out countField))
				{
                    int needCount = (int)line.GetRowField(countField);
					int ownedCount = Game.StockTake.GetMaterialItemNum_bw(itemId);
					// Green when the owned count covers the need; owned 3 and needed 5 shows "3/5"
					// in red.
					if (ownedCount >= needCount)
					{
						label.color = Color.green;
					}
					else
					{
						label.color = Color.red;
					}
					label.text = ownedCount.ToString() + "/" + needCount.ToString();
				}
			}
		}
	}

	/// <summary>
	/// Hides the material panel first, so it stays hidden unless an owned craft item matches the
	/// row. A null obj reselects the last weapon object, and nothing more happens while
	/// _WeaponTrans is active.
	/// </summary>
	private void OnClickWeapon_bw(object obj)
	{
		this._StuffPanel.gameObject.SetActiveRecursively(false);
		if (obj != null)
		{
			this._CurWeaponObj = (obj as GameObject);
		}
		if (this._WeaponTrans != null && this._WeaponTrans.active)
		{
			return;
		}
		this.CurWeapon = this._CurWeaponObj.GetComponent<Weapon>();
		ClientItem weaponItem = null;
		if (this.CurWeapon != null)
		{
			weaponItem = this.CurWeapon.GetItem_bw();
            this.curItemId = weaponItem.GetItemID_bw();
		}
		if (weaponItem != null)
		{
			if (this._MinbackMgr != null)
			{
				this._MinbackMgr.SetItem_bw(weaponItem);
			}
			// Cleared first so that a failed lookup leaves no stale row for UpdateWeaponInfo_bw.
			this.line = null;

            if (ExlDataMgr.EquipDeCraftFinder.GetEquipMakeData_bw(weaponItem.GetItemID_bw(), out this.line))
            {
                int craftItemId = (int)this.line.GetRowField(ExlField_EquipMake.ID);
                // Scans inventory items of function 40 for the row's ID; the loop does not stop at
                // a match, so the last match becomes CurCraftItem.
                ArrayList craftItems = Game.StockTake.LookUpItemByFunction_bw(40);
                if (craftItems != null)
                {
                    foreach (ClientItem craftItem in craftItems)
                    {
                        if (craftItem != null && craftItem.GetItemID_bw() == craftItemId)
                        {
                            this._Texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(craftItem.GetItemIconStr_bw(), this._Texture, false);
                            this._StuffPanel.gameObject.SetActiveRecursively(true);
                            this.CurCraftItem = craftItem;
                        }
                    }
                }
                // The preview and materials are refreshed even when no craft item matched.
                this.SetWeaponInfo_bw("EquipAfter", this._WeaponTex, this._WeaponStr, this._WeaponName, this.line, this._CurWeaponObj, weaponItem);
                this.RefreshMaterial_bw("Item_1", "Num_1", this._Texture1, this.line, this._Label1, this._STran1);
                this.RefreshMaterial_bw("Item_2", "Num_2", this._Texture2, this.line, this._Label2, this._STran2);
                this.RefreshMaterial_bw("Item_3", "Num_3", this._Texture3, this.line, this._Label3, this._STran3);
                this.RefreshMaterial_bw("Item_4", "Num_4", this._Texture4, this.line, this._Label4, this._STran4);
                this.RefreshMaterial_bw("Item_5", "Num_5", this._Texture5, this.line, this._Label5, this._STran5);
                this.RefreshMaterial_bw("Item_6", "Num_6", this._Texture6, this.line, this._Label6, this._STran6);
            }
		}
	}

	/// <summary>
	/// Selects the entry whose item ID matches currWeapon by running OnClickWeapon_bw on it,
	/// falling back to the first child when currWeapon is null. If CurWeapon is still null
	/// afterwards, the right top and material panels are hidden; otherwise the weapon's attributes
	/// are refreshed.
	/// </summary>
	private void SetWeaponDefault_bw(Weapon currWeapon)
	{
		if (this.StoneMgr == null)
		{
			this.StoneMgr = base.GetComponent<StrongMgr_bw>();
		}
		int childCount = this.StoneMgr._ParentTrans.GetChildCount();
		for (int i = 0; i < childCount; i++)
		{
			Transform child = this.StoneMgr._ParentTrans.GetChild(i);
			if (child != null)
			{
				Weapon weapon = child.GetComponent<Weapon>();
				if (!(weapon == null))
				{
					if (currWeapon == null && i == 0)
					{
						currWeapon = weapon;
					}
					ClientItem weaponItem = weapon.GetItem_bw();
                    if (weaponItem.GetItemID_bw() == currWeapon.GetItem_bw().GetItemID_bw())
					{
						this.OnClickWeapon_bw(child.gameObject);
						break;
					}
				}
			}
		}
		if (this.CurWeapon != null)
		{
			WeaponAttrInfo_bw attrInfo = this.CurWeapon.GetComponent<WeaponAttrInfo_bw>();
			attrInfo.SetWeaponAttr_bw();
		}
		else if (this.StoneMgr != null)
		{
			this.StoneMgr._RightTopTrans.gameObject.SetActiveRecursively(false);
			this.StoneMgr._StuffPanel.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Builds a new item from the row's EquipAfter ID and applies the current weapon's data string,
	/// so the preview shows the next weapon at the present strengthen level. Does nothing when the
	/// column or row is missing.
	/// </summary>
	private void SetWeaponInfo_bw(string name, UITexture texture, UILabel label, UILabel NameLabel, ExlRow_bw line, GameObject obj, ClientItem equipItem)
	{
		int itemField = 0;
		if (ExlDataMgr.EquipMake.GetFieldByName(name, out itemField) && line != null)
		{
			int itemId = (int)line.GetRowField(itemField);
            string dataStr = this.GetNextWeaponInfo_bw(equipItem);
			ClientItem nextItem = new ClientItem();
			nextItem.InitData_bw(itemId);
			nextItem.UpdateItemData_bw(dataStr);
			nextItem.GetCraftLvStr_bw();
			texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(nextItem.GetItemIconStr_bw(), texture, false);
			texture.depth = this._WeaponDepth;
			label.text = nextItem.GetCreateWeaponAttr_bw();
			this._WeaponLvLabel.text = nextItem.Mutable.GetLvStrIntNew_bw();
			NameLabel.color = nextItem.GetItemQualityValueColor_bw();
			NameLabel.text = nextItem.GetItemName_bw();
		}
	}

	/// <summary>
	/// Handler for ChangeItemDataEvt: redraws only when the changed item has the selected weapon's
	/// ID, reusing the cached row.
	/// </summary>
	private void UpdateWeaponInfo_bw(ClientItem item)
	{
		if (this.curItemId == item.GetItemID_bw())
		{
			this.SetWeaponInfo_bw("EquipAfter", this._WeaponTex, this._WeaponStr, this._WeaponName, this.line, this._CurWeaponObj, item);
		}
	}

	/// <summary>
	/// Every list entry whose item ID equals the selected weapon's gets newItem, then the selection
	/// is redrawn from _CurWeaponObj.
	/// </summary>
	public void UpdateWeaponList_bw(ClientItem newItem)
	{
		if (this.StoneMgr == null)
		{
			this.StoneMgr = base.GetComponent<StrongMgr_bw>();
		}
		if (this._CurWeaponObj != null && newItem != null && this.StoneMgr != null && this.StoneMgr._ParentTrans != null)
		{
			int childCount = this.StoneMgr._ParentTrans.GetChildCount();
			Weapon curWeapon = this._CurWeaponObj.GetComponent<Weapon>();
			ClientItem curItem = null;
			if (curWeapon != null)
			{
				curItem = curWeapon.GetItem_bw();
			}
			if (curItem == null)
			{
				return;
			}
			for (int i = 0; i < childCount; i++)
			{
				Transform child = this.StoneMgr._ParentTrans.GetChild(i);
				if (child != null)
				{
					Weapon weapon = child.GetComponent<Weapon>();
					if (!(weapon == null))
					{
						ClientItem item = weapon.GetItem_bw();
                        if (item.GetItemID_bw() == curItem.GetItemID_bw())
						{
							weapon.SetItem_bw(newItem);
							this.OnClickWeapon_bw(this._CurWeaponObj);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The list is built only on the first call that finds a StrongMgr_bw, but every call reselects
	/// the default weapon.
	/// </summary>
	public void Init()
	{
		if (this.StoneMgr == null)
		{
			this.StoneMgr = base.GetComponent<StrongMgr_bw>();
		}
		if (!this._Init && this.StoneMgr != null)
		{
			this.StoneMgr.InitWeaponPanel_bw();
			this._Init = true;
		}
		this.SetWeaponDefault_bw(this.CurWeapon);
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.ChangeItemDataEvt -= this.UpdateWeaponInfo_bw;
	}

	/// <summary>
	/// The subscription lasts only while the component is enabled, paired with OnDisable.
	/// </summary>
	private void OnEnable()
	{
		Singleton<Game>.Instance.ChangeItemDataEvt += this.UpdateWeaponInfo_bw;
	}

	public ClientItem CurCraftItem
	{
		get
		{
			return this._CurItem;
		}
		set
		{
			this._CurItem = value;
		}
	}

	public GameObject CurWeaponObj
	{
		get
		{
			return this._CurWeaponObj;
		}
		set
		{
			this._CurWeaponObj = value;
		}
	}

	public Weapon CurWeapon
	{
		get
		{
			return this._CurWeapon;
		}
		set
		{
			this._CurWeapon = value;
		}
	}

	public StrongMgr_bw StoneMgr
	{
		get
		{
			return this._StoneMgr;
		}
		set
		{
			this._StoneMgr = value;
		}
	}
}
