/*
 * Keeps one page of jewel-bag cells in step with the player's jewel bag. While enabled it listens
 * to the game's item events, and each handler may patch the affected cell when its slot falls on
 * the current page before always redrawing the whole page through RefreshGemItem_bw. The page
 * covers slots _PageNum*_PageSize through that plus _PageSize-1, and slot i is drawn by cell i %
 * _PageSize, so the cell array must be ordered by slot.
 */
using UnityEngine;

public class GemBagPageMgr_bw : MonoBehaviour 
{
	//翻页管理器
	public UIPageSliderMgr_bw _PageMgr;
	//背包道具列表
	public GemItemPlus_bw[] _GemItemList;
	//翻页从0开始
	public int _PageNum;
	//每页道具数量
	public int _PageSize = 16;
	
	
	/// <summary>
	/// 数据更新
	/// </summary>
	void OnChangeGemItem_bw(ClientItem item)
	{
		RefreshGemItem_bw();
	}
	
	/// <summary>
	/// 刷新背包
	/// </summary>
	private void RefreshGemItem_bw()
	{
		GemItemPlus_bw[] itemList = GetGemItemList_bw();
		// Every cell is first cleared to the locked state; cells past the bag capacity stay that
		// way, and those are the cells whose click offers an expansion.
		foreach (ItemInfoEx_bw itemInfo in itemList)
		{
			itemInfo.Clear_bw();
		}

        ClientContainerObj_bw jewelbag = Game.StockTake.GetPlayerJewelBag_bw();
		int start = GetStartSlotId_bw();
		int end = GetEndSlotId_bw();
		// The end is clamped to capacity-1: with _PageSize 16, page 1 and capacity 20, only slots
		// 16..19 are filled and cells 4..15 keep the locked look.
		for (int i = start; i <= Mathf.Min(end, jewelbag.GetCapacity_bw() - 1); ++i)
		{
			itemList[i % _PageSize].SetItem_bw(jewelbag.GetItemBySlotID_bw(i));
		}
	}
	/// <summary>
	/// 数量变化
	/// </summary>
	void OnChangeGemItemQuantityChange_bw(ClientItem item, int change_quantity)
	{
        int slot = GetValidSlot_bw(item._SlotID);
        if (slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            _GemItemList[slot % _PageSize].SetItemCountNum_bw();
        }
        RefreshGemItem_bw();
	}
	
	/// <summary>
	/// 删除数据
	/// </summary>
	void OnDeleteGemItem_bw(ClientItem item, int slot)
	{
		int newSlot = GetValidSlot_bw(slot);
		if (newSlot != ClientContainerObj_bw.INVAILD_SLOT)
		{
			_GemItemList[newSlot % _PageSize].SetItem_bw(null);
		}
		RefreshGemItem_bw();
	}
	
	void OnCreateGemItem_bw(ClientItem item)
	{
        int newSlot = GetValidSlot_bw(item._SlotID);
		if (newSlot != ClientContainerObj_bw.INVAILD_SLOT)
		{
			_GemItemList[newSlot % _PageSize].SetItem_bw(item);
		}
		RefreshGemItem_bw();
	}
	
	/// <summary>
	/// 移动道具
	/// </summary>
	void OnSetGemItem_bw(ClientItem item, int src_slot)
	{
		GemItemPlus_bw[] itemList = _GemItemList;

		// The old cell is emptied only when it still shows this same item ID, so a cell holding a
		// different item is left untouched.
		int oldSlot = GetValidSlot_bw(src_slot);
		if (oldSlot != ClientContainerObj_bw.INVAILD_SLOT)
		{
			GemItemPlus_bw cur_item = itemList[oldSlot % _PageSize];
			if (cur_item.GetItem_bw()._ItemID == item._ItemID)
			{
				cur_item.SetItem_bw(null);
			}
		}
		int slot = GetValidSlot_bw(item._SlotID);
		if (slot != ClientContainerObj_bw.INVAILD_SLOT)
		{
			GemItemPlus_bw new_item = itemList[slot % _PageSize];
			new_item.SetItem_bw(item);
		}
		RefreshGemItem_bw();
	}
	
	/// <summary>
	/// 登录
	/// </summary>
	void OnLoadGemItem_bw()
	{
		RefreshGemItem_bw();
	}
	
	/// <summary>
	/// Returns the slot's index inside the jewel container when the slot belongs to that container
	/// and lies on the current page, else INVAILD_SLOT; e.g. page 1 with 16 cells accepts indexes
	/// 16..31.
	/// </summary>
	int GetValidSlot_bw(int slot)
	{
		int bag = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
		if (bag == (int)Enum_Container_Style.Container_Style_Jewel)
		{
			int newSlot = StockTakeRule_bw.GetSlotInContainer_bw(slot);
			if (newSlot >= GetStartSlotId_bw() && newSlot <= GetEndSlotId_bw())
			{
				return newSlot; 
			}
		}
		return ClientContainerObj_bw.INVAILD_SLOT; 
	}
	
	/// <summary>
	/// 翻页
	/// </summary>
	void OnEnable()
	{
		// The cell list is built before the first load so the refresh has sorted cells to write
		// into.
		GetGemItemList_bw();
		OnLoadGemItem_bw();

		Singleton<Game>.Instance.ChangeItemQualityEvt += OnChangeGemItemQuantityChange_bw;
		Singleton<Game>.Instance.SetItemSlotEvt += OnSetGemItem_bw;
		Singleton<Game>.Instance.ProcessEnterEvt += OnLoadGemItem_bw;
		Singleton<Game>.Instance.CreateItemEvt += OnCreateGemItem_bw;
		Singleton<Game>.Instance.DeleteItemEvt += OnDeleteGemItem_bw;
		Singleton<Game>.Instance.ChangeJewelPackageSizeEvt += ChangeJewelPackageSizeDelegate;
        Singleton<Game>.Instance.ChangeItemEvt += OnChangeGemItem_bw;
	}
	
	void Start()
	{
		OnLoadGemItem_bw();
	}
	
	//事件分离
	void OnDisable()
	{
		// Removes exactly the handlers added in OnEnable, so a disabled page receives no item
		// events.
		Singleton<Game>.Instance.ChangeItemQualityEvt -= OnChangeGemItemQuantityChange_bw;
		Singleton<Game>.Instance.SetItemSlotEvt -= OnSetGemItem_bw;
		Singleton<Game>.Instance.ProcessEnterEvt -= OnLoadGemItem_bw;
		Singleton<Game>.Instance.CreateItemEvt -= OnCreateGemItem_bw;
		Singleton<Game>.Instance.DeleteItemEvt -= OnDeleteGemItem_bw;
		Singleton<Game>.Instance.ChangeJewelPackageSizeEvt -= ChangeJewelPackageSizeDelegate;
        Singleton<Game>.Instance.ChangeItemEvt -= OnChangeGemItem_bw;
	}
	/// <summary>
	///包裹扩展
	/// </summary>
	private void ChangeJewelPackageSizeDelegate()
	{
		// The newly opened last slot, e.g. size 18 gives slot 17, is set to an empty unlocked cell
		// if it is on this page.
		int lastSlot = Game.ClientRoleInfo.gem_bag_size - 1;
		if (lastSlot >= GetStartSlotId_bw() && lastSlot <= GetEndSlotId_bw())
		{
			_GemItemList[lastSlot % _PageSize].SetItem_bw(null);
		}
		RefreshGemItem_bw();
	}
	
	/// <summary>
	/// 拿到道具列表
	/// </summary>
	/// <returns></returns>
	private GemItemPlus_bw[] GetGemItemList_bw()
	{
		// Cells are gathered once from the children and sorted by GameObject name, so names must
		// sort in slot order; plain string order puts Item10 before Item2.
		if (_GemItemList == null)
		{
			//得到所有item
			_GemItemList = transform.gameObject.GetComponentsInChildren<GemItemPlus_bw>();
			//重新排序
			System.Collections.Generic.List<GemItemPlus_bw> tmpList = new System.Collections.Generic.List<GemItemPlus_bw>();
			
			foreach (GemItemPlus_bw item in _GemItemList)
			{
				tmpList.Add(item);
			}
			
			tmpList.Sort(SortByName_bw);
			_GemItemList = tmpList.ToArray();
		}
		return _GemItemList;
	}
	
	/// <summary>
	/// 根据道具名排序
	/// </summary>
	public static int SortByName_bw(GemItemPlus_bw a, GemItemPlus_bw b)
	{
		return string.Compare(a.transform.name, b.transform.name);
	}
	
	public int GetEndSlotId_bw()
	{
		// Page 2 with 16 cells starts at slot 32 and ends at 47.
		return (_PageNum + 1) * _PageSize - 1;
	}
	public int GetStartSlotId_bw()
	{
		return _PageNum * _PageSize;
	}
}
