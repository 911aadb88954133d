/*
 * Fills a draggable weapon list from the player's equipment bag, one prefab instance per item, and
 * hands each instance the shared panel references. InitData_bw runs this only once, lays out the
 * grid, and then tells the first WeaponQuality_bw child to set up the panel.
 */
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

	/// <summary>
	/// Counts the entries created so far; only the first one starts selected.
	/// </summary>
	private int _Index;

	private bool _Init;

	private void CreateWeapon_bw(ClientItem item)
	{
		if (item != null && this._WeaponPrefab != null)
		{
			int itemId = item.GetItemID_bw();
			int partType = 0;
			ExlRow_bw rowByIndex = ExlDataMgr.GameEquip.GetRowByIndex(itemId);
			// A missing PartType counts as 0, and type 8 gets no entry.
			if (rowByIndex.GetRowField(ExlField_GameEquip.PartType) != null)
			{
				partType = (int)rowByIndex.GetRowField(ExlField_GameEquip.PartType);
			}
			if (partType != 8)
			{
				Transform prefabTransform = this._WeaponPrefab.transform;
				GameObject weaponObject = UnityEngine.Object.Instantiate(this._WeaponPrefab) as GameObject;
				this._Index++;
				if (this._Index == 1)
				{
					weaponObject.GetComponentInChildren<UIRadioButton>().Startstate = true;
				}
				if (this._ParentTransform != null)
				{
					weaponObject.transform.parent = this._ParentTransform;
					UIDragObject dragObject = weaponObject.GetComponent<UIDragObject>();
					// Dragging an entry moves the whole list.
					dragObject.target = this._ParentTransform;
				}
				weaponObject.transform.localScale = prefabTransform.localScale;
				weaponObject.transform.localRotation = prefabTransform.localRotation;
				weaponObject.transform.localPosition = prefabTransform.localPosition;
				Weapon weapon = weaponObject.GetComponent<Weapon>();
				if (weapon != null)
				{
					weapon.SetItem_bw(item);
				}
				// Copies the shared panel, the message name and the attribute widgets into the
				// entry.
				WeaponQuality_bw weaponQuality = weaponObject.GetComponent<WeaponQuality_bw>();
				weaponQuality._GemsTopPanel = this._GemsTopPanel;
				weaponQuality._ClickMsgStr = this._ClickMsgStr;
				weaponQuality._AttrLabel = this._AttrLabel;
				weaponQuality._AttrTrans = this._AttrTransform;
			}
		}
	}

	public void InitGridPanel_bw()
	{
		ClientContainerObj_bw equipmentBag = Game.StockTake.GetPlayerEquipmentBag_bw();
		if (equipmentBag != null && equipmentBag.ItemDataList != null)
		{
			foreach (ClientItem item in equipmentBag.ItemDataList)
			{
				this.CreateWeapon_bw(item);
			}
			// The grid is fetched lazily from the list parent and repositioned after all entries
			// exist, so they are laid out once.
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
		// Guarded by _Init, so repeated calls never duplicate entries.
		if (!this._Init)
		{
			this.InitGridPanel_bw();
			WeaponQuality_bw weaponQuality = base.GetComponentInChildren<WeaponQuality_bw>();
			if (weaponQuality != null)
			{
				weaponQuality.SetStrongPanel_bw();
			}
			this._Init = true;
		}
	}
}
