/*
 * Resolves the AssistantReward table's column positions into static read-only ints and uses two of
 * them to find the next reward threshold for a battle. The static constructor runs before
 * GetNextAssistantAwardNum first reads ID and Reward_1_1, so the scan uses resolved positions
 * whenever the table exists. Rows are filtered by the ID column and compared by the Reward_1_1
 * column.
 */
using System;
using System.Collections.Generic;

public class ExlField_AssistantReward
{
    public static readonly int ID;
    public static readonly int Liveness;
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

    static ExlField_AssistantReward()
    {
        ExlData_bw table = ExlDataMgr.AssistantReward;
        if (null != table)
        {
            table.GetFieldByName("ID", out ID);
            table.GetFieldByName("Liveness", out Liveness);
            // Five reward slots follow, each made of a type column and two parameter columns named
            // Reward_n_1 and Reward_n_2.
            table.GetFieldByName("RewardType_1", out RewardType_1);
            table.GetFieldByName("Reward_1_1", out Reward_1_1);
            table.GetFieldByName("Reward_1_2", out Reward_1_2);
            table.GetFieldByName("RewardType_2", out RewardType_2);
            table.GetFieldByName("Reward_2_1", out Reward_2_1);
            table.GetFieldByName("Reward_2_2", out Reward_2_2);
            table.GetFieldByName("RewardType_3", out RewardType_3);
            table.GetFieldByName("Reward_3_1", out Reward_3_1);
            table.GetFieldByName("Reward_3_2", out Reward_3_2);
            table.GetFieldByName("RewardType_4", out RewardType_4);
            table.GetFieldByName("Reward_4_1", out Reward_4_1);
            table.GetFieldByName("Reward_4_2", out Reward_4_2);
            table.GetFieldByName("RewardType_5", out RewardType_5);
            table.GetFieldByName("Reward_5_1", out Reward_5_1);
            table.GetFieldByName("Reward_5_2", out Reward_5_2);
        }
    }
	
    //获取副本刷新下一次奖励数目
    public static int GetNextAssistantAwardNum(int battleId,int currentNum)
    {
        // Collects every Reward_1_1 value above currentNum from rows whose ID equals battleId,
        // since several rows may share one ID.
        List<int> list = new List<int>();
        for (int i = 0; i < ExlDataMgr.AssistantReward.GetRowCount(); i++)
        {
            int tmpBattleId = (int)ExlDataMgr.AssistantReward.GetFieldByRowAndNum(i, ExlField_AssistantReward.ID);
            if (battleId != tmpBattleId) continue;
            int wildSanweepVal = (int)ExlDataMgr.AssistantReward.GetFieldByRowAndNum(i, ExlField_AssistantReward.Reward_1_1);
            if (currentNum < wildSanweepVal)
                list.Add(wildSanweepVal);
        }

        // The smallest collected value is the answer. For rows valued 10, 20 and 30 with
        // currentNum 15, the list holds 20 and 30, so 20 comes back. With no matching row, or
        // nothing above currentNum, the result is -1.
        if (list.Count > 0)
        {
            list.Sort();
            return list[0];
        }
        return -1;
    }

}
