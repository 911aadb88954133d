/// <summary>
/// 角色永久计数类型 (StructCount.id)
/// </summary>
public enum GCPlayerCount_bw
{
    /// <summary>
    /// Values start at 1 and later members take the next number implicitly, so add new members only
    /// at the end.
    /// </summary>
    GC_Open_Bag_Size = 1,       //已开背包格数
    GC_Open_GemBag_Size,        //已开宝石包格数
    GC_Vip_Award_State,         //VIP奖励领取状态
    GC_Buy_Fund_State,          //是否购买基金
}
