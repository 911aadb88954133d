/*
 * Maps ExchangeRate columns to field numbers and filters that table's rows by the platform value
 * held in its Channel_number column. Six purchase tiers are read as parallel arrays: index j of
 * price, moneySign and moneyAb holds columns Buy_(j+1), MoneySign_(j+1) and MoneyAbridge_(j+1).
 * GetCoinTypeList reads the tier labels of one platform row. GetGoodsList returns every row of
 * that platform.
 */
using System.Collections.Generic;

public class ExlField_ExchangeRate
{
	public static readonly int ID;

	public static readonly int platform;

	public static readonly int GoodsID;

	public static readonly int showIcon;

	public static readonly int[] price;

	public static readonly int[] moneySign;

	public static readonly int[] moneyAb;

	public static readonly int DiamondNum;

	public static readonly int _returnRate;

	static ExlField_ExchangeRate()
	{
		// The three arrays are allocated before the null check, so without a table they still hold
		// six zero entries each.
		ExlField_ExchangeRate.price = new int[6];
		ExlField_ExchangeRate.moneySign = new int[6];
		ExlField_ExchangeRate.moneyAb = new int[6];
		ExlData_bw exchangeRate = ExlDataMgr.ExchangeRate;
		if (null != exchangeRate)
		{
			exchangeRate.GetFieldByName("ID", out ExlField_ExchangeRate.ID);
			// showIcon, platform, DiamondNum and _returnRate are bound to columns Show_3,
			// Channel_number, Text_Max and Return rather than to their own names.
			exchangeRate.GetFieldByName("Show_3", out ExlField_ExchangeRate.showIcon);
			exchangeRate.GetFieldByName("Channel_number", out ExlField_ExchangeRate.platform);
			for (int i = 1; i <= 6; i++)
			{
				exchangeRate.GetFieldByName(string.Format("Buy_{0:d}", i), out ExlField_ExchangeRate.price[i - 1]);
				exchangeRate.GetFieldByName(string.Format("MoneySign_{0:d}", i), out ExlField_ExchangeRate.moneySign[i - 1]);
				exchangeRate.GetFieldByName(string.Format("MoneyAbridge_{0:d}", i), out ExlField_ExchangeRate.moneyAb[i - 1]);
			}
			exchangeRate.GetFieldByName("Text_Max", out ExlField_ExchangeRate.DiamondNum);
			exchangeRate.GetFieldByName("Return", out ExlField_ExchangeRate._returnRate);
			exchangeRate.GetFieldByName("GoodsID", out ExlField_ExchangeRate.GoodsID);
		}
	}

	public static List<string> GetCoinTypeList(int plat)
	{
		List<string> list = new List<string>();
		for (int i = 0; i < ExlDataMgr.ExchangeRate.GetRowCount(); i++)
		{
			int rowPlatform = (int)ExlDataMgr.ExchangeRate.GetFieldByRowAndNum(i, ExlField_ExchangeRate.platform);
			if (plat == rowPlatform)
			{
				// Only tiers with a positive Buy price add their MoneyAbridge string. For example,
				// Buy values 6, 30, 0, 0, 0, 0 yield two entries.
				for (int j = 0; j < 6; j++)
				{
					float rowPrice = (float)ExlDataMgr.ExchangeRate.GetFieldByRowAndNum(i, ExlField_ExchangeRate.price[j]);
					if (rowPrice > 0f)
					{
						list.Add((string)ExlDataMgr.ExchangeRate.GetFieldByRowAndNum(i, ExlField_ExchangeRate.moneyAb[j]));
					}
				}
				// Only the first row for plat is read. An empty list means that row had no priced
				// tier.
				return list;
			}
		}
		// Null, as opposed to an empty list, means that no row matched plat.
		return null;
	}

	public static List<ExlRow_bw> GetGoodsList(int plat)
	{
		List<ExlRow_bw> list = new List<ExlRow_bw>();
		for (int i = 0; i < ExlDataMgr.ExchangeRate.GetRowCount(); i++)
		{
			int rowPlatform = (int)ExlDataMgr.ExchangeRate.GetFieldByRowAndNum(i, ExlField_ExchangeRate.platform);
			if (plat == rowPlatform)
			{
				list.Add(ExlDataMgr.ExchangeRate.GetRowByNum(i));
			}
		}
		return list;
	}
}
