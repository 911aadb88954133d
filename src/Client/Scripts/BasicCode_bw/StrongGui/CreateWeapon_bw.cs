using System;
using System.Collections;
using UnityEngine;

public class CreateWeapon_bw : MonoBehaviour
{
	private int curItemId;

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

	public string GetNextWeaponInfo_bw(ClientItem item)
	{
		string text = string.Empty;
		if (item != null)
		{
			text = item._DataStr;
			int num = item._EquipVariable.StrLevel;
			if (num < 0)
			{
				num = 0;
			}
			string text2 = text.Substring(0, 3);
			int num2 = text.IndexOf('#');
			string text3 = text.Substring(num2);
			text = text2 + num.ToString() + text3;
		}
		return text;
	}

	public void RefreshMaterial_bw(string name, string CountName, UITexture texture, ExlRow_bw line, UILabel label, Transform stuffTran)
	{
		int num = -1;
		int num2 = 0;
		if (ExlDataMgr.EquipMake.GetFieldByName(name, out num))
		{
			int num3 = (int)line.GetRowField(num);
			StuffAttr_bw component = stuffTran.GetComponent<StuffAttr_bw>();
			component.InitItem_bw(num3);
			ExlRow_bw rowByIndex = ExlDataMgr.Item.GetRowByIndex(num3);
			int num4 = 0;
			if (rowByIndex == null)
			{
				stuffTran.gameObject.SetActiveRecursively(false);
				return;
			}
			if (rowByIndex.GetRowField(ExlField_Item.ItemIcon) != null)
			{
				string text = rowByIndex.GetRowField(ExlField_Item.ItemIcon).ToString();
				texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(text, texture, false);
				int num5 = 0;
				if (ExlDataMgr.EquipMake.GetFieldByName(CountName, out num5))
				{
                    int num6 = (int)line.GetRowField(num5);
					int massItemCounter_bw = Game.StockTake.GetMaterialItemNum_bw(num3);
					int num7 = num6;
					string text2 = massItemCounter_bw.ToString();
					string text3 = "/";
					string text4 = num7.ToString();
					if (massItemCounter_bw >= num7)
					{
						label.color = Color.green;
					}
					else
					{
						label.color = Color.red;
					}
					label.text = text2 + text3 + text4;
				}
			}
		}
	}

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
		ClientItem clientItem = null;
		if (this.CurWeapon != null)
		{
			clientItem = this.CurWeapon.GetItem_bw();
            this.curItemId = clientItem.GetItemID_bw();
		}
		if (clientItem != null)
		{
			if (this._MinbackMgr != null)
			{
				this._MinbackMgr.SetItem_bw(clientItem);
			}
			this.line = null;

            if (ExlDataMgr.EquipDeCraftFinder.GetEquipMakeData_bw(clientItem.GetItemID_bw(), out this.line))
            {
                int num = (int)this.line.GetRowField(ExlField_EquipMake.ID);
                ArrayList arrayList = Game.StockTake.LookUpItemByFunction_bw(40);
                if (arrayList != null)
                {
                    foreach (ClientItem clientItem2 in arrayList)
                    {
                        if (clientItem2 != null && clientItem2.GetItemID_bw() == num)
                        {
                            this._Texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(clientItem2.GetItemIconStr_bw(), this._Texture, false);
                            this._StuffPanel.gameObject.SetActiveRecursively(true);
                            this.CurCraftItem = clientItem2;
                        }
                    }
                }
                this.SetWeaponInfo_bw("EquipAfter", this._WeaponTex, this._WeaponStr, this._WeaponName, this.line, this._CurWeaponObj, clientItem);
                this.RefreshMaterial_bw("Item_1", "Num_1", this._Texture1, this.line, this._Label1, this._STran1);
                this.RefreshMaterial_bw("Item_2", "Num_2", this._Texture2, this.line, this._Label2, this._STran2);
                this.RefreshMaterial_bw("Item_3", "Num_3", this._Texture3, this.line, this._Label3, this._STran3);
                this.RefreshMaterial_bw("Item_4", "Num_4", this._Texture4, this.line, this._Label4, this._STran4);
                this.RefreshMaterial_bw("Item_5", "Num_5", this._Texture5, this.line, this._Label5, this._STran5);
                this.RefreshMaterial_bw("Item_6", "Num_6", this._Texture6, this.line, this._Label6, this._STran6);
            }
		}
	}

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
				Weapon component = child.GetComponent<Weapon>();
				if (!(component == null))
				{
					if (currWeapon == null && i == 0)
					{
						currWeapon = component;
					}
					ClientItem clientItem = component.GetItem_bw();
                    if (clientItem.GetItemID_bw() == currWeapon.GetItem_bw().GetItemID_bw())
					{
						this.OnClickWeapon_bw(child.gameObject);
						break;
					}
				}
			}
		}
		if (this.CurWeapon != null)
		{
			WeaponAttrInfo_bw component2 = this.CurWeapon.GetComponent<WeaponAttrInfo_bw>();
			component2.SetWeaponAttr_bw();
		}
		else if (this.StoneMgr != null)
		{
			this.StoneMgr._RightTopTrans.gameObject.SetActiveRecursively(false);
			this.StoneMgr._StuffPanel.gameObject.SetActiveRecursively(false);
		}
	}

	private void SetWeaponInfo_bw(string name, UITexture texture, UILabel label, UILabel NameLabel, ExlRow_bw line, GameObject obj, ClientItem equipItem)
	{
		int num = 0;
		if (ExlDataMgr.EquipMake.GetFieldByName(name, out num) && line != null)
		{
			int itemId = (int)line.GetRowField(num);
            string dataStr = this.GetNextWeaponInfo_bw(equipItem);
			ClientItem clientItem = new ClientItem();
			clientItem.InitData_bw(itemId);
			clientItem.UpdateItemData_bw(dataStr);
			clientItem.GetCraftLvStr_bw();
			texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(clientItem.GetItemIconStr_bw(), texture, false);
			texture.depth = this._WeaponDepth;
			label.text = clientItem.GetCreateWeaponAttr_bw();
			this._WeaponLvLabel.text = clientItem.Mutable.GetLvStrIntNew_bw();
			NameLabel.color = clientItem.GetItemQualityValueColor_bw();
			NameLabel.text = clientItem.GetItemName_bw();
		}
	}

	private void UpdateWeaponInfo_bw(ClientItem item)
	{
		if (this.curItemId == item.GetItemID_bw())
		{
			this.SetWeaponInfo_bw("EquipAfter", this._WeaponTex, this._WeaponStr, this._WeaponName, this.line, this._CurWeaponObj, item);
		}
	}

	public void UpdateWeaponList_bw(ClientItem newItem)
	{
		if (this.StoneMgr == null)
		{
			this.StoneMgr = base.GetComponent<StrongMgr_bw>();
		}
		if (this._CurWeaponObj != null && newItem != null && this.StoneMgr != null && this.StoneMgr._ParentTrans != null)
		{
			int childCount = this.StoneMgr._ParentTrans.GetChildCount();
			Weapon component = this._CurWeaponObj.GetComponent<Weapon>();
			ClientItem clientItem = null;
			if (component != null)
			{
				clientItem = component.GetItem_bw();
			}
			if (clientItem == null)
			{
				return;
			}
			for (int i = 0; i < childCount; i++)
			{
				Transform child = this.StoneMgr._ParentTrans.GetChild(i);
				if (child != null)
				{
					Weapon component2 = child.GetComponent<Weapon>();
					if (!(component2 == null))
					{
						ClientItem clientItem2 = component2.GetItem_bw();
                        if (clientItem2.GetItemID_bw() == clientItem.GetItemID_bw())
						{
							component2.SetItem_bw(newItem);
							this.OnClickWeapon_bw(this._CurWeaponObj);
						}
					}
				}
			}
		}
	}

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
