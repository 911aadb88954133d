/// <summary>
/// Binds eight Guide columns, ID through Skip, to static fields named after them. The static
/// constructor fills them once, on first use of the class. If ExlDataMgr.Guide is null at that
/// point, every field stays 0 and is never reloaded.
/// </summary>
public class ExlField_Guide
{
	public static readonly int ID;

	public static readonly int InTurn;

	public static readonly int TouchOff;

	public static readonly int TOP_1;

	public static readonly int TOP_2;

	public static readonly int GuideInto;

	public static readonly int Message;

	public static readonly int Skip;

	static ExlField_Guide()
	{
		ExlData_bw guide = ExlDataMgr.Guide;
		if (null != guide)
		{
			guide.GetFieldByName("ID", out ExlField_Guide.ID);
			guide.GetFieldByName("InTurn", out ExlField_Guide.InTurn);
			guide.GetFieldByName("TouchOff", out ExlField_Guide.TouchOff);
			guide.GetFieldByName("TOP_1", out ExlField_Guide.TOP_1);
			guide.GetFieldByName("TOP_2", out ExlField_Guide.TOP_2);
			guide.GetFieldByName("GuideInto", out ExlField_Guide.GuideInto);
			guide.GetFieldByName("Message", out ExlField_Guide.Message);
			guide.GetFieldByName("Skip", out ExlField_Guide.Skip);
		}
	}
}
