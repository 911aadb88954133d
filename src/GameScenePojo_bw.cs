/// <summary>
/// A plain data holder for one game-scene entry, inherited from BasePojo_bw. It stores a scene id,
/// name and icon, a level lock, and three numbered reward groups. Each group n has a RewardType_n,
/// a string Reward_n_1, an int Reward_n_2, and a pair of Out_n and OutMin_n values. Every member is
/// a get/set property over its own private field, with no validation and no link between members.
/// Nothing checks that OutMin_n is at most Out_n, and the strings stay null until they are
/// assigned.
/// </summary>
public class GameScenePojo_bw : BasePojo_bw
{

    #region fields

    private int _out_3;
    private int _outMin_3;
    private int _out_2;
    private int _outMin_2;
    private int _out_1;
    private int _outMin_1;
    private int _rewardType_3;
    private string _reward_3_1;
    private int _reward_3_2;
    private int _rewardType_2;
    private string _reward_2_1;
    private int _reward_2_2;
    private int _reward_1_2;
    private int _rewardType_1;
    private string _reward_1_1;
    private int _lvLock;
    private string _copyIcon;
    private string _copyName;
    private int _copyId;
    #endregion

    public GameScenePojo_bw()
    {
    }

    public int OutMin_3
    {
        get { return _outMin_3; }
        set { _outMin_3 = value; }
    }

    public int Out_3
    {
        get { return _out_3; }
        set { _out_3 = value; }
    }

    public int OutMin_2
    {
        get { return _outMin_2; }
        set { _outMin_2 = value; }
    }

    public int Out_2
    {
        get { return _out_2; }
        set { _out_2 = value; }
    }

    public int OutMin_1
    {
        get { return _outMin_1; }
        set { _outMin_1 = value; }
    }

    public int Out_1
    {
        get { return _out_1; }
        set { _out_1 = value; }
    }

    public int Reward_3_2
    {
        get { return _reward_3_2; }
        set { _reward_3_2 = value; }
    }

    public string Reward_3_1
    {
        get { return _reward_3_1; }
        set { _reward_3_1 = value; }
    }

    public int RewardType_3
    {
        get { return _rewardType_3; }
        set { _rewardType_3 = value; }
    }

    public int Reward_2_2
    {
        get { return _reward_2_2; }
        set { _reward_2_2 = value; }
    }

    public string Reward_2_1
    {
        get { return _reward_2_1; }
        set { _reward_2_1 = value; }
    }

    public int RewardType_2
    {
        get { return _rewardType_2; }
        set { _rewardType_2 = value; }
    }

    public string Reward_1_1
    {
        get { return _reward_1_1; }
        set { _reward_1_1 = value; }
    }

    public int Reward_1_2
    {
        get { return _reward_1_2; }
        set { _reward_1_2 = value; }
    }

    public string CopyIcon
    {
        get { return _copyIcon; }
        set { _copyIcon = value; }
    }

    public int RewardType_1
    {
        get { return _rewardType_1; }
        set { _rewardType_1 = value; }
    }

    public string CopyName
    {
        get { return _copyName; }
        set { _copyName = value; }
    }

    public int LvLock
    {
        get { return _lvLock; }
        set { _lvLock = value; }
    }

    public int CopyID
    {
        get { return _copyId; }
        set { _copyId = value; }
    }
}
