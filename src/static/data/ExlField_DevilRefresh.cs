/// <summary>
/// Resolves the DevilRefresh table's column positions, including three Rise_Min/Rise_Max pairs: the
/// unsuffixed pair, then the pairs with suffixes 1 and 2.
/// </summary>
public class ExlField_DevilRefresh
{
    public static readonly int ID;
    public static readonly int Text;
    public static readonly int Rise_Min;
    public static readonly int Rise_Max;
    public static readonly int Rise_Min1;
    public static readonly int Rise_Max1;
    public static readonly int Rise_Min2;
    public static readonly int Rise_Max2;
    public static readonly int Buff;

    static ExlField_DevilRefresh()
    {
        ExlData_bw table = ExlDataMgr.DevilRefresh;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("Text", out Text);
            // Each minimum is resolved just before its matching maximum. The three pairs are
            // separate fields rather than an array, so a fourth pair needs its own fields and
            // lookups.
            table.GetFieldByName("Rise_Min", out Rise_Min);
            table.GetFieldByName("Rise_Max", out Rise_Max); 
            table.GetFieldByName("Rise_Min1", out Rise_Min1);
            table.GetFieldByName("Rise_Max1", out Rise_Max1);
            table.GetFieldByName("Rise_Min2", out Rise_Min2);
            table.GetFieldByName("Rise_Max2", out Rise_Max2);
            table.GetFieldByName("Buff", out Buff);
        }
    }
}
