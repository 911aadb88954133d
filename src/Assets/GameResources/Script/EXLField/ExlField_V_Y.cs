/// <summary>
/// Holds the column numbers of the Vip table, resolved by column name once when the class is first
/// used, and offers a lookup that reads one column for a given level. GetCallHLCount scans the
/// loaded Vip rows and reads cells with GetFieldByRowAndNum, using the Level and Buy_7 numbers
/// resolved here, so it depends on the static constructor having found both columns. If
/// ExlDataMgr.Vip is null at first use, every field stays 0 for good, because a static constructor
/// runs only once. The file also holds ExlField_VipReward, which does the same resolution for the
/// VipReward table.
/// </summary>
public class ExlField_Vip
{
	public static readonly int Level;
	public static readonly int Charge;
	public static readonly int VipText;
	public static readonly int Buy_1;
	public static readonly int Buy_2;
	public static readonly int Buy_3;
	public static readonly int Buy_4;
	public static readonly int Buy_5;
	public static readonly int Buy_6;
	public static readonly int Buy_7;
	/// <summary>
	/// The Buy columns jump from Buy_7 to Buy_10, and the Function columns jump from Function_8 to
	/// Function_13, and only the columns listed here are resolved.
	/// </summary>
	public static readonly int Buy_10;
	public static readonly int Function_1;
	public static readonly int Function_2;
	public static readonly int Function_3;
	public static readonly int Function_4;
	public static readonly int Function_5;
	public static readonly int Function_6;
	public static readonly int Function_7;
	public static readonly int Function_8;
	public static readonly int Function_13;
	public static readonly int Function_14;
	public static readonly int Function_15;
	public static readonly int WaitCD_1;
	public static readonly int WaitCD_2;
	public static readonly int WaitCD_3;
	public static readonly int Title_Tex;
	public static readonly int Color_1;
	public static readonly int Color_2;
	
	static ExlField_Vip()
	{
		// Every assignment to the readonly fields must stay inside this constructor.
		ExlData_bw exlData_bw = ExlDataMgr.Vip;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("Level", out Level);
			exlData_bw.GetFieldByName("Charge", out Charge);
			exlData_bw.GetFieldByName("VipText", out VipText);
			exlData_bw.GetFieldByName("Buy_1", out Buy_1);
			exlData_bw.GetFieldByName("Buy_2", out Buy_2);
			exlData_bw.GetFieldByName("Buy_3", out Buy_3);
			exlData_bw.GetFieldByName("Buy_4", out Buy_4);
			exlData_bw.GetFieldByName("Buy_5", out Buy_5);
			exlData_bw.GetFieldByName("Buy_6", out Buy_6);
			exlData_bw.GetFieldByName("Buy_7", out Buy_7);
			exlData_bw.GetFieldByName("Buy_10", out Buy_10);
			exlData_bw.GetFieldByName("Function_1", out Function_1);
			exlData_bw.GetFieldByName("Function_2", out Function_2);
			exlData_bw.GetFieldByName("Function_3", out Function_3);
			exlData_bw.GetFieldByName("Function_4", out Function_4);
			exlData_bw.GetFieldByName("Function_5", out Function_5);
			exlData_bw.GetFieldByName("Function_6", out Function_6);
			exlData_bw.GetFieldByName("Function_7", out Function_7);
			exlData_bw.GetFieldByName("Function_8", out Function_8);
			exlData_bw.GetFieldByName("Function_13", out Function_13);
			exlData_bw.GetFieldByName("Function_14", out Function_14);
			exlData_bw.GetFieldByName("Function_15", out Function_15);
			exlData_bw.GetFieldByName("WaitCD_1", out WaitCD_1);
			exlData_bw.GetFieldByName("WaitCD_2", out WaitCD_2);
			exlData_bw.GetFieldByName("WaitCD_3", out WaitCD_3);
			exlData_bw.GetFieldByName("Title_Tex", out Title_Tex);
			exlData_bw.GetFieldByName("Color_1", out Color_1);
			exlData_bw.GetFieldByName("Color_2", out Color_2);
		}
	}

    /// <summary>
    /// Returns the Buy_7 value of the first Vip row whose Level is one above viplevel, or 0 when no
    /// row matches.
    /// </summary>
    public static int GetCallHLCount(int viplevel)
    {
        int rowCount = ExlDataMgr.Vip.GetRowCount();
        // Rows are checked in table order and the first match wins, so a duplicated Level uses the
        // earlier row.
        for (int i = 0; i < rowCount; i++)
        {
            // Cells come back as object and are cast to int, and Level here is the column number
            // resolved above, not a level value.
            int iLevel = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(i, Level);
            // The comparison is offset by one: for viplevel 0 the row with Level 1 is chosen, and
            // for viplevel 4 the row with Level 5.
            if (viplevel == iLevel - 1)
                return (int)ExlDataMgr.Vip.GetFieldByRowAndNum(i, Buy_7);
        }

        // This is reached when the table has no rows or no row has Level equal to viplevel + 1.
        // For example, if the highest Level is 10, viplevel 10 looks for Level 11, finds none, and
        // returns 0.
        return 0;
    }
}

/// <summary>
/// Resolves the column numbers of the VipReward table by name, once, on first use of the class, and
/// leaves them all at 0 if ExlDataMgr.VipReward is null. Rewards are laid out as ten numbered
/// groups, each a RewardType_n column plus Reward_n_1 and Reward_n_2. The key column is spelled Id
/// here, unlike ID in the other tables.
/// </summary>
public class ExlField_VipReward
{
	public static readonly int Id;
	public static readonly int VipText;
	public static readonly int RewardType_1;
	public static readonly int Reward_1_1;
	public static readonly int Reward_1_2;
	public static readonly int RewardType_2;
	public static readonly int Reward_2_1;
	public static readonly int Reward_2_2;
	public static readonly int RewardType_3;
	public static readonly int Reward_3_1;
	public static readonly int Reward_3_2;
	public static readonly int RewardType_4;
	public static readonly int Reward_4_1;
	public static readonly int Reward_4_2;
	public static readonly int RewardType_5;
	public static readonly int Reward_5_1;
	public static readonly int Reward_5_2;
	public static readonly int RewardType_6;
	public static readonly int Reward_6_1;
	public static readonly int Reward_6_2;
	public static readonly int RewardType_7;
	public static readonly int Reward_7_1;
	public static readonly int Reward_7_2;
	public static readonly int RewardType_8;
	public static readonly int Reward_8_1;
	public static readonly int Reward_8_2;
	public static readonly int RewardType_9;
	public static readonly int Reward_9_1;
	public static readonly int Reward_9_2;
	public static readonly int RewardType_10;
	public static readonly int Reward_10_1;
	public static readonly int Reward_10_2;
	
	static ExlField_VipReward()
	{
		ExlData_bw exlData_bw = ExlDataMgr.VipReward;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("Id", out Id);
			exlData_bw.GetFieldByName("VipText", out VipText);
			exlData_bw.GetFieldByName("RewardType_1", out RewardType_1);
			exlData_bw.GetFieldByName("Reward_1_1", out Reward_1_1);
			exlData_bw.GetFieldByName("Reward_1_2", out Reward_1_2);
			exlData_bw.GetFieldByName("RewardType_2", out RewardType_2);
			exlData_bw.GetFieldByName("Reward_2_1", out Reward_2_1);
			exlData_bw.GetFieldByName("Reward_2_2", out Reward_2_2);
			exlData_bw.GetFieldByName("RewardType_3", out RewardType_3);
			exlData_bw.GetFieldByName("Reward_3_1", out Reward_3_1);
			exlData_bw.GetFieldByName("Reward_3_2", out Reward_3_2);
			exlData_bw.GetFieldByName("RewardType_4", out RewardType_4);
			exlData_bw.GetFieldByName("Reward_4_1", out Reward_4_1);
			exlData_bw.GetFieldByName("Reward_4_2", out Reward_4_2);
			exlData_bw.GetFieldByName("RewardType_5", out RewardType_5);
			exlData_bw.GetFieldByName("Reward_5_1", out Reward_5_1);
			exlData_bw.GetFieldByName("Reward_5_2", out Reward_5_2);
			exlData_bw.GetFieldByName("RewardType_6", out RewardType_6);
			exlData_bw.GetFieldByName("Reward_6_1", out Reward_6_1);
			exlData_bw.GetFieldByName("Reward_6_2", out Reward_6_2);
			exlData_bw.GetFieldByName("RewardType_7", out RewardType_7);
			exlData_bw.GetFieldByName("Reward_7_1", out Reward_7_1);
			exlData_bw.GetFieldByName("Reward_7_2", out Reward_7_2);
			exlData_bw.GetFieldByName("RewardType_8", out RewardType_8);
			exlData_bw.GetFieldByName("Reward_8_1", out Reward_8_1);
			exlData_bw.GetFieldByName("Reward_8_2", out Reward_8_2);
			exlData_bw.GetFieldByName("RewardType_9", out RewardType_9);
			exlData_bw.GetFieldByName("Reward_9_1", out Reward_9_1);
			exlData_bw.GetFieldByName("Reward_9_2", out Reward_9_2);
			exlData_bw.GetFieldByName("RewardType_10", out RewardType_10);
			exlData_bw.GetFieldByName("Reward_10_1", out Reward_10_1);
			exlData_bw.GetFieldByName("Reward_10_2", out Reward_10_2);
		}
	}
}
