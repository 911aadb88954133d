/// <summary>
/// Resolves the single Sk_Emitters column position of the BaseAtt table, leaving it 0 when no table
/// exists.
/// </summary>
public class ExlField_BaseAtt
{
    public static readonly int Sk_Emitters;

    static ExlField_BaseAtt()
    {
        ExlData_bw table = ExlDataMgr.BaseAtt;
        if (null != table)
        {
            table.GetFieldByName("Sk_Emitters", out Sk_Emitters);
        }
    }

}
