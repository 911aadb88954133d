/*
 * Keeps an owner's equipment display in step with one bag container, given as equipBag. The owner
 * calls Enable to draw every slot and subscribe to item events, and Disable to unsubscribe.
 * Deletes and slot moves touching that container clear or set the display by the item's part type,
 * read from its Const row.
 */
using UnityEngine;

public class AngelBlessEquip_bw {
	
	IAngelEquipOwner_bw _EquipOwner = null;
	int _BagSlotId = -1;
	
	public AngelBlessEquip_bw(IAngelEquipOwner_bw owner, int equipBag)
	{
		_EquipOwner = owner;
		_BagSlotId = equipBag;
	}
	
	void OnLoadItem_bw()
	{
		RefreshAllEquip_bw();
	}
	
	void DeleteItemDelegate(ClientItem item, int slot)
	{
		if (item.Const != null)
		{
			int Bag_Slot= StockTakeRule_bw.GetContainerBySlotId_bw(slot);
			// Acts only when the deleted item's slot belonged to this container.
			if (Bag_Slot == _BagSlotId)            
				SetEquipDate_bw(null, (int)item.Const.GetExlRowField(ExlField_GameEquip.PartType));
		}
	}
	
	void OnSetItem_bw(ClientItem item, int src_slot)
	{
		if (item.Const != null)
		{
			int part = (int)item.Const.GetExlRowField(ExlField_GameEquip.PartType);
			
			// The source is cleared before the destination is set, so a move inside the same
			// container ends with the item shown.
			int SrcBag_Slot= StockTakeRule_bw.GetContainerBySlotId_bw(src_slot);
			if (SrcBag_Slot == _BagSlotId)
				SetEquipDate_bw(null, part);
			
			int DestBag_Slot= StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID);
			if (DestBag_Slot == _BagSlotId)            
				SetEquipDate_bw(item, part);
		}
	}
	
	void SetEquipDate_bw(ClientItem equip, int part)
	{
		RefreshSingleEquip_bw(part, equip);
	}

	void RefreshAllEquip_bw()
	{
		// Each bag slot index is passed as the part to refresh, so empty slot i clears display
		// part i.
		ClientContainerObj_bw Bag = Game.StockTake.GetPlayerBag_bw(_BagSlotId);
		
		for (int i = 0; i < Bag.GetCapacity_bw(); ++i)
		{
			RefreshSingleEquip_bw(i, Bag.GetItemBySlotID_bw(i));
		}
	}
	
	void RefreshSingleEquip_bw(int bagslot, ClientItem equip)
	{
		// Negative parts are ignored, and an item without Const is treated as empty.
		if (bagslot >= 0)
		{
			if (equip != null && equip.Const != null)
			{
				_EquipOwner.SetEquipAvatar(equip);
			}
			else
			{
				_EquipOwner.ClearEquipAvator(bagslot);
			}
		}
	}
	
	public void Disable()
	{
		Singleton<Game>.Instance.ProcessEnterEvt -= new Game.ProcessEnterDelegate(OnLoadItem_bw);
		Singleton<Game>.Instance.SetItemSlotEvt -= new Game.SetItemSlotDelegate(OnSetItem_bw);
		
		Singleton<Game>.Instance.DeleteItemEvt -= new Game.DeleteItemDelegate(DeleteItemDelegate);
	}
	
	public void Enable()
	{
		RefreshAllEquip_bw();
		
		Singleton<Game>.Instance.ProcessEnterEvt += new Game.ProcessEnterDelegate(OnLoadItem_bw);
		Singleton<Game>.Instance.SetItemSlotEvt += new Game.SetItemSlotDelegate(OnSetItem_bw);
		
		Singleton<Game>.Instance.DeleteItemEvt += new Game.DeleteItemDelegate(DeleteItemDelegate);
	}
	
}
