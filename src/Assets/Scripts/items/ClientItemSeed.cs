/*
 * Wraps one row of the item table and answers questions about it. These cover typed field reads,
 * quality colours, whether the current role may use the item here, and its tooltip as XML.
 * InitData_bw must succeed before the getters return real data; with no row loaded, number fields
 * read as 0 and text fields as empty. BuildItemToolTips_bw assembles the tooltip from two virtual
 * pieces, the label lines and the button block, which subclasses extend.
 */
using System;
using System.Security;
using UnityEngine;

/// <summary>
/// 道具原型: 一行道具表(Item)的数据, 名字、颜色、图标、使用规则和tips
/// </summary>
public class ClientItemSeed : GameDataBase_bw
{
    //品质(ItemLv)对应的颜色, 下标就是品质
    public static readonly string[] _ColorStrOfQuality = { "ffffff", "ffffff", "00ff00", "0096ff", "c832e0", "ffa000", "ffff00", "ff3c3c", "a0a0a0" };
    /// <summary>
    /// This is built from the hex strings when the class loads, so both arrays share indices.
    /// </summary>
    public static readonly Color[] _ColorOfQuality = Array.ConvertAll(_ColorStrOfQuality, HexToColor_bw);

    static Color HexToColor_bw(string hex)
    {
        int v = Convert.ToInt32(hex, 16);
        // For "ffa000" this gives red 1, green 160/255 and blue 0, with full alpha.
        return new Color(((v >> 16) & 0xff) / 255f, ((v >> 8) & 0xff) / 255f, (v & 0xff) / 255f, 1f);
    }

    //读道具表, 找不到这一行返回false
    public virtual bool InitData_bw(int itemIndex)
    {
        // The previous row is released first, so a failed lookup leaves the item empty.
        ReleaseExlData();
        return ExlDataMgr.Item != null && InitExlData(itemIndex, ExlDataMgr.Item);
    }

    public virtual void ReleaseData_bw()
    {
        ReleaseExlData();
    }

    protected bool HasData_bw()
    {
        return _rowData != null;
    }

    protected int GetIntField_bw(int field)
    {
        object o = _rowData != null ? _rowData.GetRowField(field) : null;
        return o == null ? 0 : Convert.ToInt32(o);
    }

    protected string GetStrField_bw(int field)
    {
        object o = _rowData != null ? _rowData.GetRowField(field) : null;
        return o == null ? string.Empty : o.ToString();
    }

    public int GetItemID_bw() { return GetIntField_bw(ExlField_Item.ItemID); }
    public int GetItemFunc_bw() { return GetIntField_bw(ExlField_Item.Class); }
    public int GetItemGrop_bw() { return GetIntField_bw(ExlField_Item.Group); }
    public int GetItemQualityValue_bw() { return GetIntField_bw(ExlField_Item.ItemLv); }
    public int GetItemCanBeUsedLevel_bw() { return GetIntField_bw(ExlField_Item.UseLevel_1); }
    public string GetItemName_bw() { return GetStrField_bw(ExlField_Item.ItemName); }
    public string GetItemIconStr_bw() { return GetStrField_bw(ExlField_Item.ItemIcon); }
    //兑换花费的货币种类(1钻石 6积分...) 和数目
    public int GetCostType() { return GetIntField_bw(ExlField_Item.Spend); }
    public int GetItemExpend_bw() { return GetIntField_bw(ExlField_Item.Buy_1); }

    protected string GetItemQualityColorStr_bw()
    {
        int q = GetItemQualityValue_bw();
        // A quality outside the table falls back to entry 0.
        return _ColorStrOfQuality[q >= 0 && q < _ColorStrOfQuality.Length ? q : 0];
    }

    public Color GetItemQualityValueColor_bw()
    {
        int q = GetItemQualityValue_bw();
        return _ColorOfQuality[q >= 0 && q < _ColorOfQuality.Length ? q : 0];
    }

    public string GetItemNameDoColored_bw()
    {
        // The result is NGUI colour markup such as "[ffa000]Name[-]".
        return string.Format("[{0}]{1}[-]", GetItemQualityColorStr_bw(), GetItemName_bw());
    }

    public virtual string GetItemDescStr_bw()
    {
        // The table stores line breaks as a literal backslash-n, which is turned into real
        // newlines here.
        return GetStrField_bw(ExlField_Item.Text).Replace("\\n", "\n");
    }

    //表里的标记非0表示不允许
    public bool CheckItemCanBeDeleted_bw() { return GetIntField_bw(ExlField_Item.Destroy) == 0; }
    public bool CheckItemCanBeSold_bw() { return GetIntField_bw(ExlField_Item.Sold) == 0; }

    public bool CheckRoleLv_bw()
    {
        return Game.ClientRoleInfo != null && Game.ClientRoleInfo.role_level >= GetItemCanBeUsedLevel_bw();
    }

    //职业限制: -1所有职业, 否则按职业位(1 << profession)
    public bool CheckRoleCareer_bw()
    {
        int role = GetIntField_bw(ExlField_Item.UseRole_1);
        // For example, profession 2 tests bit 4, so a value of 6 allows professions 1 and 2, while
        // 1 allows only profession 0.
        return role <= 0 || (Game.ClientRoleInfo != null && (role & (1 << Game.ClientRoleInfo.profession)) != 0);
    }

    //使用范围: 0/-1任何地方, 1只在城镇, 2只在城镇外(副本、战斗)
    public bool CheckFieldEnable_bw()
    {
        int range = GetIntField_bw(ExlField_Item.UsaRange);
        if (range <= 0)
        {
            return true;
        }
        bool inCity = Singleton<Game>.Instance.CurStatus == GameClientStatus_bw.GC_GameCity;
        // Any value above zero other than 1 is treated as outside the city, not only 2.
        return range == 1 ? inCity : !inCity;
    }

    public bool CheckItemCanBeUsed_bw()
    {
        return CheckRoleLv_bw() && CheckRoleCareer_bw() && CheckFieldEnable_bw();
    }

    //tips的xml: <ToolTips> 若干<Lable/> 和 <Btns> </ToolTips>
    public string BuildItemToolTips_bw()
    {
        return string.Format("<ToolTips>\n{0}{1}</ToolTips>", BuildItemToolTipsBase_bw(), BuildItemXMLBtn_bw());
    }

    protected virtual string BuildItemToolTipsBase_bw()
    {
        string str = BuildLable_bw(GetItemName_bw(), GetItemQualityValueColor_bw(), 24, 1);
        int lv = GetItemCanBeUsedLevel_bw();
        if (lv > 0)
        {
            // The level line turns red when the role's level is too low.
            str += BuildLable_bw(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), lv), CheckRoleLv_bw() ? Color.white : Color.red);
        }
        string desc = GetStrField_bw(ExlField_Item.Text).Replace("\\n", "\n");
        // Empty text and a bare "0" both mean there is no description.
        if (desc.Length > 0 && desc != "0")
        {
            str += BuildLable_bw(desc, new Color(1f, 0.97f, 0.9f, 1f));
        }
        return str;
    }

    protected virtual string BuildItemXMLBtn_bw()
    {
        return string.Empty;
    }

    //一行tips文字
    protected static string BuildLable_bw(string content, Color c, int font = 20, int separator = 0, int rune = 0, int stoneId = 0)
    {
        // Escaping keeps quotes and angle brackets from breaking the attribute, and newlines
        // become {lf} so each label stays on one line of the XML.
        content = SecurityElement.Escape(content ?? string.Empty).Replace("\r", string.Empty).Replace("\n", "{lf}");
        return string.Format("<Lable font=\"{0}\" content=\"{1}\" r=\"{2}\" g=\"{3}\" b=\"{4}\" a=\"{5}\" Separator=\"{6}\" Compose=\"{7}\" stoneId=\"{8}\" rune=\"{9}\" />\n",
            font, content, c.r, c.g, c.b, c.a, separator, stoneId > 0 ? 1 : 0, stoneId, rune);
    }
}
