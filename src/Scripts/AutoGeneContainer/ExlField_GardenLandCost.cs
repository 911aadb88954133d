/// <summary>
/// Binds GardenLandCost columns ID and LandCost_1 to LandCost_3 to static fields on first use of
/// the class. Without a loaded table they all stay 0.
/// </summary>
public class ExlField_GardenLandCost
{
	public static readonly int ID;
	public static readonly int LandCost_1;
	public static readonly int LandCost_2;
	public static readonly int LandCost_3;
	static ExlField_GardenLandCost()
	{
		ExlData_bw gardenLandCost = ExlDataMgr.GardenLandCost;
		if (null != gardenLandCost)
		{
			gardenLandCost.GetFieldByName("ID", out ExlField_GardenLandCost.ID);
			gardenLandCost.GetFieldByName("LandCost_1", out ExlField_GardenLandCost.LandCost_1);
			gardenLandCost.GetFieldByName("LandCost_2", out ExlField_GardenLandCost.LandCost_2);
			gardenLandCost.GetFieldByName("LandCost_3", out ExlField_GardenLandCost.LandCost_3);
		}
	}
}
