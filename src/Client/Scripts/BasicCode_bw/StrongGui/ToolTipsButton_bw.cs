/*
 * InitData_bw loads the item and fills the name and description labels of the nearest
 * CloseStuffTips_bw at or above this node. A click looks up the item's CPItem row. If that copy is
 * passed, it records the copy as a material guide and enters battle through the MainUIPanel's
 * GuideGlobalMgr_bw.
 */
using UnityEngine;

//材料tips里的按钮: 写上材料的名字和说明, 点击去掉落这个材料的副本(要已通关)
public class ToolTipsButton_bw : MonoBehaviour
{
	private ClientItemSeed _Item;

	public void InitData_bw(int itemId)
	{
		ClientItemSeed item = new ClientItemSeed();
		_Item = item.InitData_bw(itemId) ? item : null;
		CloseStuffTips_bw tips = null;
		for (Transform t = transform; t != null && tips == null; t = t.parent)
		{
			tips = t.GetComponent<CloseStuffTips_bw>();
		}
		if (tips != null && _Item != null)
		{
			if (tips._NameLbl != null) { tips._NameLbl.text = _Item.GetItemNameDoColored_bw(); }
			if (tips._AttrLbl != null) { tips._AttrLbl.text = _Item.GetItemDescStr_bw(); }
		}
	}

	void OnClick()
	{
		ExlRow_bw row = _Item != null ? ExlDataMgr.CPItem.GetRowByIndex(_Item.GetItemID_bw()) : null;
		if (row == null)
		{
			return;
		}
		// Clicks for copies not yet passed are ignored.
		int copyId = (int)row.GetRowField(ExlField_CPItem.CopyID);
		if (!Game.BattleSysMgr.IfCopyPassed_bw(copyId))
		{
			return;
		}
		Game.BattleSysMgr.GuideCopy = copyId;
		Game.BattleSysMgr.GuideType = CopyGuideType.Mat;
		GameObject mainUIPanel = GameObject.Find("MainUIPanel");
		if (mainUIPanel != null)
		{
			mainUIPanel.GetComponent<GuideGlobalMgr_bw>().EnterBattle_bw(copyId);
		}
	}
}
