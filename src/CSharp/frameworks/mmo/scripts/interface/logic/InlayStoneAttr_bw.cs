/*
 * Fills one gem attribute row: a 24 × 24 icon, a level line coloured with NGUI colour markup, and
 * the gem's attribute text.
 */
using UnityEngine;

public class InlayStoneAttr_bw : ItemImageInfoData_bw
{
	public UILabel _Attr;
	public UILabel _Level;

	public void SetStoneAttr_bw(ClientItem item)
	{
		// All three icon scales are set before SetImageName_bw, so the locked, clear and gem
		// images all draw at 24 × 24.
		_LockedScale = new Vector3(24, 24, 1);
		_ClearScale = new Vector3(24, 24, 1); 
		_IconScale = new Vector3(24, 24, 1);

		SetImageName_bw(item.GetItemIconStr_bw());
		string lv =  string.Format( ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005) , ExlField_Stone.GetStoneLv(item.GetItemID_bw()));
		_Level.text = string.Format("[{0}]{1}[-]","faaa00", lv);		
		_Attr.text = item.GetJewelAttrTTStr_bw();
	}
}
