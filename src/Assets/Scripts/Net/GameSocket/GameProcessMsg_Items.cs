/*
 * Handles item and bag messages. Each handler parses its protobuf body, updates the item registry
 * (ItemPublican) or the slot container (StockTake), then raises the matching Monitor event so the
 * UI can refresh. Handlers that change an existing item look it up by id first and return silently
 * if the id is unknown. Items are placed in slots through StockTake.AddNewItem_bw, and null is
 * passed there to empty a slot.
 */
using socket_struct;

/// <summary>
/// 消息处理器: 物品与背包
/// </summary>
public partial class GameProcessMsg : IGameProcess_bw
{
    /// <summary>
    /// 新物品: 物品ID, 物品数据, 放入的格子
    /// </summary>
    void CreateNewItemProcessMsg_bw(Message_bw message)
    {
        S2CStructBagAddItem data = message.DeSerializeProtocol<S2CStructBagAddItem>();
        ClientItem item = new ClientItem();
        item.Init(data.item_info, data.item_id);
        // Any item already registered under this id is removed first, so the new item replaces it.
        Game.ItemPublican.DelItem_bw(data.item_id);
        Game.ItemPublican.AddNewItem_bw(data.item_id, item);
        Game.StockTake.AddNewItem_bw(data.hole, item);
        Game.MonitorCreateItem_bw(item);
    }

    /// <summary>
    /// 物品放入格子: key 物品ID, value 目标格子
    /// </summary>
    void AddNewItemProcessMsg_bw(Message_bw message)
    {
        StructKeyValue data = message.DeSerializeProtocol<StructKeyValue>();
        ClientItem item;
        if (!Game.ItemPublican.LocateItemData_bw(data.key, out item)) return;
        // The previous slot is captured before the move, so the event can report where the item
        // came from.
        int srcSlot = item._SlotID;
        Game.StockTake.AddNewItem_bw((int)data.value, item);
        Game.MonitorSetItemSlot_bw(item, srcSlot);
    }

    /// <summary>
    /// 删除物品: 物品ID
    /// </summary>
    void DeleteItemProcessMsg_bw(Message_bw message)
    {
        StructLong data = message.DeSerializeProtocol<StructLong>();
        ClientItem item;
        if (!Game.ItemPublican.LocateItemData_bw(data.value, out item)) return;
        int slot = item._SlotID;
        // The slot is cleared only if it still holds this exact item, so a slot already taken by
        // another item is left alone.
        if (slot != ClientContainerObj_bw.INVAILD_SLOT && Game.StockTake.GetItemBySlotID_bw(slot) == item)
            Game.StockTake.AddNewItem_bw(slot, null);
        Game.ItemPublican.DelItem_bw(data.value);
        // The item is also dropped from the timed-item list, and the event still receives its
        // former slot.
        Singleton<Game>.Instance.TimeItemMgr._timeItems.Remove(item);
        Game.MonitorDeleteItem_bw(item, slot);
    }

    /// <summary>
    /// 物品数量变化: key 物品ID, value 新数量
    /// </summary>
    void UpdateItemQualityProcessMsg_bw(Message_bw message)
    {
        StructKeyValue data = message.DeSerializeProtocol<StructKeyValue>();
        ClientItem item;
        if (!Game.ItemPublican.LocateItemData_bw(data.key, out item)) return;
        // The change is the signed difference: going from 5 to 3 gives -2. Listeners see it after
        // the new count is stored.
        int change = (int)data.value - item._QualityValue;
        item._QualityValue = (int)data.value;
        Game.MonitorChangeItemQuality_bw(item, change);
    }

    /// <summary>
    /// 物品数据串变化 (强化, 镶嵌, 神力经验...)
    /// </summary>
    void UpdateItemDataProcessMsg_bw(Message_bw message)
    {
        S2CStructItemData data = message.DeSerializeProtocol<S2CStructItemData>();
        ClientItem item;
        if (!Game.ItemPublican.LocateItemData_bw(data.item_id, out item)) return;
        item.UpdateItemData_bw(data.data);
        Game.MonitorChangeItemData_bw(item);
        Game.MonitorChangeItem_bw(item);
    }

    /// <summary>
    /// 背包扩充: 新格数
    /// </summary>
    void EnlargePackageSizeProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        // The new size is written both to the role info and to StockTake, keeping the two in step.
        Game.ClientRoleInfo.main_bag_size = data.value;
        Game.StockTake.SetPlayerBagSize_bw(data.value);
        Game.MonitorChangePackageSize_bw();
    }

    /// <summary>
    /// 宝石背包扩充: 新格数
    /// </summary>
    void EnlargeJewelSizeProcessMsg_bw(Message_bw message)
    {
        StructInt data = message.DeSerializeProtocol<StructInt>();
        Game.ClientRoleInfo.gem_bag_size = data.value;
        Game.StockTake.SetPlayerJewelBagSize_bw(data.value);
        Game.MonitorJewelPackageSize_bw();
    }
}
