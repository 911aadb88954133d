/// <summary>
/// Binds HangHint columns to static fields. The Time column goes into HangTime, and ID, HupVip,
/// Show, Text_1 and Text_2 go into fields of the same names. All stay 0 when the table is null.
/// </summary>
public class ExlField_HangHint
{
	public static readonly int ID;

	public static readonly int HupVip;

	public static readonly int HangTime;

	public static readonly int Show;

	public static readonly int Text_1;

	public static readonly int Text_2;

	static ExlField_HangHint()
	{
		ExlData_bw hangHint = ExlDataMgr.HangHint;
		if (null != hangHint)
		{
			hangHint.GetFieldByName("ID", out ExlField_HangHint.ID);
			hangHint.GetFieldByName("HupVip", out ExlField_HangHint.HupVip);
			hangHint.GetFieldByName("Time", out ExlField_HangHint.HangTime);
			hangHint.GetFieldByName("Show", out ExlField_HangHint.Show);
			hangHint.GetFieldByName("Text_1", out ExlField_HangHint.Text_1);
			hangHint.GetFieldByName("Text_2", out ExlField_HangHint.Text_2);
		}
	}
}
