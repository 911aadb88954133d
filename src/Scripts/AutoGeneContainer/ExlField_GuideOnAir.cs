/// <summary>
/// Binds GuideOnAir columns ID, Text, LvMin and LvMax to fields of the same names, and the Time
/// column to Interval. All of them remain 0 if the table is null.
/// </summary>
public class ExlField_GuideOnAir
{
	public static readonly int ID;

	public static readonly int Text;

	public static readonly int LvMin;

	public static readonly int LvMax;

	public static readonly int Interval;

	static ExlField_GuideOnAir()
	{
		ExlData_bw guideOnAir = ExlDataMgr.GuideOnAir;
		if (null != guideOnAir)
		{
			guideOnAir.GetFieldByName("ID", out ExlField_GuideOnAir.ID);
			guideOnAir.GetFieldByName("Text", out ExlField_GuideOnAir.Text);
			guideOnAir.GetFieldByName("LvMin", out ExlField_GuideOnAir.LvMin);
			guideOnAir.GetFieldByName("LvMax", out ExlField_GuideOnAir.LvMax);
			guideOnAir.GetFieldByName("Time", out ExlField_GuideOnAir.Interval);
		}
	}
}
