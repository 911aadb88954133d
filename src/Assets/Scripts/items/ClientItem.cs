/*
 * Extends the item info base with the item's ID, its encoded slot and a lock flag, and builds the
 * button block for its tooltip. BuildItemXMLBtn_bw picks one operation list from the
 * ItemOperateCodeStatement singleton, keyed by the item's function. The choice follows the
 * container that the slot maps to, or else the item's power, gem or rune state. A shop sale type
 * then overrides that choice, and each operation that ItemApplication accepts for this item
 * becomes one Btn element.
 */
using System;
using UnityEngine;

public class ClientItem : ClientItemInfo
{
    public bool _BeLocked;
    public long _ItemID;
    public int _SlotID;

    /// <summary>
    /// A new item belongs to no container until a stock-take assigns its slot.
    /// </summary>
    public ClientItem()
    {
        this._SlotID = ClientContainerObj_bw.INVAILD_SLOT;
    }

    public ClientItem Clone_bw()
    {
        ClientItem clientItem = new ClientItem();
        // Init takes the table data; the item ID, slot and rune slot list are not among its
        // arguments, so they are set afterwards and the clone reports the same position.
        clientItem.Init(this.GetItemID_bw(), this._QualityValue, this._RecoverTimeValue, this._DataStr, true);
        clientItem._ItemID = this._ItemID;
        clientItem._SlotID = this._SlotID;
        clientItem._RuneSlotList = this._RuneSlotList;
        return clientItem;
    }

    protected override string BuildItemToolTipsBase_bw()
    {
        string str = base.BuildItemToolTipsBase_bw();
        return str;
    }

    protected override string BuildItemXMLBtn_bw()
    {
        string empty = string.Empty;
        object[] objArray = (object[])null;
        // Container 0 uses the bag table. Containers 8 and 16 to 23, the ones ClientStockTake_bw
        // sizes to the equip slot maximum, use the equip or bottom lay-in table depending on
        // Mutable.LayInType. Container 4 uses the power bag table.
        int byIdBw = StockTakeRule_bw.GetContainerBySlotId_bw(this._SlotID);
        if (byIdBw == 0)
        {
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindBag(this.GetItemFunc_bw());
        }
        else if (byIdBw == 8 || byIdBw >= 16 && byIdBw <= 23)
        {
            if (Mutable.LayInType == Enum_Equipment_Pos.Enum_Equipment_Equip)
                objArray = Singleton<ItemOperateCodeStatement>.Instance.FindEquipInContainer_bw(this.GetItemFunc_bw());
            else if (Mutable.LayInType == Enum_Equipment_Pos.Enum_Equipment_BOTTOM)
                objArray = Singleton<ItemOperateCodeStatement>.Instance.FindEquipLayInBottom(this.GetItemFunc_bw());
        }
        else if (byIdBw == 4)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindPowerBag(this.GetItemFunc_bw());
        else if (this.GodGold_Mutable != null && this.GodGold_Mutable.IsEqip)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindPowerEquip(this.GetItemFunc_bw());
        else if (this.GemMutable != null && this.GemMutable.ToolTipType == Enum_Jewel_ToolTip.Enum_JewelTT_Package)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindGem(this.GetItemFunc_bw());
        else if (this.GemMutable != null && this.GemMutable.ToolTipType == Enum_Jewel_ToolTip.Enum_JewelTT_FormMat)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindGemMaterial(this.GetItemFunc_bw());
        else if (this.ConstRune != null && this.MutableRune.TooltipType == Enum_Rune_ToolTip.Enum_RuneTT_Package)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindRune(this.GetItemFunc_bw());
        else if (this.ConstRune != null && this.MutableRune.TooltipType == Enum_Rune_ToolTip.Enum_RuneTT_Equip)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindRuneEqip(this.GetItemFunc_bw());
        // These checks run after the chain above, so sale type 1 or 2 (shop) or 3 (gem trade)
        // replaces whatever list was chosen, and replaces it with null when the function has no
        // entry there.
        if (this._SellMallType == (byte)1 || this._SellMallType == (byte)2)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindShop(this.GetItemFunc_bw());
        if (this._SellMallType == (byte)3)
            objArray = Singleton<ItemOperateCodeStatement>.Instance.FindGemBusiness(this.GetItemFunc_bw());
        if (objArray != null)
        {
            string str = string.Empty;
            for (int index = 0; index < objArray.Length; ++index)
            {
                int int32 = Convert.ToInt32(objArray[index]);
                // Codes are boxed enum values converted to int. The label is text 200 + code, so
                // code 5 shows text 205, and id carries the raw code.
                if (ItemApplication.CheckFitItemOperateCode_bw(this, int32))
                    str += string.Format("<Btn str=\"{0}\" id=\"{1:d}\" />\n", (object)ExlDataMgr.GetText(200 + int32), (object)int32);
            }
            // Whenever a list was found the result is a Btns wrapper, even if no code passed and
            // it holds no buttons; with no list the method returns an empty string.
            empty = string.Format("<Btns>\n{0}</Btns>\n", (object)str);
        }
        return empty;
    }

    public override void ReleaseData_bw()
    {
        base.ReleaseData_bw();
        // Resetting the slot matches the constructor, so ClientStockTake_bw.AddNewItem_bw treats a
        // released item as unplaced.
        this._SlotID = ClientContainerObj_bw.INVAILD_SLOT;
        this._ItemID = 0L;
        this._BeLocked = false;
    }

    public void Init(socket_struct.StructItemInfo data, long itemID)
    {
        this.UnpackInfoMsg_bw(data);
        this._ItemID = itemID;
    }

    public int GetSlot_bw()
    {
        return this._SlotID;
    }
}
