/// <summary>
/// Resolves the column positions of the Assistant table's eight named columns into static read-only
/// ints, so later code can use them as column numbers in row lookups.
/// </summary>
public class ExlField_Assistant
{
    public static readonly int ID;
    public static readonly int Function;
    public static readonly int Assistant;
    public static readonly int OpenLevel;
    public static readonly int VIP;
    public static readonly int Modify;
    public static readonly int ButtonName;
    public static readonly int PayToBack;

    static ExlField_Assistant()
    {
        ExlData_bw table = ExlDataMgr.Assistant;
        // Without a loaded table the constructor assigns nothing, and every field keeps its
        // default of 0.
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("Function", out Function);
            table.GetFieldByName("Assistant", out Assistant);
            table.GetFieldByName("OpenLevel", out OpenLevel);
            table.GetFieldByName("VIP", out VIP);
            table.GetFieldByName("Modify", out Modify);
            table.GetFieldByName("ButtonName", out ButtonName);
            table.GetFieldByName("PayToBack", out PayToBack);
        }
    }
}
