/*
 * Extends the item-table record with a stack's live state and the extra parts an item can have.
 * Those parts are equipment, gem, rune and GodGold attributes, each present only when the item's
 * ID has a row in that table. InitData_bw builds the parts, and Init and UnpackInfoMsg_bw set
 * count, expiry and the server data string. UpdateItemData_bw feeds that string into the equipment
 * and GodGold parts so their values follow its level. BuildItemToolTipsBase_bw then stacks tooltip
 * lines for whichever parts exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// 道具数据: 原型之外, 数量、时限、数据串, 以及装备/宝石/符文/神力各自的固定和可变属性
/// </summary>
public class ClientItemInfo : ClientItemSeed
{
    public static readonly Color _ActiveTint = new Color(0.31f, 1f, 0.2f, 1f);       //已激活的属性
    public static readonly Color _DisableTint = new Color(0.5f, 0.5f, 0.5f, 1f);      //未激活的属性
    /// <summary>
    /// These tints reuse the quality colours at index 3 and 4.
    /// </summary>
    public static readonly Color _BlueTint = _ColorOfQuality[3];
    public static readonly Color _PurpleTint = _ColorOfQuality[4];
    public static readonly Color _Lemon = new Color(1f, 0.97f, 0.4f, 1f);

    public int _QualityValue;                                           //数量
    public long _RecoverTimeValue;                                      //到期时间(秒), 0表示不限时
    public string _DataStr = string.Empty;                              //服务器给的数据串(强化、插槽、神力经验...)
    public byte _SellMallType;                                          //商店里出售的类型(1、2商城 3宝石商人)
    public List<StructGlyphsHole> _RuneSlotList = new List<StructGlyphsHole>();   //符文孔
    public EquipVariableAttr_bw _EquipVariable;                         //装备可变属性

    public EquipAttrConst_bw Const { get; private set; }
    public EquipVariableAttr_bw Mutable { get { return _EquipVariable; } }
    public JewelAttrConst_bw GemConst { get; private set; }
    public JewelVariableAttr_bw GemMutable { get; private set; }
    public RuneAttrConst_bw ConstRune { get; private set; }
    public RuneVariableAttr_bw MutableRune { get; private set; }
    public GodGold GodPowerData { get; private set; }
    public GodGoldAttrConst_bw GodGold_Mutable { get; private set; }

    //读道具表, 再按道具ID在装备/宝石/符文/神力表里找到它的固定属性
    public override bool InitData_bw(int itemIndex)
    {
        // Parts from a previous item are dropped first, so a failed lookup leaves none behind.
        ClearParts_bw();
        if (!base.InitData_bw(itemIndex))
        {
            return false;
        }
        // These checks are independent, so one ID can gain several parts.
        if (EquipAttrConst_bw.CheckEquipAttr_bw(itemIndex))
        {
            Const = new EquipAttrConst_bw(itemIndex);
            _EquipVariable = new EquipVariableAttr_bw();
        }
        if (ExlDataMgr.Stone != null && JewelAttrConst_bw.CheckJewelAttr_bw(itemIndex))
        {
            GemConst = new JewelAttrConst_bw(itemIndex);
            // A gem's values are computed once, at its own StoneLv from the stone table.
            GemConst.UpdateAttr_bw(Convert.ToInt32(GemConst.GetExlRowField(ExlField_Stone.StoneLv)));
            GemMutable = new JewelVariableAttr_bw();
            GemMutable.ToolTipType = Enum_Jewel_ToolTip.Enum_JewelTT_Package;
        }
        if (ExlDataMgr.Devil != null && RuneAttrConst_bw.CheckRuneAttr_bw(itemIndex))
        {
            ConstRune = new RuneAttrConst_bw(itemIndex);
            // Rune values use the item's quality level as their level.
            ConstRune.UpdateAttr_bw(GetItemQualityValue_bw());
            MutableRune = new RuneVariableAttr_bw();
        }
        if (ExlDataMgr.GoldPower != null && ExlDataMgr.GoldPower.GetRowByIndex(itemIndex) != null)
        {
            GodPowerData = new GodGold();
            GodPowerData.InitData_bw(itemIndex);
            GodGold_Mutable = new GodGoldAttrConst_bw();
        }
        // The current data string is reapplied so the new parts reflect it at once.
        UpdateItemData_bw(_DataStr);
        return true;
    }

    //bReset=false且还是同一个道具时, 保留客户端的显示状态, 只刷新数量和数据串
    public bool Init(int itemIndex, int quality, long recoverTime, string dataStr, bool bReset = true)
    {
        // A full rebuild happens when asked, when nothing is loaded yet, or when the ID changed.
        // Otherwise the existing parts are kept and only updated below.
        if (bReset || !HasData_bw() || GetItemID_bw() != itemIndex)
        {
            // ClearInfo_bw empties _DataStr too, so InitData_bw's own update runs on an empty
            // string before dataStr is applied.
            ClearInfo_bw();
            if (!InitData_bw(itemIndex))
            {
                return false;
            }
        }
        _QualityValue = quality;
        _RecoverTimeValue = recoverTime;
        UpdateItemData_bw(dataStr);
        return true;
    }

    //服务器的道具消息
    public bool UnpackInfoMsg_bw(StructItemInfo data)
    {
        if (!Init(data.item_index, data.count, data.recover_time, data.data, false))
        {
            return false;
        }
        // The rune holes go into a new list rather than sharing the message's collection.
        _RuneSlotList = new List<StructGlyphsHole>(data.glyphs_holes);
        return true;
    }

    //数据串变化: 强化等级和插槽, 或神力的等级经验
    public void UpdateItemData_bw(string data)
    {
        // A null string is stored as empty.
        _DataStr = data ?? string.Empty;
        if (_EquipVariable != null)
        {
            _EquipVariable.InitData_bw(_DataStr);
            // Equipment attributes are recomputed at the strengthen level parsed from the string.
            Const.UpdateAttr_bw(_EquipVariable.StrLevel);
        }
        if (GodGold_Mutable != null)
        {
            GodGold_Mutable.InitData_bw(_DataStr, this);
            // The level is floored at 1, so a GodGold item at level 0 shows level-1 values.
            GodPowerData.UpdateAttr_bw(Math.Max(GodGold_Mutable.Level, 1));
        }
    }

    public override void ReleaseData_bw()
    {
        base.ReleaseData_bw();
        // The base releases the table row, then every part and the live state are reset.
        ClearInfo_bw();
    }

    private void ClearInfo_bw()
    {
        ClearParts_bw();
        _QualityValue = 0;
        _RecoverTimeValue = 0;
        _DataStr = string.Empty;
        _SellMallType = 0;
        _RuneSlotList = new List<StructGlyphsHole>();
    }

    private void ClearParts_bw()
    {
        Const = null;
        _EquipVariable = null;
        GemConst = null;
        GemMutable = null;
        ConstRune = null;
        MutableRune = null;
        GodPowerData = null;
        GodGold_Mutable = null;
    }

    public bool CheckMakeStrEquip_bw()
    {
        return _EquipVariable != null && _EquipVariable.CheckMakeStrEquip_bw();
    }

    //出售得到的金币
    public int GetItemSoldPrice_bw()
    {
        // Multiplies the sale price by the stack size, counting an empty stack as one: Sale_1 = 50
        // with 3 items gives 150, and with 0 items gives 50.
        return GetIntField_bw(ExlField_Item.Sale_1) * Math.Max(_QualityValue, 1);
    }

    static string JoinAttr_bw(ArrayList attrs)
    {
        string str = string.Empty;
        foreach (ItemAttrConstObj_bw obj in attrs)
        {
            str += (str.Length > 0 ? "\n" : string.Empty) + obj.PackItemToolTipStr_bw();
        }
        return str;
    }

    public string GetEquipAttrTTStr_bw()
    {
        return Const != null ? Const.ConvertAttrToStr_bw() : string.Empty;
    }

    public string GetCreateWeaponAttr_bw()
    {
        return GetEquipAttrTTStr_bw();
    }

    public string GetCraftLvStr_bw()
    {
        return _EquipVariable != null ? _EquipVariable.GetLvStrInt_bw() : string.Empty;
    }

    public string GetJewelAttrTTStr_bw()
    {
        return GemConst != null ? JoinAttr_bw(GemConst.Attribute) : string.Empty;
    }

    public override string GetItemDescStr_bw()
    {
        // Equipment shows its attribute lines in place of the table text.
        return Const != null ? GetEquipAttrTTStr_bw() : base.GetItemDescStr_bw();
    }

    protected override string BuildItemToolTipsBase_bw()
    {
        if (!HasData_bw())
        {
            return string.Empty;
        }
        string str = base.BuildItemToolTipsBase_bw();
        if (Const != null)
        {
            // _EquipVariable is created together with Const in InitData_bw, so it is set whenever
            // Const is.
            if (_EquipVariable.StrLevel > 0)
            {
                str += BuildLable_bw(_EquipVariable.GetLvStrIntNew_bw(), Color.white);
            }
            // The equipment's own attributes get the active tint and separator 1.
            str += BuildLable_bw(GetEquipAttrTTStr_bw(), _ActiveTint, 20, 1);
            foreach (SLOT_STR_INFO_OBJ slot in _EquipVariable.Slots)
            {
                // Only opened slots holding an ID above zero add lines.
                if (slot._HasBeOpened && slot._ItemID > 0)
                {
                    // A temporary item is built for each gem just to read its attribute text and
                    // quality colour. Passing the gem ID makes BuildLable_bw mark the line as a
                    // composed stone.
                    ClientItemInfo stone = new ClientItemInfo();
                    if (stone.InitData_bw(slot._ItemID))
                    {
                        str += BuildLable_bw(stone.GetJewelAttrTTStr_bw(), stone.GetItemQualityValueColor_bw(), 20, 0, 0, slot._ItemID);
                    }
                }
            }
        }
        if (GemConst != null)
        {
            str += BuildLable_bw(GetJewelAttrTTStr_bw(), _ActiveTint);
        }
        if (GodPowerData != null)
        {
            // GodGold items show their level, then experience, then attributes.
            str += BuildLable_bw(GodGold_Mutable.GetLvStrInt_bw(), Color.white);
            str += BuildLable_bw(GodGold_Mutable.GetPowerExpStr_bw(), Color.white);
            str += BuildLable_bw(JoinAttr_bw(GodPowerData.Attribute), _ActiveTint);
        }
        if (ConstRune != null)
        {
            str += BuildLable_bw(ConstRune.GetEmboitementName_bw(), _Lemon, 20, 0, 1);
            // Suit bonuses for 2, 4 and 6 pieces follow the suit name, all in the disabled tint.
            str += BuildRuneSuitLable_bw(ConstRune.Attribute2, 2) + BuildRuneSuitLable_bw(ConstRune.Attribute4, 4) + BuildRuneSuitLable_bw(ConstRune.Attribute6, 6);
            foreach (StructGlyphsHole hole in _RuneSlotList)
            {
                foreach (StructGlyphsInfo info in hole.glyphs_infos)
                {
                    // Each inserted glyph adds one line: its effect name followed by "+15" for a
                    // value of 15.
                    str += BuildLable_bw(string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(info.effect), info.value), Color.white, 20, 0, 1);
                }
            }
        }
        return str;
    }

    //符文套装属性: 集齐n件生效
    static string BuildRuneSuitLable_bw(ArrayList attrs, int count)
    {
        string str = string.Empty;
        foreach (ItemAttrConstObj_bw obj in attrs)
        {
            // With count 4 the line ends in "(4/6)".
            str += BuildLable_bw(string.Format("{0} ({1:d}/6)", obj.PackItemToolTipStr_bw(), count), _DisableTint, 20, 0, 1);
        }
        return str;
    }
}
