/*
 * Mirrors one equipment bag onto an owner's item cells, worn equipment and craft cells. Enable
 * does a full refresh and subscribes to four Game singleton events; Disable removes them, so calls
 * to the two should be paired. Slot changes, deletions and loads funnel into SetItemPart_bw. That
 * method refreshes one slot's item cell and worn data through RefreshSingleEquip_bw and its craft
 * cell through RefreshSingleCraft_bw, while any change to a fragment item refreshes every craft
 * cell. An equipped fashion item overrides what is worn: it can substitute a fashion weapon and
 * keeps body equipment from being applied.
 */
using UnityEngine;
/// <summary>
/// 穿着不同的衣服，非WearEquip那样单独绑定装备到角色
/// </summary>
public class EquipPartMgr_bw
{
    private AudioClip _SoundOn;

    private AudioClip _SoundOff;

    private IEquipDataOwner_bw _EquipOwner;

    /// <summary>
    /// Compared with StockTakeRule_bw.GetContainerBySlotId_bw results to decide whether a slot
    /// belongs to this bag.
    /// </summary>
    private int _EquipBagID;

    public EquipPartMgr_bw(IEquipDataOwner_bw owner, int equipBag)
    {
        _EquipOwner = owner;
        _EquipBagID = equipBag;
    }

    private void RefreshSingleCraft_bw(int slotID, ClientItem equip)
    {
        // The fashion slot's craft cell is always hidden; other slot ids outside the craft array
        // change nothing.
        EquipDeCraftCellMgr_bw[] crafts = _EquipOwner.GetCraftDatas_bw();
        if (slotID == ExlField_GameEquipSlot.FASHION)
        {
            crafts[slotID].gameObject.SetActiveRecursively (false);
            return;
        }
        if (slotID >= 0 && slotID < crafts.Length)
        {
            //如果原始装备存在
            if (equip != null)
            {
                //查找改装备的图纸，如果没有找到图纸，不显示改装备
                ClientItem blueprint = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(equip.GetItemID_bw());
                if (blueprint != null)
                {
                    crafts[slotID].gameObject.SetActiveRecursively(true);
                    crafts[slotID].SetData_bw(blueprint, _EquipBagID, equip);
                }
                else
                {
                    crafts[slotID].gameObject.SetActiveRecursively(false);
                }
            }//如果原始装备不存在，直接不显示
            else
            {
                crafts[slotID].gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// StockTakeProxy被init的时候，会调用这个
    /// </summary>
    private void OnLoadeItem_bw()
    {
        RefreshAllEquip_bw();
        RefreshAllCraft_bw();
    }

    private void CreateItemDelegate(ClientItem item)
    {
        OnDoItemCraft_bw(item);
    }

    //道具从背包中删除
    private void DeleteItemDelegate(ClientItem item, int slot)
    {
        // Items without Const data skip the part clearing but still go through the fragment check.
        if (item.Const != null)
        {
            int bag = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
            if (bag == _EquipBagID)
            {
                // The item's part type doubles as the slot index, so clearing that part empties
                // the matching item and craft cells.
                this.SetItemPart_bw(null, (int)item.Const.GetExlRowField(ExlField_GameEquip.PartType));
            }
        }

        OnDoItemCraft_bw(item);
    }

    private void RefreshAllCraft_bw()
    {
        ClientContainerObj_bw player = Game.StockTake.GetPlayerBag_bw(_EquipBagID);

        // Walks every slot up to the bag's capacity, passing null for empty slots so their craft
        // cells are hidden.
        for (int i = 0; i < player.GetCapacity_bw(); i ++)
        {
            RefreshSingleCraft_bw(i, player.GetItemBySlotID_bw(i));
        }
    }

    /// <summary>
    /// 背包中被增加物品的时候
    /// </summary>
    /// <param name="item">物品</param>
    /// <param name="src_slot">-1表示loding，原始slotid</param>
    private void OnSetItem_bw(ClientItem item, int src_slot)
    {
        if (item.Const != null)
        {
            // Part type from the item's table row; used as the slot index for both clearing and
            // setting.
            int				partID	= (int)item.Const.GetExlRowField(ExlField_GameEquip.PartType);

            //物品正在移动  从当前背包移走
            int bag = StockTakeRule_bw.GetContainerBySlotId_bw(src_slot);
            // A move inside this bag passes both checks: the part is first cleared with the off
            // sound, then set with the on sound.
            if (bag == _EquipBagID)
            {
                this.SetItemPart_bw(null, partID);
                NGUITools.PlaySound(_SoundOff);
            }

            //物品正在移动 状态：装备物品 移动到当前背包
            bag = StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID);
            if (bag == _EquipBagID)
            {
                this.SetItemPart_bw(item, partID);
                NGUITools.PlaySound(_SoundOn);
            }
        }

        OnDoItemCraft_bw(item);
    }

    //更新item
    private void RefreshSingleEquip_bw(int slotID, ClientItem equip)
    {
        ItemPlus_bw[] plus = _EquipOwner.GetItemCellData_bw();
        ClientContainerObj_bw equipBag = Game.StockTake.GetPlayerBag_bw(_EquipBagID);
        // Read from the bag on every call, so fashion state comes from the bag contents and not
        // from the equip argument.
        ClientItem fashionEquip = equipBag.GetItemBySlotID_bw( ExlField_GameEquipSlot.FASHION );
        if (slotID >= 0 && slotID < plus.Length)
        {
            if (equip != null && equip.Const != null)
            {
                plus[slotID].SetItemInfo_bw(equip);

                // 将时装对武器的影响生效
                ClientItem equipDate = equip;
                // With a fashion item whose GetFashionWeapon result is positive, a temporary
                // ClientItem built from that id is worn instead; zero or less keeps the real
                // weapon. Only the worn data changes; the item cell above still shows the real
                // weapon.
                if (slotID == ExlField_GameEquipSlot.WEAPON)
                {
                    if (fashionEquip != null)
                    {
                        int fashionWeaponID = ExlField_Fashion.GetFashionWeapon(fashionEquip.GetItemID_bw());
                        if (fashionWeaponID > 0)
                        {
                            ClientItem fashionWeaponEquip = new ClientItem();
                            fashionWeaponEquip.Init(fashionWeaponID, 0, 0, string.Empty, true);
                            if (fashionWeaponEquip != null)
                            {
                                equipDate = fashionWeaponEquip;
                            }
                        }
                    }
                }

                // 布甲的影响
                if (slotID == ExlField_GameEquipSlot.BODY)
                {
                    if (fashionEquip == null)
                    {
                        _EquipOwner.SetEquipData_bw(equipDate);
                    }
                }
                else
                {
                    // 将装备穿在身上（不是暂时装上去，而是真正装上去 这步很重要）
                    _EquipOwner.SetEquipData_bw(equipDate);
                }
                
            }
            else
            {
                plus[slotID].SetItemInfo_bw(null);

                // 将装备卸下身上
                if (fashionEquip == null)
                {
                    // With a fashion item present, the owner's data for the emptied slot is kept.
                    _EquipOwner.ClearEquipData_bw(slotID);
                }

                // Emptying the fashion slot reruns the body slot so the body equipment in the bag
                // can be worn again, still subject to the fashion check above.
                if (slotID == ExlField_GameEquipSlot.FASHION)
                {
                    RefreshSingleEquip_bw(ExlField_GameEquipSlot.BODY, equipBag.GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY));
                }
            }
        }
    }

    public void RefreshAllEquip_bw()
    {
        ClientContainerObj_bw player = Game.StockTake.GetPlayerBag_bw(_EquipBagID);
        // Each slot id is also the item cell index; slots beyond the owner's cell array are
        // skipped inside RefreshSingleEquip_bw.
        for (int i = 0; i <  player.GetCapacity_bw(); i++)
        {
            RefreshSingleEquip_bw(i, player.GetItemBySlotID_bw(i));
        }   
    }

    private void SetItemPart_bw(ClientItem equip, int part)
    {
        // Equip first, then craft; a null equip clears the item cell and hides the craft cell.
        RefreshSingleEquip_bw(part, equip);
        RefreshSingleCraft_bw(part, equip);
    }

    public void SetSoundEffect_bw(AudioClip on, AudioClip off)
    {
        // Played by OnSetItem_bw when an item leaves (off) or enters (on) this bag.
        _SoundOn = on;
        _SoundOff = off;
    }

    /// <summary>
    /// 背包中一个道具发生变化
    /// </summary>
    private void OnDoItemCraft_bw(ClientItem item)
    {
        //当背包中道具发生变化的时候，如果该道具真服装碎片（type == 40）将重新计算所有的合成状态
        if (item.GetItemFunc_bw() == 40)
            RefreshAllCraft_bw();
    }
    public void Disable()
    {
        Singleton<Game>.Instance.ProcessEnterEvt -= OnLoadeItem_bw;
        Singleton<Game>.Instance.SetItemSlotEvt -= OnSetItem_bw;
        Singleton<Game>.Instance.DeleteItemEvt -= DeleteItemDelegate;
        Singleton<Game>.Instance.CreateItemEvt -= CreateItemDelegate;
    }

    public void Enable()
    {
        // Refreshes at once so the cells are correct before any event arrives.
        OnLoadeItem_bw();

        Singleton<Game>.Instance.ProcessEnterEvt += OnLoadeItem_bw;
        Singleton<Game>.Instance.SetItemSlotEvt += OnSetItem_bw;
        Singleton<Game>.Instance.DeleteItemEvt += DeleteItemDelegate;
        Singleton<Game>.Instance.CreateItemEvt += CreateItemDelegate;
    }
}
