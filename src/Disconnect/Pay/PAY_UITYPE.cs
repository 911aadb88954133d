/// <summary>
/// 充值界面类型: ALL 任意金额, FIX 固定档位
/// </summary>
public enum PAY_UITYPE
{
    ALL = 0,
    FIX = 1,
}
