/// <summary>
/// Resolves the Beast table's column positions and answers two text lookups keyed on the Id column.
/// Both lookups scan the rows in order using the positions set by the static constructor. Each
/// stops at the first row whose Id equals the given value and gives null when none does. The offset
/// and size fields come in left and right X/Y quartets, each resolved by its own name.
/// </summary>
public class ExlField_Beast
{
    public static readonly int Id;
    public static readonly int Name;
    public static readonly int Phase;
    public static readonly int MaxLv;
    public static readonly int CostItem;
    public static readonly int CostNum;
    public static readonly int Money;
    public static readonly int Benison;
    public static readonly int SuccessPro;
    public static readonly int Potential;
    public static readonly int Energy;
    public static readonly int Resource;
    public static readonly int Skill;
    public static readonly int Add_Spead;
    public static readonly int Begin_Spead;
    public static readonly int Target_X;
    public static readonly int Offset_LX;
    public static readonly int Offset_LY;
    public static readonly int Offset_RX;
    public static readonly int Offset_RY;
    public static readonly int Size_LX;
    public static readonly int Size_LY;
    public static readonly int Size_RX;
    public static readonly int Size_RY;
    
    static ExlField_Beast()
    {
        ExlData_bw table = ExlDataMgr.Beast;
        // With a null table none of the 24 lookups run, and every field stays 0.
        if (null != table)
        {
            table.GetFieldByName("Id", out Id);
            table.GetFieldByName("Name", out Name);
            table.GetFieldByName("Phase", out Phase);
            table.GetFieldByName("MaxLv", out MaxLv);
            table.GetFieldByName("CostItem", out CostItem);
            table.GetFieldByName("CostNum", out CostNum);
            table.GetFieldByName("Money", out Money);
            table.GetFieldByName("Benison", out Benison);
            table.GetFieldByName("SuccessPro", out SuccessPro);
            table.GetFieldByName("Potential", out Potential);
            table.GetFieldByName("Energy", out Energy);
            table.GetFieldByName("Resource", out Resource);
            table.GetFieldByName("Skill", out Skill);
            table.GetFieldByName("Add_Spead", out Add_Spead);
            table.GetFieldByName("Begin_Spead", out Begin_Spead);
            table.GetFieldByName("Target_X", out Target_X);
            table.GetFieldByName("Offset_LX", out Offset_LX);
            table.GetFieldByName("Offset_LY", out Offset_LY); 
            table.GetFieldByName("Offset_RX", out Offset_RX);
            table.GetFieldByName("Offset_RY", out Offset_RY);
            table.GetFieldByName("Size_LX", out Size_LX);
            table.GetFieldByName("Size_LY", out Size_LY);
            table.GetFieldByName("Size_RX", out Size_RX);
            table.GetFieldByName("Size_RY", out Size_RY);
           
        }
    }
    /// <summary>
    /// The level argument is compared against the Id column, so a level number serves as the row
    /// key; the Name cell of that row is returned as a string.
    /// </summary>
    public static string GetBeastName(int level)
    {
        ExlData_bw table = ExlDataMgr.Beast;
        int num = table.GetRowCount();
        for (int i = 0; i < num; i++)
        {
            int id = (int)table.GetFieldByRowAndNum(i, ExlField_Beast.Id);
            // The first matching row wins, and later rows with the same Id are never read.
            if (level == id)
                return (string)table.GetFieldByRowAndNum(i, ExlField_Beast.Name);
        }
        return null;
    }
    /// <summary>
    /// Uses the same scan as GetBeastName but returns the Phase cell cast to string, so Phase is
    /// read as text here.
    /// </summary>
    public static string GetBeastPhase(int level)
    {
        ExlData_bw table = ExlDataMgr.Beast;
        int num = table.GetRowCount();
        for (int i = 0; i < num; i++)
        {
            int id = (int)table.GetFieldByRowAndNum(i, ExlField_Beast.Id);
            if (level == id)
                return (string)table.GetFieldByRowAndNum(i, ExlField_Beast.Phase);
        }
        return null;
    }
}
