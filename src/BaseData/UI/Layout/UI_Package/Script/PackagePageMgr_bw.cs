/*
 * Shows one page of the player's main bag, _MaxPageNum cells per page, and keeps the cells in step
 * with item events. A slot belongs to page _PageIndex when its in-container index is between
 * _PageIndex*_MaxPageNum and the next page's start minus one, and its cell is index % _MaxPageNum.
 * OnEnable reloads the page, which caches the cells, before it subscribes; OnDisable unsubscribes.
 * When ItemCountEvt fires, it also builds a summary message box from Game.Instance.itemCounts.
 */
using System;
using System.Linq;
using UnityEngine;

public class PackagePageMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Used as the number of cells per page, not as a page count: page 2 covers slots 32..47.
    /// </summary>
    public static readonly int _MaxPageNum = 16;
    public UIPageSliderMgr_bw _PageMgr;
    public UnityEngine.GameObject _AutoMsgBoxParent;
    public int _PageIndex;

    private ItemPlus_bw[] _ItemPlusGO;
    /// <summary>
    /// Summary text built by OnCreateBox_bw and reset on each call.
    /// </summary>
    private string _ItemNameStr;

    public int GetEndSlot_bw()
    {
        return (_PageIndex + 1) * _MaxPageNum - 1;
    }

    private ItemPlus_bw[] GetItemPlusGO_bw()
    {
        if (_ItemPlusGO == null)
        {
            _ItemPlusGO = this.gameObject.transform.GetComponentsInChildren<ItemPlus_bw>();
        }

        return _ItemPlusGO;
    }

    /// <summary>
    /// Accepts only slots whose container equals PackageUIEnum and whose in-container index is on
    /// this page, and returns that index; other slots give INVAILD_SLOT.
    /// </summary>
    private int GetValidPackageSlot_bw(int slot)
    {
        int container = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
        if (container == PackageUIMgr_bw.PackageUIEnum)
        {
            int slot_in_container = StockTakeRule_bw.GetSlotInContainer_bw(slot);
            if (slot_in_container >= GetStartSlot_bw() && slot_in_container <= GetEndSlot_bw())
            {
                return slot_in_container;
            }
        }
        return ClientContainerObj_bw.INVAILD_SLOT;
    }

    public int GetStartSlot_bw()
    {
        return _PageIndex * _MaxPageNum;
    }

    private void OnChangeSize_bw()
    {
        // Index of the last slot for the new main_bag_size. When it is on this page, its cell is
        // emptied and the page slider is told to turn to this same page.
        int slot = Game.ClientRoleInfo.main_bag_size - 1;
        if (slot >= GetStartSlot_bw() && slot <= GetEndSlot_bw())
        {
            ItemPlus_bw[] list = GetItemPlusGO_bw();
            list[slot % _MaxPageNum].SetItem_bw(null);
            if (_PageMgr != null)
            {
                _PageMgr.SimulatorOnClickTurnPage(_PageIndex);
            }
        }
    }

    private void OnLoadItem_bw()
    {
        RefreshItem_bw();
    }

    private void OnSetItem_bw(ClientItem item, int src_slot)
    {
        ItemPlus_bw[] list = GetItemPlusGO_bw();
        // The source cell is emptied only if it still holds the moved item's id, so it is not
        // wiped when something else already sits there; the destination cell is set after that.
        int real_src_slot = GetValidPackageSlot_bw(src_slot);
        if (real_src_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            ItemPlus_bw src_item_go = list[real_src_slot % _MaxPageNum];
            if (src_item_go.GetItem_bw()._ItemID == item._ItemID)
            {
                src_item_go.SetItem_bw(null);
            }
        }

        int real_dest_slot = GetValidPackageSlot_bw(item._SlotID);
        if (real_dest_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            ItemPlus_bw dest_item_go = list[real_dest_slot % _MaxPageNum];
            dest_item_go.SetItem_bw(item);
        }
    }

    private void OnChangeItemQuantity_bw(ClientItem item, int change_quantity)
    {
        int real_slot = GetValidPackageSlot_bw(item._SlotID);

        if (real_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            ItemInfoEx_bw[] list = GetItemPlusGO_bw();
            list[real_slot % _MaxPageNum].SetItemCountNum_bw();
        }
    }

    private void RefreshItem_bw()
    {
        ItemPlus_bw[] list = GetItemPlusGO_bw();
        for (int i = 0; i < list.Length; i++)
        {
            list[i].Clear_bw();
        }

        ClientContainerObj_bw client_container = Game.StockTake.GetPlayerBag_bw();
        int start_slot = GetStartSlot_bw();
        int end_slot = GetEndSlot_bw();
        // Capped at capacity - 1 so slots beyond the bag's size are never read; those cells keep
        // the cleared state from the loop above.
        int tar_slot = System.Math.Min(end_slot, client_container.GetCapacity_bw() - 1);
        for (int i = start_slot; i <= tar_slot; i++)
        {
            list[i % _MaxPageNum].SetItem_bw(client_container.GetItemBySlotID_bw(i));
        }
    }

    private void DeleteItemDelegate(ClientItem item, int slot)
    {
        int real_slot = GetValidPackageSlot_bw(slot);

        if (real_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            ItemPlus_bw[] list = GetItemPlusGO_bw();
            list[real_slot % _MaxPageNum].SetItem_bw(null);
        }
    }

    private void CreateItemDelegate(ClientItem item)
    {
        int real_slot = GetValidPackageSlot_bw(item._SlotID);
        if (real_slot != ClientContainerObj_bw.INVAILD_SLOT)
        {
            ItemPlus_bw[] list = GetItemPlusGO_bw();
            list[real_slot % _MaxPageNum].SetItem_bw(item);
        }
    }

    private void OnCreateBox_bw()
    {
        _ItemNameStr = string.Empty;
        // Each entry is added as ", name*count", so the text starts with ", ". The length test
        // runs before appending, so the text can pass 35 characters by one entry, and every later
        // item is then left out.
        foreach (socket_struct.StructItemCount item in Game.Instance.itemCounts)
        {
            ExlRow_bw item_data = ExlDataMgr.Item.GetRowByIndex(item.item_id);
            string str_item_name = item_data.GetRowField(ExlField_Item.ItemName).ToString();
            if (_ItemNameStr.Length <= 35)
            {
                _ItemNameStr += ", " + str_item_name + "*" + item.count;
            }
        }

        string strTitle = ExlDataMgr.GetText(9142);

        // Text 9141 is used as a format string with the name list as {0}, and text 9142 as the
        // title; the box is parented under _AutoMsgBoxParent.
        new AutoMessageBox().Show(string.Format(ExlDataMgr.GetText(9141), _ItemNameStr), strTitle, _AutoMsgBoxParent, this.gameObject);
    }

    private void OnDisable()
    {
        Game.Instance.ItemCountEvt -= OnCreateBox_bw;
        Game.Instance.ProcessEnterEvt -= OnLoadItem_bw;
        Game.Instance.CreateItemEvt -= CreateItemDelegate;
        Game.Instance.DeleteItemEvt -= DeleteItemDelegate;
        Game.Instance.ChangePackageSizeEvt -= OnChangeSize_bw;
        Game.Instance.ChangeItemQualityEvt -= OnChangeItemQuantity_bw;
        Game.Instance.SetItemSlotEvt -= OnSetItem_bw;
    }

    void OnEnable()
    {
        OnLoadItem_bw();
        Game.Instance.ItemCountEvt += OnCreateBox_bw;
        Game.Instance.ProcessEnterEvt += OnLoadItem_bw;
        Game.Instance.CreateItemEvt += CreateItemDelegate;
        Game.Instance.DeleteItemEvt += DeleteItemDelegate;
        Game.Instance.ChangePackageSizeEvt += OnChangeSize_bw;
        Game.Instance.ChangeItemQualityEvt += OnChangeItemQuantity_bw;
        Game.Instance.SetItemSlotEvt += OnSetItem_bw;
    }
}
