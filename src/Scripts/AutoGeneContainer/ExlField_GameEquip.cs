/// <summary>
/// Binds GameEquip columns to static fields and reads an equip's Avatars text. Buff holds MAX_BUFF
/// (3) slots from Buff_1 to Buff_3. BuffParam[i, j] holds column Buff_(i+1)_(j+1), so BuffParam[1,
/// 2] is Buff_2_3. Text is bound to the "Name" column. GetEquipName_bw returns the Avatars value of
/// GetRowByIndex(equipId) as a string. It returns null when equipId is not positive, when the table
/// is null, or when the text is empty or "0".
/// </summary>
public class ExlField_GameEquip
{
	public static readonly int MAX_BUFF;

	public static readonly int MAX_BUFF_COUNT;

	public static readonly int ID;

	public static readonly int Text;

	public static readonly int PartType;

	public static readonly int Avatars;

	public static readonly int SetNum;

	public static readonly int LvStrong;

	public static readonly int[] Buff;

	public static readonly int[,] BuffParam;

	public static readonly int WeaponBigICon;

	static ExlField_GameEquip()
	{
		ExlField_GameEquip.MAX_BUFF = 3;
		ExlField_GameEquip.MAX_BUFF_COUNT = 3;
		ExlField_GameEquip.Buff = new int[ExlField_GameEquip.MAX_BUFF];
		ExlField_GameEquip.BuffParam = new int[ExlField_GameEquip.MAX_BUFF, ExlField_GameEquip.MAX_BUFF_COUNT];
		ExlData_bw gameEquip = ExlDataMgr.GameEquip;
		if (null != gameEquip)
		{
			gameEquip.GetFieldByName("ID", out ExlField_GameEquip.ID);
			gameEquip.GetFieldByName("Name", out ExlField_GameEquip.Text);
			gameEquip.GetFieldByName("PartType", out ExlField_GameEquip.PartType);
			gameEquip.GetFieldByName("Avatars", out ExlField_GameEquip.Avatars);
			gameEquip.GetFieldByName("SetNum", out ExlField_GameEquip.SetNum);
			gameEquip.GetFieldByName("LvStrong", out ExlField_GameEquip.LvStrong);
			for (int i = 0; i < ExlField_GameEquip.MAX_BUFF; i++)
			{
				gameEquip.GetFieldByName(string.Format("Buff_{0:d}", i + 1), out ExlField_GameEquip.Buff[i]);
				for (int j = 0; j < ExlField_GameEquip.MAX_BUFF_COUNT; j++)
				{
					gameEquip.GetFieldByName(string.Format("Buff_{0:d}_{1:d}", i + 1, j + 1), out ExlField_GameEquip.BuffParam[i, j]);
				}
			}
			gameEquip.GetFieldByName("WeaponBigICon", out ExlField_GameEquip.WeaponBigICon);
		}
	}

	public static string GetEquipName_bw(int equipId)
	{
		if (equipId > 0 && null != ExlDataMgr.GameEquip)
		{
			ExlRow_bw exlRow_bw = ExlDataMgr.GameEquip.GetRowByIndex(equipId);
			string text = exlRow_bw.GetRowField(ExlField_GameEquip.Avatars).ToString();
			if (!string.IsNullOrEmpty(text) && text != "0")
			{
				return text;
			}
		}
		return null;
	}
}
