/// <summary>
/// Binds Fashion columns to static fields and looks up the Weapon value of a fashion item. Weapon
/// and Desc are preset to 2 and 1, and these values remain if the table is null. GetFashionWeapon
/// returns Weapon from the first row whose Item_ID equals itemId, or 0 when none does.
/// </summary>
public class ExlField_Fashion
{
	public static readonly int Item_ID;
	public static readonly int Weapon;
	public static readonly int Desc;

	static ExlField_Fashion()
	{
		ExlField_Fashion.Weapon = 2;
		ExlField_Fashion.Desc = 1;
		ExlData_bw fashion = ExlDataMgr.Fashion;
		if (null != fashion)
		{
			fashion.GetFieldByName("Weapon", out ExlField_Fashion.Weapon);
			fashion.GetFieldByName("Item_ID", out ExlField_Fashion.Item_ID);
			fashion.GetFieldByName("Desc", out ExlField_Fashion.Desc);
		}
	}

	public static int GetFashionWeapon(int itemId)
	{
		for (int i = 0; i < ExlDataMgr.Fashion.GetRowCount(); i++)
		{
			int num = (int)ExlDataMgr.Fashion.GetFieldByRowAndNum(i, ExlField_Fashion.Item_ID);
			if (itemId == num)
			{
				return (int)ExlDataMgr.Fashion.GetFieldByRowAndNum(i, ExlField_Fashion.Weapon);
			}
		}
		return 0;
	}
}
