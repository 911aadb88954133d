/*
 * Routes the actions a player picks for an item to one of three outcomes: a server message, a
 * confirmation box, or a local manager. It also holds the crafting-blueprint model that decides
 * whether an equipment or item recipe can be made. OnUseItem_bw maps an operate code to one
 * action. Most use-like codes go through CheckUseItem_bw, which checks the item's use conditions,
 * may open the crafting panel or the pet scene, and then sends the use message.
 * CheckFitItemOperateCode_bw decides which codes apply to an item at all. BlueprintInfo_bw must be
 * loaded with InitData_bw before CheckCanMake_bw or GetMatCount is called, because both read the
 * table row stored in _GDB.
 */
using System;
using System.Collections;
using UnityEngine;

public class ItemApplication
{
    /// <summary>
    /// Performs the action for one operate code on one item and returns whether it was handled.
    /// Sale and PowerSell only open a confirmation box and return true at once, so true there means
    /// the prompt was shown, not that the sale happened. FeedFairy, BuyContribution and Cancel do
    /// nothing here and report true, while Buy reports false.
    /// </summary>
    public static bool OnUseItem_bw(ClientItemSeed item_proto, int order)
    {
        // The as-cast yields null for seeds that are not ClientItem instances, which skips the
        // whole switch and ends in false.
        ClientItem item = item_proto as ClientItem;
        if (item != null)
        {
            switch ((Enum_Item_OperateCode)order)
            {
                case Enum_Item_OperateCode.Operate_Code_Desert:
                    // Discard sends the remove request directly; unlike DeleteItem_bw, it does not
                    // consult the item's Destroy field first.
                    return GameSendMsg.RemoveItem_bw(item._ItemID);
                case Enum_Item_OperateCode.Operate_Code_Sale:
                    // The box is parented under the scene object named Camera. The delegate
                    // captures item, so the sell request reads its item and slot IDs when the
                    // player confirms, not when the box opens.
                    GameObject goParent = GameObject.Find("Camera");
                    MessageBox msgBox = new MessageBox();
                    msgBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9666)),
                        goParent,
                        delegate()
                        {
                            GameSendMsg.ItemSell_bw(item._ItemID, item._SlotID);
                        },
                        null, -150);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_UnEquip:
                    // Unequip passes the container's INVAILD_SLOT constant instead of a concrete
                    // destination slot.
                    return GameSendMsg.TakeOffEquip_bw(item._ItemID, ClientContainerObj_bw.INVAILD_SLOT);
                case Enum_Item_OperateCode.Operate_Code_Equip:
                    {
                        int eq = item_proto.GetItemFunc_bw();
                        // Equip, Open, Use, PetEvolution and MatCompose all go through
                        // CheckUseItem_bw with showError true, so a failed level, career or field
                        // check is reported to the player.
                        return CheckUseItem_bw(item, false, true);
                    }
                case Enum_Item_OperateCode.Operate_Code_Open:
                    return CheckUseItem_bw(item, false, true);
                case Enum_Item_OperateCode.Operate_Code_Use:
                    return CheckUseItem_bw(item, false, true);
                case Enum_Item_OperateCode.Operate_Code_PowerSell:
                    GameObject goParent1 = GameObject.Find("Camera");
                    MessageBox msgBox1 = new MessageBox();
                    msgBox1.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9666)),
                        goParent1,
                        delegate()
                        {
                            // Power-sell identifies the item only by its slot in the alchemy bag,
                            // not by item ID.
                            GameSendMsg.AlchemyBagPowerSell_bw(item._SlotID);
                         },
                        null, -150);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_PowerEquip:
                    // Power equip and unload both target the alchemy group currently selected in
                    // AngelMgr. Unloading addresses the item by GodGold_Mutable.Pos rather than by
                    // its bag slot.
                    GameSendMsg.AlchemyPowerEquip_bw(Game.AngelMgr.GetAlchemyGroup(), item._SlotID);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_PowerUnload:
                    GameSendMsg.AlchemyPowerEquipOff_bw(Game.AngelMgr.GetAlchemyGroup(), item.GodGold_Mutable.Pos);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_FeedFairy:
                    return true;
                case Enum_Item_OperateCode.Operate_Code_JewelLayIn:
                    // Gem lay-in and gem compose hand the item to JewelMgr locally instead of
                    // sending a message from here.
                    Game.JewelMgr.GemLayIn(item);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_JewelCompose:
                    Game.JewelMgr.FoundGem(item);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_JewelUnload:
                    // Unloading a gem ignores the clicked item and uses the equipment ID and
                    // socket index that JewelMgr holds as current, so those must already be set.
                    GameSendMsg.GameGemUnEmbed_bw(Game.JewelMgr.CurEqipItemID, Game.JewelMgr.LayinIndex);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_EquipLayIn:
                    // The JewelMgr slit step runs before the select-equip monitor is notified.
                    Game.JewelMgr.GemSlit(item);
                    Game.MonitorSelectJewelEquip_bw(item);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_RuneLayIn:
                    // Rune embed targets the equipment RuneMgr holds as current, together with the
                    // clicked rune's item ID.
                    GameSendMsg.GlyphsEmbed_bw(Game.RuneMgr.CurEqipID, item._ItemID, -1);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_RuneUnload:
                    // Only the first entry of _RuneSlotList is unloaded. An empty list sends
                    // nothing but still returns true.
                    if (item._RuneSlotList.Count > 0)
                    {
                        GameSendMsg.GlyphsUnEmbed_bw(Game.RuneMgr.CurEqipID, item._RuneSlotList[0].hole, -1);
                    }
                    return true;
                case Enum_Item_OperateCode.Operate_Code_RuneXilianEquip:
                    // The equip and bag refine paths differ only in the Enum_XiLian_Type passed to
                    // the monitor.
                    Game.MonitorXiLianRune_bw(item, Enum_XiLian_Type.Enum_XiLian_Equip);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_RuneXilianPackage:
                    Game.MonitorXiLianRune_bw(item, Enum_XiLian_Type.Enum_XiLian_Bag);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_RuneHeritage:
                    Game.MonitorHeritageRune_bw(item);
                    return true;
                case Enum_Item_OperateCode.Operate_Code_Buy:
                    return false;
                case Enum_Item_OperateCode.Operate_Code_BuyContribution:
                    return true;
                case Enum_Item_OperateCode.Operate_Code_Cancel:
                    return true;
                case Enum_Item_OperateCode.Operate_Code_AllOpen:
                    // AllOpen is the only path that passes z = 1 to CheckUseItem_bw, which
                    // forwards it to UseItem_bw; every other path sends 0.
                    return CheckUseItem_bw(item, false, true, 1);
                case Enum_Item_OperateCode.Operate_Code_PetEvolution:
                    return CheckUseItem_bw(item, false, true);
                case Enum_Item_OperateCode.Operate_Code_MatCompose:
                    return CheckUseItem_bw(item, false, true);
            }
        }

        // Reached for seeds that are not ClientItem and for codes with no case above.
        return false;
    }
    /// <summary>
    /// Refuses deletion when the Destroy field of the item's table row is nonzero, showing system
    /// text 105 and returning false. Otherwise it returns whatever the remove request returns.
    /// </summary>
    public static bool DeleteItem_bw(ClientItem item)
    {
        if ((int)item.GetExlRowField(ExlField_Item.Destroy) != 0)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_105);
            return false;
        }
        return GameSendMsg.RemoveItem_bw(item._ItemID);
    }
    /// <summary>
    /// Tells whether an operate code applies to an item. Discard depends on
    /// CheckItemCanBeDeleted_bw, Sale and PowerSell depend on CheckItemCanBeSold_bw, and every
    /// other code is accepted.
    /// </summary>
    public static bool CheckFitItemOperateCode_bw(ClientItem item, int code)
    {
        switch ((Enum_Item_OperateCode)code)
        {
            case Enum_Item_OperateCode.Operate_Code_Desert:
                return item.CheckItemCanBeDeleted_bw();
            case Enum_Item_OperateCode.Operate_Code_Sale:
                return item.CheckItemCanBeSold_bw() || (item.CheckItemCanBeSold_bw() && item.GetItemFunc_bw() == 200);
            case Enum_Item_OperateCode.Operate_Code_PowerSell:
                return item.CheckItemCanBeSold_bw();
        }
        return true;
    }
    /// <summary>
    /// Returns true when a use request was sent or the crafting panel was opened, and false when
    /// the item fails CheckItemCanBeUsed_bw. z is forwarded unchanged to UseItem_bw.
    /// </summary>
    public static bool CheckUseItem_bw(ClientItem item, bool tips, bool showError, int z = 0)
    {
        // CheckItemCanBeUsed_bw alone decides the result. The three checks below only choose which
        // messages to show, and each failing one shows its own text, so up to three messages can
        // appear together.
        if (!item.CheckItemCanBeUsed_bw())
        {
            if (showError)
            {
                if (!item.CheckRoleLv_bw())
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_1100);
                }
                if (!item.CheckRoleCareer_bw())
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_1103);
                }
                if (!item.CheckFieldEnable_bw())
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_1105);
                }
            }
            return false;
        }
        // The Class column of the item's row selects special handling; any class not matched below
        // goes straight to the use request.
        int classType = (int)item.GetExlRowField(ExlField_Item.Class);
        // targetID is only ever assigned -1, so every use request from here carries -1 as its
        // target.
        long targetID = -1;
        if (classType == 40 || classType == 41)
        {
            // Class 40 or 41 opens the equipment-make panel instead of sending a use request. Any
            // opened panel is removed first, then the prefab is opened, then the craft UI is told
            // which item to show. MainUIPanel must exist in the scene, because its UICommonCtrl is
            // used directly.
            GameObject ParentObj = GameObject.Find("MainUIPanel");
            UICommonCtrl UI = ParentObj.GetComponent<UICommonCtrl>();
            UI.RemoveOpenedPanel_bw(null);
            UI.OpenNewPanelPrefab_bw("PrefabN/UI/StrongUI/EquipMake_bw");
            Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, item));
            return true;
        }
        //点击双击宠物进化
        if (classType == 600 || classType == 601)
        {
            // For class 600 or 601, petState 0 only shows a text and petState 1 loads the
            // Petanimal scene asynchronously. In both cases, and for any other state, execution
            // continues and the use request below is still sent.
            if (Game.PetanimalMgr.petState == 0)
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9553);
            }
            else if (Game.PetanimalMgr.petState == 1)
            {
                Singleton<Game>.Instance.LoadSceneLevelAsync_bw("Petanimal", GameClientStatus_bw.E_CS_FeatureSystem);
            }
        }
        // Sent for every usable item that is not class 40 or 41, including the pet classes handled
        // above.
        GameSendMsg.UseItem_bw(item._ItemID, targetID, z);
        return true;
    }
    /// <summary>
    /// Two-argument form: same checks with showError false, so a failure shows no messages, and z
    /// defaults to 0.
    /// </summary>
    public static bool CheckUseItem_bw(ClientItem item, bool tips)
    {
        return CheckUseItem_bw(item, tips, false);
    }

    /// <summary>
    /// Groups blueprint helpers: a lookup for the usable blueprint item that makes a given
    /// equipment, and BlueprintInfo_bw, the model for one recipe.
    /// </summary>
    public class BlueprintOperate_bw
    {

        /// <summary>
        /// Looks up the equip-make row for equip_index, then takes the player's items whose ID is
        /// that row's ID. It returns the first one only if it is usable, and later matches are not
        /// tried. It returns null when there is no row, no matching item, or the first match cannot
        /// be used.
        /// </summary>
        public static ClientItem GetEquipBlueprint_bw(int equip_index)
        {
            ExlRow_bw record = null;
            if (ExlDataMgr.EquipDeCraftFinder.GetEquipMakeData_bw(equip_index, out record))
            {
                int bluePrintID = (int)record.GetRowField(ExlField_EquipMake.ID);
                // The ID column of the make row is used as the item ID to search for, so the
                // blueprint item and its recipe row share one ID.
                ArrayList arry = Game.StockTake.LocateItemData_bw(bluePrintID);
                if (arry != null && arry.Count > 0)
                {
                    ClientItem bluePtr = (ClientItem)arry[0];
                    if (bluePtr.CheckItemCanBeUsed_bw())
                    {
                        return bluePtr;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Holds one recipe's table row, the material slots with the player's held counts, the
        /// pre-craft equipment and the preview of the made result. _madeFunc picks the table
        /// layout: 41 reads item-make columns, and any other value reads equip-make columns.
        /// </summary>
        public class BlueprintInfo_bw
        {
            /// <summary>
            /// _GDB is assigned only after InitData_bw fully succeeds, so it serves as the ready
            /// flag checked by CheckUseable_bw; GetMatCount reads it without a null check.
            /// </summary>
            public GameDataBase_bw _GDB = null;
            public ClientItemInfo _ItemInfo = null;
            public ClientItemInfo _CreatedEquip = null;
            /// <summary>
            /// The recipe ID given to InitData_bw; it is both the blueprint item's ID and the key
            /// of the make-table row.
            /// </summary>
            public int _BlueprintID;

            /// <summary>
            /// Container searched for the pre-craft equipment. ClearAll_bw resets it to the bag
            /// style, and the equip-make refresh sets it from its bag argument.
            /// </summary>
            public int _ContainerID;

            /// <summary>
            /// The three arrays are parallel, one entry per material slot from 0 to MAX_ITEM_COUNT
            /// - 1. A null entry in _MaterialList marks a slot the recipe does not use.
            /// _matExplains is filled only by the item-make refresh.
            /// </summary>
            public string[] _matExplains = new string[(int)ExlField_EquipMakeConst.MAX_ITEM_COUNT];

            /// <summary>
            /// Number of each material the player held at the last refresh; CheckCanMake_bw
            /// compares it against GetMatCount.
            /// </summary>
            public int[] _MaterialNumList = new int[(int)ExlField_EquipMakeConst.MAX_ITEM_COUNT];

            public ClientItemSeed[] _MaterialList = new ClientItemSeed[(int)ExlField_EquipMakeConst.MAX_ITEM_COUNT];
            /// <summary>
            /// Starts at 40; InitData_bw replaces it with the blueprint item's function value.
            /// </summary>
            public int _madeFunc = 40;

            public BlueprintInfo_bw() { }
            /// <summary>
            /// Returns false if the object is not loaded, if the pre-craft item's quality is below
            /// 1, or if any used slot holds fewer than its required count. For example, holding 2
            /// against a required 3 fails. The counts come from the last refresh, so call
            /// RefreshItemInfo_bw first to reflect current stock.
            /// </summary>
            public bool CheckCanMake_bw()
            {
                if (!CheckUseable_bw()) { return false; }
                {
                    if (_ItemInfo != null && _ItemInfo._QualityValue < 1) { return false; }
                    for (int i = 0; i < (int)ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
                    {
                        // Slots with a null seed are skipped, so GetMatCount is only read for
                        // slots the recipe lists.
                        ClientItemSeed macIS = _MaterialList[i];
                        if (macIS != null
                            && _MaterialNumList[i] < GetMatCount(i))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            /// <summary>
            /// Re-reads held counts and rebuilds the previews from the stored row. It does nothing
            /// before InitData_bw has succeeded, and the refresh's own success result is discarded.
            /// </summary>
            public void RefreshItemInfo_bw(int bag)
            {
                if (_GDB != null)
                {
                    // 41 uses the item-make layout; every other _madeFunc is treated as
                    // equip-make, matching the fallback in GetMatCount.
                    if (_madeFunc == 41)
                    {
                        RefreshItemMakeInfo(_GDB, bag);
                    }
                    else
                    {
                        RefreshEquipMakeInfo_bw(_GDB, bag);
                    }
                }
            }
            public bool CheckUseable_bw()
            {
                return _GDB != null;
            }
            /// <summary>
            /// Item-make refresh. For each slot whose material ID is above zero, it stores the
            /// explain text and held count, and creates a material seed only if the slot has none
            /// yet. It then initialises _CreatedEquip from the ComposeItem column. It returns false
            /// at the first failed init, leaving the slots filled so far in place.
            /// </summary>
            public bool RefreshItemMakeInfo(GameDataBase_bw db, int bag)
            {

                for (int i = 0; i < (int)ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
                {
                    // A material ID of 0 or less leaves the slot as it was, so after ClearAll_bw
                    // its count stays 0 and its seed null.
                    int mat = (int)db.GetExlRowField(ExlField_ItemMake.Materials[i]);
                    if (mat > 0)
                    {
                        _matExplains[i] = (string)db.GetExlRowField(ExlField_ItemMake.matExplains[i]);
                        _MaterialNumList[i] = Game.StockTake.GetMaterialItemNum_bw((int)mat);
                        ClientItemSeed macIS = _MaterialList[i];
                        if (macIS == null)
                        {
                            macIS = new ClientItemSeed();
                            if (!macIS.InitData_bw(mat))
                            {
                                return false;
                            }
                            _MaterialList[i] = macIS;
                        }
                    }
                }
                // _CreatedEquip must already exist here; ClearAll_bw creates it, so this depends
                // on InitData_bw having run.
                if (!_CreatedEquip.InitData_bw((int)db.GetExlRowField(ExlField_ItemMake.ComposeItem)))
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Equip-make refresh. It finds the EquipBefore equipment in the given container, or
            /// builds a new info object when the player has none. It fills the material slots as
            /// the item-make path does, then builds _CreatedEquip as the EquipAfter item carrying
            /// the source's variable attributes with a lowered strengthen level. It returns false
            /// when EquipBefore is not positive or any init fails.
            /// </summary>
            bool RefreshEquipMakeInfo_bw(GameDataBase_bw db, int bag)
            {
                int equ_index = (int)db.GetExlRowField(ExlField_EquipMake.EquipBefore);
                if (equ_index > 0)
                {
                    _ContainerID = bag;
                    // Only the first matching item in the container is used as the source
                    // equipment.
                    ArrayList arry_preBody = Game.StockTake.LocateItemData_bw(_ContainerID, equ_index);
                    if (arry_preBody != null && arry_preBody.Count > 0)
                    {
                        _ItemInfo = (ClientItem)arry_preBody[0];
                    }
                    else
                    {
                        _ItemInfo = new ClientItemInfo();
                        // When the player does not hold the equipment, an info object is built
                        // from its table index so the recipe can still be shown.
                        if (!_ItemInfo.Init(equ_index, 0, 0, String.Empty, true))
                        {
                            return false;
                        }
                    }
                    // Mutable supplies the attributes carried into the result below, so without it
                    // no result can be built.
                    if (_ItemInfo.Mutable == null)
                    {
                        return false;
                    }
                    for (int i = 0; i < (int)ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
                    {
                        int mat = (int)db.GetExlRowField(ExlField_EquipMake.EquIndex[i]);
                        if (mat > 0)
                        {
                            _MaterialNumList[i] = Game.StockTake.GetMaterialItemNum_bw((int)mat);
                            ClientItemSeed macIS = _MaterialList[i];
                            if (macIS == null)
                            {
                                macIS = new ClientItemSeed();
                                if (!macIS.InitData_bw(mat))
                                {
                                    return false;
                                }
                                _MaterialList[i] = macIS;
                            }
                        }
                    }

                    EquipVariableAttr_bw mutable = _ItemInfo.Mutable.Copy();
                    // The result's strengthen level is the source's level minus EquipMakeDownStr,
                    // floored at 0. For example, source 5 with a reduction of 2 gives 3; source 1
                    // with a reduction of 2 gives 0 instead of -1.
                    mutable.SetStrLvInfo_bw(Math.Max(_ItemInfo.Mutable.StrLevel - GamePlayerConfig_bw.EquipMakeDownStr, 0));
                    // The result uses the EquipAfter row and the packed attribute string, so the
                    // preview shows the lowered strengthen level.
                    if (!_CreatedEquip.Init((int)db.GetExlRowField(ExlField_EquipMake.EquipAfter), 1, 0, mutable.PackDataStr_bw(), true))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Resets all state, then reads the blueprint item's function value to choose a table,
            /// loads the row and runs the matching refresh. It returns true, with _GDB set, only
            /// when the function is 40 or 41 and both the load and the refresh succeed. On any
            /// other outcome it returns false, leaving _GDB null but _BlueprintID and _madeFunc
            /// set.
            /// </summary>
            public bool InitData_bw(int craftID, int bag)
            {
                ClearAll_bw();
                _BlueprintID = craftID;
                ClientItem item = new ClientItem();
                item.InitData_bw(craftID);
                // The blueprint item's function value decides both which table the row is loaded
                // from and which refresh runs.
                int type = item.GetItemFunc_bw();
                _madeFunc = type;
                switch (_madeFunc)
                {
                    case 40:
                        {
                            GameDataBase_bw gameDB = new GameDataBase_bw();
                            if (gameDB.InitExlData(_BlueprintID, ExlDataMgr.EquipMake))
                            {
                                if (RefreshEquipMakeInfo_bw(gameDB, bag))
                                {
                                    _GDB = gameDB;
                                    return true;
                                }
                            }
                            break;
                        }
                    case 41:
                        {
                            GameDataBase_bw gameDB = new GameDataBase_bw();
                            if (gameDB.InitExlData(_BlueprintID, ExlDataMgr.ItemMake))
                            {
                                if (RefreshItemMakeInfo(gameDB, bag))
                                {
                                    _GDB = gameDB;
                                    return true;
                                }
                            }
                            break;
                        }
                }
                return false;
            }
            /// <summary>
            /// Resets to an unloaded state: _GDB null, so CheckUseable_bw is false; every material
            /// slot emptied; a new empty result info; and the bag as the default container.
            /// _madeFunc is not reset here.
            /// </summary>
            public void ClearAll_bw()
            {
                _BlueprintID = 0;
                _GDB = null;
                _ItemInfo = null;
                for (int i = 0; i < (int)ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
                {
                    _MaterialNumList[i] = 0;
                    _MaterialList[i] = null;
                }
                _CreatedEquip = new ClientItemInfo();
                _ContainerID = (int)Enum_Container_Style.Container_Style_Bag;
            }
            /// <summary>
            /// Required amount for one material slot, read from the column set that matches
            /// _madeFunc; any value other than 41 reads equip-make counts. Requires _GDB to be set,
            /// meaning InitData_bw succeeded.
            /// </summary>
            public int GetMatCount(int matIndex)
            {
                switch (_madeFunc)
                {
                    case 41:
                        return (int)_GDB.GetExlRowField(ExlField_ItemMake.MatCount[matIndex]);
                    case 40:
                        return (int)_GDB.GetExlRowField(ExlField_EquipMake.EquCount[matIndex]);
                }
                return (int)_GDB.GetExlRowField(ExlField_EquipMake.EquCount[matIndex]);
            }
        }
    }
}
