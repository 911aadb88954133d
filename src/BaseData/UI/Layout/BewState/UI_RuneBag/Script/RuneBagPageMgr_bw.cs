/*
 * Shows one page of the player's rune bag as a row of cells and keeps it in step with game item
 * events. A page covers slots _PageNum*_PageSize through that plus _PageSize-1, and a slot's cell
 * is slot % _PageSize. OnEnable does a full reload first, which also caches the cell array, and
 * then subscribes the handlers; OnDisable removes them. Each item event goes through
 * GetGemValidSlot_bw, so only slots on the current page touch a cell.
 */
using System;
using System.Linq;
using UnityEngine;

public class RuneBagPageMgr_bw : MonoBehaviour
{
    public int _PageSize = 9;
    public UIPageSliderMgr_bw _PageMgr;
    public int _PageNum;

    /// <summary>
    /// Cell components, filled lazily by GetRuneItemList_bw; cell i shows the page's start slot
    /// plus i.
    /// </summary>
    private RuneItemInfo_bw[] _RuneItemList;

    /// <summary>
    /// Clears every cell, then fills them from the rune bag container, so slots past the
    /// container's capacity stay cleared. Example: page size 9, page 2 and capacity 22 give slots
    /// 18..26, but tar_slot is min(26, 21) = 21, so cells 0..3 get items and cells 4..8 stay empty.
    /// </summary>
    private void RefreshRuneItemList_bw()
    {
        RuneItemInfo_bw[] list = GetRuneItemList_bw();
        for (int i = 0; i < list.Length; i++)
        {
            list[i].Clear_bw();
        }

        ClientContainerObj_bw client_container = Game.StockTake.GetPlayerRuneBag_bw();
        int start_slot = GetStartSlot_bw();
        int end_slot = GetEndSlot_bw();
        int tar_slot = System.Math.Min(end_slot, client_container.GetCapacity_bw() - 1 );
        for (int i = start_slot; i <= tar_slot; i++)
        {
            list[i % _PageSize].SetItem_bw(client_container.GetItemBySlotID_bw(i));
        }
    }

    private void OnChangeGemBagSize_bw()
    {
        // Last slot index for the new gem_bag_size; its cell is emptied only when that slot lies
        // on this page.
        int slot = Game.ClientRoleInfo.gem_bag_size - 1;
        if (slot >= GetStartSlot_bw() && slot <= GetEndSlot_bw())
        {
            RuneItemInfo_bw[] list = GetRuneItemList_bw();
            list[slot % _PageSize].SetItem_bw(null);
        }
    }

    private void OnLoadRuneItem_bw()
    {
        RefreshRuneItemList_bw();
    }

    private void OnSetRuneItem_bw(ClientItem item, int src_slot)
    {
        RuneItemInfo_bw[] list = GetRuneItemList_bw();

        // The old cell is emptied only if it still holds the moved item's id, so an item already
        // placed there by another event is kept; then the destination cell, if it is on this page,
        // shows the item.
        int real_src_slot = GetGemValidSlot_bw(src_slot);
        if (real_src_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            RuneItemInfo_bw src_item_go = list[real_src_slot % _PageSize];
            if (src_item_go.GetItem_bw()._ItemID == item._ItemID)
            {
                src_item_go.SetItem_bw(null);
            }
        }

        int real_dest_slot = GetGemValidSlot_bw(item._SlotID);
        if (real_dest_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            RuneItemInfo_bw dest_item_go = list[real_dest_slot % _PageSize];
            dest_item_go.SetItem_bw(item);
        }
    }

    private void OnChangeItemQuantity_bw(ClientItem item, int change_quantity)
    {
        int real_slot = GetGemValidSlot_bw(item._SlotID);
        if (real_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            ItemInfoEx_bw[] list = GetRuneItemList_bw();
            list[real_slot % _PageSize].SetItemCountNum_bw();
        }
    }

    private void DeleteItemDelegate(ClientItem item, int slot)
    {
        int real_slot = GetGemValidSlot_bw(slot);
        if (real_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            RuneItemInfo_bw[] list = GetRuneItemList_bw();
            list[real_slot % _PageSize].SetItem_bw(null);
        }
        // Runs for every deletion, even one off this page or outside the container, passing null
        // with the None type.
        Game.MonitorXiLianRune_bw(null, Enum_XiLian_Type.Enum_XiLian_None);
    }

    private void OnCreateRuneItem_bw(ClientItem item)
    {
        int real_slot = GetGemValidSlot_bw(item._SlotID);
        if (real_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            RuneItemInfo_bw[] list = GetRuneItemList_bw();
            list[real_slot % _PageSize].SetItem_bw(item);
        }
    }

    /// <summary>
    /// Updates every cell whose item has the same _ItemID. It reads _RuneItemList directly, so it
    /// relies on the reload in OnEnable having filled that cache.
    /// </summary>
    private void OnChangeRuneItem_bw(ClientItem item)
    {
        //最好的是判断是否符子物品其实是比较好找，但是也没什么必要
        //符子都是在同个背包中

        //找出显示的符子，然后更新符子。
        for (int i = 0; i < _RuneItemList.Length; i++)
        {
            ClientItem runeitem = _RuneItemList[i].GetItem_bw();
            if (runeitem != null && runeitem._ItemID == item._ItemID)
            {
                _RuneItemList[i].SetItem_bw(item);
            }
        }

        //符文的变化不应该关掉界面
    }

    /// <summary>
    /// Turns a global slot id into its index inside its container. The index is returned only when
    /// the container id is 3 and the index falls on this page; otherwise the result is
    /// INVAILD_SLOT. Example: page 1 of size 9 accepts indexes 9..17.
    /// </summary>
    private int GetGemValidSlot_bw(int slot)
    {
        int container = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
        if (container == 3)
        {
            int slot_in_container = StockTakeRule_bw.GetSlotInContainer_bw(slot);
            if (slot_in_container >= GetStartSlot_bw() && slot_in_container <= GetEndSlot_bw())
            {
                return slot_in_container;
            }
        }
        return ClientContainerObj_bw.INVAILD_SLOT;
    }

    private RuneItemInfo_bw[] GetRuneItemList_bw()
    {
        if (_RuneItemList == null)
        {
            // Collected once, in hierarchy order, which decides which cell shows which slot
            // offset; later changes to the children are not picked up.
            _RuneItemList = this.gameObject.transform.GetComponentsInChildren<RuneItemInfo_bw>();
        }
        return _RuneItemList;
    }

    public int GetEndSlot_bw()
    {
        return (_PageNum + 1) * _PageSize - 1;
    }

    public int GetStartSlot_bw()
    {
        return _PageNum * _PageSize;
    }

    void Start()
    {
    }

    void OnDisable()
    {
        Game.Instance.ChangeItemQualityEvt -= OnChangeItemQuantity_bw;
        Game.Instance.SetItemSlotEvt -= OnSetRuneItem_bw;
        Game.Instance.ProcessEnterEvt -= OnLoadRuneItem_bw;
        Game.Instance.CreateItemEvt -= OnCreateRuneItem_bw;
        Game.Instance.DeleteItemEvt -= DeleteItemDelegate;
        Game.Instance.ChangeJewelPackageSizeEvt -= OnChangeGemBagSize_bw;
        Game.Instance.ChangeItemEvt -= OnChangeRuneItem_bw;
    }

    void OnEnable()
    {
        OnLoadRuneItem_bw();
        Game.Instance.ChangeItemQualityEvt += OnChangeItemQuantity_bw;
        Game.Instance.SetItemSlotEvt += OnSetRuneItem_bw;
        Game.Instance.ProcessEnterEvt += OnLoadRuneItem_bw;
        Game.Instance.CreateItemEvt += OnCreateRuneItem_bw;
        Game.Instance.DeleteItemEvt += DeleteItemDelegate;
        Game.Instance.ChangeJewelPackageSizeEvt += OnChangeGemBagSize_bw;
        Game.Instance.ChangeItemEvt += OnChangeRuneItem_bw;
    }
}
