/// <summary>
/// 配置表里用到的枚举
/// </summary>
namespace ExlEnum
{
    /// <summary>团战领地状态</summary>
    public enum GCUnionState_bw
    {
        GC_Start = 3,   //战前 (TeamBattleMainUI: 3 战前, 4 占领进行中, 5 占领结束)
        GC_Battling,    //战斗中
        GC_End,         //结束
    }

    /// <summary>团战玩家状态</summary>
    public enum GCUnionFighting_bw
    {
        GC_Inactived = 0,       //未交战
        GC_Living_DaoZi,        //存活, 倒计时中
        GC_Living_DaoXian,      //存活, 已到线
        GC_Living_NoDaoXian,    //存活, 未到线
        GC_Died,                //死亡
    }

    /// <summary>场景战斗类型</summary>
    public enum SceneBattleType_bw
    {
        TeamCombat = BattleTypeEnum.TeamBattlePVPpart,  //团战
    }
}
