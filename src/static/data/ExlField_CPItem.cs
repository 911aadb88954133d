/// <summary>
/// Resolves the CPItem table's ID and CopyID column positions once; both stay 0 when no table is
/// loaded.
/// </summary>
public class ExlField_CPItem
{
    public static readonly int ID;
    public static readonly int CopyID;

    static ExlField_CPItem()
    {
        ExlData_bw table = ExlDataMgr.CPItem;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("CopyID", out CopyID);
        }
    }
}
