/*
 * Shows one page of the god-power bag in a fixed set of child cells, with _Page choosing the slot
 * range. OnEnable redraws the page and then subscribes to the game's item events; OnDisable
 * removes the same handlers. Each event turns a global slot id into a slot inside the god-power
 * container, and the cell at that slot modulo the page size is updated, but only if the slot is on
 * the current page. The child cells are found once and cached, so the mapping depends on their
 * child order and on there being at least one page worth of them.
 */
using UnityEngine;

public class AngelBlessBagControl_bw : MonoBehaviour {
	
	/// <summary>
	/// Page size, for example page 2 covers slots 32 to 47.
	/// </summary>
	public static readonly int _PerPageSize = 16;
	
	public static readonly int _UIBagEnum = (int) Enum_Container_Style.Container_Style_GodPower;
	
	public int _Page = 0;
	
	private AngelBlessItemCell_bw[] _Items = null;
	
	private void ChangeGodGoldPackageSizeDelegate()
	{
		// The index of the last slot after a size change: growing to 20 slots makes slot 19 on
		// page 1 go to cell 3 as an empty unlocked cell.
		int ChangedIndex = Game.ClientRoleInfo.lifestone_bag_size - 1;
		if (ChangedIndex >= GetStartID_bw() && ChangedIndex <= GetEndID_bw() )
		{
			AngelBlessItemCell_bw[] ItemCellArry = GetItemIconSells_bw();
			ItemCellArry[ChangedIndex % _PerPageSize].SetItem_bw( null );
		}
	}
	
	/// <summary>
	/// Gives the slot inside the container when the global slot is in the god-power container and
	/// on the current page, else INVAILD_SLOT.
	/// </summary>
	int GetGodPowerItemBagSlot_bw(int slot)
	{
		int container = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
		if (container == _UIBagEnum)
		{
			int bag_slot = StockTakeRule_bw.GetSlotInContainer_bw(slot);
			if (bag_slot >= GetStartID_bw() && bag_slot <= GetEndID_bw()) 
			{
				return bag_slot;
			}
		}
		
		return ClientContainerObj_bw.INVAILD_SLOT;
	}
	
	void RefreshItem_bw()
	{
		if (Game.StockTake == null)
		{
			return;
		}
		
		AngelBlessItemCell_bw[] ItemCellArry = GetItemIconSells_bw();
		
		// Every cell is locked first and given a consecutive slot id from the page start, so cells
		// past the bag capacity stay locked.
		int iIdx = GetStartID_bw();
		foreach ( AngelBlessItemCell_bw IvItem in ItemCellArry )
		{
			IvItem.Lock_bw();
			IvItem.SetSlot_bw(StockTakeRule_bw.GainSlotIDInBag_bw(_UIBagEnum, iIdx++));
		}

		ClientContainerObj_bw GodBag = Game.StockTake.GetPlayerGodPowerBag_bw();
		if (GodBag == null)
		{
			return;
		}
		
		int iStart = GetStartID_bw();
		int iEnd = GetEndID_bw();
		// The loop stops at the last real slot; with capacity 20 on page 1, slots 16 to 19 are
		// filled and 20 to 31 stay locked.
		for ( int i = iStart; i <= System.Math.Min(iEnd, GodBag.GetCapacity_bw()-1); ++i )
		{           
			ClientItem tItem = GodBag.GetItemBySlotID_bw(i);
			ItemCellArry[i % _PerPageSize].SetItem_bw( tItem );
		}       
	}
	
	void OnItemLoaded_bw()
	{
		RefreshItem_bw();
	}
	
	void OnItemCreated_bw(ClientItem item)
	{
		int container = GetGodPowerItemBagSlot_bw(item._SlotID);
		if (container != ClientContainerObj_bw.INVAILD_SLOT)
		{
			AngelBlessItemCell_bw[] ItemCellArry = GetItemIconSells_bw();
			ItemCellArry[container % _PerPageSize].SetItem_bw(item);		
		}
	}

	void OnDisable()
	{
		// Each removal builds a new delegate for the same method and target, and delegate equality
		// lets it remove the one added in OnEnable.
		Singleton<Game>.Instance.ChangeItemQualityEvt -= new Game.ChangeItemQualityDelegate( OnItemQuantityChanged_bw );
		Singleton<Game>.Instance.SetItemSlotEvt -= new Game.SetItemSlotDelegate( OnItemSet_bw );
		
		Singleton<Game>.Instance.ProcessEnterEvt -= new Game.ProcessEnterDelegate( OnItemLoaded_bw );
		Singleton<Game>.Instance.CreateItemEvt -= new Game.CreateItemDelegate( OnItemCreated_bw );
		Singleton<Game>.Instance.DeleteItemEvt -= new Game.DeleteItemDelegate( OnItemDeleted_bw );

		Singleton<Game>.Instance.ChangeGodGoldPackageSizeEvt -= ChangeGodGoldPackageSizeDelegate;

		Singleton<Game>.Instance.ChangeItemDataEvt -= new Game.ChangeItemDataDelegate( OnItemDataChanged_bw );
	}
	
	void OnEnable()
	{
		// The page is redrawn before subscribing, so it matches the bag state at enable time.
		OnItemLoaded_bw();

		Singleton<Game>.Instance.ChangeItemQualityEvt += new Game.ChangeItemQualityDelegate( OnItemQuantityChanged_bw );
		Singleton<Game>.Instance.SetItemSlotEvt += new Game.SetItemSlotDelegate( OnItemSet_bw );

		Singleton<Game>.Instance.ProcessEnterEvt += new Game.ProcessEnterDelegate( OnItemLoaded_bw );
		Singleton<Game>.Instance.CreateItemEvt += new Game.CreateItemDelegate( OnItemCreated_bw );
		Singleton<Game>.Instance.DeleteItemEvt += new Game.DeleteItemDelegate( OnItemDeleted_bw );

		Singleton<Game>.Instance.ChangeGodGoldPackageSizeEvt += ChangeGodGoldPackageSizeDelegate;

		Singleton<Game>.Instance.ChangeItemDataEvt += new Game.ChangeItemDataDelegate( OnItemDataChanged_bw );
	}
	
	/// <summary>
	/// Quantity changes leave the cells unchanged.
	/// </summary>
	void OnItemQuantityChanged_bw(ClientItem item, int change_quantity)
	{
	}
	
	void OnItemSet_bw(ClientItem item, int src_slot)
	{
		AngelBlessItemCell_bw[] ItemCellArry = GetItemIconSells_bw();
		
		// 需要先置空，再插入！！
		int old_container_slot = GetGodPowerItemBagSlot_bw(src_slot);
		// The old cell is emptied only if it still holds this item id. Doing this before the
		// insert keeps a move that lands on the same cell from ending up empty.
		if (old_container_slot != ClientContainerObj_bw.INVAILD_SLOT)
		{
			AngelBlessItemCell_bw IconScrip = ItemCellArry[old_container_slot % _PerPageSize];
			if (IconScrip.GetItem_bw()._ItemID == item._ItemID)
			{
				IconScrip.SetItem_bw( null );
			}
		}

		int container = GetGodPowerItemBagSlot_bw(item._SlotID);
		if (container != ClientContainerObj_bw.INVAILD_SLOT)
		{
			AngelBlessItemCell_bw IconScrip = ItemCellArry[container % _PerPageSize];
			IconScrip.SetItem_bw(item);
		}
	}

	/// <summary>
	/// The stored item with the same id gets the new data string first, and the cell then shows
	/// that stored object, not the event's item.
	/// </summary>
	void OnItemDataChanged_bw(ClientItem item)
	{
		ClientItem OutItem;
		Game.ItemPublican.LocateItemData_bw( item._ItemID, out OutItem );
		OutItem.UpdateItemData_bw( item._DataStr );

		int container = GetGodPowerItemBagSlot_bw(item._SlotID);
		if (container != ClientContainerObj_bw.INVAILD_SLOT)
		{
			AngelBlessItemCell_bw[] ItemCellArry = GetItemIconSells_bw();
			ItemCellArry[container % _PerPageSize].SetItem_bw(OutItem);		
		}
	}
	
	void OnItemDeleted_bw(ClientItem item, int slot)
	{
		int container = GetGodPowerItemBagSlot_bw(slot);
		if (container != ClientContainerObj_bw.INVAILD_SLOT)
		{
			AngelBlessItemCell_bw[] ItemCellArry = GetItemIconSells_bw();
			ItemCellArry[container % _PerPageSize].SetItem_bw(null);
		}
	}
	
	/// <summary>
	/// Filled on first use; cells added to the hierarchy later are not picked up.
	/// </summary>
	AngelBlessItemCell_bw[] GetItemIconSells_bw()
	{
		if (_Items == null)
		{
			_Items = gameObject.transform.GetComponentsInChildren<AngelBlessItemCell_bw>();
		}
		return _Items;
	}
	
	public int GetEndID_bw()
	{
		// Last slot of the page, for example 15 on page 0.
		return (_Page + 1) * _PerPageSize - 1;
	}
	
	public int GetStartID_bw()
	{
		return _Page * _PerPageSize;
	}
}
