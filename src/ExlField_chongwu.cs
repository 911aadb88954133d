/// <summary>
/// Resolves the column numbers of the PetAssistant table once, on first class use, and keeps them
/// at 0 if the table is null. The lookup names differ in case from the fields: petBaseCount reads
/// PetBaseCount, while level reads level.
/// </summary>
public class ExlField_petAssistant
{
	public static readonly int ID;
	public static readonly int Function;
	public static readonly int petBaseCount;
	public static readonly int petModify;
    public static readonly int level;
	public static readonly int petButtonName;

	
	static ExlField_petAssistant()
	{
		ExlData_bw exlData_bw = ExlDataMgr.PetAssistant;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("ID", out ID);
			exlData_bw.GetFieldByName("Function", out Function);
			exlData_bw.GetFieldByName("PetBaseCount", out petBaseCount);
			exlData_bw.GetFieldByName("PetModify", out petModify);
			exlData_bw.GetFieldByName("level", out level);
			exlData_bw.GetFieldByName("PetButtonName", out petButtonName);
		}
	}
}
