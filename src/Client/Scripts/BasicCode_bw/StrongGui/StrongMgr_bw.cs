/*
 * Rebuilds the equipment grid. It clears the parent and adds one prefab cell per occupied
 * equipment slot, skipping fashion parts. Each cell gets its item, and its button clicks go to
 * OnClickWeapon_bw on this object. Finally the grid is repositioned.
 */
using UnityEngine;

//打造界面: 给身上的每件装备(时装除外)建一个Weapon格子, 点击时通知CreateWeapon_bw
public class StrongMgr_bw : MonoBehaviour
{
	public GameObject _WeaponPrefab;
	public Transform _ParentTrans;		// 装备格子的父节点(UIGrid)
	public Transform _RightTopTrans;	// 右上角的装备信息
	public Transform _StuffPanel;		// 材料面板

	public void InitWeaponPanel_bw()
	{
		if (_ParentTrans == null || _WeaponPrefab == null)
		{
			return;
		}
		// Removal is immediate, so the old cells are gone before Reposition lays out the children.
		NGUITools.RemoveChildImmediate(_ParentTrans);
		ClientContainerObj_bw bag = Game.StockTake.GetPlayerEquipmentBag_bw();
		for (int i = 0; i < bag.GetCapacity_bw(); i++)
		{
			ClientItem item = bag.GetItemBySlotID_bw(i);
			// Empty slots and items without config data are skipped, along with fashion.
			if (item == null || item.Const == null || item.Const.GetPartType_bw() == ExlField_GameEquipSlot.FASHION)
			{
				continue;
			}
			GameObject obj = NGUITools.AddChild(_ParentTrans.gameObject, _WeaponPrefab);
			obj.name = "weapon" + item.GetItemID_bw();	// 拆解界面按此名选中该装备
			Weapon weapon = obj.GetComponent<Weapon>();
			if (weapon == null)
			{
				weapon = obj.AddComponent<Weapon>();
			}
			weapon.SetItem_bw(item);
			UIButtonMessage msg = obj.GetComponent<UIButtonMessage>();
			if (msg != null)
			{
				msg.target = gameObject;
				msg.functionName = "OnClickWeapon_bw";
			}
		}
		UIGrid grid = _ParentTrans.GetComponent<UIGrid>();
		if (grid != null)
		{
			grid.Reposition();
		}
	}
}
