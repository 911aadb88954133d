/// <summary>
/// Resolves the Energy table's column positions and looks up an energy cost by ID.
/// </summary>
public class ExlField_Energy
{
    public static readonly int ID;
    public static readonly int EnergyCost;
    public static readonly int EnergyText;
    static ExlField_Energy()
    {
        ExlData_bw table = ExlDataMgr.Energy;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("EnergyText", out EnergyText);
            table.GetFieldByName("EnergyCost", out EnergyCost);
        }
    }
    
    public static int GetEnergyById(int id)
    {
        int row = ExlDataMgr.Energy.GetRowCount();

        for (int i = 0; i < row; i++)
        {
            // Rows are fetched as row objects and read with GetRowField; a null row is skipped
            // rather than ending the search.
            ExlRow_bw r = ExlDataMgr.Energy.GetRowByNum(i);
            if (r != null)
            {
                int cid = (int)r.GetRowField(ExlField_Energy.ID);
                if (cid == id)
                    return (int)r.GetRowField(ExlField_Energy.EnergyCost);
            }
        }
        // -1 means no row has that ID.
        return -1;
    }
  
}
