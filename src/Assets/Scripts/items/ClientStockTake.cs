/*
 * Owns the player's 24 containers and routes encoded slot IDs to them, with StockTakeRule_bw
 * splitting a slot ID into a container index and a position inside it. AddNewItem_bw places, moves
 * or clears items, keeping each ClientItem's _SlotID and each container's count consistent and
 * registering timed items. The query helpers scan one container by index and filter on a table
 * field of each item, such as its item ID or class.
 */
using System;
using System.Collections;

public class ClientStockTake_bw
{
    /// <summary>
    /// Index is the container number; per the accessors at the end, 0 is the main bag, 1 the bank,
    /// 2 jewels, 3 runes, 4 god power and 8 equipment.
    /// </summary>
    private ArrayList ContainerList = new ArrayList(24);

    public ClientStockTake_bw()
    {
        for (int index = 0; index < 24; ++index)
        {
            ClientContainerObj_bw container = new ClientContainerObj_bw();
            this.ContainerList.Add(container);
        }
        ((ClientContainerObj_bw)this.ContainerList[8]).RaiseCapacity_bw(ExlField_GameEquipSlot.MAX);
        // Container 8 and containers 16 to 23 start at ExlField_GameEquipSlot.MAX slots. Every
        // other container starts with zero slots until a size setter or AddNewItem_bw grows it.
        for (int index = 16; index <= 23; ++index)
            ((ClientContainerObj_bw)this.ContainerList[index]).RaiseCapacity_bw(ExlField_GameEquipSlot.MAX);
    }

    /// <summary>
    /// Returns true when item IDs are not ascending slot by slot, or when an empty slot sits before
    /// index ItemNum, meaning items are not packed at the front. Example: slots [5, null, 7, 9]
    /// with ItemNum 3 return true at slot 1, while [5, 7, 9, null] return false. Unknown bags
    /// return false.
    /// </summary>
    public bool CheckPlayerBagNeedArrange_bw(int bag)
    {
        ClientContainerObj_bw container = this.GetPlayerBag_bw(bag);
        if (container != null)
        {
            // Equal IDs count as ordered, so several items with the same ID may sit side by side.
            int lastItemId = 0;
            for (int slot = 0; slot < container.GetCapacity_bw(); ++slot)
            {
                ClientItem item = container.GetItemBySlotID_bw(slot);
                if (item != null)
                {
                    int itemId = item.GetItemID_bw();
                    if (itemId < lastItemId)
                        return true;
                    lastItemId = itemId;
                }
                else if (slot < container.ItemNum)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Searches for the item ID in container 8, then in 16 to 23 in order, returning the first
    /// match. As a last resort it takes the first bag-0 match, but only if its function is 20 or
    /// 21; otherwise it returns null.
    /// </summary>
    public ClientItem FindEquipInContainer_bw(int equipID)
    {
        ArrayList locateData = this.LocateItemData_bw(8, equipID);
        if (locateData != null && locateData.Count > 0)
            return (ClientItem)locateData[0];
        for (int index = 16; index <= 23; ++index)
        {
            locateData = this.LocateItemData_bw(index, equipID);
            if (locateData != null && locateData.Count > 0)
                return (ClientItem)locateData[0];
        }
        locateData = this.LocateItemData_bw(equipID);
        if (locateData != null && locateData.Count > 0)
        {
            ClientItem clientItem = (ClientItem)locateData[0];
            if (clientItem.GetItemFunc_bw() == 20 || clientItem.GetItemFunc_bw() == 21)
                return clientItem;
        }
        return null;
    }

    /// <summary>
    /// Lists each filled slot as name, encoded slot and _QualityValue, then the filled and total
    /// counts; an unknown bag gives an empty string.
    /// </summary>
    public string TestGetContainerInfo_bw(int bag)
    {
        string text = string.Empty;
        ClientContainerObj_bw container = this.GetPlayerBag_bw(bag);
        if (container != null)
        {
            for (int index = 0; index < container.GetCapacity_bw(); ++index)
            {
                ClientItem item = container.GetItemBySlotID_bw(index);
                if (item != null)
                    text += string.Format("{0} {1:d}--{2:d}\n", item.GetItemName_bw(), item._SlotID, item._QualityValue);
            }
            text += string.Format("Now:{0:d} Total:{1:d}", container.ItemNum, container.GetCapacity_bw());
        }
        return text;
    }

    public void GetPlayerBagUsedSlotNum_bw(out int used, out int total)
    {
        this.GetContainerUsedSlotNum_bw(0, out used, out total);
    }

    public void GetContainerUsedSlotNum_bw(int bag, out int used, out int total)
    {
        int usedNum = 0;
        int capacity = 0;
        ClientContainerObj_bw container = this.GetPlayerBag_bw(bag);
        if (container != null)
        {
            usedNum = container.ItemNum;
            capacity = container.GetCapacity_bw();
        }
        used = usedNum;
        total = capacity;
    }

    /// <summary>
    /// Matches on the item table's Class field; the one-argument overloads search bag 0.
    /// </summary>
    public ArrayList LookUpItemByFunction_bw(int bag, int function)
    {
        return this.GetItemFromSpecialBag_bw(bag, ExlField_Item.Class, function);
    }

    public ArrayList LookUpItemByFunction_bw(int function)
    {
        return this.LookUpItemByFunction_bw(0, function);
    }

    public ArrayList LocateItemData_bw(int bag, int itemIndex)
    {
        return this.GetItemFromSpecialBag_bw(bag, ExlField_Item.ItemID, itemIndex);
    }

    public ArrayList LocateItemData_bw(int itemIndex)
    {
        return this.LocateItemData_bw(0, itemIndex);
    }

    /// <summary>
    /// Full means no free slots, so a zero-capacity or unknown container counts as both full and
    /// empty.
    /// </summary>
    public bool FullContainer_bw(int bag)
    {
        return this.GetContainerFreeSlotNum_bw(bag) == 0;
    }

    public bool EmptyContainer_bw(int bag)
    {
        return this.GetContainerTotalNum_bw(bag) == 0;
    }

    /// <summary>
    /// Places item at the encoded slot, or clears that slot when item is null. Returns false only
    /// when the slot maps to no container.
    /// </summary>
    public bool AddNewItem_bw(int slot, ClientItem item)
    {
        ClientContainerObj_bw container = this.GetPlayerBagByID_bw(slot);
        if (container != null)
        {
            int slotInContainer = StockTakeRule_bw.GetSlotInContainer_bw(slot);
            // Grows by a single slot, so only a position equal to the current capacity becomes
            // addressable; the container's own range check still applies below.
            if (slotInContainer >= container.GetCapacity_bw())
                container.RaiseCapacity_bw(container.GetCapacity_bw() + 1);
            ClientItem oldItem = container.GetItemBySlotID_bw(slotInContainer);
            // The displaced item is marked unplaced but is not put anywhere else.
            if (oldItem != null)
                oldItem._SlotID = ClientContainerObj_bw.INVAILD_SLOT;
            if (item != null)
            {
                // The old position must be read before _SlotID is overwritten below. If the item
                // is dropped onto its own slot, the step above has already marked it unplaced, so
                // nothing is cleared and the count stays the same.
                if (item._SlotID != ClientContainerObj_bw.INVAILD_SLOT)
                    this.GetPlayerBagByID_bw(item._SlotID).AddNewItem_bw(StockTakeRule_bw.GetSlotInContainer_bw(item._SlotID), null);
                item._SlotID = slot;
            }
            container.AddNewItem_bw(slotInContainer, item);
            // Items with a nonzero recover time are handed to the game's TimeItemMgr.
            if (item != null && item._RecoverTimeValue != 0)
                Singleton<Game>.Instance.TimeItemMgr.AddItem(item);
            // When the slot ID shifted right by 12 is 2 or 3 (e.g. 8195 >> 12 = 2), a resort
            // message with that number is sent; the result is true either way.
            if (slot >> 12 == 2)
            {
                GameSendMsg.BagResort_bw(2);
                return true;
            }
            if (slot >> 12 == 3)
            {
                GameSendMsg.BagResort_bw(3);
                return true;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sums _QualityValue over every bag-0 item with this ID, e.g. matches of 3 and 4 give 7; no
    /// match gives 0.
    /// </summary>
    public int GetMaterialItemNum_bw(int itemIndex)
    {
        int count = 0;
        foreach (ClientItem item in this.GetItemFromSpecialBag_bw(0, ExlField_Item.ItemID, itemIndex))
            count += item._QualityValue;
        return count;
    }

    public ClientItem GetItemBySlotID_bw(int slot)
    {
        ClientContainerObj_bw container = this.GetPlayerBagByID_bw(slot);
        if (container != null)
        {
            int slotInContainer = StockTakeRule_bw.GetSlotInContainer_bw(slot);
            return container.GetItemBySlotID_bw(slotInContainer);
        }
        return null;
    }

    /// <summary>
    /// The size setters only grow, because RaiseCapacity_bw ignores a size at or below the current
    /// capacity.
    /// </summary>
    public void SetPlayerRuneBagSize_bw(int size)
    {
        this.GetPlayerRuneBag_bw().RaiseCapacity_bw(size);
    }

    public void SetPlayerJewelBagSize_bw(int size)
    {
        this.GetPlayerJewelBag_bw().RaiseCapacity_bw(size);
    }

    public void SetPlayerGodPowerBagSize_bw(int size)
    {
        this.GetPlayerGodPowerBag_bw().RaiseCapacity_bw(size);
    }

    public void SetPlayerBankSize_bw(int size)
    {
        this.GetPlayerBank_bw().RaiseCapacity_bw(size);
    }

    public void SetPlayerBagSize_bw(int size)
    {
        this.GetPlayerBag_bw().RaiseCapacity_bw(size);
    }

    public int GetContainerFreeSlotNum_bw(int bag)
    {
        ClientContainerObj_bw container = this.GetPlayerBag_bw(bag);
        if (container != null)
            return container.GetEmptySlotNum_bw();
        return 0;
    }

    public int GetContainerTotalNum_bw(int bag)
    {
        ClientContainerObj_bw container = this.GetPlayerBag_bw(bag);
        if (container != null)
            return container.ItemNum;
        return 0;
    }

    /// <summary>
    /// Returns an empty list rather than null for an unknown bag. type names a table column, read
    /// with GetExlRowField and compared as int.
    /// </summary>
    public ArrayList GetItemFromSpecialBag_bw(int bag, int type, int val)
    {
        ArrayList items = new ArrayList();
        ClientContainerObj_bw container = this.GetPlayerBag_bw(bag);
        if (container != null)
        {
            for (int slot = 0; slot < container.GetCapacity_bw(); ++slot)
            {
                ClientItem item = container.GetItemBySlotID_bw(slot);
                if (item != null && (int)item.GetExlRowField(type) == val)
                    items.Add(item);
            }
        }
        return items;
    }

    public ClientContainerObj_bw GetPlayerBag_bw(int bag)
    {
        if (bag >= 0 && bag < this.ContainerList.Count)
            return (ClientContainerObj_bw)this.ContainerList[bag];
        return null;
    }

    /// <summary>
    /// Negative IDs, INVAILD_SLOT included, return null before the mapping is consulted; a mapped
    /// index past the list also gives null.
    /// </summary>
    private ClientContainerObj_bw GetPlayerBagByID_bw(int slot)
    {
        if (slot < 0)
            return null;
        int containerIndex = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
        if (containerIndex >= this.ContainerList.Count)
            return null;
        return (ClientContainerObj_bw)this.ContainerList[containerIndex];
    }

    /// <summary>
    /// These accessors index the list without a range check and rely on the 24 entries made in the
    /// constructor.
    /// </summary>
    public ClientContainerObj_bw GetPlayerRuneBag_bw()
    {
        return (ClientContainerObj_bw)this.ContainerList[3];
    }

    public ClientContainerObj_bw GetPlayerJewelBag_bw()
    {
        return (ClientContainerObj_bw)this.ContainerList[2];
    }

    public ClientContainerObj_bw GetPlayerGodPowerBag_bw()
    {
        return (ClientContainerObj_bw)this.ContainerList[4];
    }

    public ClientContainerObj_bw GetPlayerEquipmentBag_bw()
    {
        return (ClientContainerObj_bw)this.ContainerList[8];
    }

    public ClientContainerObj_bw GetPlayerBank_bw()
    {
        return (ClientContainerObj_bw)this.ContainerList[1];
    }

    public ClientContainerObj_bw GetPlayerBag_bw()
    {
        return (ClientContainerObj_bw)this.ContainerList[0];
    }
}
