/// <summary>
/// Binds seven GuideInto columns, ID through Order, to static fields named after them. The static
/// constructor fills them once, on first use of the class. If ExlDataMgr.GuideInto is null at that
/// point, every field stays 0 and is never reloaded.
/// </summary>
public class ExlField_GuideInto
{
	public static readonly int ID;

	public static readonly int Relevancy;

	public static readonly int UseIcon;

	public static readonly int TargetName;

	public static readonly int HeadLine;

	public static readonly int News;

	public static readonly int Order;

	static ExlField_GuideInto()
	{
		ExlData_bw guideInto = ExlDataMgr.GuideInto;
		if (null != guideInto)
		{
			guideInto.GetFieldByName("ID", out ExlField_GuideInto.ID);
			guideInto.GetFieldByName("Relevancy", out ExlField_GuideInto.Relevancy);
			guideInto.GetFieldByName("UseIcon", out ExlField_GuideInto.UseIcon);
			guideInto.GetFieldByName("TargetName", out ExlField_GuideInto.TargetName);
			guideInto.GetFieldByName("HeadLine", out ExlField_GuideInto.HeadLine);
			guideInto.GetFieldByName("News", out ExlField_GuideInto.News);
			guideInto.GetFieldByName("Order", out ExlField_GuideInto.Order);
		}
	}
}
