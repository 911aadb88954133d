/// <summary>
/// Binds GoldPower columns to static fields, with Text taken from the "Name" column. Buff has
/// MAX_BUFF (3) slots filled from Buff_1 to Buff_3. BuffParam is a 3 by MAX_BUFF_PARAM_COUNT (3)
/// grid in which [i, j] holds column Buff_(i+1)_(j+1), so [0, 2] is Buff_1_3. Both arrays and the
/// two size fields are set before the table is checked. They therefore exist, zero-filled, even if
/// ExlDataMgr.GoldPower is null.
/// </summary>
public class ExlField_GoldPower
{
	public static readonly int MAX_BUFF;

	public static readonly int MAX_BUFF_PARAM_COUNT;

	public static readonly int ID;

	public static readonly int Text;

	public static readonly int UpGrade;

	public static readonly int PlaySpeed;

	public static readonly int GoldIcon;

	public static readonly int SpecialEffects;

	public static readonly int Color;

	public static readonly int[] Buff;

	public static readonly int[,] BuffParam;

	static ExlField_GoldPower()
	{
		ExlField_GoldPower.MAX_BUFF = 3;
		ExlField_GoldPower.MAX_BUFF_PARAM_COUNT = 3;
		ExlField_GoldPower.Buff = new int[ExlField_GoldPower.MAX_BUFF];
		ExlField_GoldPower.BuffParam = new int[ExlField_GoldPower.MAX_BUFF, ExlField_GoldPower.MAX_BUFF_PARAM_COUNT];
		ExlData_bw goldPower = ExlDataMgr.GoldPower;
		if (null != goldPower)
		{
			goldPower.GetFieldByName("ID", out ExlField_GoldPower.ID);
			goldPower.GetFieldByName("Name", out ExlField_GoldPower.Text);
			goldPower.GetFieldByName("UpGrade", out ExlField_GoldPower.UpGrade);
			goldPower.GetFieldByName("PlaySpeed", out ExlField_GoldPower.PlaySpeed);
			goldPower.GetFieldByName("GoldIcon", out ExlField_GoldPower.GoldIcon);
			goldPower.GetFieldByName("SpecialEffects", out ExlField_GoldPower.SpecialEffects);
			goldPower.GetFieldByName("Color", out ExlField_GoldPower.Color);
			for (int i = 0; i < ExlField_GoldPower.MAX_BUFF; i++)
			{
				goldPower.GetFieldByName(string.Format("Buff_{0:d}", i + 1), out ExlField_GoldPower.Buff[i]);
				for (int j = 0; j < ExlField_GoldPower.MAX_BUFF_PARAM_COUNT; j++)
				{
					goldPower.GetFieldByName(string.Format("Buff_{0:d}_{1:d}", i + 1, j + 1), out ExlField_GoldPower.BuffParam[i, j]);
				}
			}
		}
	}
}
