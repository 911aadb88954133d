/// <summary>
/// Binds the FirstChargeReward table's columns to static readonly fields of the same names. The
/// header fields are OnlineType, Lv, Res_1 to Res_3, Makeup, Button and Button_1. They are followed
/// by ten reward groups, each made of RewardType_n with Reward_n_1 and Reward_n_2. The groups are
/// separate fields rather than arrays, so adding an eleventh group needs three new fields and three
/// new GetFieldByName calls. The static constructor runs once, on first use of the class. If
/// ExlDataMgr.FirstChargeReward is null then, all 38 fields stay 0 and are never reloaded.
/// </summary>
public class ExlField_FirstChargeReward
{
	public static readonly int OnlineType;

	public static readonly int Lv;

	public static readonly int Res_1;

	public static readonly int Res_2;

	public static readonly int Res_3;

	public static readonly int Makeup;

	public static readonly int Button;

	public static readonly int Button_1;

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

	static ExlField_FirstChargeReward()
	{
		ExlData_bw firstChargeReward = ExlDataMgr.FirstChargeReward;
		if (null != firstChargeReward)
		{
			firstChargeReward.GetFieldByName("OnlineType", out ExlField_FirstChargeReward.OnlineType);
			firstChargeReward.GetFieldByName("Lv", out ExlField_FirstChargeReward.Lv);
			firstChargeReward.GetFieldByName("Res_1", out ExlField_FirstChargeReward.Res_1);
			firstChargeReward.GetFieldByName("Res_2", out ExlField_FirstChargeReward.Res_2);
			firstChargeReward.GetFieldByName("Res_3", out ExlField_FirstChargeReward.Res_3);
			firstChargeReward.GetFieldByName("Makeup", out ExlField_FirstChargeReward.Makeup);
			firstChargeReward.GetFieldByName("Button", out ExlField_FirstChargeReward.Button);
			firstChargeReward.GetFieldByName("Button_1", out ExlField_FirstChargeReward.Button_1);
			firstChargeReward.GetFieldByName("RewardType_1", out ExlField_FirstChargeReward.RewardType_1);
			firstChargeReward.GetFieldByName("Reward_1_1", out ExlField_FirstChargeReward.Reward_1_1);
			firstChargeReward.GetFieldByName("Reward_1_2", out ExlField_FirstChargeReward.Reward_1_2);
			firstChargeReward.GetFieldByName("RewardType_2", out ExlField_FirstChargeReward.RewardType_2);
			firstChargeReward.GetFieldByName("Reward_2_1", out ExlField_FirstChargeReward.Reward_2_1);
			firstChargeReward.GetFieldByName("Reward_2_2", out ExlField_FirstChargeReward.Reward_2_2);
			firstChargeReward.GetFieldByName("RewardType_3", out ExlField_FirstChargeReward.RewardType_3);
			firstChargeReward.GetFieldByName("Reward_3_1", out ExlField_FirstChargeReward.Reward_3_1);
			firstChargeReward.GetFieldByName("Reward_3_2", out ExlField_FirstChargeReward.Reward_3_2);
			firstChargeReward.GetFieldByName("RewardType_4", out ExlField_FirstChargeReward.RewardType_4);
			firstChargeReward.GetFieldByName("Reward_4_1", out ExlField_FirstChargeReward.Reward_4_1);
			firstChargeReward.GetFieldByName("Reward_4_2", out ExlField_FirstChargeReward.Reward_4_2);
			firstChargeReward.GetFieldByName("RewardType_5", out ExlField_FirstChargeReward.RewardType_5);
			firstChargeReward.GetFieldByName("Reward_5_1", out ExlField_FirstChargeReward.Reward_5_1);
			firstChargeReward.GetFieldByName("Reward_5_2", out ExlField_FirstChargeReward.Reward_5_2);
			firstChargeReward.GetFieldByName("RewardType_6", out ExlField_FirstChargeReward.RewardType_6);
			firstChargeReward.GetFieldByName("Reward_6_1", out ExlField_FirstChargeReward.Reward_6_1);
			firstChargeReward.GetFieldByName("Reward_6_2", out ExlField_FirstChargeReward.Reward_6_2);
			firstChargeReward.GetFieldByName("RewardType_7", out ExlField_FirstChargeReward.RewardType_7);
			firstChargeReward.GetFieldByName("Reward_7_1", out ExlField_FirstChargeReward.Reward_7_1);
			firstChargeReward.GetFieldByName("Reward_7_2", out ExlField_FirstChargeReward.Reward_7_2);
			firstChargeReward.GetFieldByName("RewardType_8", out ExlField_FirstChargeReward.RewardType_8);
			firstChargeReward.GetFieldByName("Reward_8_1", out ExlField_FirstChargeReward.Reward_8_1);
			firstChargeReward.GetFieldByName("Reward_8_2", out ExlField_FirstChargeReward.Reward_8_2);
			firstChargeReward.GetFieldByName("RewardType_9", out ExlField_FirstChargeReward.RewardType_9);
			firstChargeReward.GetFieldByName("Reward_9_1", out ExlField_FirstChargeReward.Reward_9_1);
			firstChargeReward.GetFieldByName("Reward_9_2", out ExlField_FirstChargeReward.Reward_9_2);
			firstChargeReward.GetFieldByName("RewardType_10", out ExlField_FirstChargeReward.RewardType_10);
			firstChargeReward.GetFieldByName("Reward_10_1", out ExlField_FirstChargeReward.Reward_10_1);
			firstChargeReward.GetFieldByName("Reward_10_2", out ExlField_FirstChargeReward.Reward_10_2);
		}
	}
}
