/// <summary>
/// Binds the HangupLimit table's ID column to Id and its Scene column to Scene. Both stay 0 without
/// the table.
/// </summary>
public class ExlField_HangupLimit
{
	public static readonly int Id;
	public static readonly int Scene;

	static ExlField_HangupLimit()
	{
		ExlData_bw hangupLimit = ExlDataMgr.HangupLimit;
		if (null != hangupLimit)
		{
			hangupLimit.GetFieldByName("ID", out ExlField_HangupLimit.Id);
			hangupLimit.GetFieldByName("Scene", out ExlField_HangupLimit.Scene);
		}
	}
}
