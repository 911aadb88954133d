/// <summary>
/// Binds the Experience table's Id and Exp columns to static fields. Both stay 0 if the table is
/// null.
/// </summary>
public class ExlField_Experience
{
	public static readonly int Id;
	public static readonly int Exp;

	static ExlField_Experience()
	{
		ExlData_bw experience = ExlDataMgr.Experience;
		if (null != experience)
		{
			experience.GetFieldByName("Id", out ExlField_Experience.Id);
			experience.GetFieldByName("Exp", out ExlField_Experience.Exp);
		}
	}
}
