/// <summary>
/// Resolves the DailyCost table's ID and Cost column positions once, leaving both 0 without a
/// table.
/// </summary>
public class ExlField_DailyCost
{
    public static readonly int ID;
    public static readonly int Cost;

    static ExlField_DailyCost()
    {
        ExlData_bw table = ExlDataMgr.DailyCost;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("Cost", out Cost);
        }
    }
}
