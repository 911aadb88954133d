//钱数显示: 达到上限后以"万"为单位显示
public class MoneyWan
{
    /// <summary>
    /// Both thresholds must hold, so limits below 10000 change nothing; 123456 is formatted with
    /// 12, from integer division.
    /// </summary>
    public static string CreatWanMoney(long money, long upperLimit = 10000)
    {
        if (money >= upperLimit && money >= 10000)
        {
            return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_5208), money / 10000);
        }
        return money.ToString();
    }
}
