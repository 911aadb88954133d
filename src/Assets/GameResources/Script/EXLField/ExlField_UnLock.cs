/// <summary>
/// Looks up the column numbers of ID, TaskID, Procedure, UnLockName and OpenLevel in the UnLock
/// table when the class is first touched and stores them in read-only statics. With no table
/// loaded, they all remain 0.
/// </summary>
public class ExlField_UnLock
{
	public static readonly int ID;
	public static readonly int TaskID;
	public static readonly int Procedure;
	public static readonly int UnLockName;
	public static readonly int OpenLevel;
	
	static ExlField_UnLock()
	{
		ExlData_bw exlData_bw = ExlDataMgr.UnLock;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("ID", out ID);
			exlData_bw.GetFieldByName("TaskID", out TaskID);
			exlData_bw.GetFieldByName("Procedure", out Procedure);
			exlData_bw.GetFieldByName("UnLockName", out UnLockName);
			exlData_bw.GetFieldByName("OpenLevel", out OpenLevel);
		}
	}
}
