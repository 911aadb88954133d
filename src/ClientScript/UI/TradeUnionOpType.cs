namespace socket_StructPlayer_0018
{
    /// <summary>
    /// 公会操作类型 (C2SStructOperateTradeUnion.optType; 1 审批申请, 4 修改公告)
    /// </summary>
    public enum TradeUnionOpType
    {
        /// <summary>
        /// These values are sent as optType, so they must not be renumbered.
        /// </summary>
        TradeUnionKickOff = 2,      //踢出成员
        TradeUnionInvite = 3,       //邀请入会
        TradeUnionChangeDuty = 5,   //任命职务 (content: 新职务)
    }
}
