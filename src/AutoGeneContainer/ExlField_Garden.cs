/*
 * Binds the Garden table's ID, Level, Type and Lv_1 to Lv_5 columns to static fields. Each field
 * is filled by passing it as the out argument of GetFieldByName with its column name.
 */
using System;

public class ExlField_Garden
{
	public static readonly int ID;

	public static readonly int Level;

	public static readonly int Type;

	public static readonly int Lv_1;

	public static readonly int Lv_2;

	public static readonly int Lv_3;

	public static readonly int Lv_4;

	public static readonly int Lv_5;

	/// <summary>
	/// The static constructor runs once, on first use of the class. If ExlDataMgr.Garden is still
	/// null then, every field keeps 0 for the rest of the process and is never reloaded.
	/// </summary>
	static ExlField_Garden()
	{
		ExlData_bw garden = ExlDataMgr.Garden;
		if (null != garden)
		{
			garden.GetFieldByName("ID", out ExlField_Garden.ID);
			garden.GetFieldByName("Level", out ExlField_Garden.Level);
			garden.GetFieldByName("Type", out ExlField_Garden.Type);
			garden.GetFieldByName("Lv_1", out ExlField_Garden.Lv_1);
			garden.GetFieldByName("Lv_2", out ExlField_Garden.Lv_2);
			garden.GetFieldByName("Lv_3", out ExlField_Garden.Lv_3);
			garden.GetFieldByName("Lv_4", out ExlField_Garden.Lv_4);
			garden.GetFieldByName("Lv_5", out ExlField_Garden.Lv_5);
		}
	}
}
