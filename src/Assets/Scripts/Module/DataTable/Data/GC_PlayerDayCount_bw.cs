/// <summary>
/// 每日计数类型 (StructDayCount.type, 每天0点重置)
/// </summary>
public enum GC_PlayerDayCount_bw
{
    /// <summary>
    /// Values start at 1 and follow implicitly. They are compared with StructDayCount.type, so a
    /// member inserted anywhere but the end renumbers every later type.
    /// </summary>
    GC_BuyTili = 1,                 //购买体力次数
    GC_BuyPvpCount,                 //购买PVP次数
    GC_BuyPvaiCount,                //购买竞技场次数
    GC_BuyLianJinCount,             //购买炼金次数
    GC_BuyBattleCount,              //购买副本次数
    GC_ShuaTa,                      //刷塔次数
    GC_PvP,                         //PVP次数
    GC_Pvai,                        //竞技场次数
    GC_FuwenRefreshCount,           //符文洗练次数
    GC_EggRefreshCount_friend,      //友情点砸蛋刷新次数
    GC_EggRefreshCount_crystal,     //水晶砸蛋刷新次数
    GC_EggRefreshCount_ticket,      //蛋券砸蛋刷新次数
    GC_GardenRefresh,               //花园刷新次数
    GC_BuyGardenSeed,               //购买种子次数
    GC_OnlineLoginAward,            //在线登录奖励
    GC_GainOnlineHangReward,        //领取在线挂机奖励次数
    GC_HighInstance,                //高级副本次数
}
