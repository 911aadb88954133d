/// <summary>
/// Binds eight Feature table columns, Id through SysName, to static readonly fields, each named
/// after its column. The static constructor fills them once, on first use of the class. If
/// ExlDataMgr.Feature is null at that point, all of them stay 0.
/// </summary>
public class ExlField_Feature
{
	public static readonly int Id;
	public static readonly int Level;
	public static readonly int Describe;
	public static readonly int Reward;
	public static readonly int Icon;
	public static readonly int Name;
	public static readonly int IsScene;
	public static readonly int SysName;

	static ExlField_Feature()
	{
		ExlData_bw feature = ExlDataMgr.Feature;
		if (null != feature)
		{
			feature.GetFieldByName("Id", out ExlField_Feature.Id);
			feature.GetFieldByName("Level", out ExlField_Feature.Level);
			feature.GetFieldByName("Describe", out ExlField_Feature.Describe);
			feature.GetFieldByName("Reward", out ExlField_Feature.Reward);
			feature.GetFieldByName("Icon", out ExlField_Feature.Icon);
			feature.GetFieldByName("Name", out ExlField_Feature.Name);
			feature.GetFieldByName("IsScene", out ExlField_Feature.IsScene);
			feature.GetFieldByName("SysName", out ExlField_Feature.SysName);
		}
	}
}
