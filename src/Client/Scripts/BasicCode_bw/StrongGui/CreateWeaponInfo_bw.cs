using System;
using UnityEngine;

public class CreateWeaponInfo_bw : MonoBehaviour
{
	public GemsTopPanel_bw _GemsTopPanel;

	public string _ClickMsgStr = "RefreshGemData_bw";

	public GameObject _WeaponPrefab;

	public Transform _ParentTransform;

	public Transform _AttrTransform;

	public Transform m_RightTopTran;

	public UILabel _AttrLabel;

	public UITexture _Tex;

	private UIGrid _Grid;

	private int _Index;

	private bool _Init;

	private void CreateWeapon_bw(ClientItem item)
	{
		if (item != null && this._WeaponPrefab != null)
		{
			int itemId = item.GetItemID_bw();
			int num = 0;
			ExlRow_bw rowByIndex = ExlDataMgr.GameEquip.GetRowByIndex(itemId);
			int num2 = 0;
			if (rowByIndex.GetRowField(ExlField_GameEquip.PartType) != null)
			{
				num = (int)rowByIndex.GetRowField(ExlField_GameEquip.PartType);
			}
			if (num != 8)
			{
				Transform transform = this._WeaponPrefab.transform;
				GameObject gameObject = UnityEngine.Object.Instantiate(this._WeaponPrefab) as GameObject;
				this._Index++;
				if (this._Index == 1)
				{
					gameObject.GetComponentInChildren<UIRadioButton>().Startstate = true;
				}
				if (this._ParentTransform != null)
				{
					gameObject.transform.parent = this._ParentTransform;
					UIDragObject component = gameObject.GetComponent<UIDragObject>();
					component.target = this._ParentTransform;
				}
				gameObject.transform.localScale = transform.localScale;
				gameObject.transform.localRotation = transform.localRotation;
				gameObject.transform.localPosition = transform.localPosition;
				Weapon component2 = gameObject.GetComponent<Weapon>();
				if (component2 != null)
				{
					component2.SetItem_bw(item);
				}
				WeaponQuality_bw component3 = gameObject.GetComponent<WeaponQuality_bw>();
				component3._GemsTopPanel = this._GemsTopPanel;
				component3._ClickMsgStr = this._ClickMsgStr;
				component3._AttrLabel = this._AttrLabel;
				component3._AttrTrans = this._AttrTransform;
			}
		}
	}

	public void InitGridPanel_bw()
	{
		ClientContainerObj_bw playerEquipmentBag_bw = Game.StockTake.GetPlayerEquipmentBag_bw();
		if (playerEquipmentBag_bw != null && playerEquipmentBag_bw.ItemDataList != null)
		{
			foreach (ClientItem item in playerEquipmentBag_bw.ItemDataList)
			{
				this.CreateWeapon_bw(item);
			}
			if (this._Grid == null)
			{
				this._Grid = this._ParentTransform.GetComponent<UIGrid>();
			}
			if (this._Grid != null)
			{
				this._Grid.Reposition();
			}
		}
	}

	public void InitData_bw()
	{
		if (!this._Init)
		{
			this.InitGridPanel_bw();
			WeaponQuality_bw componentInChildren = base.GetComponentInChildren<WeaponQuality_bw>();
			if (componentInChildren != null)
			{
				componentInChildren.SetStrongPanel_bw();
			}
			this._Init = true;
		}
	}
}
