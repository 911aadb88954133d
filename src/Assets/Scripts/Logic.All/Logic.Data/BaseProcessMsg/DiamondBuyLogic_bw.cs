/// <summary>
/// 钻石购买界面逻辑的界面类型
/// </summary>
public class DiamondBuyLogic_bw
{
    public static class UIType
    {
        public const PAY_UITYPE UIType_choose = PAY_UITYPE.FIX;    //选择固定档位
    }
}
