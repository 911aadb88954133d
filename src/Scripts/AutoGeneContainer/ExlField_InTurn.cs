/// <summary>
/// Binds ten InTurn columns, ID through TextIn, to static fields of the same names. These include
/// InTurn_1 to InTurn_3 and the Point_X, Point_X_1 and Point_Y columns. The static constructor runs
/// once, on first use of the class. If ExlDataMgr.InTurn is still null at that moment, every field
/// stays 0 and is never reloaded.
/// </summary>
public class ExlField_InTurn
{
	public static readonly int ID;

	public static readonly int Next;

	public static readonly int InTurn_1;

	public static readonly int InTurn_2;

	public static readonly int InTurn_3;

	public static readonly int Block;

	public static readonly int Point_X;

	public static readonly int Point_X_1;

	public static readonly int Point_Y;

	public static readonly int TextIn;

	static ExlField_InTurn()
	{
		ExlData_bw inTurn = ExlDataMgr.InTurn;
		if (null != inTurn)
		{
			inTurn.GetFieldByName("ID", out ExlField_InTurn.ID);
			inTurn.GetFieldByName("Next", out ExlField_InTurn.Next);
			inTurn.GetFieldByName("InTurn_1", out ExlField_InTurn.InTurn_1);
			inTurn.GetFieldByName("InTurn_2", out ExlField_InTurn.InTurn_2);
			inTurn.GetFieldByName("InTurn_3", out ExlField_InTurn.InTurn_3);
			inTurn.GetFieldByName("Block", out ExlField_InTurn.Block);
			inTurn.GetFieldByName("Point_X", out ExlField_InTurn.Point_X);
			inTurn.GetFieldByName("Point_X_1", out ExlField_InTurn.Point_X_1);
			inTurn.GetFieldByName("Point_Y", out ExlField_InTurn.Point_Y);
			inTurn.GetFieldByName("TextIn", out ExlField_InTurn.TextIn);
		}
	}
}
