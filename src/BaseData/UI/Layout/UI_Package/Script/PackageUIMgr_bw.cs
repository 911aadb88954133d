/*
 * Keeps the main bag's used/max slot counter current. Every handler ends in RefreshNum_bw(), which
 * asks Game.StockTake for both counts and passes them to the child PackageCountNum_bw. Item events
 * are filtered first, so only those that touch container PackageUIEnum cause a refresh. OnEnable
 * refreshes once before subscribing, and OnDisable unsubscribes.
 */
using UnityEngine;

public class PackageUIMgr_bw : MonoBehaviour
{
    public static readonly int PackageUIEnum = 0;

    /// <summary>
    /// 刷新当前格子数量
    /// </summary>
    private void RefreshNum_bw(ClientItem item)
    {
        int container = StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID);
        if (container == PackageUIEnum)
        {
            RefreshNum_bw();
        }
    }

    private void OnChangeSize_bw()
    {
        RefreshNum_bw();
    }

    private void OnLoadItem_bw()
    {
        RefreshNum_bw();
    }

    private void OnSetItem_bw(ClientItem item, int src_slot)
    {
        // A move counts if either end is in the package, so items moved in and items moved out
        // both update the counter.
        int container_left = StockTakeRule_bw.GetContainerBySlotId_bw(src_slot);
        int container_right = StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID);
        if (container_left == PackageUIEnum
            || container_right == PackageUIEnum)
        {
            RefreshNum_bw();
        }
    }

    private void DeleteItemDelegate(ClientItem item, int slot)
    {
        int container = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
        if (container == PackageUIEnum)
        {
            RefreshNum_bw();
        }
    }

    private void CreateItemDelegate(ClientItem item)
    {
        RefreshNum_bw(item);
    }

    private void RefreshNum_bw()
    {
        int max_num = 0;
        int used_num = 0;
        Game.StockTake.GetPlayerBagUsedSlotNum_bw(out max_num, out used_num);
        // The counter component is looked up on each refresh rather than cached.
        this.gameObject.transform.GetComponentInChildren<PackageCountNum_bw>().SetCountNum_bw(max_num, used_num);
    }

    private void OnDisable()
    {
        Game.Instance.SetItemSlotEvt -= OnSetItem_bw;
        Game.Instance.ProcessEnterEvt -= OnLoadItem_bw;
        Game.Instance.CreateItemEvt -= CreateItemDelegate;
        Game.Instance.DeleteItemEvt -= DeleteItemDelegate;
        Game.Instance.ChangePackageSizeEvt -= OnChangeSize_bw;
    }

    void OnEnable()
    {
        OnLoadItem_bw();
        Game.Instance.SetItemSlotEvt += OnSetItem_bw;
        Game.Instance.ProcessEnterEvt += OnLoadItem_bw;
        Game.Instance.CreateItemEvt += CreateItemDelegate;
        Game.Instance.DeleteItemEvt += DeleteItemDelegate;
        Game.Instance.ChangePackageSizeEvt += OnChangeSize_bw;
    }
}
