/*
 * Maps an item function number to the operations its tooltip can offer, with one table per context
 * such as bag, equipped, power bag, gem, rune or trade. The constructor fills the tables once,
 * when the singleton is built. Each public Find method looks up one table and returns the stored
 * array, or null when that function has no entry there. ClientItem.BuildItemXMLBtn_bw chooses
 * which Find method to call and turns each returned code into a button, in array order.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemOperateCodeStatement : Singleton<ItemOperateCodeStatement>
{
    /// <summary>
    /// Each table maps function to an array of boxed Enum_Item_OperateCode values. A function may
    /// appear in several tables with different operations, as 507 does in the jewel, jewel material
    /// and gem trade tables.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_Package = new Dictionary<int, object[]>();

    /// <summary>
    /// Read through FindEquipInContainer_bw for containers 8 and 16 to 23 when Mutable.LayInType is
    /// Enum_Equipment_Equip.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_Equip = new Dictionary<int, object[]>();

    /// <summary>
    /// Filled through AddGodGoldFunc_bw and read by FindPowerBag for items in container 4.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_PowerBag = new Dictionary<int, object[]>();

    /// <summary>
    /// Read when the item's GodGold_Mutable reports IsEqip.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_PowerEquip = new Dictionary<int, object[]>();

    /// <summary>
    /// The jewel and jewel material tables are chosen by GemMutable.ToolTipType, package or form
    /// material respectively.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_Jewel = new Dictionary<int, object[]>();

    private Dictionary<int, object[]> _Func2OperateCode_JewelMat = new Dictionary<int, object[]>();

    /// <summary>
    /// Read for equipment containers when LayInType is Enum_Equipment_BOTTOM.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_EquipLayInBottom = new Dictionary<int, object[]>();

    private Dictionary<int, object[]> _Func2OperateCode_EquipLayInTop = new Dictionary<int, object[]>();

    /// <summary>
    /// The two rune tables are chosen by MutableRune.TooltipType, package or equip.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_Rune = new Dictionary<int, object[]>();

    private Dictionary<int, object[]> _Func2OperateCode_RuneEquip = new Dictionary<int, object[]>();

    /// <summary>
    /// Read for items whose _SellMallType is 1 or 2.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_Mall = new Dictionary<int, object[]>();

    /// <summary>
    /// Read for _SellMallType 3; ClientItem checks the trade tables after the context tables, so
    /// they take precedence.
    /// </summary>
    private Dictionary<int, object[]> _Func2OperateCode_JewelAffair = new Dictionary<int, object[]>();

    /// <summary>
    /// Registration order does not affect lookups, but the order within each array is the button
    /// order. Registering the same function twice in one table throws from Dictionary.Add, which
    /// would abort building the singleton.
    /// </summary>
    public ItemOperateCodeStatement()
    {
        // In the equipped table, functions 20 to 22 offer only Unequip; 20 and 21 are also the
        // functions ClientStockTake_bw.FindEquipInContainer_bw accepts from the bag.
        this.AddEquipFunc_bw(20, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_UnEquip
        });
        this.AddEquipFunc_bw(21, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_UnEquip
        });
        this.AddEquipFunc_bw(22, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_UnEquip
        });
        // Only 20 and 21 get a bottom lay-in entry, so function 22 in that mode yields no buttons.
        this.AddEquipLayInBottom_bw(20, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_EquipLayIn
        });
        this.AddEquipLayInBottom_bw(21, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_EquipLayIn
        });
        // Function 200 has two rune entries: in the package it offers RuneLayIn and Sale, and as
        // equipped it offers RuneHeritage, RuneXilianEquip and RuneUnload.
        this.AddRuneFunc_bw(200, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_RuneLayIn,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddRuneEquipFunc_bw(200, new object[3]
        {
      (object) Enum_Item_OperateCode.Operate_Code_RuneHeritage,
      (object) Enum_Item_OperateCode.Operate_Code_RuneXilianEquip,
      (object) Enum_Item_OperateCode.Operate_Code_RuneUnload
        });
        // Function 100 in the power bag can be equipped or sold; in the power equip table it
        // offers only PowerUnload.
        this.AddGodGoldFunc_bw(100, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_PowerEquip,
      (object) Enum_Item_OperateCode.Operate_Code_PowerSell
        });
        this.AddPowerEquipFunc_bw(100, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_PowerUnload
        });
        // In the bag table most functions pair a primary action with Sale; 10, 30 and 504 are
        // sale-only, and 101 is use-only.
        this.AddPackageFunc_bw(101, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(10, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        // In the bag, 20 to 22 offer Equip followed by Sale.
        this.AddPackageFunc_bw(20, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Equip,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(21, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Equip,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(22, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Equip,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(30, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        // 40, 41, 500 and 506 offer Open with Sale, while 42 offers MatCompose with Sale.
        this.AddPackageFunc_bw(40, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Open,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(41, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Open,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(42, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_MatCompose,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(50, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(60, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(500, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Open,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        // 501 to 503 and 508 to 513 pair Use with AllOpen and offer no Sale; 1000 pairs Open with
        // AllOpen.
        this.AddPackageFunc_bw(501, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(502, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(503, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(504, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        // 505 offers FeedFairy with Sale.
        this.AddPackageFunc_bw(505, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_FeedFairy,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(506, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Open,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        // For 507, FindGem returns JewelLayIn, JewelCompose and Sale, while FindGemMaterial
        // returns only JewelUnload.
        this.AddJewelFunc_bw(507, new object[3]
        {
      (object) Enum_Item_OperateCode.Operate_Code_JewelLayIn,
      (object) Enum_Item_OperateCode.Operate_Code_JewelCompose,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddJewelMatFunc_bw(507, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_JewelUnload
        });
        this.AddPackageFunc_bw(508, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(509, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(510, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(511, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(512, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(513, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(1000, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Open,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        // Gem trade entries for 30, 200, 503, 506 and 507 all offer BuyContribution and Cancel.
        // For example, FindGemBusiness(507) returns these two codes while FindGem(507) returns
        // three.
        this.AddJewelAffair_bw(30, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_BuyContribution,
      (object) Enum_Item_OperateCode.Operate_Code_Cancel
        });
        this.AddJewelAffair_bw(200, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_BuyContribution,
      (object) Enum_Item_OperateCode.Operate_Code_Cancel
        });
        this.AddJewelAffair_bw(503, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_BuyContribution,
      (object) Enum_Item_OperateCode.Operate_Code_Cancel
        });
        this.AddJewelAffair_bw(506, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_BuyContribution,
      (object) Enum_Item_OperateCode.Operate_Code_Cancel
        });
        this.AddJewelAffair_bw(507, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_BuyContribution,
      (object) Enum_Item_OperateCode.Operate_Code_Cancel
        });
        // 600 offers PetEvolution with Sale, and 601 offers Use with Sale.
        this.AddPackageFunc_bw(600, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_PetEvolution,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        this.AddPackageFunc_bw(601, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_Sale
        });
        // 701 to 703, and 800 below, pair Use with AllOpen like the 500 range.
        this.AddPackageFunc_bw(701, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(702, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(703, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        // The listed numbers from 1501 to 1801 all register Use alone, with no Sale.
        this.AddPackageFunc_bw(1701, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1702, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1703, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(800, new object[2]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use,
      (object) Enum_Item_OperateCode.Operate_Code_AllOpen
        });
        this.AddPackageFunc_bw(1501, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1502, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1503, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1508, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1509, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1511, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1512, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1513, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1601, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1602, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1603, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1608, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1609, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1610, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1611, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1612, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
        this.AddPackageFunc_bw(1801, new object[1]
        {
      (object) Enum_Item_OperateCode.Operate_Code_Use
        });
    }

    /// <summary>
    /// Each Find method takes an item function, as returned by ClientItem.GetItemFunc_bw, and
    /// yields that table's array or null; callers must check for null.
    /// </summary>
    public object[] FindGemBusiness(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_JewelAffair, function);
    }

    public object[] FindShop(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_Mall, function);
    }

    public object[] FindEquipLayInTop(int funciton)
    {
        return this.FindRef_bw(this._Func2OperateCode_EquipLayInTop, funciton);
    }

    public object[] FindRuneEqip(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_RuneEquip, function);
    }

    public object[] FindRune(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_Rune, function);
    }

    public object[] FindEquipLayInBottom(int funciton)
    {
        return this.FindRef_bw(this._Func2OperateCode_EquipLayInBottom, funciton);
    }

    public object[] FindGemMaterial(int funciton)
    {
        return this.FindRef_bw(this._Func2OperateCode_JewelMat, funciton);
    }

    public object[] FindGem(int funciton)
    {
        return this.FindRef_bw(this._Func2OperateCode_Jewel, funciton);
    }

    public object[] FindPowerEquip(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_PowerEquip, function);
    }

    public object[] FindPowerBag(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_PowerBag, function);
    }

    public object[] FindEquipInContainer_bw(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_Equip, function);
    }

    public object[] FindBag(int function)
    {
        return this.FindRef_bw(this._Func2OperateCode_Package, function);
    }

    /// <summary>
    /// TryGetValue leaves objArray null on a miss, so an unknown function yields null rather than
    /// throwing. The array returned is the stored one, so writing into it would change later
    /// lookups.
    /// </summary>
    private object[] FindRef_bw(Dictionary<int, object[]> container, int funcion)
    {
        object[] objArray = (object[])null;
        container.TryGetValue(funcion, out objArray);
        return objArray;
    }

    /// <summary>
    /// Each Add wrapper forwards to AddRef_bw with its own table; an array passed to the params
    /// parameter, as the constructor does, is stored as it is.
    /// </summary>
    private void AddJewelAffair_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_JewelAffair, function, args);
    }

    private void AddMallFunc_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_Mall, function, args);
    }

    private void AddRuneEquipFunc_bw(int funciton, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_RuneEquip, funciton, args);
    }

    private void AddRuneFunc_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_Rune, function, args);
    }

    private void AddEquipLayInTop_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_EquipLayInTop, function, args);
    }

    private void AddEquipLayInBottom_bw(int funciton, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_EquipLayInBottom, funciton, args);
    }

    private void AddJewelMatFunc_bw(int funciton, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_JewelMat, funciton, args);
    }

    private void AddJewelFunc_bw(int funciton, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_Jewel, funciton, args);
    }

    private void AddPowerEquipFunc_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_PowerEquip, function, args);
    }

    /// <summary>
    /// Fills the power bag table read by FindPowerBag, not a table of its own.
    /// </summary>
    private void AddGodGoldFunc_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_PowerBag, function, args);
    }

    private void AddPackageFunc_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_Package, function, args);
    }

    private void AddEquipFunc_bw(int function, params object[] args)
    {
        this.AddRef_bw(this._Func2OperateCode_Equip, function, args);
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a duplicate function in the same table instead of
    /// replacing the entry.
    /// </summary>
    private void AddRef_bw(Dictionary<int, object[]> container, int function, params object[] args)
    {
        container.Add(function, args);
    }
}
