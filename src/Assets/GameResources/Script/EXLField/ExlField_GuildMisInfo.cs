/// <summary>
/// Resolves the ID and Text_1 column numbers of the TradeunionText table once, and leaves both at 0
/// if the table is null.
/// </summary>
public class ExlField_TradeunionText
{
	public static readonly int ID;
	public static readonly int Text_1;
	
	static ExlField_TradeunionText()
	{
		ExlData_bw exlData_bw = ExlDataMgr.TradeunionText;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("ID", out ID);
			exlData_bw.GetFieldByName("Text_1", out Text_1);
		}
	}
}
