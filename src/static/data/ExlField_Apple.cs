/// <summary>
/// Looks up, once in the static constructor, the column positions of the Apple table's five named
/// columns and keeps them in static read-only ints; if ExlDataMgr.Apple is null, all five stay 0.
/// </summary>
public class ExlField_Apple
{
    public static readonly int Id;
    public static readonly int GetMoney;
    public static readonly int MoneyBears;
    public static readonly int GetFeats;
    public static readonly int FeatsBears;

    static ExlField_Apple()
    {
        ExlData_bw table = ExlDataMgr.Apple;
        if (null != table)
        {
            table.GetFieldByName("Id", out Id);
            table.GetFieldByName("GetMoney", out GetMoney);
            table.GetFieldByName("MoneyBears", out MoneyBears);
            table.GetFieldByName("GetFeats", out GetFeats);
            table.GetFieldByName("FeatsBears", out FeatsBears);
        }
    }

}
