/*
 * Shows the heritage source for the current rune slot. The glyph hole for RuneMgr's current
 * heritage item and slot is drawn in LeftCell, with its name in quality colour. Each unlocked
 * attribute of that slot is shown in the ComposeLblObj entry chosen by its infoId. The panel
 * redraws when enabled and whenever UpdateRuneInfoSizeEvt fires while it is active; OnDisable
 * drops the subscription.
 */
using UnityEngine;
using socket_struct;

/// <summary>
/// 合成面板的传承功能
/// </summary>
public class HeritageUI : MonoBehaviour
{
	//中间选中的光晶
	public RuneLayInItemInfo_bw LeftCell;
	//合成属性标记
	public GameObject[] ComposeLblObj;
	//选中的物品名字
	public UILabel lblItemName;

	void OnEnable()
	{
		Singleton<Game>.Instance.UpdateRuneInfoSizeEvt += UpdateRuneInfoDelegate;

		Refresh();
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.UpdateRuneInfoSizeEvt -= UpdateRuneInfoDelegate;
	}

	void UpdateRuneInfoDelegate()
	{
		Refresh();
	}

	private void Refresh()
	{
		//根据装备信息ID拿Item
		StructGlyphsHole struct_ = null;
		struct_ =  Game.RuneMgr.GlyFlagnews(Game.RuneMgr.CurHerirageItemID, Game.RuneMgr.CurHeritageSlot);
		
		//刷新一下符文的三种类型的界面
		RefreshItemCell(struct_);
		//更新显示的合成惜居信息
		SetSelectInfo();	
	}
	
	/// <summary>
	/// All entries are hidden first so attributes from a previous slot do not linger. Only the
	/// first slot whose hole equals CurHeritageSlot is read. If the item is not found, every entry
	/// stays hidden.
	/// </summary>
	private void SetSelectInfo()
	{
		//控制规则 隐藏所有合成惜居描述信息
		for (int i = 0; i < ComposeLblObj.Length; i++)
		{
			ComposeLblObj[i].SetActiveRecursively(false);
		}
		
		ClientItem item = null;
		
		Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.CurHerirageItemID, out item);
		
		if (null != item)
		{
			//对于选中的镶嵌信息进行逐条遍历
			for (int i = 0 ; i < item._RuneSlotList.Count; i++)
			{
				if (item._RuneSlotList[i].hole == Game.RuneMgr.CurHeritageSlot)
				{
					for (int j = 0 ; j < item._RuneSlotList[i].glyphs_infos.Count ; j++)
					{
						//设置为解锁状态的显示
						if (item._RuneSlotList[i].glyphs_infos[j].is_locked != 0)
						{
							int effectId		= item._RuneSlotList[i].glyphs_infos[j].effect;			//效果ID
							int effectValue		= item._RuneSlotList[i].glyphs_infos[j].value;			//效果值
							int index			= item._RuneSlotList[i].glyphs_infos[j].infoId;         //插槽位置
							
							string desStr = string.Format("{0} +{1:d}",ExlDataMgr.GetPublicEffectString(effectId),effectValue);
							
							ComposeLblObj[index].SetActiveRecursively(true);
							UILabel lbl = ComposeLblObj[index].GetComponentInChildren<UILabel>();
							lbl.text = desStr;
						}
					}
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// 刷新格子的显示
	/// </summary>
	private void RefreshItemCell(StructGlyphsHole Slot)
	{
		// A throwaway item that wraps just this one hole, so LeftCell and the name lookup treat
		// the slot's glyph as a standalone item.
		ClientItem item = new ClientItem();
		item.Init(Slot.glyphsId,0,0,string.Empty);
		
		item._RuneSlotList = new System.Collections.Generic.List<StructGlyphsHole>();
		item._RuneSlotList.Add(Slot);
		item.MutableRune.RuneType = 1;
		LeftCell.SetItemInfo_bw(item);
		//武器名字
		lblItemName.text = item.GetItemName_bw();
		lblItemName.color = item.GetItemQualityValueColor_bw();
	}
}
