/*
 * Resolves the Attribute table's ID, KeepType and Cost column positions once, in the static
 * constructor; the Id field reads the column spelled ID.
 */
using System;

public class ExlField_Attribute
{
    public static readonly int Id;
    public static readonly int KeepType;
    public static readonly int Cost;

    static ExlField_Attribute()
    {
        ExlData_bw table = ExlDataMgr.Attribute;
        if (null != table)
        {
            table.GetFieldByName("ID", out Id);
            table.GetFieldByName("KeepType", out KeepType);
            table.GetFieldByName("Cost", out Cost);
        }
    }

}
