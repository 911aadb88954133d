/// <summary>
/// Resolves the CompetReward table's column positions, including three reward slots held in
/// parallel arrays indexed 0 to 2. Index i of RewardType, Reward_Param1 and Reward_Param2 holds the
/// positions of RewardType_{i+1}, Reward_{i+1}_1 and Reward_{i+1}_2.
/// </summary>
public class ExlField_CompetReward
{
    public static readonly int Id;
    public static readonly int LvMin;
    public static readonly int LvMax;
    public static readonly int CompetType;
    public static readonly int RewardType_1;
    public static readonly int Reward_1_1;
    public static readonly int RewardNum;
    public static readonly int[] RewardType;
    public static readonly int[] Reward_Param1;
    public static readonly int[] Reward_Param2;
    static ExlField_CompetReward()
    {
        // The arrays are sized before the null check, so they exist with three zero entries even
        // without a table.
        RewardNum = 3;
        RewardType = new int[RewardNum];
        Reward_Param1 = new int[RewardNum];
        Reward_Param2 = new int[RewardNum];
        ExlData_bw table = ExlDataMgr.CompetReward;
        if (null != table)
        {
            table.GetFieldByName("Id", out Id);
            table.GetFieldByName("LvMin", out LvMin);
            table.GetFieldByName("LvMax", out LvMax);
            table.GetFieldByName("CompetType", out CompetType);
            // RewardType_1 and Reward_1_1 resolve the same names as RewardType[0] and
            // Reward_Param1[0].
            table.GetFieldByName("RewardType_1", out RewardType_1);
            table.GetFieldByName("Reward_1_1", out Reward_1_1);

            for (int i = 0; i < RewardNum; i++)
            {
                table.GetFieldByName(string.Format("RewardType_{0}", i + 1), out RewardType[i]);
                table.GetFieldByName(string.Format("Reward_{0}_1", i + 1), out Reward_Param1[i]);
                table.GetFieldByName(string.Format("Reward_{0}_2", i + 1), out Reward_Param2[i]);
                
            }
        }
    }
}
