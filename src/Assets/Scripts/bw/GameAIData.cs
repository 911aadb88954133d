/*
 * Holds item-attribute objects and client bookkeeping for the game: effect values built from
 * spreadsheet-style tables (ExlDataMgr), equipment and god-gold state parsed from '#'-separated
 * key=value strings, bag slot-ID bit packing, saved login settings, a version descriptor read from
 * XML, and cooldown timers. Attribute holders (jewel, rune, god gold) first load a table row to
 * decide which effects exist, then fill each ItemAttrConstObj_bw value in UpdateAttr_bw from that
 * row's parameters and a level. Tooltip strings are assembled from those values. TimeWaterCup and
 * CDSlot count down by UnityEngine.Time.deltaTime each time their owners' Update runs. SystemCD2
 * and SystemCDGroup rebuild their timers from a server string in Init and are then ticked once per
 * frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using socket_struct;


/// <summary>
/// One effect line on an item. Effect picks the effect text and scaling, and ParamID is the table
/// column index the owner used to create it. Value stays 0 until the owner's UpdateAttr_bw computes
/// it.
/// </summary>
public  class ItemAttrConstObj_bw
{
    private int _AttrID = 0;                                                                    //属性的序位
    private int _EffectID = 0;                                                                    //属性的效果
    private int _IntValue = 0;                                                              //属性的设置值


    //属性值对象定义
    public ItemAttrConstObj_bw(int effect_id,int paramID)
    {
        _EffectID = effect_id;
        _AttrID = paramID;
    }

    public string PackItemToolTipStr_bw()
    {
        string str = string.Empty;
        // Ratio-scaled effects are shown divided by 100 with a percent sign. Integer division
        // drops the remainder, so a Value of 1550 prints as "+15%".
        bool isRatio = ExlField_AttrEff.Ratioscale(this.Effect);
        if (isRatio)
        {
            str = string.Format("{0} +{1:d}%", ExlDataMgr.GetPublicEffectString(Effect), Value / 100);
        }
        else
        {
            str = string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(Effect), Value);
        }
        return str;
    }

    public int ParamID
    {
        get
        {
            return _AttrID;
        }
    }

    public int Value
    {
        get
        {
            return _IntValue;
        }
        set
        {
            _IntValue = value;
        }
    }
    public int Effect
    {
        get
        {
            return _EffectID;
        }
    }
};



//装备物品可变的属性
public class EquipVariableAttr_bw
{
    /// <summary>
    /// Fixed socket count. A "stn=" payload must split into exactly this many entries or it is
    /// ignored.
    /// </summary>
    public const int SLOT_COUNT_NUM = 6;
    //装备可变属性定义
    private int StrLvInfo = 0;						     	//强化等级属性
    private SLOT_STR_INFO_OBJ[] SlotList = new SLOT_STR_INFO_OBJ[SLOT_COUNT_NUM];       //每一个插槽的属性信息
    private Enum_Equipment_Pos LayInPosEnum = Enum_Equipment_Pos.Enum_Equipment_Equip;//放置位置的类型


    //升级所费的银币
    public int GetLvUpNeedMoney_bw(int partID)
    {
        // The cost comes from the table row for the next strength level, not the current one. At
        // level 4 it reads row 5's money column and multiplies it by the part's factor; e.g. 200 ×
        // 3 gives 600.
        int money = (int)ExlDataMgr.Strong.GetField(StrLvInfo+1, ExlField_Strong.EquipMoneyField());
        money = money * (int)GamePlayerConfig_bw.StrEquipPartUpdate(partID);
        return money;
    }
    //能不能再强化
    public bool CheckMakeStrEquip_bw()
    {
        // The cap follows the role level. At role level 10 the limit is 19, so strengthening is
        // allowed while StrLvInfo is at most 18.
        return StrLvInfo < Game.ClientRoleInfo.role_level * 2 - 1;
    }

      //字符串序列化
    public string GetLvStrIntNew_bw()
    {
        // Level 0 gives an empty string, so no coloured "Lv." tag is shown; the [ffff00]…[-] pair
        // is colour markup around the text.
        if (StrLevel > 0)
        {
            return string.Format("[ffff00]Lv.{0}[-]", StrLvInfo);
        }
        else
        {
            return string.Empty;
        }
    }

    public string GetLvStrInt_bw()
    {
        if (StrLevel > 0)
        {
            return string.Format("[ffff00]+{0}[-]", StrLvInfo);

        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Only the strength level is carried over. The new object's slots and LayInType keep their
    /// field defaults.
    /// </summary>
    public EquipVariableAttr_bw Copy()
    {
        EquipVariableAttr_bw varia = new EquipVariableAttr_bw();
        varia.StrLvInfo = StrLvInfo;
        return varia;
    }

    //字符串序列化
    public string PackDataStr_bw()
    {
        // Writes only the level: level 7 becomes "sl=7#". UnpackStr_bw reads this form back.
        return string.Format("sl={0:d}#", StrLvInfo);
    }
    //字符串反序列化
    private void UnpackStr_bw(string data)
    {
        // lv starts at 0, so a string with no "sl=" part sets the level to 0 through the
        // SetStrLvInfo_bw call at the end.
        int lv = 0;
        if (data.Length > 0)
        {
            char[] segType = { '#' };
            // The input looks like "sl=3#stn=…". It is split on '#' with empty parts dropped. The
            // slot payload uses ';' and ',', so it never cuts across a '#' boundary.
            string[] list = data.Split(segType, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in list)
            {
                if (s.StartsWith("sl="))                                      //等级
                {
                    string param = s.Substring(3);
                    if (param.Length > 0)
                    {
                        // Convert.ToInt32 throws FormatException on non-numeric text. Nothing
                        // catches it here, so the level is not set when that happens.
                        lv = Convert.ToInt32(param);
                    }
                }
                else if (s.StartsWith("stn="))
                {
                    string param = s.Substring(4);
                    if (param.Length > 0)
                    {
                        this.UnpackDataStr_bw(param);
                    }
                }
            }
        }
        SetStrLvInfo_bw(lv);
    }

    private void UnpackDataStr_bw(string data)
    {
        if (data.Length > 0)
        {
            char[] segMap = { ';' };
            string[] list = data.Split(segMap, StringSplitOptions.RemoveEmptyEntries);
            // With any count other than six, SlotList is left as it was; after InitData_bw that
            // means cleared.
            if (list.Length != SLOT_COUNT_NUM)
            {
                return ;
            }
            for (int i = 0; i < SLOT_COUNT_NUM; i++) 
            {
                SlotList[i] = GetSlotInfo_bw(list[i]);
            }
        }
    }

    /// <summary>
    /// Each slot entry is "slotId,opened,itemId". For example, "2,1,3005" gives slot 2, opened,
    /// item 3005. Opened is true only for the value 1, and an entry with fewer than three fields
    /// throws IndexOutOfRangeException.
    /// </summary>
    private SLOT_STR_INFO_OBJ GetSlotInfo_bw(string data)
    {
        // Filling an unassigned local field by field compiles only for a value type, so each slot
        // is a struct copied into the array.
        SLOT_STR_INFO_OBJ info;
        char[] segSlot = { ',' };
        string[] list = data.Split(segSlot, StringSplitOptions.RemoveEmptyEntries);
        info._SlotID = Convert.ToInt32(list[0]);
        info._HasBeOpened = (Convert.ToInt32(list[1]) == 1) ? true : false;
        info._ItemID = Convert.ToInt32(list[2]);
        return info;
    }

    //删除镶嵌
    public void ClearSlot_bw()
    {
        // Also resets the strength level to 0, while _SlotID is left untouched. The array holds
        // structs, so these element assignments change the stored entries in place.
        StrLvInfo = 0;
        for (int i = 0; i < SlotList.Length; i++)
        {
            //清除
            SlotList[i]._ItemID = -1;
            SlotList[i]._HasBeOpened = false;
        }
    }

    //初始数据
    public void InitData_bw(string data)
    {
        //清除
        ClearSlot_bw();

        //属性
        UnpackStr_bw(data);
    }

    //设置等级信息
    public void SetStrLvInfo_bw(int lv)
    {
        StrLvInfo = lv;
    }
    //插槽信息
    public SLOT_STR_INFO_OBJ[] Slots
    {
        set
        {
            // Stores the caller's array reference rather than a copy, so later edits through
            // either reference are shared.
            SlotList = value;
        }
        get
        {
            return SlotList;
        }
    }
    //强化等级
    public int StrLevel
    {
        get
        {
            return StrLvInfo;
        }
    }

    //装备码
    public Enum_Equipment_Pos LayInType
    {
        set
        {
            LayInPosEnum = value;
        }
        get
        {
            return LayInPosEnum;
        }
    }
} ;

//精魄类
public class JewelAttrConst_bw : GameDataBase_bw
{
    private ArrayList _AttrList = new ArrayList(ExlField_Stone.MAX_BUFF);
    /// <summary>
    /// InitExlData loads the Stone row for equipID. Each Buff column that is not -1 becomes an
    /// attribute whose ParamID is the column index, so gaps keep their position: buffs in columns 0
    /// and 2 get ParamIDs 0 and 2.
    /// </summary>
    public JewelAttrConst_bw(int equipID)
    {
        InitExlData(equipID, ExlDataMgr.Stone);
        for (int i = 0; i < ExlField_Stone.MAX_BUFF; i++)
        {
            int effect = (int)GetExlRowField(ExlField_Stone.Buff[i]);
            if (effect != -1)
            {
                ItemAttrConstObj_bw attrObj = new ItemAttrConstObj_bw(effect, i);
                _AttrList.Add(attrObj);
            }
        }
    }

    public string ConvertAttrToStr_bw()
    {
        string str = string.Empty;
        foreach (ItemAttrConstObj_bw obj in _AttrList)
        {
            // Entries are appended with no separator between them.
            str += string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(obj.Effect), obj.Value);
        }
        return str;
    }

    public static int GetJewelAttrConstVal_bw(int val, int trans, int level)
    {
        // Linear growth from level 0: a=10, b=5, level 3 gives 10 + 15 = 25.
        int basev = val + trans * level;
        return basev;
    }

    public static bool CheckJewelAttr_bw(int GemID)
    {
        ExlRow_bw row = null;
        // True exactly when the Stone table has a row for GemID.
        row = ExlDataMgr.Stone.GetRowByIndex(GemID);
        if (row == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Must run after construction, since values are 0 until then. ParamID selects the matching
    /// pair of BuffParam columns for each effect.
    /// </summary>
    public void UpdateAttr_bw(int level)
    {
        foreach (ItemAttrConstObj_bw obj in _AttrList)
        {
            int aVal = (int)GetExlRowField(ExlField_Stone.BuffParam[obj.ParamID, 0]);
            int bVal = (int)GetExlRowField(ExlField_Stone.BuffParam[obj.ParamID, 1]);
            obj.Value = GetJewelAttrConstVal_bw(aVal, bVal, level);

        }
    }

    public ArrayList Attribute
    {
        get
        {
            return _AttrList;
        }
    }
};

public class RuneVariableAttr_bw
{
    public int RuneType = 0;
    public Enum_Rune_ToolTip TooltipType = Enum_Rune_ToolTip.Enum_RuneTT_Package;
}

public class JewelVariableAttr_bw
{
    public Enum_Jewel_ToolTip ToolTipType;
}


/// <summary>
/// Three effect lists for one rune's suit: Attribute2, Attribute4 and Attribute6, each filled from
/// its own effect and parameter columns of the RuneSuit row.
/// </summary>
public class RuneAttrConst_bw : GameDataBase_bw
{
    private ArrayList _AttrSix = new ArrayList(ExlField_RuneSuit.MAX_EFFECT);//属性列表
    private ArrayList _AttrTwo = new ArrayList(ExlField_RuneSuit.MAX_EFFECT);

    private ArrayList _AttrFour = new ArrayList(ExlField_RuneSuit.MAX_EFFECT);
    public RuneAttrConst_bw(int runeID)
    {
        // The Devil row for runeID supplies a DevilId, which is then used as the row index into
        // the RuneSuit table.
        InitExlData(runeID, ExlDataMgr.Devil);
        int effect_id = (int)GetExlRowField(ExlField_Devil.DevilId);

        ExlRow_bw row = ExlDataMgr.RuneSuit.GetRowByIndex(effect_id);
        // With no suit row, all three lists stay empty and later calls leave them so.
        if (row != null)
        {
            for (int i = 0; i < ExlField_RuneSuit.MAX_EFFECT; i++)
            {
                // OneEffect columns fill _AttrTwo (Attribute2), TwoEffect columns fill _AttrFour
                // (Attribute4), and ThreeEffect columns fill _AttrSix (Attribute6). The local
                // variable names do not follow this mapping.
                int attrSix = (int)row.GetRowField(ExlField_RuneSuit.OneEffect[i]);
                if (attrSix != -1)
                {
                    ItemAttrConstObj_bw attrObj = new ItemAttrConstObj_bw(attrSix, i);
                    _AttrTwo.Add(attrObj);
                }
                int attrFour = (int)row.GetRowField(ExlField_RuneSuit.TwoEffect[i]);
                if (attrFour != -1)
                {
                    ItemAttrConstObj_bw attrObj = new ItemAttrConstObj_bw(attrFour, i);
                    _AttrFour.Add(attrObj);
                }
                int attrTwo = (int)row.GetRowField(ExlField_RuneSuit.ThreeEffect[i]);
                if (attrTwo != -1)
                {
                    ItemAttrConstObj_bw attrObj = new ItemAttrConstObj_bw(attrTwo, i);
                    _AttrSix.Add(attrObj);
                }
            }
        }
    }
    //得到组合名称
    public string GetEmboitementName_bw()
    {
        string str = string.Empty;
        int effect_id = (int)GetExlRowField(ExlField_Devil.DevilId);
        ExlRow_bw row = ExlDataMgr.RuneSuit.GetRowByIndex(effect_id);
        if (row != null)
        {
            // The suit's Text column; an empty string when the rune has no suit row.
            str = (string)row.GetRowField(ExlField_RuneSuit.Text);
        }
        return str;


    }
    /// <summary>
    /// Concatenated in the order Attribute2, Attribute4, Attribute6, with no separators.
    /// </summary>
    public string ConvertAttrToStr_bw()
    {
        string str = string.Empty;
        foreach (ItemAttrConstObj_bw obj in _AttrTwo)
        {
            str += string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(obj.Effect), obj.Value);
        }
        foreach (ItemAttrConstObj_bw obj in _AttrFour)
        {
            str += string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(obj.Effect), obj.Value);
        }
        foreach (ItemAttrConstObj_bw obj in _AttrSix)
        {
            str += string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(obj.Effect), obj.Value);
        }
        return str;
    }

    public static int GetRuneAttrConstVal_bw(int val, int trans, int level)
    {
        // Same linear rule as jewels: a + b × level.
        int basev = val + trans * level;
        return basev;
    }

    public static bool CheckRuneAttr_bw(int RuneID)
    {
        ExlRow_bw row = null;
        row = ExlDataMgr.Devil.GetRowByIndex(RuneID);
        if (row == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rereads the suit row on each call. Each list takes its parameters from the table matching
    /// the column that created it: OneEffectParam for _AttrTwo, TwoEffectParam for _AttrFour and
    /// ThreeEffectParam for _AttrSix. If the row is missing, values stay unchanged.
    /// </summary>
    public void UpdateAttr_bw(int level)
    {
        int suitId = (int)GetExlRowField(ExlField_Devil.DevilId);
        ExlRow_bw row = ExlDataMgr.RuneSuit.GetRowByIndex(suitId);
        if (row != null)
        {
            foreach (ItemAttrConstObj_bw obj in _AttrTwo)
            {
                int aVal = (int)row.GetRowField(ExlField_RuneSuit.OneEffectParam[obj.ParamID, 0]);
                int bVal = (int)row.GetRowField(ExlField_RuneSuit.OneEffectParam[obj.ParamID, 1]);
                obj.Value = GetRuneAttrConstVal_bw(aVal, bVal, level);
            }
            foreach (ItemAttrConstObj_bw obj in _AttrFour)
            {
                int aVal = (int)row.GetRowField(ExlField_RuneSuit.TwoEffectParam[obj.ParamID, 0]);
                int bVal = (int)row.GetRowField(ExlField_RuneSuit.TwoEffectParam[obj.ParamID, 1]);
                obj.Value = GetRuneAttrConstVal_bw(aVal, bVal, level);
            }
            foreach (ItemAttrConstObj_bw obj in _AttrSix)
            {
                int aVal = (int)row.GetRowField(ExlField_RuneSuit.ThreeEffectParam[obj.ParamID, 0]);
                int bVal = (int)row.GetRowField(ExlField_RuneSuit.ThreeEffectParam[obj.ParamID, 1]);
                obj.Value = GetRuneAttrConstVal_bw(aVal, bVal, level);
            }
        }
    }

    public ArrayList Attribute6
    {
        get
        {
            return _AttrSix;
        }
    }
    public ArrayList Attribute4
    {
        get
        {
            return _AttrFour;
        }
    }
    public ArrayList Attribute2
    {
        get
        {
            return _AttrTwo;
        }
    }
};
//神铜
public class GodGold : GameDataBase_bw
{
    private ArrayList _AttrList = new ArrayList(ExlField_GoldPower.MAX_BUFF);

    /// <summary>
    /// Nothing is loaded here. InitData_bw must run before the getters so the GoldPower row is
    /// present.
    /// </summary>
    public GodGold()
    {
    }

    public string ConvertAttrToStr_bw()
    {
        string str = string.Empty;
        foreach (ItemAttrConstObj_bw obj in _AttrList)
        {
            str += string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(obj.Effect), obj.Value);
        }
        return str;
    }

    public string GetItemIconStr_bw()
    {
        // The icon field is turned into text with ToString, whatever its stored type.
        return GetExlRowField(ExlField_GoldPower.GoldIcon).ToString();
    }

    public int GetDisplaySpeed_bw()
    {
        return (int)(GetExlRowField(ExlField_GoldPower.PlaySpeed));
    }

    public int GetItemColorSeq_bw()
    {
        return (int)(GetExlRowField(ExlField_GoldPower.Color));
    }

    public string GetSpecialEffectName_bw()
    {
        return (string)(GetExlRowField(ExlField_GoldPower.SpecialEffects));
    }

    public int GetExpVal_bw()
    {
        return (int)(GetExlRowField(ExlField_GoldPower.UpGrade));
    }

    public string GetItemName_bw()
    {
        return (string)(GetExlRowField(ExlField_GoldPower.Text));
    }

    public int GetItemID_bw()
    {
        return (int)(GetExlRowField(ExlField_GoldPower.ID));
    }


    public static int GetEquipAttrConstVal_bw(int val, int trans, int level)
    {
        // Unlike jewels and runes, level 1 yields the base value: a=10, b=5, level 3 gives 10 +
        // 5×2 = 20.
        int basev = val + trans * (level - 1);
        return basev;
    }

    public void UpdateAttr_bw(int level)
    {
        foreach (ItemAttrConstObj_bw obj in _AttrList)
        {
            int aVal = (int)GetExlRowField(ExlField_GoldPower.BuffParam[obj.ParamID, 0]);
            int bVal = (int)GetExlRowField(ExlField_GoldPower.BuffParam[obj.ParamID, 1]);
            obj.Value = GetEquipAttrConstVal_bw(aVal, bVal, level);

        }
    }
    /// <summary>
    /// Loads the GoldPower row and appends one attribute per Buff column that is not -1, with
    /// ParamID set to the column index. Each call appends to the existing list.
    /// </summary>
    public void InitData_bw(int id)
    {
        InitExlData(id, ExlDataMgr.GoldPower);
        for (int i = 0; i < ExlField_GoldPower.MAX_BUFF; i++)
        {
            int effect = (int)GetExlRowField(ExlField_GoldPower.Buff[i]);
            if (effect != -1)
            {
                ItemAttrConstObj_bw attrObj = new ItemAttrConstObj_bw(effect, i);
                _AttrList.Add(attrObj);
            }
        }
    }

    public ArrayList Attribute
    {
        get
        {
            return _AttrList;
        }
    }
};
/// <summary>
/// Per-item god-gold state: level, experience, group, position, lock and equip flags. It is filled
/// either from numbers or from a '#'-separated key=value string.
/// </summary>
public class GodGoldAttrConst_bw
{
    private bool _IsEquip = false;//是否穿戴

    private bool _LeftStatus = false;//分为左右两边
    private int _LockStatus = 0;     //转移需要2个宝物同时转入


    //可变属性定义
    int _ItemPos;                    //装备的下标
    int _ItemGroup;                  //第几组装备
    long _MaxPowerExp;                  //神铜的最大经验值  

    long _PowerExp;                     //神铜的经验值
    int _PowerID;                    //装备的ID
    int _ItemLv;						//等级属性
    ClientItemInfo _ItemInfo = null;

    public GodGoldAttrConst_bw()
    { 
    }

    //字符串序列化
    public string PackDataStr_bw()
    {
        return string.Format("sl={0:d}#", _ItemLv);
    }

    public string GetPowerExpStr_bw()
    {
        if (_ItemInfo == null)
        {
            return string.Empty;
        }
        // The maximum is recomputed on every call from the item's table experience, then scaled by
        // level. This overwrites whatever InitData_bw or MaxExp stored.
        _MaxPowerExp = _ItemInfo.GodPowerData.GetExpVal_bw();
        _MaxPowerExp = GetExpVal_bw(_MaxPowerExp);
        string str;
        // Below level 10 the text shows current/max. At 10 or above it shows the scaled maximum
        // followed by "/0".
        if(this.Level<10)
        {
           str = string.Format("{0:d} {1:d}/{2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_4108), _PowerExp, _MaxPowerExp);
        }
        else//最高级显示总经验
        {
            str = string.Format("{0:d} {1:d}/{2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_4108), _MaxPowerExp, 0);
        }

        return string.Format("[fff8e7]{0}[-]", str);
    }

    //经验需求倍数
    long GetExpVal_bw(long exp)
    {
        // The multiplier is 2^(level−1): level 1 gives 1 and level 4 gives 8, so a table value of
        // 100 becomes 800. Level 0 or below gives 1.
        long baseV = 1;
        for (int i = 1; i < _ItemLv; i++)
        {
            baseV *= 2;
        }
        return baseV*exp;
    }

    public string GetLvStrInt_bw()
    {
        string str = string.Format("{0} {1}",ExlDataMgr.GetText(GCGameText_bw.GC_Text_4107),  _ItemLv);

        return string.Format("[fff8e7]{0}[-]", str);
    }

    //字符串反序列化
    private void UnpackStr_bw(string data)
    {
        // Accepts parts such as "exp=120#lvl=3#grp=1#pid=42#lck=0" in any order. Unknown keys are
        // ignored, and absent keys leave their fields unchanged.
        if (data.Length > 0)
        {
            char[] segType = { '#' };
            string[] list = data.Split(segType, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in list)
            {
                if (s.StartsWith("exp="))                                      //经验
                {
                    string param = s.Substring(4);
                    if (param.Length > 0)
                    {
                        _PowerExp = Convert.ToInt32(param);
                    }
                }
                if (s.StartsWith("lvl="))                                       //等级
                {
                    string param = s.Substring(4);
                    if (param.Length > 0)
                    {
                        _ItemLv = Convert.ToInt32(param);
                    }
                }
                if (s.StartsWith("grp="))                                       //组
                {
                    string param = s.Substring(4);
                    if (param.Length > 0)
                    {
                        _ItemGroup = Convert.ToInt32(param);
                    }
                }
                if (s.StartsWith("pid="))                                       //ID
                {
                    string param = s.Substring(4);
                    if (param.Length > 0)
                    {
                        _PowerID = Convert.ToInt32(param);
                    }
                }
                if (s.StartsWith("lck="))                                       //锁状态
                {
                    string param = s.Substring(4);
                    if (param.Length > 0)
                    {
                        _LockStatus = Convert.ToInt32(param);
                    }
                }
            }
        }
    }

    //清除等级
    public void ClearAll_bw()
    {
        _ItemLv = 0;
    }

    //初始数据
    public void InitData_bw(int powerId, long exp, long maxExp, int level, int Group, int pos, bool bEquip)
    {
        _PowerID = powerId;
        _ItemLv = level;
        _PowerExp = exp;
        _MaxPowerExp = maxExp;

        _ItemGroup = Group;
        _ItemPos = pos;
        // The numeric path always marks the item as left-side. _ItemInfo is not set here, so
        // GetPowerExpStr_bw returns an empty string unless the string overload set it earlier.
        _LeftStatus = true;
        _IsEquip = bEquip;
    }
    //初始数据
    public void InitData_bw(string data,ClientItemInfo item)
    {
        //清除
        ClearAll_bw();
        // Stored before parsing so GetPowerExpStr_bw can read the table experience. Only the level
        // was reset above; other fields keep earlier values unless their keys appear.
        _ItemInfo = item;

        //属性
        UnpackStr_bw(data);
    }

    public bool IsEqip
    {
        set
        {
            _IsEquip = value;
        }
        get
        {
            return _IsEquip;
        }
    }

    public void SetLeft(bool bLeft)
    {
        _LeftStatus = bLeft;
    }
    public bool isLeft()
    {
        return _LeftStatus;
    }

    //锁状态
    public int Lock
    {
        set
        {
            _LockStatus = value;
        }
        get
        {
            return _LockStatus;
        }
    }

    //放的位置
    public int Pos
    {
        set
        {
            _ItemPos = value;
        }
        get
        {
            return _ItemPos;
        }
    }
    //第几组
    public int Group
    {
        set
        {
            _ItemGroup = value;
        }
        get
        {
            return _ItemGroup;
        }
    }

    //最大经验
    public long MaxExp
    {
        set
        {
            _MaxPowerExp = value;
        }
        get
        {
            return _MaxPowerExp;
        }
    }

    //当前经验
    public long Exp
    {
        set
        {
            _PowerExp = value;
        }
        get
        {
            return _PowerExp;
        }
    }

    //ID
    public int PowerID
    {
        set
        {
            _PowerID = value;
        }
        get
        {
            return _PowerID;
        }
    }


    //等级
    public int Level
    {
        set
        {
            _ItemLv = value;
        }
        get
        {
            return _ItemLv;
        }
    }
} ;


//规则
public class StockTakeRule_bw
{
    /// <summary>
    /// -1 means unlimited stacking (Int32.MaxValue), 0 is treated as a stack of 1, and any other
    /// value passes through unchanged.
    /// </summary>
    public static int FixItemStackNum_bw(int stack)
    {
        if (stack == -1)
        {
            return Int32.MaxValue;
        }
        else if (stack == 0)
        {
            return 1;
        }
        return stack;
    }

    //寻找在背包里的内存偏移
    public static int GetSlotInContainer_bw(int slot)
    {
        // The low 12 bits hold the slot within its container; e.g. 8197 & 0x0FFF gives 5.
        return slot & 0x0FFF;
    }
    //寻找容器
    public static int GetContainerBySlotId_bw(int slot)
    {
        // The bits above the low 12 give the container; e.g. 8197 >> 12 gives 2.
        return slot >> 12;
    }

    //计算存储索引
    public static int GainSlotIDInBag_bw(int bag, int bagSlot)
    {
        // Inverse of the two getters: bag 2, slot 5 gives (2<<12)|5 = 8197. bagSlot must be below
        // 4096 or it spills into the container bits.
        return (bag << 12) | bagSlot;
    }
}

public class BattlePlayerData_bw
{
    private StructFightAttribute _data;

    public BattlePlayerData_bw()
    {
    }

    public StructFightAttribute Battle
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
        }
    }
}


//生成账户 管理类
public class CreatePassport : Singleton<CreatePassport>
{

    public CreatePassport()
    {
    }
    //create user
    public bool Create()
    {
        // Copies the saved login fields from PlayerPrefs into GameClientConfig_bw. Keys never
        // saved read back as the PlayerPrefs defaults.
        string userName = PlayerPrefs.GetString("user_account");
        Singleton<GameClientConfig_bw>.Instance.UserName = userName;
        Singleton<GameClientConfig_bw>.Instance.PassWord = PlayerPrefs.GetString("user_password");
        Singleton<GameClientConfig_bw>.Instance.LoginType = PlayerPrefs.GetInt("user_type");
        Singleton<GameClientConfig_bw>.Instance.SaveAccount = PlayerPrefs.GetInt("save_account");
        Singleton<GameClientConfig_bw>.Instance.SavePassword = PlayerPrefs.GetInt("save_password");

		// This method always returns false.
		return false;
    }


    public void OnCreateResp(string user, string pwd, int type, int saveAccount, int savePassword)
    {

        PlayerPrefs.SetString("user_account", user);
        // The password is persisted only when savePassword is non-zero. The in-memory config below
        // receives pwd either way.
        PlayerPrefs.SetString("user_password", savePassword != 0 ? pwd : string.Empty);
        PlayerPrefs.SetInt("user_type", type);
        PlayerPrefs.SetInt("save_account", saveAccount);
        PlayerPrefs.SetInt("save_password", savePassword);
        PlayerPrefs.Save();

        Singleton<GameClientConfig_bw>.Instance.UserName = user;
        Singleton<GameClientConfig_bw>.Instance.PassWord = pwd;
        Singleton<GameClientConfig_bw>.Instance.LoginType = type;
        Singleton<GameClientConfig_bw>.Instance.SaveAccount = saveAccount;
        Singleton<GameClientConfig_bw>.Instance.SavePassword = savePassword;
    }

    public void OnClearUser()
    {
        // Clears the saved account, password and save flags. user_type and the config's LoginType,
        // SaveAccount and SavePassword are left as they were.
        PlayerPrefs.SetString("user_account", string.Empty);
        PlayerPrefs.SetString("user_password", string.Empty);
        PlayerPrefs.SetInt("save_account", 0);
        PlayerPrefs.SetInt("save_password", 0);
        PlayerPrefs.Save();

        Singleton<GameClientConfig_bw>.Instance.UserName = string.Empty;
        Singleton<GameClientConfig_bw>.Instance.PassWord = string.Empty; 
    }
  
   
}

public class VersionManager_bw
{
    public int _nCode = 0;
    public int _nData = 0;
    public int _nRes = 0;
    private string _strVersion = string.Empty;

    public string strVersion
    {
        get { return _strVersion; }
        set { _strVersion = value; }
    }

    public static VersionManager_bw FormatVersion(string  version)
    {
        VersionManager_bw o = new VersionManager_bw();
        string[] str = version.Split(new char[]{'.'});
        if(str.Length == 4)
        {
            o._nCode = Convert.ToInt32(str[1]);
            o._nData = Convert.ToInt32(str[3]);
            o._nRes = Convert.ToInt32(str[2]);  
        }
        o.strVersion = version;
        return o;
    }
    public override string  ToString()
    {
        return _nCode.ToString() + "." + _nRes.ToString()  + "." + _nData.ToString();
    }
}

public class ServerNode
{
    public string server_name;
    public int server_ID;
    public int is_new;
    public string server_ip;
}

public class ResVersionUrlConfig_bw
{
    VersionManager_bw mGameVersion = null;
    private string channelType = null;
    private string mUpdatePath;
    ArrayList servers = new ArrayList();
	public ResVersionUrlConfig_bw (byte[] data)
	{
        XmlDocument xml = new XmlDocument();
        // A null resolver makes XmlDocument skip fetching external DTDs and entities while
        // loading.
        xml.XmlResolver = null;
        String data_xml = System.Text.Encoding.UTF8.GetString(data);
        xml.LoadXml(data_xml);

        XmlElement root = xml.DocumentElement;
        XmlNodeList nodeList = xml.ChildNodes;
        // Takes the second top-level node, which is the root element when the document begins with
        // an XML declaration.
        XmlNode node = nodeList[1];
        // The version, channelType and androidupdateserver attributes must all exist. A missing
        // one returns null from Attributes[…], and reading Value then throws.
        mGameVersion = VersionManager_bw.FormatVersion(node.Attributes["version"].Value);
        mChannelType = node.Attributes["channelType"].Value;
        mUpdatePath = node.Attributes["androidupdateserver"].Value;
	}

    public ArrayList serverList
    { get { return servers; } }

    public VersionManager_bw gameversion
    { get { return mGameVersion; } }

    public string mChannelType
    {
        get { return channelType; }
        set { channelType = value; }
    }

    public string updatepath
    { get { return mUpdatePath; } }

    /// <summary>
    /// True when the given local code number is lower than this config's. IsNewData and
    /// IsNewResource apply the same test to their own numbers.
    /// </summary>
    public bool IsNewCode(VersionManager_bw version)
    {
        return (version._nCode < mGameVersion._nCode);
    }

    public bool IsNewData(VersionManager_bw version)
    {
        return version._nData < mGameVersion._nData;
    }

    public bool IsNewResource(VersionManager_bw version)
    {
        return version._nRes  < mGameVersion._nRes;
    }
}

//水杯
public class TimeWaterCup
{
    //水杯结构
    private double fullML = 0;
    private double nowML = 0;
    /// <summary>
    /// 1 blocks adding more time; Update sets it back to 0 once the cup empties.
    /// </summary>
    private int added_forbid = 0;

    public TimeWaterCup()
    {
    }

    //是否能继续添加秒数
    public bool Forbid
    {
        get
        {
            return added_forbid == 1;
        }
    }

    public double NowML
    {
        get
        {
            return nowML;
        }
    }

    //获取水满的杯子的最大值
    public double GetFullML()
    {
        return fullML;
    }

    //只需要从服务器更新一次timewatercup 状态
    public void Update()
    {
        // Drains one second per second of frame time. The last frame can leave nowML slightly
        // below 0, after which updates stop changing anything.
        if (nowML > 0)
        {
            nowML -= Time.deltaTime;

            //水杯如果空了 需要设置added_forbid==0
            if (nowML <= 0)
            {
                added_forbid = 0;
            }
        }
    }


    //这个 state 次状态是后台定义好的。
    public void InitWater( long nowML,int added_forbid , long  fullML)
    {
            // Three-value form: current amount, forbid flag and full capacity.
            this.nowML = nowML;
            this.added_forbid = added_forbid;
            this.fullML = fullML;
    }
    public void InitWater(long nowML, int added_forbid)
    {
        this.nowML = nowML;
        this.added_forbid = added_forbid;

        // Two-value form: the cup is taken as full at its current amount.
        fullML = nowML;
    }
}

public class SystemCD2
{

    public static readonly int equip_str = 1;
    public static readonly int skill_lv_up = 2;
    public static readonly int type_max = 40;

    /// <summary>
    /// Clear creates cups only at indices equip_str and skill_lv_up. Every other entry stays null,
    /// which Update skips and GetWaterCup returns as null.
    /// </summary>
    TimeWaterCup[] groups = new TimeWaterCup[type_max];

    public SystemCD2()
    {
    }

    public void Clear()
    {
        // Replacing the cups drops any countdown already in progress.
        groups[equip_str]= new TimeWaterCup();
        groups[skill_lv_up] = new TimeWaterCup();
    }

    private void InitWaterCup(string data, int type)
    {
        char[] segSlot1 = { ',' };
        string[] list1 = data.Split(segSlot1, StringSplitOptions.RemoveEmptyEntries);
        // A four-field entry is read as now,forbid,?,full, and its third field is skipped. Three
        // fields use the two-value form. Any other count leaves the cup fresh.
        if (list1.Length == 4)
        {
            groups[type].InitWater(Convert.ToInt64(list1[0]), Convert.ToInt32(list1[1]) , Convert.ToInt64(list1[3]));
        }
        else if (list1.Length == 3)
        {
            groups[type].InitWater(Convert.ToInt64(list1[0]), Convert.ToInt32(list1[1]));
        }
    }

    public void Init(String data)
    {
        Clear();

        char[] segSlot2 = { ';' };
        string[] list2 = data.Split(segSlot2, StringSplitOptions.RemoveEmptyEntries);
        // Entries are addressed by type index, so at least three ';' parts are needed. Part 0 is
        // unused and parts after index 2 are ignored.
        if (list2.Length > skill_lv_up)
        {
            InitWaterCup(list2[equip_str], equip_str);
            InitWaterCup(list2[skill_lv_up], skill_lv_up);
        }
    }

    public TimeWaterCup GetWaterCup(int type)
    {
        // Null for an out-of-range type or for a type whose cup was never created.
        if (type >= 0 && type < type_max)
            return groups[type];
        return null;
    }

    public void Update()
    {
        for (int i = 0; i < type_max; i++)
        {
            TimeWaterCup cup = groups[i];
            if (cup != null)
            {
                cup.Update();
            }
        }
    }
}

public class CDSlot
{
    float m_fCdTime = 0;//剩余时间float类型不准确
    int m_nSlotID = 0;//冷却槽ID
    float m_fStartCdTime = 0;//起始cd时间 

    public CDSlot()
    {
    }
    //剩余时间float类型不准确
    public float CDTime { get { return m_fCdTime; } set { m_fCdTime = value; } }
    //起始cd时间 

    public float StartCdTime { get { return m_fStartCdTime; } set { m_fStartCdTime = value; } }
    //冷却槽ID
    public int SlotID { get { return m_nSlotID; } set { m_nSlotID = value; } }

    //这个cd槽是不是已经没cd事件了
    public bool IsFree()
    {
        return m_fCdTime <= 0;
    }
    //更新
    public bool Update()
    {
        // Returns true only while the slot is still cooling after this frame's subtraction. A slot
        // already free returns false without changing.
        if (!IsFree())
        {
            m_fCdTime -= UnityEngine.Time.deltaTime;
            return (!IsFree());
        }
        return false;
    }
}

//每一个类冷却组
public class EachTypeCDGroup
{
    //只记录最小的时间
    CDSlot m_Min = null;//当正在冷却cd的时候 ， 当所有都不运行的时候被清除

    //记录正在运行的cd时间
    ArrayList m_TickList = new ArrayList();
    //记录空闲的cd时间
    ArrayList m_FreeList = new ArrayList();

    public EachTypeCDGroup()
    {
    }

    public ArrayList Tick { get { return m_TickList; } }
    public ArrayList Free { get { return m_FreeList; } }
    
    public CDSlot Min { get { return m_Min; } }


    /// <summary>
    /// Each slot lives in exactly one list: Free when its time is 0 or less, Tick otherwise. The
    /// owner calls InitMin after adding all slots.
    /// </summary>
    public void AddCDSlot(CDSlot slot)
    {
        if (slot.IsFree())
            m_FreeList.Add(slot);
        else
            m_TickList.Add(slot);
    }

    /// <summary>
    /// Min is set only when no slot is free: it is the ticking slot with the least time left. Any
    /// free slot leaves Min null.
    /// </summary>
    public void InitMin()
    {
        m_Min = null;

        if (m_FreeList.Count == 0)
        {
            for (int i = 0; i < m_TickList.Count; ++i)
            {
                CDSlot slot = (CDSlot)m_TickList[i];
                if (m_Min != null)
                {
                    // The strict comparison keeps the first slot found when two tie.
                    if (m_Min.CDTime > slot.CDTime)
                        m_Min = slot;
                }
                else
                {
                    m_Min = slot;
                }
            }
        }
    }

    //定帧更新
    public void Update()
    {
        int i = 0;
        // The index is not advanced after a removal, because the next slot has shifted into
        // position i.
        while (i < m_TickList.Count)
        {
            CDSlot slot = (CDSlot)m_TickList[i];

            //减去时间
            if (!slot.Update())
            {
                m_TickList.RemoveAt(i);
                // Clamps the overshoot to 0 before the slot joins the free list. Min then becomes
                // null, since a free slot now exists.
                slot.CDTime = 0;
                m_FreeList.Add(slot);

                //执行完毕 需要重新计算min
                InitMin();
            }
            else
                ++i;
        }
    }

    /// <summary>
    /// InitMin runs only when onDataChanged actually moved or restarted a slot.
    /// </summary>
    public void DataChanged(int slotNumber, int StartcdTime)
    {
        if (onDataChanged(slotNumber, StartcdTime))
            InitMin();
    }

    //更新属性
    private bool onDataChanged(int slotNumber, int StartcdTime)
    {
        //处理cd槽冷却时间
        if (StartcdTime == 0)
        {
            // A start time of 0 means the cooldown was cancelled: the matching ticking slot moves
            // to the free list. A slot that is already free is left as is.
            for (int i = 0; i < m_TickList.Count; ++i)
            {
                CDSlot slot = (CDSlot)m_TickList[i];
                if (slot.SlotID == slotNumber)
                {
                    m_TickList.RemoveAt(i);
                    slot.CDTime = StartcdTime;
                    slot.StartCdTime = StartcdTime;

                    m_FreeList.Add(slot);
                    return true;
                }
            }
        }
        else if (StartcdTime > 0)
        {
            // A positive time first looks among free slots and moves the match into the tick list
            // with a full countdown.
            for (int i = 0; i < m_FreeList.Count; ++i)
            {
                CDSlot slot = (CDSlot)m_FreeList[i];
                if (slot.SlotID == slotNumber)
                {
                    m_FreeList.RemoveAt(i);
                    slot.CDTime = StartcdTime;
                    slot.StartCdTime = StartcdTime;
                    m_TickList.Add(slot);
                    return true;
                }
            }

            // If the slot is already ticking, its countdown restarts from the new time.
            for (int i = 0; i < m_TickList.Count; ++i)
            {
                CDSlot slot = (CDSlot)m_TickList[i];
                if (slot.SlotID == slotNumber)
                {
                    slot.CDTime = StartcdTime;
                    slot.StartCdTime = StartcdTime;
                    return true;
                }
            }
        }

        // Reached for negative times or a slot number found in neither list.
        return false;
    }
}

//systemcd
public class SystemCDGroup
{
    public static readonly int   equip_str = 1;
    public static readonly int   skill_lv_up = 2;
    

    /// <summary>
    /// One cooldown group per type number, rebuilt completely by Init.
    /// </summary>
    Dictionary<int , EachTypeCDGroup> m_groups = new Dictionary<int, EachTypeCDGroup>();

    public SystemCDGroup()
    {
    }
    void Clear()
    {
        m_groups.Clear();
    }

    public void Init(String data)
    {
        Clear();

        char[] seg = { '#' };
        // The format is "type:cd,start;cd,start#type:…". A part without exactly one ':' split is
        // skipped.
        string[] list = data.Split(seg, StringSplitOptions.RemoveEmptyEntries);

        foreach (string item in list)
        {
            char[] break_type = { ':' };
            string[] break_type_list = item.Split(break_type, StringSplitOptions.RemoveEmptyEntries);
            if (break_type_list.Length == 2)
            {
                int type = Convert.ToInt32(break_type_list[0]);

                EachTypeCDGroup group = new EachTypeCDGroup();

                char[] seg2 = { ';' };
                string[] cd_slot_list = break_type_list[1].Split(seg2, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cd_slot_list.Length; i++)
                {
                    char[] seg3 = { ',' };
                    string[] cd_info = cd_slot_list[i].Split(seg3, StringSplitOptions.RemoveEmptyEntries);

                    if (cd_info.Length == 2)
                    {
                        int cd_time = Convert.ToInt32(cd_info[0]);

                        long start_time = Convert.ToInt64(cd_info[1]);
                        long now_time = Game.GainServerTimeInMills_bw();

                        // Remaining seconds are the cooldown minus the elapsed milliseconds /
                        // 1000, floored at 0. For cd 60, start 1,000,000 and now 1,030,000,
                        // elapsed is 30 s, so 30 remain.
                        int offset = (int)Math.Max(cd_time - ((now_time - start_time) / 1000), 0);

                        CDSlot slot = new CDSlot();
                        slot.CDTime = offset;
                        // The slot ID is the entry's position in the ';' list, so a malformed
                        // entry still uses up its index.
                        slot.SlotID = i;
                        slot.StartCdTime = cd_time;
                        group.AddCDSlot(slot);
                    }
                }
                group.InitMin();
                // Dictionary.Add throws ArgumentException if the same type appears twice in one
                // string.
                m_groups.Add(type, group);
            }
        }
    }

    public bool GetCDGroup(int type, out EachTypeCDGroup groupData)
    {
        return m_groups.TryGetValue(type, out groupData);
    }

    public void Update()
    {
        //首先更新每一个类型组
        foreach(EachTypeCDGroup kv in m_groups.Values)
        {
            // Each group advances its own ticking slots and refreshes its Min as slots finish.
            kv.Update();
        }
    }

    public void DataChanged(int type, int slotNumber, int StartcdTime)
    {
        EachTypeCDGroup groupData = null;
        // A type not present in the last Init is silently ignored.
        if (GetCDGroup(type, out groupData))
        {
            //如果finddata变换了 
            groupData.DataChanged(slotNumber, StartcdTime);
        }
    }
}
