/// <summary>
/// 副本活动奖励类型
/// </summary>
public enum RANKINGREWARD
{
    SCORE_REWARD = 1,   //积分奖励
    RANKING = 2,        //排名奖励
}
