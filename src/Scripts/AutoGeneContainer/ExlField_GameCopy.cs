/// <summary>
/// Binds GameCopy columns to static fields and looks up rows by CopyID. The fixed-size arrays are
/// set before the null check. Items gets MaxItemNum (5) slots from Out_1 to Out_5, and rewardtypes
/// gets rew_type (3) slots from RewardType_1 to RewardType_3. Reward_1_param and Reward_2_param
/// hold the Reward_n_1 and Reward_n_2 columns. MaxItemNum and rew_type are counts, not field
/// numbers. TowerDId returns the first row whose CopyID equals baindex, or null. LvLocksz scans
/// every row without stopping, so the last matching row's LvLock wins. It returns 1 when no row
/// matches, so an unknown id gives level 1.
/// </summary>
public class ExlField_GameCopy
{
	public static readonly int CopyID;

	public static readonly int CopyName;

	public static readonly int CopyIcon;

	public static readonly int LvLock;

	public static readonly int Father;

	public static readonly int Strength_1;

	public static readonly int Strength_2;

	public static readonly int Relive_Add;

	public static readonly int CopyType;

	public static readonly int FormType;

	public static readonly int TownsType;

	public static readonly int UnLockCopy;

	public static readonly int BaseRewardPoint;

	public static readonly int AdviseFight;

	public static readonly int MaxItemNum;

	public static readonly int[] Items;

	public static readonly int Text;

	public static readonly int Boss_Tex;

	public static readonly int UseCopy;

	public static readonly int CopyMap;

	public static readonly int B_Drop;

	public static readonly int B_Pro;

	public static readonly int Continue;

	public static readonly int CopyMuisc;

	public static readonly int OpenNum;

	public static readonly int rew_type;

	public static readonly int[] rewardtypes;

	public static readonly int[] Reward_1_param;

	public static readonly int[] Reward_2_param;

	static ExlField_GameCopy()
	{
		ExlField_GameCopy.MaxItemNum = 5;
		ExlField_GameCopy.Items = new int[ExlField_GameCopy.MaxItemNum];
		ExlField_GameCopy.rew_type = 3;
		ExlField_GameCopy.rewardtypes = new int[ExlField_GameCopy.rew_type];
		ExlField_GameCopy.Reward_1_param = new int[2];
		ExlField_GameCopy.Reward_2_param = new int[2];
		ExlData_bw gameCopy = ExlDataMgr.GameCopy;
		if (null != gameCopy)
		{
			gameCopy.GetFieldByName("CopyID", out ExlField_GameCopy.CopyID);
			gameCopy.GetFieldByName("CopyName", out ExlField_GameCopy.CopyName);
			gameCopy.GetFieldByName("CopyIcon", out ExlField_GameCopy.CopyIcon);
			gameCopy.GetFieldByName("OpenNum", out ExlField_GameCopy.OpenNum);
			gameCopy.GetFieldByName("LvLock", out ExlField_GameCopy.LvLock);
			gameCopy.GetFieldByName("Father", out ExlField_GameCopy.Father);
			gameCopy.GetFieldByName("CopyType", out ExlField_GameCopy.CopyType);
			gameCopy.GetFieldByName("FormType", out ExlField_GameCopy.FormType);
			gameCopy.GetFieldByName("TownsType", out ExlField_GameCopy.TownsType);
			gameCopy.GetFieldByName("UnLockCopy", out ExlField_GameCopy.UnLockCopy);
			gameCopy.GetFieldByName("BaseRewardPoint", out ExlField_GameCopy.BaseRewardPoint);
			gameCopy.GetFieldByName("AdviseFight", out ExlField_GameCopy.AdviseFight);
			gameCopy.GetFieldByName("Strength_1", out ExlField_GameCopy.Strength_1);
			gameCopy.GetFieldByName("Strength_2", out ExlField_GameCopy.Strength_2);
			gameCopy.GetFieldByName("Boss_Tex", out ExlField_GameCopy.Boss_Tex);
			gameCopy.GetFieldByName("UseCopy", out ExlField_GameCopy.UseCopy);
			gameCopy.GetFieldByName("CopyMap", out ExlField_GameCopy.CopyMap);
			gameCopy.GetFieldByName("B_Drop", out ExlField_GameCopy.B_Drop);
			gameCopy.GetFieldByName("B_Pro", out ExlField_GameCopy.B_Pro);
			gameCopy.GetFieldByName("Continue", out ExlField_GameCopy.Continue);
			gameCopy.GetFieldByName("CopyMuisc", out ExlField_GameCopy.CopyMuisc);
			gameCopy.GetFieldByName("Reward_1_1", out ExlField_GameCopy.Reward_1_param[0]);
			gameCopy.GetFieldByName("Reward_1_2", out ExlField_GameCopy.Reward_1_param[1]);
			gameCopy.GetFieldByName("Reward_2_1", out ExlField_GameCopy.Reward_2_param[0]);
			gameCopy.GetFieldByName("Reward_2_2", out ExlField_GameCopy.Reward_2_param[1]);
			gameCopy.GetFieldByName("Text", out ExlField_GameCopy.Text);
			gameCopy.GetFieldByName("Relive_Add", out ExlField_GameCopy.Relive_Add);
			for (int i = 0; i < ExlField_GameCopy.MaxItemNum; i++)
			{
				gameCopy.GetFieldByName(string.Format("Out_{0}", i + 1), out ExlField_GameCopy.Items[i]);
			}
			for (int j = 0; j < ExlField_GameCopy.rew_type; j++)
			{
				gameCopy.GetFieldByName(string.Format("RewardType_{0}", j + 1), out ExlField_GameCopy.rewardtypes[j]);
			}
		}
	}

	public static ExlRow_bw TowerDId(int baindex)
	{
		int rowCount = ExlDataMgr.GameCopy.GetRowCount();
		for (int i = 0; i < rowCount; i++)
		{
			int num = (int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, ExlField_GameCopy.CopyID);
			if (num == baindex)
			{
				return ExlDataMgr.GameCopy.GetRowByNum(i);
			}
		}
		return null;
	}

	public static int LvLocksz(int baindex)
	{
		int result = 1;
		for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
		{
			int num = (int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, ExlField_GameCopy.CopyID);
			if (num == baindex)
			{
				result = (int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, ExlField_GameCopy.LvLock);
			}
		}
		return result;
	}
}
