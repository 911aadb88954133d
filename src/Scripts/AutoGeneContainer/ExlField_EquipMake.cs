/// <summary>
/// Resolves EquipMake column names to the numbers that GetFieldByRowAndNum reads by, and finds a
/// recipe's EquipBefore value by ID. The static constructor allocates EquIndex and EquCount with
/// MAX_ITEM_COUNT slots before checking the table, so both arrays exist, zero-filled, even when it
/// is null. It then fills slot i-1 from columns Item_i and Num_i for i counting from 1. Text_1 is
/// bound to the "Name" column. EquipMakeProj scans rows in order and returns EquipBefore of the
/// first row whose ID equals id, or 0 when none does.
/// </summary>
public class ExlField_EquipMake
{
	public static readonly int ID;
	public static readonly int Text_1;
	public static readonly int Text_2;
	public static readonly int EquipBefore;
	public static readonly int[] EquIndex;
	public static readonly int[] EquCount;
	public static readonly int CostMoney;
	public static readonly int EquipAfter;

	static ExlField_EquipMake()
	{
		ExlField_EquipMake.EquIndex = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];
		ExlField_EquipMake.EquCount = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];
		ExlData_bw equipMake = ExlDataMgr.EquipMake;
		if (null != equipMake)
		{
			equipMake.GetFieldByName("ID", out ExlField_EquipMake.ID);
			equipMake.GetFieldByName("Name", out ExlField_EquipMake.Text_1);
			equipMake.GetFieldByName("Text_2", out ExlField_EquipMake.Text_2);
			equipMake.GetFieldByName("EquipBefore", out ExlField_EquipMake.EquipBefore);
			for (int i = 1; i <= ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
			{
				equipMake.GetFieldByName(string.Format("Item_{0:d}", i), out ExlField_EquipMake.EquIndex[i - 1]);
				equipMake.GetFieldByName(string.Format("Num_{0:d}", i), out ExlField_EquipMake.EquCount[i - 1]);
			}
			equipMake.GetFieldByName("CostMoney", out ExlField_EquipMake.CostMoney);
			equipMake.GetFieldByName("EquipAfter", out ExlField_EquipMake.EquipAfter);
		}
	}

	public static int EquipMakeProj(int id)
	{
		for (int i = 0; i < ExlDataMgr.EquipMake.GetRowCount(); i++)
		{
			int num = (int)ExlDataMgr.EquipMake.GetFieldByRowAndNum(i, ExlField_EquipMake.ID);
			if (id == num)
			{
				return (int)ExlDataMgr.EquipMake.GetFieldByRowAndNum(i, ExlField_EquipMake.EquipBefore);
			}
		}
		return 0;
	}
}
