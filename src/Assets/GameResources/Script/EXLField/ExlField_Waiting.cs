/// <summary>
/// Resolves the ID, Text and UseTex column numbers of the Waiting table once, and UseTex is read
/// from the column named UesTex.
/// </summary>
public class ExlField_Waiting
{
	public static readonly int ID;
	public static readonly int Text;
    public static readonly int UseTex;

    static ExlField_Waiting()
	{
		ExlData_bw exlData_bw = ExlDataMgr.Waiting;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("ID", out ID);
			exlData_bw.GetFieldByName("Text", out Text);
            exlData_bw.GetFieldByName("UesTex", out UseTex);
		}
	}
}
