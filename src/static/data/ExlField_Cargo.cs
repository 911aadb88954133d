/// <summary>
/// Resolves the Cargo table's column positions into static read-only ints, covering a cargo type,
/// its look and ten numbered Output and Op column pairs. Each pair index n maps to the columns
/// Output_n and Op_n. All positions are fixed once the static constructor has run, and they are 0
/// if ExlDataMgr.Cargo is null.
/// </summary>
public class ExlField_Cargo
{
    public static readonly int CargoType;
    public static readonly int CartoonModel;
    public static readonly int Clothes_1;
    public static readonly int Clothes_2;
    public static readonly int SpecialEffects;
    /// <summary>
    /// The ten pairs are separate named fields rather than arrays, so adding a pair needs a new
    /// field and a new lookup line.
    /// </summary>
    public static readonly int Output_1;
    public static readonly int Op_1;
    public static readonly int Output_2;
    public static readonly int Op_2;
    public static readonly int Output_3;
    public static readonly int Op_3;
    public static readonly int Output_4;
    public static readonly int Op_4;
    public static readonly int Output_5;
    public static readonly int Op_5;
    public static readonly int Output_6;
    public static readonly int Op_6;
    public static readonly int Output_7;
    public static readonly int Op_7;
    public static readonly int Output_8;
    public static readonly int Op_8;
    public static readonly int Output_9;
    public static readonly int Op_9;
    public static readonly int Output_10;
    public static readonly int Op_10;

    static ExlField_Cargo()
    {
        ExlData_bw table = ExlDataMgr.Cargo;
        if (null != table)
        {
            table.GetFieldByName("CargoType", out CargoType);
            table.GetFieldByName("CartoonModel", out CartoonModel);
            table.GetFieldByName("Clothes_1", out Clothes_1);
            table.GetFieldByName("Clothes_2", out Clothes_2);
            table.GetFieldByName("SpecialEffects", out SpecialEffects);
            // Pairs are looked up in order from 1 through 10, with each Output name directly
            // followed by its matching Op name.
            table.GetFieldByName("Output_1", out Output_1);
            table.GetFieldByName("Op_1", out Op_1);
            table.GetFieldByName("Output_2", out Output_2);
            table.GetFieldByName("Op_2", out Op_2);
            table.GetFieldByName("Output_3", out Output_3);
            table.GetFieldByName("Op_3", out Op_3);
            table.GetFieldByName("Output_4", out Output_4);
            table.GetFieldByName("Op_4", out Op_4);
            table.GetFieldByName("Output_5", out Output_5);
            table.GetFieldByName("Op_5", out Op_5);
            table.GetFieldByName("Output_6", out Output_6);
            table.GetFieldByName("Op_6", out Op_6);
            table.GetFieldByName("Output_7", out Output_7);
            table.GetFieldByName("Op_7", out Op_7);
            table.GetFieldByName("Output_8", out Output_8);
            table.GetFieldByName("Op_8", out Op_8);
            table.GetFieldByName("Output_9", out Output_9);
            table.GetFieldByName("Op_9", out Op_9);
            table.GetFieldByName("Output_10", out Output_10);
            table.GetFieldByName("Op_10", out Op_10);
        }
    }
}
