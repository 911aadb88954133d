/// <summary>
/// Resolves the column numbers of the TradeUnionLand table by name into static read-only ints,
/// which callers use as field numbers when reading rows. This happens once, in the static
/// constructor, on first access to the class. If ExlDataMgr.TradeUnionLand is null then, every
/// field keeps its default 0 and is never filled later, so the table has to be loaded beforehand.
/// </summary>
public class ExlField_TradeunionLand
{
	public static readonly int ID;
	public static readonly int Name;
	public static readonly int Index;
	public static readonly int Icon;
	public static readonly int RewardText;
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
	
	static ExlField_TradeunionLand()
	{
		// All lookups sit in this constructor because the readonly fields cannot be assigned
		// anywhere else.
		ExlData_bw exlData_bw = ExlDataMgr.TradeUnionLand;
		if(exlData_bw != null)
		{
			exlData_bw.GetFieldByName("ID", out ID);
			exlData_bw.GetFieldByName("Name", out Name);
			exlData_bw.GetFieldByName("Index", out Index);
			exlData_bw.GetFieldByName("Icon", out Icon);
			exlData_bw.GetFieldByName("RewardText", out RewardText);
			// Five reward groups follow, each a RewardType_n column with Reward_n_1 and
			// Reward_n_2, and adding a group needs both a field and a lookup line here.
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
