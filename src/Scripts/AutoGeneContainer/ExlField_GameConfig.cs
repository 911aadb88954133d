/// <summary>
/// Binds GameConfig columns Id and P_1 to P_3 to static fields. GetDataByIndex returns, as a
/// string, the P_1 value of the row that GetRowByIndex gives for index, or "0" when no row is
/// returned.
/// </summary>
public class ExlField_GameConfig
{
	public static readonly int Id;

	public static readonly int P_1;

	public static readonly int P_2;

	public static readonly int P_3;

	static ExlField_GameConfig()
	{
		ExlData_bw gameConfig = ExlDataMgr.GameConfig;
		if (null != gameConfig)
		{
			gameConfig.GetFieldByName("Id", out ExlField_GameConfig.Id);
			gameConfig.GetFieldByName("P_1", out ExlField_GameConfig.P_1);
			gameConfig.GetFieldByName("P_2", out ExlField_GameConfig.P_2);
			gameConfig.GetFieldByName("P_3", out ExlField_GameConfig.P_3);
		}
	}

	public static string GetDataByIndex(int index)
	{
		ExlRow_bw exlRow_bw = ExlDataMgr.GameConfig.GetRowByIndex(index);
		if (exlRow_bw != null)
		{
			return exlRow_bw.GetRowField(ExlField_GameConfig.P_1).ToString();
		}
		return "0";
	}
}
