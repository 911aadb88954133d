/// <summary>
/// Resolves the Devil table's ID, Name and Text column positions; DevilId holds the position of the
/// column named Name.
/// </summary>
public class ExlField_Devil
{
    public static readonly int ID;
    public static readonly int DevilId;
    public static readonly int Text;

    static ExlField_Devil()
    {
        ExlData_bw table = ExlDataMgr.Devil;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("Name", out DevilId);
            table.GetFieldByName("Text", out Text);
        }
    }
}
