/// <summary>
/// Resolves the column numbers of the TradeUnionGuess table by column name, once, and keeps them in
/// static read-only ints, so other code can read cells by number instead of by name. The static
/// constructor runs before the first use of any field. If ExlDataMgr.TradeUnionGuess is still null
/// at that moment, every field stays 0 for the life of the process, because a static constructor
/// never runs again, so the table must be loaded first.
/// </summary>
public class ExlField_TradeunionGuess
{
	public static readonly int ID;
	public static readonly int Text_1;
	public static readonly int Text_2;
	public static readonly int Cost;
	public static readonly int Hot;
	public static readonly int Reward;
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
	
	static ExlField_TradeunionGuess()
	{
		// The table is read only here, because readonly static fields can only be assigned inside
		// the static constructor.
		ExlData_bw exlData_bw = ExlDataMgr.TradeUnionGuess;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("ID", out ID);
			exlData_bw.GetFieldByName("Text_1", out Text_1);
			exlData_bw.GetFieldByName("Text_2", out Text_2);
			exlData_bw.GetFieldByName("Cost", out Cost);
			exlData_bw.GetFieldByName("Hot", out Hot);
			exlData_bw.GetFieldByName("Reward", out Reward);
			// Rewards come in five numbered groups, each a type column and two value columns, and
			// each is found by its exact column name.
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
		}
	}
}
