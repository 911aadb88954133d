/// <summary>
/// Binds the ID and Text_1 columns of ExlDataMgr.GardenTexts to static fields. Both are zero if
/// that table is null.
/// </summary>
public class ExlField_GardenText
{
	public static readonly int ID;

	public static readonly int Text_1;

	static ExlField_GardenText()
	{
		ExlData_bw gardenTexts = ExlDataMgr.GardenTexts;
		if (null != gardenTexts)
		{
			gardenTexts.GetFieldByName("ID", out ExlField_GardenText.ID);
			gardenTexts.GetFieldByName("Text_1", out ExlField_GardenText.Text_1);
		}
	}
}
