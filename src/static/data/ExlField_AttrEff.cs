/*
 * Resolves AttrEff column positions and offers two lookups: the Text_1 string for an effect id,
 * and a fixed membership test over attribute ids.
 */
using System;
public class ExlField_AttrEff
{
    public static readonly int ID;
    public static readonly int Attribute;
    public static readonly int Text_1;
    public static readonly int Text_2;
    public static readonly int Text_3;

    static ExlField_AttrEff()
    {
        ExlData_bw table = ExlDataMgr.AttrEff;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            // The Attribute field takes the position of the column named Name.
            table.GetFieldByName("Name", out Attribute);
            table.GetFieldByName("Text_1", out Text_1);
            table.GetFieldByName("Text_2", out Text_2);
            table.GetFieldByName("Text_3", out Text_3); 
        }
    }
    //获取效果类型
    public static string GetEffectType(int id)
    {
        ExlData_bw table = ExlDataMgr.AttrEff;
        // Returns Text_1 from the first row whose ID equals id, or null when no row matches.
        for (int i = 0; i < table.GetRowCount(); i++)
        {
            int effid = (int)table.GetFieldByRowAndNum(i, ID);
            if (effid == id)
                return (string)table.GetFieldByRowAndNum(i, Text_1);
        }
        return null;
    }
	//属性是否是万分比的
    public static bool Ratioscale(int attrid)
    {
        // Fifteen fixed ids, rebuilt on every call; any id outside this list yields false.
        int[] ratioscales = { 1010, 1020, 1030, 1040, 1050, 1060,
            1070, 1080, 1090, 1100, 3000, 3010, 3020, 3030, 3040};
        foreach (int id in ratioscales)
        {
            if (attrid == id)
                return true;
        }
        return false;
    }
}	
