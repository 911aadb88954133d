/*
 * Binds the Fund table's Id and Text columns, plus four reward groups (RewardType_n with
 * Reward_n_1 and Reward_n_2), to static fields. The class derives from MonoBehaviour, but its
 * Start and Update are empty, so attaching it to a GameObject adds no behaviour. The static fields
 * are shared by every instance and are set only by the static constructor.
 */
using UnityEngine;

public class ExlField_Fund : MonoBehaviour
{
	public static readonly int Id;

	public static readonly int Text;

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

	/// <summary>
	/// Runs once per process, on first use of the class, however many components exist. A null
	/// ExlDataMgr.Fund leaves all 14 fields at 0.
	/// </summary>
	static ExlField_Fund()
	{
		ExlData_bw fund = ExlDataMgr.Fund;
		if (null != fund)
		{
			fund.GetFieldByName("Id", out ExlField_Fund.Id);
			fund.GetFieldByName("Text", out ExlField_Fund.Text);
			fund.GetFieldByName("RewardType_1", out ExlField_Fund.RewardType_1);
			fund.GetFieldByName("Reward_1_1", out ExlField_Fund.Reward_1_1);
			fund.GetFieldByName("Reward_1_2", out ExlField_Fund.Reward_1_2);
			fund.GetFieldByName("RewardType_2", out ExlField_Fund.RewardType_2);
			fund.GetFieldByName("Reward_2_1", out ExlField_Fund.Reward_2_1);
			fund.GetFieldByName("Reward_2_2", out ExlField_Fund.Reward_2_2);
			fund.GetFieldByName("RewardType_3", out ExlField_Fund.RewardType_3);
			fund.GetFieldByName("Reward_3_1", out ExlField_Fund.Reward_3_1);
			fund.GetFieldByName("Reward_3_2", out ExlField_Fund.Reward_3_2);
			fund.GetFieldByName("RewardType_4", out ExlField_Fund.RewardType_4);
			fund.GetFieldByName("Reward_4_1", out ExlField_Fund.Reward_4_1);
			fund.GetFieldByName("Reward_4_2", out ExlField_Fund.Reward_4_2);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
