/*
 * Drives the equipment crafting window: it builds one widget for the blueprint item and one per
 * material slot, keeps them current while bag contents change, and sends the craft request. The
 * open event lands in InitUIData_bw, which records the slot, bag and record ids and rebuilds only
 * when slot or bag differ from the last open. Every bag event funnels into DoChangeItem_bw, which
 * refreshes only for relevant items. Crafting checks free bag space, then materials, sends a
 * use-item message, clears state and closes the window. Event handlers are attached only while the
 * object is enabled.
 */
using UnityEngine;
using System.Collections;
using static ItemApplication;

/// <summary>
/// 装备打造管理类
/// </summary>
public class CraftEquipMgr_bw : MonoBehaviour
{
    public int _makeType;
    public GameObject _MatPrefab;

    #region 临时数据
    /// <summary>
    /// 图纸记录id(状态未定)
    /// </summary>
    private long _RecordId;
    /// <summary>
    /// 背包ItemID
    /// </summary>
    private int _BagId;
    /// <summary>
    /// 栏位Slot
    /// </summary>
    private int _SlotId;
    #endregion

    /// <summary>
    /// 装备打造后装备
    /// </summary>
    public ItemInfoEx_bw _ItemInfo;
    public UILabel _ItemName;
    public UILabel _ItemAttr;
    public Transform _Grid;
    public GameObject _CraftBtn;


    public UILabel _TitleLabel;
    public UILabel _BtnText;

    public GuideGlobalMgr_bw _GuideMgr;

    public AudioClip _SuccessAudioClip;
    /// <summary>
    /// 材料列表（创建时会加1）
    /// </summary>
    private ArrayList _MatInfoList = new ArrayList();

    private BlueprintOperate_bw.BlueprintInfo_bw _CraftDetail = new BlueprintOperate_bw.BlueprintInfo_bw();

    /// <summary>
    /// 功能:关闭
    /// </summary>
    void CloseSelf()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// 监听到背包物品改变的时候
    /// 判断改变的是不是这两件物品
    /// </summary>
    /// <param name="item"></param>
    private bool DoChangeItem_bw(ClientItem item)
    {
        // Nothing is refreshed until the blueprint data is usable.
        if (_CraftDetail.CheckUseable_bw())
        {
            int item_id = item.GetItemID_bw();
            bool tag = false;//是否需要刷新
            // The item matters if it is the blueprint item itself, any material, or the equipment
            // that crafting produces.
            if (_CraftDetail._ItemInfo.GetItemID_bw() != item_id)
            {
                //检验是不是材料
                for (int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
                {
                    if (_CraftDetail._MaterialList[i] != null && _CraftDetail._MaterialList[i].GetItemID_bw() == item_id)
                    {
                        tag = true;
                    }
                }
                if (!tag)
                {
                    tag = (_CraftDetail._CreatedEquip.GetItemID_bw() == item_id);
                }
            }
            else
            {
                tag = true;
            }

            if (tag)
            {
                RefreshUIData_bw();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 删除物品
    /// </summary>
    private void DeleteItemDelegate(ClientItem item, int slot)
    {
        DoChangeItem_bw(item);
    }

    /// <summary>
    /// 创建物品
    /// </summary>
    private void CreateItemDelegate(ClientItem item)
    {
        DoChangeItem_bw(item);
    }

    /// <summary>
    /// 设置物品
    /// </summary>
    private void OnSetItem_bw(ClientItem item, int src_slot)
    {
        DoChangeItem_bw(item);
    }

    /// <summary>
    /// 改变物品信息
    /// </summary>
    private void ChangeItemDataDelegate(ClientItem item)
    {
        DoChangeItem_bw(item);
    }

    /// <summary>
    /// 改变物品信息
    /// </summary>
    private void ChangeItemQualityDelegate(ClientItem item, int change_quantity)
    {
        DoChangeItem_bw(item);
    }
    /// <summary>
    /// 第一次
    /// </summary>
    private bool CreateUIData_bw()
    {
        // Loads the blueprint data from the chosen bag first. When the item's quality value there
        // is zero, the data is reloaded from other bags.
        _CraftDetail.InitData_bw(_SlotId, _BagId);
        //零件
        if (_CraftDetail._ItemInfo != null)
        {
            if (_CraftDetail._ItemInfo._QualityValue == 0)
            {
                // Items with function 21 scan bags 16 to 22 and stop at the first bag with a
                // non-zero quality. Other items retry the single bag that ChangeBag_bw picks.
                if (_CraftDetail._ItemInfo.GetItemFunc_bw() == 21)
                {
                    for (int i = 16; i < 23; ++i)
                    {
                        _CraftDetail.InitData_bw(_SlotId, i);
                        if (_CraftDetail._ItemInfo._QualityValue != 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    _CraftDetail.InitData_bw(_SlotId, ChangeBag_bw());
                }
            }
        }
        
        // Widgets are only built when the data is usable; otherwise the previous widgets stay as
        // they are.
        if (_CraftDetail.CheckUseable_bw())
        {
            RefreshCraftEquip_bw();
            InitCraftMaterialList_bw();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 刷新界面数据
    /// </summary>
    private void RefreshUIData_bw()
    {
        // Uses the same bag fallback as CreateUIData_bw, but through RefreshItemInfo_bw, and
        // updates the existing widgets in place instead of rebuilding them.
        _CraftDetail.RefreshItemInfo_bw(_BagId);

        if (_CraftDetail._ItemInfo._QualityValue == 0)
        {
            if (_CraftDetail._ItemInfo.GetItemFunc_bw() == 21)
            {
                for (int i = 16; i < 23; ++i)
                {
                    _CraftDetail.RefreshItemInfo_bw(i);
                    if (_CraftDetail._ItemInfo._QualityValue != 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                _CraftDetail.RefreshItemInfo_bw(ChangeBag_bw());
            }
        }

        if (_CraftDetail.CheckUseable_bw())
        {
            RefreshCraftEquip_bw();
            RefreshMaterailList_bw();
        }
    }

    /// <summary>
    /// 更换附加道具
    /// </summary>
    /// <returns></returns>
    private int ChangeBag_bw()
    {
        // Swaps between bag 8 and bag 0: 8 gives 0, 0 gives 8, and any other bag gives 0.
        if (_BagId == 8)
        {
            return 0;
        }
        else if (_BagId == 0)
        {
            return 8;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 刷新装载的道具
    ///
    /// </summary>
    private void RefreshMaterailList_bw()
    {
        CraftMaterialMgr_bw mgr = (CraftMaterialMgr_bw)_MatInfoList[0];
        // The blueprint widget shows its quality value against a maximum of 1, so its count turns
        // green at 1 or more.
        mgr.ResetItemInfoData_bw(_CraftDetail._ItemInfo, _CraftDetail._ItemInfo._QualityValue, 1);

        for (int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
        {
            ClientItemSeed item = _CraftDetail._MaterialList[i];
            if (item != null)
            {
                ((CraftMaterialMgr_bw)_MatInfoList[i + 1]).RefreshDataByfunc(item, _CraftDetail._MaterialNumList[i], _CraftDetail.GetMatCount(i), _CraftDetail._matExplains[i], _CraftDetail._madeFunc);
            }
        }
    }
    /// <summary>
    /// 设置一整套装备属性
    /// </summary>
    private void RefreshCraftEquip_bw()
    {
        _ItemInfo.SetItemInfo_bw(_CraftDetail._CreatedEquip);
        _ItemName.text = _CraftDetail._CreatedEquip.GetItemNameDoColored_bw();
        _ItemAttr.text = _CraftDetail._CreatedEquip.GetItemDescStr_bw();
    }
    /// <summary>
    /// 设置材料列表
    /// </summary>
    private void InitCraftMaterialList_bw()
    {
        ClearList_bw();
        //初始化材料
        int order = 1;
        if (_CraftDetail._ItemInfo != null)
        {
            _MatInfoList.Add(InitCraftMaterial_bw(0, _CraftDetail._ItemInfo, _CraftDetail._ItemInfo._QualityValue, 1, string.Empty));
        }
        for (int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
        {
            ClientItemSeed item = _CraftDetail._MaterialList[i];
            if (item != null)
            {
                var mgr = InitCraftMaterial_bw(order, item, _CraftDetail._MaterialNumList[i], _CraftDetail.GetMatCount(i), _CraftDetail._matExplains[i], _CraftDetail._madeFunc);
                _MatInfoList.Add(mgr);
                order++;
            }
            else
            {
                _MatInfoList.Add(null);
            }
        }

        // Reposition lays the newly added children out in the grid.
        _Grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 创建物品展示
    /// </summary>
    /// <returns></returns>
    private CraftMaterialMgr_bw InitCraftMaterial_bw(int order, ClientItemSeed item, int currentCount, int maxCount, string attr, int func = 40)
    {
        // Each call instantiates a new prefab child under the grid; ClearList_bw removes them
        // again.
        var go = NGUITools.AddChild(_Grid.gameObject, _MatPrefab);
        go.name = "mat_" + order;
        var mgr = go.GetComponentInChildren<CraftMaterialMgr_bw>();
        mgr.OnSetItemInfoData_bw(_Grid, item, currentCount, maxCount, attr, func);
        return mgr;
    }

    void InitUIData_bw(object parms)
    {
        OpenEquipCraftData op = parms as OpenEquipCraftData;
        if (op != null)
        {
            // The window rebuilds only when the blueprint item ID or the bag differ from the last
            // open. Reopening the same pair keeps the current widgets, unless DoCraft_bw has reset
            // _SlotId to 0.
            var isChanged = _SlotId != op.craftItem.GetItemID_bw() || _BagId != op.choose_equip_bag;//判定是否切换状态
            _SlotId = op.craftItem.GetItemID_bw();
            _BagId = op.choose_equip_bag;
            _RecordId = op.craftItem._ItemID;
            if (isChanged)
            {
                CreateUIData_bw();
            }
        }
    }

    /// <summary>
    ///点击按钮:关闭、制作
    /// </summary>
    void OnClickCraft_bw()
    {
        //在制作装备判断包裹中的空格是不是大于0
        ClientContainerObj_bw container = Game.StockTake.GetPlayerBag_bw(0);
        // Only bag 0 is checked. Zero free slots stops the craft before the materials are checked.
        int count = container.GetEmptySlotNum_bw();

        if (count == 0)
        {
            //提醒玩家背包已满
            Game.ShowSystemText(GCGameText_bw.GC_Text_2105);
            return;
        }

        //判断材料是否足够
        if (_CraftDetail.CheckCanMake_bw())
        {
            DoCraft_bw();
        }
        else
        {
            //提示 材料不足无法 打制
            Game.ShowSystemText(GCGameText_bw.GC_Text_1104);
        }
    }
    /// <summary>
    /// 做一次打造动作
    /// </summary>
    void DoCraft_bw()
    {
        if (_CraftDetail._ItemInfo != null)
        {
            ClientItem item = _CraftDetail._ItemInfo as ClientItem;
            // The request carries the record id and the blueprint item's own _ItemID, or 0 when no
            // blueprint item is loaded.
            GameSendMsg.UseItem_bw(_RecordId, item._ItemID, 0);
        }
        else
        {
            GameSendMsg.UseItem_bw(_RecordId, 0, 0);
        }
        //关闭界面
        ClearList_bw();
        _CraftDetail.ClearAll_bw();
        // Zeroing _SlotId forces the next open to rebuild, even for the same blueprint and bag.
        _SlotId = 0;
        CloseSelf();
    }

    private void ClearList_bw()
    {
        // Children are destroyed immediately rather than at frame end, so a rebuild and Reposition
        // that follow straight after only see the new widgets.
        NGUITools.RemoveChildImmediate(_Grid);
        _MatInfoList.Clear();
    }

    void OnDisable()
    {
        // These removals mirror the subscriptions in OnEnable, so a disabled window stops reacting
        // to bag and open events.
        Singleton<Game>.Instance.ChangeItemDataEvt -= ChangeItemDataDelegate;
        Singleton<Game>.Instance.ChangeItemQualityEvt -= ChangeItemQualityDelegate;
        Singleton<Game>.Instance.SetItemSlotEvt -= OnSetItem_bw;
        Singleton<Game>.Instance.CreateItemEvt -= CreateItemDelegate;
        Singleton<Game>.Instance.DeleteItemEvt -= DeleteItemDelegate;
        Singleton<Game>.Instance.OpenEquipCraftUIEvt -= InitUIData_bw;
    }
    void OnEnable()
    {
        Singleton<Game>.Instance.ChangeItemDataEvt += ChangeItemDataDelegate;
        Singleton<Game>.Instance.ChangeItemQualityEvt += ChangeItemQualityDelegate;
        Singleton<Game>.Instance.SetItemSlotEvt += OnSetItem_bw;
        Singleton<Game>.Instance.CreateItemEvt += CreateItemDelegate;
        Singleton<Game>.Instance.DeleteItemEvt += DeleteItemDelegate;
        Singleton<Game>.Instance.OpenEquipCraftUIEvt += InitUIData_bw;
        if (_TitleLabel != null)
        {
            // The title and the button both read text 9206.
            _TitleLabel.text = ExlDataMgr.GetText(9206);
        }
        if (_BtnText != null)
        {
            _BtnText.text = ExlDataMgr.GetText(9206);
        }
    }
}
