/// <summary>
/// 账号/社交相关的通用协议常量
/// </summary>
public static class SocketCommon_Account
{
    /// <summary>公会操作类型 (C2SStructOperateTradeUnion.optType)</summary>
    public enum S2CPkgCommonType
    {
        OPER_ALLY_APPLY = 1,    //审批入会申请 (content: "1" 同意, "0" 拒绝)
    }
}
