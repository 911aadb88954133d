/// <summary>
/// Resolves the DragonBallReward table's seven column positions, from Id through SpecialEffects,
/// into static read-only ints when the class is first used; without a table all seven stay 0.
/// </summary>
public class ExlField_DragonBallReward
{
    public static readonly int Id;
    public static readonly int BallName;
    public static readonly int Full;
    public static readonly int BuffID;
    public static readonly int Reward;
    public static readonly int BallColor;
	public static readonly int SpecialEffects;

    static ExlField_DragonBallReward()
    {
        ExlData_bw table = ExlDataMgr.DragonBallReward;
        if (null != table)
        {
            table.GetFieldByName("Id", out Id);
            table.GetFieldByName("BallName", out BallName);
            table.GetFieldByName("Full", out Full);
            table.GetFieldByName("BuffID", out BuffID);
            // Reward is resolved as a single column position, unlike the tables with numbered
            // reward slots.
            table.GetFieldByName("Reward", out Reward);
            table.GetFieldByName("BallColor", out BallColor);
			table.GetFieldByName("SpecialEffects", out SpecialEffects);
        }
    }

}
