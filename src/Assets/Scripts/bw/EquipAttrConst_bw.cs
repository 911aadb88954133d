/*
 * Loads one row of the equipment table and turns its buff columns into attribute objects whose
 * values scale with enhancement level. The constructor keeps only columns with a real effect and
 * computes their level-0 values. UpdateAttr_bw recomputes every value for a new level, and
 * ConvertAttrToStr_bw joins their tooltip lines.
 */
using System.Collections;
using System.Globalization;

//装备的固定属性(GameEquip表)
public class EquipAttrConst_bw : GameDataBase_bw
{
    private ArrayList _AttrList = new ArrayList(ExlField_GameEquip.MAX_BUFF);
    public EquipAttrConst_bw(int equipID)
    {
        InitExlData(equipID, ExlDataMgr.GameEquip);
        for (int i = 0; i < ExlField_GameEquip.MAX_BUFF; i++)
        {
            int effect = ToInt_bw(GetExlRowField(ExlField_GameEquip.Buff[i]));
            // 0 and -1 both mean an empty buff column.
            if (effect != -1 && effect != 0)
            {
                _AttrList.Add(new ItemAttrConstObj_bw(effect, i));
            }
        }
        UpdateAttr_bw(0);
    }

    //表格里的参数可能是数字或数字字符串
    static int ToInt_bw(object o)
    {
        double d;
        // Numbers and numeric strings parse, and "12.7" becomes 12; null or text that doesn't
        // parse gives 0.
        return o != null && double.TryParse(o.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
    }

    public static bool CheckEquipAttr_bw(int equipID)
    {
        return ExlDataMgr.GameEquip != null && ExlDataMgr.GameEquip.GetRowByIndex(equipID) != null;
    }

    //基础值 + 每级成长 * 强化等级
    public void UpdateAttr_bw(int strLevel)
    {
        foreach (ItemAttrConstObj_bw obj in _AttrList)
        {
            int aVal = ToInt_bw(GetExlRowField(ExlField_GameEquip.BuffParam[obj.ParamID, 0]));
            int bVal = ToInt_bw(GetExlRowField(ExlField_GameEquip.BuffParam[obj.ParamID, 1]));
            // For a base of 10, growth 3 and level 5, the value is 25.
            obj.Value = aVal + bVal * strLevel;
        }
    }

    public string ConvertAttrToStr_bw()
    {
        string str = string.Empty;
        foreach (ItemAttrConstObj_bw obj in _AttrList)
        {
            // Lines are joined with newlines, with none before the first.
            str += (str.Length > 0 ? "\n" : string.Empty) + obj.PackItemToolTipStr_bw();
        }
        return str;
    }

    public int GetPartType_bw()
    {
        return (int)GetExlRowField(ExlField_GameEquip.PartType);
    }

    //装备在角色身上的外形资源名
    public string GetEquipAvatar_bw()
    {
        object avatar = GetExlRowField(ExlField_GameEquip.Avatars);
        return avatar == null ? string.Empty : avatar.ToString();
    }

    public ArrayList Attribute
    {
        get
        {
            return _AttrList;
        }
    }
};
