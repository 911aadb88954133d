/// <summary>
/// Binds Gold columns to static fields. GoldName takes the "Name" column, while ID, LightIcon,
/// DarkIcon and CostMoney take their own names. All stay 0 without the table.
/// </summary>
public class ExlField_Gold
{
	public static readonly int ID;

	public static readonly int GoldName;

	public static readonly int LightIcon;

	public static readonly int DarkIcon;

	public static readonly int CostMoney;

	static ExlField_Gold()
	{
		ExlData_bw gold = ExlDataMgr.Gold;
		if (null != gold)
		{
			gold.GetFieldByName("ID", out ExlField_Gold.ID);
			gold.GetFieldByName("Name", out ExlField_Gold.GoldName);
			gold.GetFieldByName("LightIcon", out ExlField_Gold.LightIcon);
			gold.GetFieldByName("DarkIcon", out ExlField_Gold.DarkIcon);
			gold.GetFieldByName("CostMoney", out ExlField_Gold.CostMoney);
		}
	}
}
