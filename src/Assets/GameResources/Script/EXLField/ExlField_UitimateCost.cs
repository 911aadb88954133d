/// <summary>
/// Resolves the ID, NextID and Cost column numbers of the UitimateCost table on first class access,
/// and all stay 0 if the table is null.
/// </summary>
public class ExlField_UitimateCost
{
	public static readonly int ID;
	public static readonly int NextID;
    public static readonly int Cost;

    static ExlField_UitimateCost()
	{
		ExlData_bw exlData_bw = ExlDataMgr.UitimateCost;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("ID", out ID);
			exlData_bw.GetFieldByName("NextID", out NextID);
			exlData_bw.GetFieldByName("Cost", out Cost);
		}
	}
}
